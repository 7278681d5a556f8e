/*
 * Two-way link to an accounting system. Connect takes all of its settings as one string,
 * Disconnect ends the link, and Connected reports whether it is open. ReadBalances and
 * ReadJournals each take one IExchangeFinancialYear, such as an item returned by
 * ReadFinancialYears. ActiveCompany can be read and set alongside the read and write methods.
 */
using System;
using System.Runtime.InteropServices;

namespace Cyvevia.Utils.Exchange.Interfaces
{
    [ComVisible(true), Guid("555A5A1C-E41C-46DE-95B9-6A3ADA3C0D6B")]
    public interface IExchangeServerModule
    {
        void Connect(string Parameters);
        void Disconnect();

        IExchangeAccounts ReadAccounts();
        IExchangeBalances ReadBalances(IExchangeFinancialYear FinancialYear);
        IExchangeCompanies ReadCompanies();
        IExchangeFinancialYears ReadFinancialYears();
        IExchangeJournals ReadJournals(IExchangeFinancialYear FinancialYear);
        IExchangeObjectsCollection ReadObjects();

        void WriteAccounts(IExchangeAccounts Accounts);
        void WriteBalances(IExchangeBalances Balances);
        void WriteCompany(IExchangeCompany Company);
        void WriteFinancialYears(IExchangeFinancialYears FinancialYears);
        void WriteJournals(IExchangeJournals Journals);
        /// <summary>
        /// Unlike ReadObjects, which returns a whole collection, this takes a single group, so
        /// writing a full collection means calling it once for each IExchangeObjects in it.
        /// </summary>
        void WriteObjects(IExchangeObjects Objects);

        IExchangeCompany ActiveCompany { get; set; }
        Boolean Connected { get; }
    }
}
