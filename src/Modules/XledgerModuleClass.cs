/*
 * Connects to the Xledger web services over SOAP and turns their XML exports into the exchange
 * framework's companies, accounts, objects, journals and balances. Connect must run first: it
 * reads the parameters, gets an authentication key from the logon service and builds the export
 * client. Every later read passes the user name, that key and the application id to the export
 * service. Downloaded transactions are kept for one financial year and shared by the journal and
 * balance reads, and accounts are kept per company. The company list is held in static state
 * shared by all instances until the entity code changes, and changing the active company drops the
 * transaction and account caches.
 */
using Cyvevia.Utils.Exchange;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Cyvevia.Utils.Exchange.CoClasses;
using Cyvevia.Utils.Exchange.Exceptions;
using Cyvevia.Utils.Exchange.Interfaces;
using System.Xml;
using Cyvevia.Utils.Exchange.XLedger.Export;
using Cyvevia.Utils.Exchange.XLedger.Authentication;
using System.ServiceModel;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel.Channels;

namespace Cyvevia.Utils.Exchange.Modules
{
    public class XledgerModuleClass : ExchangeServerModuleClass
    {
        /// <summary>
        /// Filled by the logon call in Connect and sent with every export request; it stays empty
        /// until a connection is made.
        /// </summary>
        public string AuthKey = "";
        public ExportSoapClient Exporter;
        /// <summary>
        /// Application id passed to both services; Connect resets it from the server name on each
        /// connection.
        /// </summary>
        private string App ="XLEDGER";
        /// <summary>
        /// Transaction cache for the year held in TransactionsYear; a year of zero marks it as
        /// incomplete and forces a new download.
        /// </summary>
        public TransactionsClass Transactions;
        public int TransactionsYear = 0;

        private ExchangeAccountsClass Accounts;
        /// <summary>
        /// Static, so a company list read by one instance is reused by every other instance until
        /// Connect sees a different entity code.
        /// </summary>
        private static ExchangeCompaniesClass Companies;
        /// <summary>
        /// Static like Companies so the two stay paired; zero is the default when no entity code
        /// parameter is given.
        /// </summary>
        private static int EntityCode = 0;
        /// <summary>
        /// When true, transactions are fetched one period at a time instead of the whole year in
        /// one request.
        /// </summary>
        private bool SplitDownload = false;

        /// <summary>
        /// Returns basic binding credentials, whether using certificates or not.
        /// </summary>
        /// <returns></returns>
        private BasicHttpBinding GetBinding()
        {
            // Transport mode runs over HTTPS with no HTTP-level client or proxy credentials;
            // Connect changes the client credential type to Certificate on the export binding when
            // a certificate is found.
            var TransportSecurity = new HttpTransportSecurity
            {
                ClientCredentialType = HttpClientCredentialType.None,
                ProxyCredentialType = HttpProxyCredentialType.None,
            };

            // Mono's BasicHttpMessageSecurity has no public constructor, so the message settings
            // go on the one that BasicHttpSecurity makes.
            BasicHttpSecurity BasicHttpSecurity = new BasicHttpSecurity
            {
                Mode = BasicHttpSecurityMode.Transport,
                Transport = TransportSecurity,
            };
            BasicHttpSecurity.Message.ClientCredentialType = BasicHttpMessageCredentialType.UserName;
            BasicHttpSecurity.Message.AlgorithmSuite = System.ServiceModel.Security.SecurityAlgorithmSuite.Default;

            // Each call returns a new binding, so Connect can enlarge the export binding's limits
            // without touching the one used for logon.
            var binding = new BasicHttpBinding
            {
                Security = BasicHttpSecurity,
            };

            return binding;
        }

        /// <summary>
        /// Returns the certificate to use. A certificate is only looked up
        /// when one is specified as a parameter; otherwise null is returned.
        /// </summary>
        /// <returns></returns>
        private X509Certificate2 GetCertificate()
        {
            //Only look up a certificate when one was specified as a parameter.
            string SubjectName = Parameters.GetString("Certificate", "");
            // An empty value, or the placeholder text that the drop-down lists first, means no
            // certificate, and then no store is opened.
            if (!TextManager.GetText("CertificateEmpty").Equals(SubjectName) &&
                !String.IsNullOrEmpty(SubjectName))
            {
                X509Store store = new X509Store(StoreLocation.CurrentUser);
                try
                {
                    store.Open(OpenFlags.OpenExistingOnly);
                    // Only currently valid certificates issued by XLEDGER.NET in the current
                    // user's personal store are considered.
                    X509Certificate2Collection CertificateCollection = store.Certificates.Find(X509FindType.FindByIssuerName,
                    "XLEDGER.NET", true);

                    if (CertificateCollection.Count > 0)
                    {
                        //Subject name specified. Find certificate that match subject name.
                        if (!String.IsNullOrEmpty(SubjectName))
                        {
                            foreach (X509Certificate2 CheckCertificate in CertificateCollection)
                            {
                                // An exact subject match wins over the user name scan below.
                                if (CheckCertificate.Subject.Equals(SubjectName))
                                {
                                    return CheckCertificate;
                                }
                            }
                        }
                        //No subject match, scan on the user name.
                        foreach (X509Certificate2 CheckCertificate in CertificateCollection)
                        {
                            // The first certificate in collection order whose subject contains the
                            // user name is returned; if none does, the method ends with null.
                            if (CheckCertificate.Subject.Contains(Username))
                            {
                                return CheckCertificate;
                            }
                        }
                    }
                }
                finally
                {
                    // Closing in finally releases the store even when a certificate is returned
                    // from inside a loop.
                    store.Close();
                }
            }
            return null;
        }

        public override IExchangeCompany ActiveCompany
        {
            get
            {
                return base.ActiveCompany;
            }
            set
            {
                // The caches are cleared and the new company stored when either the current or the
                // new company is null or their company numbers differ; assigning a company with
                // the same number keeps the loaded transactions and accounts and leaves the stored
                // company object in place.
                if (this.ActiveCompany == null || value == null ||
                    (this.ActiveCompany != null && value != null && !this.ActiveCompany.CompanyNo.Equals(value.CompanyNo)))
                {
                    Transactions = null;
                    Accounts = null;
                    base.ActiveCompany = value;
                }
            }
        }

        /// <summary>
        /// Parses an export response; text that is not XML is taken as the service's error message
        /// and raised as an ExchangeException, with "Invalid User Access" replaced by localized
        /// text.
        /// </summary>
        private XmlDocument LoadXml(string Content)
        {
            try
            {
                XmlDocument document = new XmlDocument();
                document.LoadXml(Content);
                return document;
            }
            catch
            {
                if(Content.Equals("Invalid User Access"))
                {
                    throw new ExchangeException(TextManager.GetText("XLedgerInvalidUserAccess"));
                }
                throw new ExchangeException(Content);
            }
        }

        /// <summary>
        /// Does nothing when already connected, so new parameters only take effect after
        /// Disconnect. Defaults are server ws.xledger.net, empty credentials, no split download and
        /// entity code 0.
        /// </summary>
        public override void Connect(string Parameters)
        {
            if (!Connected)
            {
                this.Parameters.FromString(Parameters, false);
                Server = this.Parameters.GetString("Server", "ws.xledger.net");
                Username = this.Parameters.GetString("Username", "");
                Password = this.Parameters.GetString("Password", "");
                SplitDownload = this.Parameters.GetBool("SplitDownload", false);
                int NewEntityCode = this.Parameters.GetInt("EntityCode", 0);
                // A different entity code drops the static company list, so the next ReadCompanies
                // fetches the entities again.
                if (NewEntityCode != EntityCode)
                {
                    Companies = null;
                }
                EntityCode = NewEntityCode;

                // Any server name containing "test" switches the application id sent with every
                // call; any other server gets the production id back.
                App = Server.Contains("test") ? "XLEDGERTEST" : "XLEDGER";

                // Get authentication key
				AuthenticationSoapClient AuthenticationClient = new AuthenticationSoapClient(
                        GetBinding(),
                        new System.ServiceModel.EndpointAddress("https://" + Server + "/WS/Common/Lib/Authentication.asmx")
                );

				// The key is fetched once per connection; the authentication client is closed
				// straight after because only the key is needed from it.
				AuthKey = AuthenticationClient.LogonKey(Username, Password, App);
				AuthenticationClient.Close();

                BasicHttpBinding exportBinding = GetBinding();
                // All size limits are raised to Int32.MaxValue so that a large export, such as a
                // full year of ledger data in one XML string, is not rejected by the default
                // message limits.
                exportBinding.MaxBufferPoolSize = Int32.MaxValue;
                exportBinding.MaxBufferSize = Int32.MaxValue;
                exportBinding.MaxReceivedMessageSize = Int32.MaxValue;
                exportBinding.ReaderQuotas.MaxStringContentLength = Int32.MaxValue;
                exportBinding.ReaderQuotas.MaxArrayLength = Int32.MaxValue;
                // Timeout is in seconds and applies to open, send and receive; for example 90
                // gives a TimeSpan of 1 minute 30 seconds. Zero or a negative value keeps the
                // binding defaults.
                int Timeout = this.Parameters.GetInt("Timeout", 0);
                if (Timeout > 0)
                {
                    exportBinding.ReceiveTimeout = new TimeSpan(0, 0, Timeout);
                    exportBinding.OpenTimeout = new TimeSpan(0, 0, Timeout);
                    exportBinding.SendTimeout = new TimeSpan(0, 0, Timeout);
                }

                Exporter = new ExportSoapClient(
                        exportBinding,
                        new System.ServiceModel.EndpointAddress("https://" + Server + "/WS/Common/Lib/Export.asmx")
                );

                // Null when no certificate parameter is set or nothing matches, and then the
                // export client has no client certificate attached.
                X509Certificate2 cert = GetCertificate();
                if (cert != null)
                {
                    exportBinding.Security.Transport.ClientCredentialType = HttpClientCredentialType.Certificate;
                    Exporter.ClientCredentials.ClientCertificate.Certificate = cert;
                }
            }
        }

        public override void Disconnect()
        {
            if (Connected)
            {
                // Clearing Exporter is what makes Connected false; AuthKey and the static company
                // list are left as they are.
                Exporter.Close();
                Exporter = null;
                Transactions = null;
                Accounts = null;
                
            }
        }

        public override IExchangeCompanies ReadCompanies()
        {
            base.ReadCompanies();

            if (Companies == null)
            {
                // The cache is made once the export has answered, so a failed call is made again.
                XmlDocument XmlDocument = LoadXml(Exporter.GetEntitiesData(Username, AuthKey, App, EntityCode, "", "", DataOption.All));
                Companies = new ExchangeCompaniesClass();
                foreach (XmlNode Node in XmlDocument.SelectNodes("/EntityList/Entity"))
                {
                    // Only nodes whose NodeType is "Enhet" become companies; other entity nodes in
                    // the list are skipped.
                    string nodeType = Node["NodeType"].InnerText;
                    if (nodeType.Equals("Enhet"))
                    {
                        // The owner code is parsed to int and written back, so a code such as
                        // "007" becomes "7", and a non-numeric code throws FormatException. Later
                        // reads parse CompanyNo with Int32.Parse to address the export service.
                        int code = Int32.Parse(Node["OwnerCode"].InnerText);
                        string name = Node["CompanyName"].InnerText;
                        IExchangeCompany company = Companies.Add();
                        company.CompanyNo = code.ToString();
                        company.Name = name;
                        company.OrgNo = Node["CompanyNo"].InnerText;
                    }
                }
            }

            return Companies;
        }

        /// <summary>
        /// Some of Xlederger's object member ID's appear to be something like
        /// guids, but with a prepended "2-" or "12-"? This strips the "-"'s
        /// and drops anything over 30 byte (invalid for some systems).
        /// </summary>
        /// <param name="Id">Id if form 2-18d98f64-55c8-4409-b34c-f152c7eb31ae.</param>
        /// <returns></returns>
        private string SanitizeId(string Id)
        {
            // Example: "2-18d98f64-55c8-4409-b34c-f152c7eb31ae" loses its dashes to become 33
            // characters, and the last 30, "d98f6455c84409b34cf152c7eb31ae", are kept, dropping
            // the leading "218". Ids of 30 characters or fewer are returned whole.
            Id = Id.Replace("-","");
            if (Id.Length > 30)
                Id = Id.Substring(Id.Length - 30, 30);
            return Id;
        }

        /// <summary>
        /// Appends one general ledger request's transactions to Transactions, which the caller must
        /// already have created. A Period of -1 leaves out the period clause, while period 3 adds
        /// AND [PeriodNo]="3" to the fiscal year clause. Only open data is requested.
        /// </summary>
        private void DownloadTransactions(IExchangeFinancialYear FinancialYear, int Period)
        {
            string Filter = "[FiscalYear]=\"" + FinancialYear.Year.ToString() + "\"";
            if (Period >= 0)
            {
                Filter += " AND [PeriodNo]=\"" + Period.ToString() + "\"";
            }
            XmlDocument data = LoadXml(Exporter.GetGeneralLedgerData(Username, AuthKey, App, Int32.Parse(ActiveCompany.CompanyNo), "", Filter, DataOption.Open));
            foreach (XmlNode node in data.SelectNodes("/GeneralLedger/GLTransaction"))
            {
                TransactionClass transaction = new TransactionClass();
                // This tests the node's inner XML as text, not for a child element. An element
                // whose name contains the tag counts too, so Text is looked up as an element.
                if (node.InnerXml.Contains("AccountCode"))
                {
                    transaction.AccountNo = node["AccountCode"].InnerText;
                }
                if (node.InnerXml.Contains("FiscalYear"))
                {
                    transaction.Year = Convert.ToInt32(node["FiscalYear"].InnerText);
                }
                if (node.InnerXml.Contains("PostedDate"))
                {
                    // Posted dates are read as UTC.
                    transaction.Date = XmlConvert.ToDateTime(node["PostedDate"].InnerText, XmlDateTimeSerializationMode.Utc);
                }
                if (node["Text"] != null)
                {
                    transaction.Text = node["Text"].InnerText;
                }
                if (node.InnerXml.Contains("Amount"))
                {
                    transaction.Amount = XmlConvert.ToDouble(node["Amount"].InnerText);
                }
                if (node.InnerXml.Contains("TrNo"))
                {
                    transaction.VoucherNo = node["TrNo"].InnerText;
                }
                if (node.InnerXml.Contains("PeriodNo"))
                {
                    transaction.Period = Convert.ToInt32(node["PeriodNo"].InnerText);
                }
                // Each GL object dimension is stored as its sanitized object id mapped to its
                // sanitized value id; the display value only decides whether the dimension is
                // present. If both dimensions sanitize to the same object id, Dictionary.Add
                // throws ArgumentException.
                if (node.InnerXml.Contains("GLObjectValue1") && !String.IsNullOrEmpty(node["GLObjectValue1"].InnerText))
                {
                    string gloId = SanitizeId(node["GLObject1ID"].InnerText);
                    transaction.CostUnit.Add(gloId, SanitizeId(node["GLObjectValue1ID"].InnerText));
                }
                if (node.InnerXml.Contains("GLObjectValue2") && !String.IsNullOrEmpty(node["GLObjectValue2"].InnerText))
                {
                    string gloId = SanitizeId(node["GLObject2ID"].InnerText);
                    transaction.CostUnit.Add(gloId, SanitizeId(node["GLObjectValue2ID"].InnerText));
                }
                Transactions.Items.Add(transaction);
            }
        }


        /// <summary>
        /// Fetches a financial year's transactions unless that year is already cached; asking for
        /// any other year replaces the cache.
        /// </summary>
        private void DownloadTransactions(IExchangeFinancialYear FinancialYear)
        {
            CheckConnection();
            CheckCompany();

            if (Transactions == null || TransactionsYear != FinancialYear.Year)
            {
                Transactions = new TransactionsClass();
                // The year is set once the whole year is downloaded, so a download that fails
                // partway is made again on the next read.
                TransactionsYear = 0;

                //Split download?
                if (SplitDownload)
                {
                    //Download each period.
                    for (int i = 0; i <= 12; i++)
                    {
                        DownloadTransactions(FinancialYear, i);
                    }
                }
                else
                {
                    DownloadTransactions(FinancialYear, -1);
                }
                TransactionsYear = FinancialYear.Year;
            }
        }

        /// <summary>
        /// Reads the chart of accounts once per company from the values of the object whose
        /// description is "Account".
        /// </summary>
        public override IExchangeAccounts ReadAccounts()
        {
            base.ReadAccounts();

            if (Accounts == null)
            {
                ExchangeAccountsClass NewAccounts = new ExchangeAccountsClass();
                XmlDocument objects = LoadXml(Exporter.GetObjectsData(Username, AuthKey, App, Int32.Parse(ActiveCompany.CompanyNo), "Account", "", DataOption.All));
                foreach (XmlNode node in objects.GetElementsByTagName("Description"))
                {
                    // Only the first object described as Account is used; the break after its
                    // values ends the scan.
                    if (node.InnerXml.Equals("Account"))
                    {
                        string objectId = node.ParentNode.Attributes["ID"].InnerText;
                        XmlDocument objectValues = LoadXml(Exporter.GetObjectValuesData(
                            Username,
                            AuthKey,
                            App,
                            Int32.Parse(ActiveCompany.CompanyNo),
                            objectId,
                            "",
                            "",
                            DataOption.All));
                        foreach (XmlNode member in objectValues.SelectNodes("/ObjectValues/ObjectValue"))
                        {
                            string code  = member["Code"].InnerText.Trim();
                            DateTime objectCreated = XmlConvert.ToDateTime(member["Created"].InnerText, XmlDateTimeSerializationMode.Utc);
                            XledgerAccountClass account = NewAccounts.Find(code) as XledgerAccountClass;
                            // An account code can appear more than once, and the entry with the
                            // latest Created time wins, while equal times let the later entry
                            // overwrite the earlier one. For example, values created at times 1, 3
                            // and 2 for one code leave the one from time 3.
                            if (account != null && objectCreated < account.Created)
                            {
                                continue;
                            }
                            if (account == null)
                            {
                                account = new XledgerAccountClass();
                                NewAccounts.Add(account);
                            }
                            account.AccountNo = code;
                            account.Created = objectCreated;
                            account.Name = member["Description"].InnerText;
                            // Anything IsBalanceAccount does not report as a balance account is
                            // typed as income.
                            if (ExchangeAccountClass.IsBalanceAccount(account.AccountNo))
                            {
                                account.AccountType = ExchangeAccountType.Balance;
                            }
                            else
                            {
                                account.AccountType = ExchangeAccountType.Income;
                            }
                        }
                        break;
                    }
                }
                // Cached only once every export call has answered, so a failed read is made again.
                Accounts = NewAccounts;
            }

            return Accounts;
        }  

        /// <summary>
        /// No service call is made: with an active company, every year from ten years after the
        /// current one down to 1991 is offered, newest first; without one the list is empty.
        /// </summary>
        public override IExchangeFinancialYears ReadFinancialYears()
        {
            CheckConnection();
            ExchangeFinancialYearsClass years = new ExchangeFinancialYearsClass();
            if (ActiveCompany != null)
            {
                for (int I = DateTime.Now.Year + 10; I > 1990; I--)
                {
                    years.Add(I);
                }
            }
            return years;
        }

        public override IExchangeJournals ReadJournals(IExchangeFinancialYear FinancialYear)
        {
            // Shares the year cache with ReadBalances, so reading journals and balances for the
            // same year downloads only once.
            DownloadTransactions(FinancialYear);
            ExchangeJournalsClass Journals = new ExchangeJournalsClass();
            foreach (TransactionClass Item in Transactions.Items)
            {
                // Period 0 entries carry opening balances and are left out of the journals.
                if (Item.Period > 0)
                {
                    ExchangeLedgerEntryClass Ledger = Journals.AddLedger(Item.VoucherNo, FinancialYear.Year, Item.Period, Item.Date, Item.AccountNo, Item.Amount, Item.Text) as ExchangeLedgerEntryClass;
                    foreach (KeyValuePair<string, string> Detail in Item.CostUnit)
                    {
                        // Each cost unit pair becomes a detail on the ledger entry, keyed by the
                        // sanitized GL object id.
                        Ledger.Add(Detail.Key, Detail.Value);
                    }
                }
            }
            return Journals;
        }

        /// <summary>
        /// Not cached: each call makes one objects request plus one values request per matching
        /// object type.
        /// </summary>
        public override IExchangeObjectsCollection ReadObjects()
        {
            string[] ObjectTypes = new string[6] {"Campaign", "Cost Center", "Employee", "Location", "Product", "Project" };

            base.ReadObjects();

            ExchangeObjectsCollectionClass ObjectsCollection = new ExchangeObjectsCollectionClass();
            XmlDocument objects = LoadXml(Exporter.GetObjectsData(Username, AuthKey, App, Int32.Parse(ActiveCompany.CompanyNo), "", "", DataOption.All));
            foreach (XmlNode node in objects.GetElementsByTagName("Description"))
            {
                // Only objects whose description is one of these six names are exported; the
                // comparison is exact and case-sensitive.
                if (ObjectTypes.Contains(node.InnerText))
                {
                    string objectId = node.ParentNode.Attributes["ID"].InnerText;
                    // Object and member ids are sanitized the same way as the GL object ids on
                    // transactions, so journal details can be matched to these objects.
                    ExchangeObjectsClass Object = ObjectsCollection.Add(SanitizeId(objectId),
                        node.ParentNode["Text"].InnerText) as ExchangeObjectsClass;
                    XmlDocument objectValues = LoadXml(Exporter.GetObjectValuesData(
                        Username,
                        AuthKey,
                        App,
                        Int32.Parse(ActiveCompany.CompanyNo),
                        objectId,
                        "",
                        "",
                        DataOption.All));
                    foreach (XmlNode member in objectValues.SelectNodes("/ObjectValues/ObjectValue"))
                    {
                        string memberId = member.Attributes["ID"].InnerText;
                        Object.Add(SanitizeId(memberId), member["Text"].InnerText);
                    }
                }
            }
            return ObjectsCollection;
        }

        public override IExchangeBalances ReadBalances(IExchangeFinancialYear FinancialYear)
        {
            base.ReadBalances(FinancialYear);
            ExchangeBalancesClass Balances = new ExchangeBalancesClass();
            DownloadTransactions(FinancialYear);
            // Entries are grouped by year and account; period 0 amounts go to the opening balance,
            // and all other amounts are summed as movement in the closing balance.
            foreach (TransactionClass Item in Transactions)
            {
                IExchangeBalance Balance = Balances.Find(Item.Year, Item.AccountNo);
                if (Balance == null)
                {
                    Balance = Balances.Add(Item.AccountNo, Item.Year, 0, 0);
                }
                if (Item.Period == 0)
                {
                    Balance.OpeningBalance += Item.Amount;
                }
                else
                {
                    Balance.ClosingBalance += Item.Amount;
                }
            }
            // Adding the opening turns the movement into a closing balance: an opening of 100 with
            // entries of 30 and -10 gives a closing balance of 120.
            foreach (IExchangeBalance Item in Balances)
            {
                Item.ClosingBalance += Item.OpeningBalance;
            }
            Balances.Sort();
            return Balances;
        }

        /// <summary>
        /// Depends only on whether the export client exists; Connect sets it and Disconnect clears
        /// it.
        /// </summary>
        public override bool Connected
        {
            get
            {
                return (Exporter != null);
            }
        }
    }
}
