using Cyvevia.Utils.Exchange.CoClasses;
using Cyvevia.Utils.Exchange.Interfaces;
using System;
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
    /// coll = Exchange.Get_Modules(ModuleType.File);
    /// For Each item in coll 
    ///     // creates a new file module
    ///     Set m = item.GetFileModule();
    ///     Debug.Print item.Name
    /// Next
    /// </code>
    /// </example>
    public class SaftModuleEnumerationItem : ExchangeModuleEnumerationItemClass
    {
        public override string Name => "SAF-T fil";

        public override string Description => "Importerer saldobalanse og transaksjoner direkte fra en SAF-T fil.";

        public override ModuleType ModuleType => ModuleType.File;

        public override IExchangeFileModule GetFileModule()
        {
            return new SaftModuleClass();
        }

        public override bool AvailableInLanguage(string Language)
        {
            // Same case-sensitive "NO" check as the server module, so both modules are available
            // only for the Norwegian language setting.
            return Language.Equals("NO");
        }

        /// <summary>
        /// The filter accepts every file, so content is only checked when the file is opened.
        /// </summary>
        public override string FileExtentions => "SAF-T filer|*.*";
    }
}
