using Cyvevia.Utils.Exchange.CoClasses;
using Cyvevia.Utils.Exchange.Exceptions;
using Cyvevia.Utils.Exchange.Interfaces;
using System;
using System.IO;
using System.Linq;
using System.Resources;
using System.Runtime.InteropServices;
namespace Cyvevia.Utils.Exchange.Modules
{
    /// <summary>
    /// A module client needs to define all 
    ///   functions that the module supports.
    /// </summary>
    /// <example> 
    /// This sample shows a module registration call.
    /// <code>
    ///   Set Exchange = new ExchangeClass()
    ///   ' Get all file modules
    ///   Set coll = Exchange.Get_Modules(ModuleType.File)
    ///   ' Create a list of all file modules
    ///   For Each Item In coll
    ///      Set f = Item.GetFileModule();
    ///      ' Supports also the IFormatProvider
    ///      TypeList.AddItem Item.Name 
    ///   Next
    ///   .....
    ///   ' Select the first item in list and save to file
    ///   Exchange.Get_Modules.Item(TypeList.ListIndex).GetFileModule.SaveFile FileName, _
    ///        "",_
    ///        ActionMissing.ThrowException, _
    ///        DataExchangeLevel.ExchangeAll        
    /// </code>
    /// </example>
    public class SaftModuleClass : ExchangeFileModuleClass, IExchangeSaftModule
    {
        private ExchangeSaftClass saft;

        /// <summary> 
        /// Load is called by the Exchange package, if data should
        /// be moved between APS and the module.
        /// </summary>
        public override void New()
        {
            // The SAF-T object is created here, so Opened turns true after New even before any
            // file is loaded.
            this.saft = new ExchangeSaftClass();
        }

        /// <summary>
        /// Is used by the Exchange package, if the data is in a file
        /// This will store the filename away, and then call load(Stream) function.
        /// </summary>
        public override void Load(string FileName)
        {
            base.Load(FileName);
            // The base call runs first so the framework's own bookkeeping for the file name
            // happens before parsing; an exception from Open propagates after that has already
            // been done.
            this.saft.Open(FileName);
        }

        /// <summary>
        /// Is used by the Exchange package, if the data is in a file
        /// This will store the filename away, and then call load(Stream) function.
        /// </summary>
        public override void Load(Stream Stream)
        {
            base.Load(Stream);
            this.saft.Open(Stream);
        }

        /// <summary>
        /// Is used by the Exchange package, if the data is in a file
        /// This will store the Filename away,
        /// and the call save(stream) function.
        /// </summary>
        public override void Save(string FileName)
        {
            base.Save(FileName);
            this.saft.Save(FileName);
        }

        /// <summary>
        /// Is used by the Exchange package, if the data is in a stream
        /// This will store the Filename away,
        /// and the call save(stream) function.
        /// </summary>
        public override void Save(Stream Stream)
        {
            base.Save(Stream);
            this.saft.Save(Stream);
        }

        /// <summary> 
        /// return true if the file/stream and inti was done as expected
        /// </summary>
        public override bool Opened
        {
            get
            {
                // Reports only that New has run, not that a file was loaded successfully.
                return !(saft == null);
            }
        }

        /// <summary>
        /// Reads the header information from SAF-T.
        /// </summary>
        public IExchangeSaftHeader ReadHeader()
        {
            // Header is the one read that checks the open state explicitly; the other reads depend
            // on their base calls.
            this.CheckOpened();
            return this.saft.Header;
        }

        /// <summary>
        /// Function is used by the Exchange package, if the data should be read.
        /// If the function returns NULL, then it will not be provided
        /// </summary>
        public override IExchangeCompany ReadCompany()
        {
            base.ReadCompany();
            return this.saft.Company;
        }

        /// <summary>
        ///  Function is used by the Exchange package, if the data should be read.
        ///  If the function returns NULL, then it will not be provided
        /// </summary>
        public override IExchangeAccounts ReadAccounts()
        {
            base.ReadAccounts();
            return this.saft.Accounts;
        }

        /// <summary>
        ///  Function is used by the Exchange package, if the data should be read.
        ///  If the function returns NULL, then it will not be provided
        /// </summary>
        public override IExchangeFinancialYears ReadFinancialYears()
        {
            base.ReadFinancialYears();
            return this.saft.FinancialYears;
        }

        /// <summary>
        ///  Function is used by the Exchange package, if the data should be read.
        ///  If the function returns NULL, then it will not be provided
        /// </summary>      
        public override IExchangeJournals ReadJournals(IExchangeFinancialYear FinancialYear)
        {
            base.ReadJournals(FinancialYear);
            // Returns every journal held by the SAF-T object; the requested financial year is not
            // used for filtering.
            return this.saft.Journals;
        }

        /// <summary>
        ///  Function is used by the Exchange package, if the data should be read.
        ///  If the function returns NULL, then it will not be provided
        /// </summary>
        public override IExchangeObjectsCollection ReadObjects()
        {
            base.ReadObjects();
            return this.saft.ObjectCollection;
        }

        /// <summary>
        /// Function is used by the Exchange package, if the data should be read.
        /// If the function returns NULL, then it will not be provided
        /// </summary>
        public override IExchangeBalances ReadBalances(IExchangeFinancialYear FinancialYear)
        {
            base.ReadBalances(FinancialYear);
            // Returns every balance in the file whatever financial year is requested.
            return this.saft.Balances;
        }

        /// <summary>
        /// Function is used by the Exchange package, 
        /// if the data should be write straight to the module
        /// </summary>
        public override void WriteAccounts(IExchangeAccounts Accounts)
        {
            base.WriteAccounts(Accounts);
            // The write methods replace the collections on the SAF-T object by reference; nothing
            // reaches disk until Save is called.
            this.saft.Accounts = Accounts;
        }

        /// <summary>
        /// Function is used by the Exchange package, 
        /// if the data should be write straight to the module
        /// </summary>
        public override void WriteBalances(IExchangeBalances Balances)
        {
            base.WriteBalances(Balances);
            this.saft.Balances = Balances;
        }

        /// <summary>
        /// Function is used by the Exchange package, 
        /// if the data should be write straight to the module
        /// </summary>
        public override void WriteCompany(IExchangeCompany Company)
        {
            base.WriteCompany(Company);
            this.saft.Company = Company;
        }

        /// <summary>
        /// Function is used by the Exchange package, 
        /// if the data should be write straight to the module
        /// </summary>
        public override void WriteFinancialYears(IExchangeFinancialYears FinancialYears)
        {
            base.WriteFinancialYears(FinancialYears);
            this.saft.FinancialYears = FinancialYears;
        }

        /// <summary>
        /// Function is used by the Exchange package, 
        /// if the data should be write straight to the module
        /// </summary>
        public override void WriteJournals(IExchangeJournals Journals)
        {
            base.WriteJournals(Journals);
            this.saft.Journals = Journals;
        }

        /// <summary>
        /// Function is used by the Exchange package, 
        /// if the data should be write straight to the module
        /// </summary>
        public override void WriteObjects(IExchangeObjectsCollection ObjectsCollection)
        {
            base.WriteObjects(ObjectsCollection);
            this.saft.ObjectCollection = ObjectsCollection;
        }
    }
}
