/*
 * Default base for module descriptions: every member is virtual and gives an empty name,
 * description and extension list, server type, number, name and org number details, no modules and
 * no language. GetServerModuleParameters returns the protected Parameters field, which stays null
 * until a subclass fills it.
 */
namespace Cyvevia.Utils.Exchange.CoClasses
{
	public class ExchangeModuleEnumerationItemClass : Interfaces.IExchangeModuleEnumerationItem
	{
		protected ExchangeServerModuleParametersClass Parameters;

		public virtual string Name { get { return ""; } }
		public virtual string Description { get { return ""; } }
		public virtual Interfaces.ModuleType ModuleType { get { return Interfaces.ModuleType.Server; } }
		public virtual Interfaces.AvailableDetails AvailableDetails { get { return Interfaces.AvailableDetails.CompanyNo | Interfaces.AvailableDetails.Name | Interfaces.AvailableDetails.OrgNo; } }
		public virtual Interfaces.IExchangeServerModule GetServerModule() { return null; }
		public virtual Interfaces.IExchangeServerModuleParameters GetServerModuleParameters() { return this.Parameters; }
		public virtual Interfaces.IExchangeFileModule GetFileModule() { return null; }
		public virtual bool AvailableInLanguage(string Language) { return false; }
		public virtual string FileExtentions { get { return ""; } }
	}
}
