/*
 * Registers the Tripletex server module with its name, description and details. It creates a fresh
 * TripletexModuleClass on each GetServerModule call and offers the module only for the language
 * code "NO".
 */
using Cyvevia.Utils.Exchange.CoClasses;
using Cyvevia.Utils.Exchange.Interfaces;

namespace Cyvevia.Utils.Exchange.Modules
{
    public class TripletexModuleEnumerationItem : ExchangeModuleEnumerationItemClass
    {
        public override string Name { get { return "Tripletex"; } }
        public override string Description { get { return "Importerer saldobalanse og transaksjoner fra Tripletex Økonomisystem."; } }
        public override ModuleType ModuleType { get { return ModuleType.Server; } }
        public override IExchangeServerModule GetServerModule() { return new TripletexModuleClass(); }
        public override AvailableDetails AvailableDetails { get { return AvailableDetails.CompanyNo | AvailableDetails.Name; } }

        /// <summary>
        /// Builds the parameter list once and reuses it afterwards; "EmployeeToken" is the key that
        /// Connect reads.
        /// </summary>
        public override IExchangeServerModuleParameters GetServerModuleParameters()
        {
            if (Parameters == null) {
                Parameters = new ExchangeServerModuleParametersClass();
                Parameters.Add("EmployeeToken", TextManager.GetText("ParameterTripletexEmployeeTokenText"), TextManager.GetText("ParameterTripletexEmployeeTokenHint"), true, 250);
            }
            return Parameters;
        }

        /// <summary>
        /// The match is exact and case-sensitive, so "no" returns false.
        /// </summary>
        public override bool AvailableInLanguage(string Language) { return Language.Equals("NO"); }
    }
}
