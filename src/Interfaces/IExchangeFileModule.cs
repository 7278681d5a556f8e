namespace Cyvevia.Utils.Exchange.Interfaces
{

    /// <summary>
    /// Interface providing access to file based exchange module
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("60445B7A-FB0D-4190-B686-BDF552835961")]
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public interface IExchangeFileModule
    {
        /// <summary>
        /// Creates a new empty exchange file
        /// </summary>
        void New();
        /// <summary>
        /// Loads an existing file
        /// </summary>
        /// <param name="FileName">Path to exchange export/dump file</param>
        void Load(string FileName);
        /// <summary>
        /// Loads an exchange file from a stream
        /// </summary>
        /// <param name="Stream"></param>
        void Load(System.IO.Stream Stream);
        /// <summary>
        /// Saves the current exchange file
        /// </summary>
        /// <param name="FileName"></param>
        void Save(string FileName);
        /// <summary>
        /// Saves the exchange file to a stream
        /// </summary>
        /// <param name="Stream"></param>
        void Save(System.IO.Stream Stream);

        /// <summary>
        /// Reads accounts from the exchange file
        /// </summary>
        /// <returns></returns>
        IExchangeAccounts ReadAccounts();

        /// <summary>
        /// Reads balances from the exchange file
        /// </summary>
        /// <param name="FinancialYear">Financial year</param>
        /// <returns></returns>
        IExchangeBalances ReadBalances(IExchangeFinancialYear FinancialYear);

        /// <summary>
        /// Reads company data from the exchange file
        /// </summary>
        /// <returns></returns>
        IExchangeCompany ReadCompany();

        /// <summary>
        /// Reads the financial years from the exchange file
        /// </summary>
        /// <returns></returns>
        IExchangeFinancialYears ReadFinancialYears();

        /// <summary>
        /// Reads journals (including entries) from the exchange file
        /// </summary>
        /// <param name="FinancialYear">Financial year</param>
        /// <returns></returns>
        IExchangeJournals ReadJournals(IExchangeFinancialYear FinancialYear);

        /// <summary>
        /// Reads objects from the exchange file
        /// </summary>
        /// <returns></returns>
        IExchangeObjectsCollection ReadObjects();

        /// <summary>
        /// Writes accounts to the exchange file
        /// </summary>
        /// <param name="Accounts"></param>
        void WriteAccounts(IExchangeAccounts Accounts);

        /// <summary>
        /// Writes balances to the exchange file
        /// </summary>
        /// <param name="Balances"></param>
        void WriteBalances(IExchangeBalances Balances);

        /// <summary>
        /// Writes the company data to the exchange file
        /// </summary>
        /// <param name="Company">Company</param>
        void WriteCompany(IExchangeCompany Company);

        /// <summary>
        /// Writes the finanicial year(s) to the exchange file
        /// </summary>
        /// <param name="FinancialYears"></param>
        void WriteFinancialYears(IExchangeFinancialYears FinancialYears);

        /// <summary>
        /// Writes journals (with entries (incl. objects) to the exchange
        /// </summary>
        /// <param name="Journals"></param>
        void WriteJournals(IExchangeJournals Journals);

        /// <summary>
        /// Writes objects to the exchange
        /// </summary>
        /// <param name="ObjectsCollection"></param>
        void WriteObjects(IExchangeObjectsCollection ObjectsCollection);

        /// <summary>
        /// Indicates whether a file has been opened
        /// </summary>
        bool Opened { get; }
    }
}
