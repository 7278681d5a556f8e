/*
 * COM-visible entry point. Init stores the application name and version in static fields and sets
 * TextManager's language. Each New method returns a fresh concrete exchange object behind its
 * interface. Because the fields are static, every instance in the process shares them, and the
 * last Init call wins.
 */
using System;
using System.Runtime.InteropServices;
using Cyvevia.Utils.Exchange.CoClasses;
using Cyvevia.Utils.Exchange.Interfaces;

namespace Cyvevia.Utils.Exchange
{
    /// <summary>
    /// ClassInterfaceType.None exposes only the implemented IExchangeManager interface to COM
    /// clients, and the fixed Guid gives the class a constant identity for registration.
    /// </summary>
    [ComVisible(true), ClassInterface(ClassInterfaceType.None), Guid("457A8BCC-EA20-493D-AD07-B45E0BACD349")]
    public class ExchangeManagerClass : IExchangeManager
    {
        public static string AppName;
        public static string AppVersion;

        /// <summary>
        /// Call this before the other methods if error text should use the given Language, since
        /// TextManager.Language is set here.
        /// </summary>
        public void Init(string AppName, string AppVersion, string Language)
        {
            ExchangeManagerClass.AppName = AppName;
            ExchangeManagerClass.AppVersion = AppVersion;
            TextManager.Language = Language;
        }

        /// <summary>
        /// Each New call creates a separate object; nothing is cached or reused between calls.
        /// </summary>
        public IExchangeAccounts NewAccounts()
        {
            return new ExchangeAccountsClass();
        }

        public IExchangeBalances NewBalances()
        {
            return new ExchangeBalancesClass();
        }

        public IExchangeCompany NewCompany()
        {
            return new ExchangeCompanyClass();
        }

        public IExchangeCompanies NewCompanies()
        {
            return new ExchangeCompaniesClass();
        }

        public IExchangeFinancialYears NewFinancialYears()
        {
            return new ExchangeFinancialYearsClass();
        }

        public IExchangeJournals NewJournals()
        {
            return new ExchangeJournalsClass();
        }

        public IExchangeObjectsCollection NewObjectCollection()
        {
            return new ExchangeObjectsCollectionClass();
        }

        public IExchangeSaft NewSaft()
        {
            return new ExchangeSaftClass();
        }
    }
}
