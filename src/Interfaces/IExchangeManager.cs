/*
 * Entry point that creates empty containers for exchange data. Init takes the calling
 * application's name, version and language; each New method returns a collection or company for
 * the caller to fill and pass on, for example to a server module's Write methods or to
 * IExchangeSaft.
 */
using System;
using System.Runtime.InteropServices;

namespace Cyvevia.Utils.Exchange.Interfaces
{
    [ComVisible(true), Guid("C559C577-81DD-468E-9FA9-B8F4C6F51076")]
    public interface IExchangeManager
    {
        void Init(String AppName, String AppVersion, String Language);
        IExchangeAccounts NewAccounts();
        IExchangeBalances NewBalances();
        IExchangeCompany NewCompany();
        IExchangeCompanies NewCompanies();
        IExchangeFinancialYears NewFinancialYears();
        IExchangeJournals NewJournals();
        IExchangeObjectsCollection NewObjectCollection();
    }
}
