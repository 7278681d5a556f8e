/*
 * Describes the 24SevenOffice server module to the framework: its name, a Norwegian description,
 * server type, only the company name as a detail, and availability for language code NO alone.
 * GetServerModuleParameters builds the username and password parameters on its first call and
 * returns that same object afterwards. GetServerModule creates a new, unconnected module on each
 * call.
 */
namespace Cyvevia.Utils.Exchange.Modules
{
	public class TwentyFourSevenOfficeModuleEnumerationItem : CoClasses.ExchangeModuleEnumerationItemClass
	{
		public override string Name { get { return "24SevenOffice"; } }
		public override string Description { get { return "Importerer saldobalanse og transaksjoner direkte fra 24SevenOffice."; } }
		public override Cyvevia.Utils.Exchange.Interfaces.ModuleType ModuleType { get { return Cyvevia.Utils.Exchange.Interfaces.ModuleType.Server; } }
		public override Cyvevia.Utils.Exchange.Interfaces.AvailableDetails AvailableDetails { get {  return Cyvevia.Utils.Exchange.Interfaces.AvailableDetails.Name; } }

		public override Cyvevia.Utils.Exchange.Interfaces.IExchangeServerModuleParameters GetServerModuleParameters()
		{
			if (this.Parameters == null)
			{
				this.Parameters = new CoClasses.ExchangeServerModuleParametersClass();
				// Both parameters are created in the same call that first finds Parameters null,
				// so later calls never add them twice.
				this.Parameters.Add("Username", TextManager.GetText("ParameterUsernameText"), TextManager.GetText("ParameterUsernameHint"), true, 120);
				this.Parameters.Add("Password", TextManager.GetText("ParameterPasswordText"), TextManager.GetText("ParameterPasswordHint"), true, false, Cyvevia.Utils.Exchange.Interfaces.ParameterType.Password, 120);
			}
			return this.Parameters;
		}

		public override Cyvevia.Utils.Exchange.Interfaces.IExchangeServerModule GetServerModule()
		{
			return new TwentyFourSevenOfficeModuleClass();
		}

		public override bool AvailableInLanguage(string Language)
		{
			// Equals is case-sensitive, so only "NO" matches, and a null Language throws.
			return Language.Equals("NO");
		}
	}
}
