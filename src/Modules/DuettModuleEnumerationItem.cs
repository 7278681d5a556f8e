using Cyvevia.Utils.Exchange.CoClasses;
using Cyvevia.Utils.Exchange.Interfaces;

namespace Cyvevia.Utils.Exchange.Modules
{
	/// <summary>
	/// Klasse for Duett enumerasjonselementet.
	/// </summary>
	public class DuettModuleEnumerationItem : SqlServerEnumerationItemClass
	{
		/// <summary>
		/// Returnerer navn for grensesnittet. Dette kan ikke endres.
		/// </summary>
		public override string Name
		{
			get { return "Daldata Duett Økonomisystem"; }
		}

		/// <summary>
		/// Returnerer beskrivelse for grensesnittet. Dette kan ikke endres.
		/// </summary>
		public override string Description
		{
			get { return "Importerer saldobalanse og transaksjoner direkte fra Daldata Duett Økonomisystem."; }
		}

		/// <summary>
		/// Returnerer NXEM grensesnittet i form av et IExchangeServerModule objekt.
		/// </summary>
		/// <returns></returns>
		public override Interfaces.IExchangeServerModule GetServerModule()
		{
			return new DuettModuleClass();
		}

		/// <summary>
		/// Never offered in any language, so this connector is not listed.
		/// </summary>
		public override bool AvailableInLanguage(string Language)
		{
			return false;
		}
	}
}
