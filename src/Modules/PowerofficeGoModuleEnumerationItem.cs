using Cyvevia.Utils.Exchange.CoClasses;
using Cyvevia.Utils.Exchange.Interfaces;

namespace Cyvevia.Utils.Exchange.Modules
{
    /// <summary>
    /// The enumeration item class uses the data and effects from the ExchangeModuleEnumerationItemClass 
    /// and extends this with a name and description. 
    /// This is the class that is available through Get_Modules in the ExchangeClass.
    /// </summary>
    /// <see cref="ExchangeModuleEnumerationItemClass"/> 
    /// <example>
    /// <code>
    /// Exchange = new ExchangeClass()
    /// coll = Exchange.Get_Modules(ModuleType.Server);
    /// For Each item in coll 
    ///     // creates a new server module
    ///     Set m = item.GetServerModule();
    ///     Debug.Print item.Name
    /// Next
    /// </code>
    /// </example>
    public class PowerofficeGoModuleEnumerationItem : ExchangeModuleEnumerationItemClass
    {
        /// <summary>
        /// Name of the module
        /// </summary>
        public override string Name => "Poweroffice Go";

        /// <summary>
        /// Description of the module.
        /// </summary>
        public override string Description => "Importerer saldobalanse og transaksjoner direkte fra Poweroffice Go. Fyll ut feltene med klient nøkler hentet fra poweroffice \r\n Utover ti klienter fylles siste boks ut med nøklene adskilt av et comma. Feks nøkkel1,nøkkel2,nøkkel3 osv";

        /// <summary>
        /// The Module type - could be Server, File or Export.
        /// </summary>
        public override ModuleType ModuleType => ModuleType.Server;

        /// <summary>
        /// Possible overrides 
        ///  "Name",
        ///  "CompanyNumber",
        ///  "OrganisationNumber",
        ///  "DimensionName",
        ///  "DimensionNumbers",
        ///  "AccountsFilter",
        ///  "AccountGroupings"
        /// </summary>
        public override AvailableDetails AvailableDetails => AvailableDetails.Name;

        /// <summary>
        /// Used to create a module parameter definition class. 
        /// Returned with this function the Module now supports and maintains the parameters -
        /// they can therefore later be edited by the package user.
        /// </summary>
        /// <returns></returns>
        public override IExchangeServerModuleParameters GetServerModuleParameters()
        {
            // Built once and cached, so later calls return the same parameter set with any edited
            // values.
            if (this.Parameters == null)
            {
                this.Parameters = new ExchangeServerModuleParametersClass();
                // Only the first key is mandatory; the rest are optional. The final field holds
                // comma-separated keys beyond the numbered ones.
                this.Parameters.Add("ClientKey", TextManager.GetText("ClientKeyText"), TextManager.GetText("ClientKeyHint"), true, 120);
                this.Parameters.Add("ClientKey2", TextManager.GetText("ClientKeyText") + " 2", TextManager.GetText("ClientKeyHint"), false, true, 120);
                this.Parameters.Add("ClientKey3", TextManager.GetText("ClientKeyText") + " 3", TextManager.GetText("ClientKeyHint"), false, true, 120);
                this.Parameters.Add("ClientKey4", TextManager.GetText("ClientKeyText") + " 4", TextManager.GetText("ClientKeyHint"), false, true, 120);
                this.Parameters.Add("ClientKey5", TextManager.GetText("ClientKeyText") + " 5", TextManager.GetText("ClientKeyHint"), false, true, 120);
                this.Parameters.Add("ClientKey6", TextManager.GetText("ClientKeyText") + " 6", TextManager.GetText("ClientKeyHint"), false, true, 120);
                this.Parameters.Add("ClientKey7", TextManager.GetText("ClientKeyText") + " 7", TextManager.GetText("ClientKeyHint"), false, true, 120);
                this.Parameters.Add("ClientKey8", TextManager.GetText("ClientKeyText") + " 8", TextManager.GetText("ClientKeyHint"), false, true, 120);
                this.Parameters.Add("ClientKeys", "Additional keys", TextManager.GetText("ClientKeyHint"), false, true, 240);
            }
            return this.Parameters;
        }


        /// <summary>
        /// Returns a new initialized server module
        /// </summary>
        /// <returns>A new initialized server module</returns>
        public override IExchangeServerModule GetServerModule()
        {
            return new PowerofficeGoModuleClass();
        }

        /// <summary>
        /// The module is specific for some countries 
        ///  Format is Valid ISO Country Codes
        /// </summary>
        /// <param name="Language"></param>
        /// <returns></returns>
        public override bool AvailableInLanguage(string Language)
        {
            // Case-sensitive match, so "no" or "nb" does not enable the module.
            return Language.Equals("NO");
        }

    }
}
