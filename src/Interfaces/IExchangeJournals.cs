/*
 * List of journal entries with no removal; each item is an IExchangeJournalEntry obtained from
 * Add, and the list goes whole to WriteJournals.
 */
using System;
using System.Runtime.InteropServices;

namespace Cyvevia.Utils.Exchange.Interfaces
{
    [ComVisible(true), Guid("FD953025-7316-4D36-ABDF-812DCC8414FA")]
    public interface IExchangeJournals
    {
        IExchangeJournalEntry Add();
        Int32 Count { get; }
        IExchangeJournalEntry this[Int32 Index] { get; }
    }
}
