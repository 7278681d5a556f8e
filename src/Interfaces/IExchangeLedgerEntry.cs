/*
 * One posting on an account with date, text, amount, signature, status and comment, which is also
 * itself a list of IExchangeLedgerEntryObject items: Add creates one, and Count and the indexer
 * read them back.
 */
using System;
using System.Runtime.InteropServices;

namespace Cyvevia.Utils.Exchange.Interfaces
{
    [ComVisible(true), Guid("FFD0A0DB-DAEB-4AF7-B1F4-422B7C6D9DAF")]
    public interface IExchangeLedgerEntry
    {
        IExchangeLedgerEntryObject Add();

        string AccountNo { get; set; }
        DateTime Date { get; set; }
        string Text { get; set; }
        Double Amount { get; set; }
        string Signature { get; set; }
        Int32 Status { get; set; }

        string Comment { get; set; }

        Int32 Count { get; }
        IExchangeLedgerEntryObject this[Int32 Index] { get; }
    }
}
