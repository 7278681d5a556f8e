/*
 * Registers the server module in the module list. It gives the module's name, description and
 * Server type, creates a new EAccountingModuleClass on each GetServerModule call, and reports that
 * it can deliver a company's name and org number.
 */
using Cyvevia.Utils.Exchange.CoClasses;
using Cyvevia.Utils.Exchange.Interfaces;

namespace Cyvevia.Utils.Exchange.Modules
{
    public class EAccountingModuleEnumerationItem : ExchangeModuleEnumerationItemClass
    {
        override public string Name
        {
            get
            {
                return "eAccounting";
            }
        }

        public override string Description
        {
            get
            {
                return "Importerer saldobalanse og transaksjoner fra Visma eAccounting.";
            }
        }

        public override ModuleType ModuleType
        {
            get
            {
                return ModuleType.Server;
            }
        }

        override public IExchangeServerModule GetServerModule()
        {
            return new EAccountingModuleClass();
        }

        public override AvailableDetails AvailableDetails
        {
            get
            {
                return AvailableDetails.Name | AvailableDetails.OrgNo;
            }
        }

        /// <summary>
        /// Creates the parameter object on first use and returns that same instance afterwards.
        /// </summary>
        public override IExchangeServerModuleParameters GetServerModuleParameters()
        {
            if (Parameters == null)
            {
                Parameters = new ExchangeServerModuleParametersClass();
            }
            return Parameters;
        }

        public override bool AvailableInLanguage( string Language )
        {
            // Only the exact code "NO" matches, as the comparison is ordinal and case-sensitive; a
            // null Language throws.
            return Language.Equals( "NO" );
        }
    }
}
