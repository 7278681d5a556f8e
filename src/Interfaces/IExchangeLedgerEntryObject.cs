namespace Cyvevia.Utils.Exchange.Interfaces
{
    /// <summary>
    /// Reference to an object of a journal entry line
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("4A871F0B-F403-46C4-BA95-C2CB58EA9257")]
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public interface IExchangeLedgerEntryObject
    {
        /// <summary>
        /// Type id and object id together name the referenced object of the line.
        /// </summary>
        string ObjectTypeId { get; set; }
        string ObjectId { get; set; }
    }
}
