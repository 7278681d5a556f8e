namespace Cyvevia.Utils.Exchange.Interfaces
{

    /// <summary>
    /// Exchange Module Enumator interface
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("1A64E67B-AEB1-4A4B-BC49-E44914A1018E")]
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public interface IExchangeModuleEnumerator
    {
        /// <summary>
        /// Gets the number of mdules
        /// </summary>
        int ModuleCount { get; }

        /// <summary>
        /// Gets the module at the specified index
        /// </summary>
        /// <param name="Index">Index</param>
        /// <returns></returns>
        IExchangeModuleEnumerationItem GetModule(int Index);
    }

    /// <summary>
    /// Module kind. Values are implicit (Server = 0, File = 1) and COM clients see these numbers,
    /// so add new members at the end rather than reordering.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("7D0A6B39-F74A-4093-A1B0-7294D64370A7")]
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public enum ModuleType
    {
        /// <summary>
        /// Server
        /// </summary>
        Server,
        /// <summary>
        /// File
        /// </summary>
        File
    }

}
