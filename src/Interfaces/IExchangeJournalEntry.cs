/*
 * Declares a COM-visible journal entry contract: an entry number, a date and a text, plus ledger
 * entry lines reached through Add, Count and an integer indexer.
 */
namespace Cyvevia.Utils.Exchange.Interfaces
{
    [System.Runtime.InteropServices.GuidAttribute("A3117FA8-BED7-4DB3-9D18-D9C05A95FAF9")]
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public interface IExchangeJournalEntry
    {
        IExchangeLedgerEntry Add();
        string JournalEntryNo { get; set; }
        System.DateTime Date { get; set; }
        string Text { get; set; }
        int Count { get; }
        IExchangeLedgerEntry this[int Index] { get; }
    }
}
