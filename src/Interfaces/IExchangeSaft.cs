/*
 * A whole export file in memory: a Header with no setter, plus company, accounts, balances,
 * financial years, journals and objects, each of which can be replaced. Open loads the file from a
 * path or a stream, and Save writes it to either, with the text encoding given by name as a
 * string. Xml exposes the content as a string that can also be set.
 */
using System;
using System.Text;
using System.Xml;
using System.IO;
using System.Runtime.InteropServices;

namespace Cyvevia.Utils.Exchange.Interfaces
{
    [ComVisible(true), Guid("A16F9B80-24B5-4D83-A804-F668555B69F5")]
    public interface IExchangeSaft
    {
        void Open(String FileName);
        void Open(Stream Stream);

        void Save(String FileName, String Encoding);
        void Save(Stream Stream, String Encoding);

        string Xml { get; set; }
        IExchangeSaftHeader Header { get; }
        IExchangeCompany Company { get; set; }
        IExchangeAccounts Accounts { get; set; }
        IExchangeBalances Balances { get; set; }
        IExchangeFinancialYears FinancialYears { get; set; }
        IExchangeJournals Journals { get; set; }
        IExchangeObjectsCollection ObjectCollection { get; set; }
    }
}
