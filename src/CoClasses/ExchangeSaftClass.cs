/*
 * Reads and writes Norwegian SAF-T Financial audit files as a COM-visible object. Open, the file
 * and stream constructors and the Xml setter load an XmlDocument and pass it through VerifyFile,
 * which clears every cached section and rejects a document that lacks the Norwegian SAF-T
 * namespace text. After that, the Header, Company, Accounts, Balances, FinancialYears, Journals
 * and ObjectCollection getters each parse their section with SaftXmlReader on first access and
 * cache it. Their setters take effect only while no document is loaded. Save and the Xml getter go
 * the other way: BuildXml writes the header, master files and ledger entries through SaftXmlWriter
 * from what those properties return, so a loaded file is re-emitted from its parsed sections, not
 * copied.
 */
using System;
using System.IO;
using System.Xml;
using Cyvevia.Utils.Exchange.Exceptions;
using Cyvevia.Utils.Exchange.Classes;
using Cyvevia.Utils.Exchange.Interfaces;
using System.Runtime.InteropServices;

namespace Cyvevia.Utils.Exchange.CoClasses
{
    /// <summary>
    /// SAF-T Reading/Writing
    /// </summary>
    [ComVisible(true), ClassInterface(ClassInterfaceType.None), Guid("E5BB6196-C529-48B7-A2FD-8257B8F6ACEF")]
    public class ExchangeSaftClass : IExchangeSaft
    {
        #region XML Names
        /// <summary>
        /// Element local names shared by reading and writing. The same constants are passed to
        /// SaftXmlReader and to SaftXmlWriter, so renaming one changes what both directions look
        /// for and produce.
        /// </summary>
        private const string xnHeader = "Header";
        private const string xnAuditFileCountry = "AuditFileCountry";
        private const string xnAuditFileVersion = "AuditFileVersion";
        private const string xnAuditFileDateCreated = "AuditFileDateCreated";
        private const string xnSoftwareCompanyName = "SoftwareCompanyName";
        private const string xnSoftwareID = "SoftwareID";
        private const string xnSoftwareVersion = "SoftwareVersion";
        private const string xnDefaultCurrencyCode = "DefaultCurrencyCode";
        private const string xnTaxAccountingBasis = "TaxAccountingBasis";
        private const string xnCompany = "Company";
        private const string xnRegistrationNumber = "RegistrationNumber";
        private const string xnName = "Name";
        private const string xnAddress = "Address";
        private const string xnStreetName = "StreetName";
        private const string xnAdditionalAddressDetail = "AdditionalAddressDetail";
        private const string xnNumber = "Number";
        private const string xnCity = "City";
        private const string xnPostalCode = "PostalCode";
        private const string xnRegion = "Region";
        private const string xnCountry = "Country";
        private const string xnAddressType = "AddressType";
        private const string xnContact = "Contact";
        private const string xnTelephone = "Telephone";
        private const string xnFax = "Fax";
        private const string xnEmail = "Email";
        private const string xnWebsite = "Website";
        private const string xnMobilePhone = "MobilePhone";
        private const string xnContactPerson = "ContactPerson";
        private const string xnFirstName = "FirstName";
        private const string xnLastName = "LastName";
        private const string xnLastNamePrefix = "LastNamePrefix";
        private const string xnInitials = "Initials";
        private const string xnBirthName = "BirthName";
        private const string xnSalutation = "Salutation";
        private const string xnOtherTitles = "OtherTitles";
        private const string xnSelectionCriteria = "SelectionCriteria";
        private const string xnSelectionStartDate = "SelectionStartDate";
        private const string xnSelectionEndDate = "SelectionEndDate";
        private const string xnPeriodStart = "PeriodStart";
        private const string xnPeriodStartYear = "PeriodStartYear";
        private const string xnPeriodEnd = "PeriodEnd";
        private const string xnPeriodEndYear = "PeriodEndYear";
        private const string xnMasterFiles = "MasterFiles";
        private const string xnGeneralLedgerAccounts = "GeneralLedgerAccounts";
        private const string xnAccount = "Account";
        private const string xnAccountID = "AccountID";
        private const string xnAccountType = "AccountType";
        private const string xnAccountDescription = "AccountDescription";
        private const string xnOpeningDebitBalance = "OpeningDebitBalance";
        private const string xnOpeningCreditBalance = "OpeningCreditBalance";
        private const string xnClosingDebitBalance = "ClosingDebitBalance";
        private const string xnClosingCreditBalance = "ClosingCreditBalance";
        /// <summary>
        /// Name of the root element. Only BuildXml uses it, because every read starts from
        /// DocumentElement whatever that element is called.
        /// </summary>
        private const string xnAuditFile = "AuditFile";
        private const string xnGeneralLedgerEntries = "GeneralLedgerEntries";
        private const string xnJournal = "Journal";
        private const string xnJournalID = "JournalID";
        private const string xnType = "Type";
        private const string xnTransaction = "Transaction";
        private const string xnTransactionID = "TransactionID";
        private const string xnPeriod = "Period";
        private const string xnPeriodYear = "PeriodYear";
        private const string xnTransactionDate = "TransactionDate";
        private const string xnSystemEntryDate = "SystemEntryDate";
        private const string xnGLPostingDate = "GLPostingDate";
        private const string xnLine = "Line";
        private const string xnRecordID = "RecordID";
        private const string xnValueDate = "ValueDate";
        private const string xnDescription = "Description";
        private const string xnDebitAmount = "DebitAmount";
        private const string xnCreditAmount = "CreditAmount";
        private const string xnAmount = "Amount";
        private const string xnNumberOfEntries = "NumberOfEntries";
        private const string xnTotalDebit = "TotalDebit";
        private const string xnTotalCredit = "TotalCredit";
        private const string xnAnalysis = "Analysis";
        private const string xnAnalysisTypeTable = "AnalysisTypeTable";
        private const string xnAnalysisTypeTableEntry = "AnalysisTypeTableEntry";
        private const string xnAnalysisType = "AnalysisType";
        private const string xnAnalysisTypeDescription = "AnalysisTypeDescription";
        private const string xnAnalysisID = "AnalysisID";
        private const string xnAnalysisIDDescription = "AnalysisIDDescription";
        #endregion

        /// <summary>
        /// The parsed document. Null means nothing is loaded, which is what IsLoaded tests and what
        /// lets the property setters accept values. VerifyFile sets it back to null when the
        /// content fails its check.
        /// </summary>
        private XmlDocument loadedXml;
        /// <summary>
        /// Cached sections. The getters fill them from loadedXml, or the setters assign them while
        /// nothing is loaded. While a document is loaded, null here means "not read yet", which is
        /// why VerifyFile nulls them all to force a fresh read. header has no setter, so it stays
        /// null without a document.
        /// </summary>
        private IExchangeSaftHeader header;
        private IExchangeCompany company;
        private IExchangeAccounts accounts;
        private IExchangeBalances balances;
        private IExchangeFinancialYears financialYears;
        private IExchangeJournals journals;
        private IExchangeObjectsCollection objectCollection;

        /// <summary>
        /// Create an ExchangeSaft class
        /// </summary>
        public ExchangeSaftClass()
        {
        }

        /// <summary>
        /// Create an Exchangs Saft class with a filename
        /// </summary>
        /// <param name="FileName"></param>
        public ExchangeSaftClass(string FileName)
        {
            // Open does the loading and the verification, so an unreadable file or a file that is
            // not SAF-T makes the constructor itself throw.
            this.Open(FileName);
        }

        /// <summary>
        /// Create an Exchange Saft class with a stream
        /// </summary>
        /// <param name="Stream"></param>
        public ExchangeSaftClass(Stream Stream)
        {
            // Same as the file constructor: load and verification errors from Open surface from
            // the constructor.
            this.Open(Stream);
        }

        /// <summary>
        /// Openes an Exchange Saft file
        /// </summary>
        /// <param name="FileName"></param>
        public void Open(string FileName)
        {
            // A fresh XmlDocument is created for every open, and Load parses the whole file into
            // memory before any check of its content.
            loadedXml = new XmlDocument();
            loadedXml.Load(FileName);

            // Must come after Load. It drops the sections cached from any earlier document and
            // checks the namespace text, discarding the document when the check fails.
            VerifyFile();
        }

        /// <summary>
        /// Opens an Exchange Saft file from a stream
        /// </summary>
        /// <param name="Stream"></param>
        public void Open(Stream Stream)
        {
            // Same load-then-verify order as the file overload, only reading from the stream.
            loadedXml = new XmlDocument();
            loadedXml.Load(Stream);

            VerifyFile();
        }

        /// <summary>
        /// Saves an Exchange Saft file
        /// </summary>
        /// <param name="FileName"></param>
        public void Save(string FileName)
        {
            // An empty encoding name makes the two-argument overload fall back to
            // Encoding.Default.
            Save(FileName, "");
        }

        /// <summary>
        /// Saves an Exchange Saft file using an encoding
        /// </summary>
        /// <param name="FileName"></param>
        /// <param name="Encoding"></param>
        public void Save(string FileName, string Encoding)
        {
            // The name goes to Encoding.GetEncoding, so an unknown name throws there, before the
            // writer or any file is created. A null or empty name skips the lookup.
            System.Text.Encoding encodingType = string.IsNullOrEmpty(Encoding) ? null : System.Text.Encoding.GetEncoding(Encoding);

            // Reached only for a null or empty name, since GetEncoding either returns an encoding
            // or throws.
            if (encodingType == null)
            {
                encodingType = System.Text.Encoding.Default;
            }

            // The using block disposes the writer even when BuildXml throws, for example on a
            // company with no addresses or contacts.
            using (SaftXmlWriter xmlWriter = new SaftXmlWriter(FileName, encodingType))
            {
                BuildXml(xmlWriter);
            }
        }

        /// <summary>
        /// Saves an Exchange Saft file
        /// </summary>
        /// <param name="Stream"></param>
        public void Save(Stream Stream)
        {
            Save(Stream, "");
        }

        /// <summary>
        /// Saves an Exchange Saft file using an encoding
        /// </summary>
        /// <param name="Stream"></param>
        /// <param name="Encoding"></param>
        public void Save(Stream Stream, string Encoding)
        {
            // Same encoding choice as the file overload: empty or null means Encoding.Default, and
            // an unknown name throws.
            System.Text.Encoding encodingType = string.IsNullOrEmpty(Encoding) ? null : System.Text.Encoding.GetEncoding(Encoding);

            if (encodingType == null)
            {
                encodingType = System.Text.Encoding.Default;
            }

            // The writer wraps the caller's stream, and BuildXml writes the whole document into
            // it.
            using (SaftXmlWriter xmlWriter = new SaftXmlWriter(Stream, encodingType))
            {
                BuildXml(xmlWriter);
            }
        }

        /// <summary>
        /// Gets or sets an XML representation of an Exchange Saft file
        /// </summary>
        public string Xml
        {
            get
            {
                // BuildXml writes into an in-memory StringWriter, and the finished text is
                // returned instead of being stored anywhere.
                StringWriter sw = new StringWriter();

                using (SaftXmlWriter xmlWriter = new SaftXmlWriter(sw))
                {
                    BuildXml(xmlWriter);
                    // The text is taken after BuildXml has closed the root element and ended the
                    // document.
                    return sw.ToString();
                }
            }
            set
            {
                // Setting the text replaces any loaded document and goes through the same
                // verification as Open. The sections are then re-read from the new text on their
                // next access.
                loadedXml = new XmlDocument();
                loadedXml.LoadXml(value);

                VerifyFile();
            }
        }

        /// <summary>
        /// Verifies that the opened file is a gyldig Saft xml file
        /// </summary>
        private void VerifyFile()
        {
            // Sections read from an earlier document are dropped, so each is read from the new one.
            header = null;
            company = null;
            accounts = null;
            balances = null;
            financialYears = null;
            journals = null;
            objectCollection = null;

            // The check is a plain substring search of the whole serialized document for the
            // Norwegian SAF-T namespace text. It inspects no element names or structure.
            if (!(loadedXml.OuterXml.Contains("StandardAuditFile-Taxation-Financial:NO")))
            {
                // Clearing the document before throwing leaves the object unloaded, so IsLoaded is
                // false and the property setters accept values again.
                loadedXml = null;
                throw new ExchangeException(TextManager.GetText("SaftInvalidFormat"));
            }
        }

        /// <summary>
        /// Returns true if a file is opened/loaded
        /// </summary>
        private bool IsLoaded
        {
            // Every getter tests this to decide whether to parse, and every setter tests it to
            // decide whether to accept a value.
            get { return (loadedXml != null); }
        }

        /// <summary>
        /// Checks that a file has actually been opened before accessind the document
        /// </summary>
        private void CheckLoadedDocument()
        {
            // Guards the Read methods. The property getters already test IsLoaded before reading,
            // so through them this throw is not reached. A direct call to the public ReadJournals
            // with no document throws here.
            if (!IsLoaded)
            {
                throw new ExchangeException(TextManager.GetText("SaftNoFileLoaded"));
            }
        }

        /// <summary>
        /// Reads information from the header section of an Exchange Saft file
        /// </summary>
        private void ReadHeader()
        {
            XmlNode mainNode;

            CheckLoadedDocument();

            // Header is looked up directly under the document element, whatever that element is
            // named.
            mainNode = SaftXmlReader.GetNode(loadedXml.DocumentElement, xnHeader, true);

            // A new header object replaces any earlier one. AuditFileVersion is not read, and
            // nothing read here feeds BuildHeader, which writes its own version, country, creation
            // date, software and currency values.
            header = new ExchangeSaftHeaderClass();
            header.FileCountry = SaftXmlReader.GetStr(mainNode, xnAuditFileCountry, true);
            header.FileCreated = SaftXmlReader.GetDate(mainNode, xnAuditFileDateCreated, true);
            header.SoftwareCompanyName = SaftXmlReader.GetStr(mainNode, xnSoftwareCompanyName, true);
            header.SoftwareID = SaftXmlReader.GetStr(mainNode, xnSoftwareID, true);
            header.SoftwareVersion = SaftXmlReader.GetStr(mainNode, xnSoftwareVersion, true);
            header.DefaultCurrencyCode = SaftXmlReader.GetStr(mainNode, xnDefaultCurrencyCode, true);
        }

        /// <summary>
        /// Reads information about the financial years from an Exchange Saft file
        /// </summary>
        private void ReadFinancialYears()
        {
            XmlNode mainNode;
            XmlNode selectionCriteriaNode;

            CheckLoadedDocument();
            IExchangeFinancialYear financialYear;

            // A fresh empty collection is stored before parsing. A file without SelectionCriteria
            // therefore yields an empty collection rather than null, and the getter does not read
            // it again.
            financialYears = new ExchangeFinancialYearsClass();
            mainNode = SaftXmlReader.GetNode(loadedXml.DocumentElement, xnHeader, true);

            // At most one financial year is produced, taken from the SelectionCriteria node the
            // reader returns.
            selectionCriteriaNode = SaftXmlReader.GetNode(mainNode, xnSelectionCriteria, false);
            if (selectionCriteriaNode != null)
            {
                financialYear = financialYears.Add();
                // Year is first taken from SelectionEndDate, and a nonzero PeriodEndYear overrides
                // it. An end date in year Y with PeriodEndYear Y+1 gives Y+1, and with
                // PeriodEndYear reading 0 it stays Y. Only Year is set, so when Year is positive
                // BuildHeader later writes periods 1 to 12 of that year.
                DateTime endDate = SaftXmlReader.GetDate(selectionCriteriaNode, xnSelectionEndDate, false);
                financialYear.Year = endDate.Year;
                int year = SaftXmlReader.GetInt(selectionCriteriaNode, xnPeriodEndYear, false);
                if (year != 0)
                {
                    financialYear.Year = year;
                }
            }
        }

        /// <summary>
        /// Reads the company from an Exchange Saft file
        /// </summary>
        private void ReadCompany()
        {
            XmlNode mainNode, companyNode, personNode;

            CheckLoadedDocument();

            // company is assigned before the Company property is used below. The getter calls
            // ReadCompany only while this field is null, so this order keeps the following lookups
            // from re-entering this method.
            company = new ExchangeCompanyClass();

            mainNode = SaftXmlReader.GetNode(loadedXml.DocumentElement, xnHeader, true);
            // Company is read from inside Header, the same place BuildHeader writes it.
            companyNode = SaftXmlReader.GetNode(mainNode, xnCompany, true);
            Company.OrgNo = SaftXmlReader.GetStr(companyNode, xnRegistrationNumber, true);
            Company.Name = SaftXmlReader.GetStr(companyNode, xnName, true);

            IExchangeCompanyAddress exchangeAddress;
            ExchangeCompanyAddressType addressType;

            // Each Address element becomes one address entry, in document order, and every field
            // inside it is read with the optional flag.
            foreach (XmlNode node in SaftXmlReader.GetNodes(companyNode, xnAddress, false))
            {
                exchangeAddress = Company.Addresses.Add();
                exchangeAddress.StreetName = SaftXmlReader.GetStr(node, xnStreetName, false);
                exchangeAddress.AdditionalAddressDetail = SaftXmlReader.GetStr(node, xnAdditionalAddressDetail, false);
                exchangeAddress.Number = SaftXmlReader.GetStr(node, xnNumber, false);
                exchangeAddress.City = SaftXmlReader.GetStr(node, xnCity, false);
                exchangeAddress.PostalCode = SaftXmlReader.GetStr(node, xnPostalCode, false);
                exchangeAddress.Region = SaftXmlReader.GetStr(node, xnRegion, false);
                exchangeAddress.Country = SaftXmlReader.GetStr(node, xnCountry, false);
                // Enum.TryParse matches the text against ExchangeCompanyAddressType names
                // case-sensitively. An unknown or empty value leaves the address type as the new
                // address had it. BuildHeader writes AddressType.ToString(), so written values
                // parse back.
                if (Enum.TryParse(SaftXmlReader.GetStr(node, xnAddressType, false), out addressType))
                {
                    exchangeAddress.AddressType = addressType;
                }
            }

            IExchangeCompanyContact exchangeContact;

            foreach (XmlNode node in SaftXmlReader.GetNodes(companyNode, xnContact, false))
            {
                // Each Contact element adds one contact. Its person fields are copied onto the
                // ContactPerson object that the new contact already exposes, and no person object
                // is created here.
                exchangeContact = Company.Contacts.Add();
                exchangeContact.Telephone = SaftXmlReader.GetStr(node, xnTelephone, false);
                exchangeContact.Fax = SaftXmlReader.GetStr(node, xnFax, false);
                exchangeContact.Email = SaftXmlReader.GetStr(node, xnEmail, false);
                exchangeContact.Website = SaftXmlReader.GetStr(node, xnWebsite, false);
                exchangeContact.MobilePhone = SaftXmlReader.GetStr(node, xnMobilePhone, false);

                personNode = SaftXmlReader.GetNode(node, xnContactPerson, true);
                exchangeContact.ContactPerson.FirstName = SaftXmlReader.GetStr(personNode, xnFirstName, false);
                exchangeContact.ContactPerson.LastName = SaftXmlReader.GetStr(personNode, xnLastName, false);
                exchangeContact.ContactPerson.LastNamePrefix = SaftXmlReader.GetStr(personNode, xnLastNamePrefix, false);
                exchangeContact.ContactPerson.Initials = SaftXmlReader.GetStr(personNode, xnInitials, false);
                exchangeContact.ContactPerson.BirthName = SaftXmlReader.GetStr(personNode, xnBirthName, false);
                exchangeContact.ContactPerson.Salutation = SaftXmlReader.GetStr(personNode, xnSalutation, false);
                exchangeContact.ContactPerson.OtherTitles = SaftXmlReader.GetStr(personNode, xnOtherTitles, false);
            }
        }

        /// <summary>
        /// Checks if an account no is in an accounts list
        /// </summary>
        /// <param name="Accounts"></param>
        /// <param name="AccountNo"></param>
        /// <returns></returns>
        private IExchangeAccount FindAccount(IExchangeAccounts Accounts, string AccountNo)
        {
            // Linear scan using String.Equals, so matching is exact and case-sensitive. The first
            // match wins, and null means the number is not in the list. Equals is called on
            // AccountNo, so AccountNo itself must not be null.
            for (int i = 0; i < Accounts.Count; i++)
            {
                if (AccountNo.Equals(Accounts[i].AccountNo))
                {
                    return Accounts[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Reads the chart of accounts from an Exchange Saft file
        /// </summary>
        private void ReadAccounts()
        {
            XmlNode masterFilesNode, generalLedgerAccountNode;

            CheckLoadedDocument();

            accounts = new ExchangeAccountsClass();

            masterFilesNode = SaftXmlReader.GetNode(loadedXml.DocumentElement, xnMasterFiles, false);

            if (masterFilesNode != null)
            {
                generalLedgerAccountNode = SaftXmlReader.GetNode(masterFilesNode, xnGeneralLedgerAccounts, false);

                IExchangeAccount account, newAccount;

                foreach (XmlNode node in SaftXmlReader.GetNodes(generalLedgerAccountNode, xnAccount, false))
                {
                    // The AccountID is cut at its first colon, so "3000:1" and "3000:2" both
                    // become account 3000. Only the first such element creates the account; later
                    // ones, including their descriptions, are skipped.
                    account = FindAccount(accounts, SaftXmlReader.GetStr(node, xnAccountID, false).Split(':')[0]);
                    if (account == null)
                    {
                        newAccount = accounts.Add();
                        // The ID is read and split again rather than reusing the lookup key, and
                        // both give the same text.
                        newAccount.AccountNo = SaftXmlReader.GetStr(node, xnAccountID, false).Split(':')[0];
                        newAccount.Name = SaftXmlReader.GetStr(node, xnAccountDescription, false);
                        // The account type is taken from the account number alone, not from the
                        // file's AccountType element: Balance when IsBalanceAccount is true,
                        // otherwise Income.
                        newAccount.AccountType = ExchangeAccountClass.IsBalanceAccount(newAccount.AccountNo) ? ExchangeAccountType.Balance : ExchangeAccountType.Income;
                    }
                }
            }
        }

        /// <summary>
        /// Reads the balances from an Exchange Saft file
        /// </summary>
        private void ReadBalances()
        {
            XmlNode masterFilesNode, generalLedgerAccountNode;

            CheckLoadedDocument();

            // Balances use the same colon-cut account number as ReadAccounts, so BuildBalances can
            // pair the two collections by AccountNo.
            balances = new ExchangeBalancesClass();

            masterFilesNode = SaftXmlReader.GetNode(loadedXml.DocumentElement, xnMasterFiles, false);

            if (masterFilesNode != null)
            {
                generalLedgerAccountNode = SaftXmlReader.GetNode(masterFilesNode, xnGeneralLedgerAccounts, false);

                IExchangeBalance balance;

                foreach (XmlNode node in SaftXmlReader.GetNodes(generalLedgerAccountNode, xnAccount, false))
                {
                    // Elements that collapse to the same number are summed, not skipped. For
                    // example, "1920:1" with OpeningDebitBalance 100 and "1920:2" with
                    // OpeningCreditBalance 30 give one balance for 1920 with OpeningBalance 70.
                    balance = FindBalance(balances, SaftXmlReader.GetStr(node, xnAccountID, false).Split(':')[0]);
                    if (balance == null)
                    {
                        balance = balances.Add();
                        balance.AccountNo = SaftXmlReader.GetStr(node, xnAccountID,  false).Split(':')[0];
                        // Balances are stored net as debit minus credit, so credit balances become
                        // negative. BuildBalances splits the sign back into the separate debit and
                        // credit elements.
                        balance.OpeningBalance = SaftXmlReader.GetDouble(node, xnOpeningDebitBalance, false) - SaftXmlReader.GetDouble(node, xnOpeningCreditBalance, false);
                        balance.ClosingBalance = SaftXmlReader.GetDouble(node, xnClosingDebitBalance, false) - SaftXmlReader.GetDouble(node, xnClosingCreditBalance, false);
                    }
                    else
                    {
                        // Adds this element's net opening and closing amounts onto the running
                        // totals of the balance already found.
                        balance.OpeningBalance = balance.OpeningBalance + SaftXmlReader.GetDouble(node, xnOpeningDebitBalance, false) - SaftXmlReader.GetDouble(node, xnOpeningCreditBalance, false);
                        balance.ClosingBalance = balance.ClosingBalance + SaftXmlReader.GetDouble(node, xnClosingDebitBalance, false) - SaftXmlReader.GetDouble(node, xnClosingCreditBalance, false);
                    }
                }
            }
        }

        /// <summary>
        /// Reads an Exchange Saft journals from an Exchange Saft file
        /// </summary>
        public void ReadJournals()
        {
            XmlNode gleNode;

            CheckLoadedDocument();

            // Public, unlike the other Read methods. Calling it again rebuilds journals from the
            // document and drops anything added to the earlier collection.
            journals = new ExchangeJournalsClass();

            gleNode = SaftXmlReader.GetNode(loadedXml.DocumentElement, xnGeneralLedgerEntries, false);

            if (gleNode != null)
            {
                XmlNode[] journalNodes = SaftXmlReader.GetNodes(gleNode, xnJournal, false);
                XmlNode[] transactionNodes;

                IExchangeJournalEntry entry;
                IExchangeLedgerEntry ledgerEntry;

                XmlNode[] lineNodes;
                double amount;
                XmlNode amountNode;

                // Journal boundaries are not kept. Transactions from every Journal element are
                // appended to one flat collection in document order, and the journal's own ID,
                // description and type are not read.
                foreach (XmlNode node in journalNodes)
                {
                    // Saft files can have alle transactions in a single journal
                    transactionNodes = SaftXmlReader.GetNodes(node, xnTransaction, false);
                    foreach (XmlNode subNode in transactionNodes)
                    {
                        // One journal entry per Transaction. Its TransactionID becomes
                        // JournalEntryNo, which BuildJournals writes back as TransactionID.
                        entry = journals.Add();
                        entry.Text = SaftXmlReader.GetStr(subNode, xnDescription, false);
                        entry.Date = SaftXmlReader.GetDate(subNode, xnTransactionDate, false);
                        entry.JournalEntryNo = SaftXmlReader.GetStr(subNode, xnTransactionID, false);

                        lineNodes = SaftXmlReader.GetNodes(subNode, xnLine, true);

                        foreach (XmlNode lineNode in lineNodes)
                        {
                            // Each Line becomes a ledger entry of the current transaction. Its
                            // AccountID is cut at the first colon, as in ReadAccounts.
                            ledgerEntry = entry.Add();
                            ledgerEntry.AccountNo = SaftXmlReader.GetStr(lineNode, xnAccountID, true).Split(':')[0];
                            ledgerEntry.Text = SaftXmlReader.GetStr(lineNode, xnDescription, true);
                            // The cast to ExchangeLedgerEntryClass gives access to the
                            // two-argument Add, which records an AnalysisType and AnalysisID pair
                            // on the line.
                            foreach (XmlNode analysisNode in SaftXmlReader.GetNodes(lineNode, xnAnalysis, false))
                            {
                                (ledgerEntry as ExchangeLedgerEntryClass).Add(SaftXmlReader.GetStr(analysisNode, xnAnalysisType, true), SaftXmlReader.GetStr(analysisNode, xnAnalysisID, true));
                            }
                            ledgerEntry.Date = SaftXmlReader.GetDate(lineNode, xnValueDate, false);
                            // A ValueDate equal to DateTime.MinValue is replaced by the
                            // transaction's date, so every line keeps a usable date.
                            if (ledgerEntry.Date == DateTime.MinValue)
                            {
                                ledgerEntry.Date = entry.Date;
                            }
                            // The amount is reset for each line and built as debit minus credit. A
                            // line with only a CreditAmount of 250 gets -250, one with a
                            // DebitAmount of 100 gets 100, and one with neither gets 0.
                            amount = 0;

                            amountNode = SaftXmlReader.GetNode(lineNode, xnDebitAmount, false);
                            if (amountNode != null)
                            {
                                amount = SaftXmlReader.GetDouble(amountNode, xnAmount, true);
                            }
                            amountNode = SaftXmlReader.GetNode(lineNode, xnCreditAmount, false);
                            if (amountNode != null)
                            {
                                amount -= SaftXmlReader.GetDouble(amountNode, xnAmount, true);
                            }
                            ledgerEntry.Amount = amount;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads the available objects from an Exchange Saft file
        /// </summary>
        private void ReadObjectCollection()
        {
            XmlNode mainNode, analysisTypeTableNode;

            CheckLoadedDocument();

            // As with the other sections, an empty collection is cached even when MasterFiles or
            // AnalysisTypeTable is missing.
            objectCollection = new ExchangeObjectsCollectionClass();

            mainNode = SaftXmlReader.GetNode(loadedXml.DocumentElement, xnMasterFiles, false);

            if (mainNode != null)
            {
                analysisTypeTableNode = SaftXmlReader.GetNode(mainNode, xnAnalysisTypeTable, false);

                if (analysisTypeTableNode != null)
                {
                    string objectTypeId;
                    IExchangeObjects objectType;
                    IExchangeObject exObject;

                    // Entries are grouped by AnalysisType. The first entry of a type creates it
                    // and names it from AnalysisTypeDescription; later entries only add objects,
                    // and their type descriptions are ignored. Entries (DEPT, "Department", 10)
                    // and (DEPT, "Dept", 20) give one type "Department" with objects 10 and 20.
                    foreach (XmlNode node in SaftXmlReader.GetNodes(analysisTypeTableNode, xnAnalysisTypeTableEntry, false))
                    {
                        objectTypeId = SaftXmlReader.GetStr(node, xnAnalysisType, true);
                        objectType = (objectCollection as ExchangeObjectsCollectionClass).Find(objectTypeId);
                        if (objectType == null)
                        {
                            objectType = objectCollection.Add();
                            objectType.ObjectTypeId = objectTypeId;
                            objectType.Name = SaftXmlReader.GetStr(node, xnAnalysisTypeDescription, true);
                        }
                        exObject = objectType.Add();
                        exObject.ObjectId = SaftXmlReader.GetStr(node, xnAnalysisID, true);
                        exObject.Name = SaftXmlReader.GetStr(node, xnAnalysisIDDescription, true);
                    }
                }
            }
        }

        /// <summary>
        /// Builds the xml using an XmlWriter
        /// </summary>
        /// <param name="XmlWriter"></param>
        private void BuildXml(SaftXmlWriter XmlWriter)
        {
            // Element order is fixed: Header, then MasterFiles holding GeneralLedgerAccounts and
            // AnalysisTypeTable, then GeneralLedgerEntries. Each is closed before the next opens.
            XmlWriter.Formatting = Formatting.Indented;
            XmlWriter.WriteStartDocument();
            XmlWriter.WriteStartElement(xnAuditFile);
            // Writes the Norwegian SAF-T urn with an empty prefix. The urn contains the text
            // VerifyFile searches for, so a saved file passes that check when opened again.
            XmlWriter.WriteNamespace("", "urn:StandardAuditFile-Taxation-Financial:NO");
            BuildHeader(XmlWriter);
            // MasterFiles is always written. When Accounts and ObjectCollection are both null,
            // neither builder writes anything and the element stays empty.
            XmlWriter.WriteStartElement(xnMasterFiles);
            BuildBalances(XmlWriter);
            BuildObjects(XmlWriter);
            XmlWriter.WriteEndElement();
            // Ledger entries sit outside MasterFiles, as its sibling directly under AuditFile.
            BuildJournals(XmlWriter);
            XmlWriter.WriteEndElement(); // AuditFile
            XmlWriter.WriteEndDocument();
        }

        /// <summary>
        /// Builds the header part of a Saft xml file
        /// </summary>
        /// <param name="XmlWriter"></param>
        private void BuildHeader(SaftXmlWriter XmlWriter)
        {
            // Strip orgno for non-digit chars
            string orgNo = "";

            if (!string.IsNullOrEmpty(this.Company.OrgNo))
            {
                foreach (char c in this.Company.OrgNo)
                {
                    if (Char.IsDigit(c))
                    {
                        orgNo += c;
                    }
                }
                // Only digits are kept, and at most the first nine. "NO 123 456 789 MVA" becomes
                // "123456789", and a null or empty OrgNo writes an empty RegistrationNumber.
                if (orgNo.Length > 9)
                {
                    orgNo = orgNo.Substring(0, 9);
                }
            }


            XmlWriter.WriteStartElement(xnHeader);
            // These values are fixed or come from TextManager and ExchangeManagerClass, not from
            // the Header property. A loaded file's header is therefore not written back, and
            // AuditFileDateCreated is the local date of saving.
            XmlWriter.WriteValue(xnAuditFileVersion, "1.0", true);
            XmlWriter.WriteValue(xnAuditFileCountry, TextManager.GetText("SaftCountry"), true);
            XmlWriter.WriteValue(xnAuditFileDateCreated, DateTime.Now.Date, true);
            XmlWriter.WriteValue(xnSoftwareCompanyName, TextManager.GetText("SaftCompanyName"), true);
            XmlWriter.WriteValue(xnSoftwareID, ExchangeManagerClass.AppName, true);
            XmlWriter.WriteValue(xnSoftwareVersion, ExchangeManagerClass.AppVersion, true);

            XmlWriter.WriteStartElement(xnCompany);
            XmlWriter.WriteValue(xnRegistrationNumber, orgNo, true);
            XmlWriter.WriteValue(xnName, this.Company.Name, false);

            // At least one address is required. Saving with none throws ExchangeException naming
            // Address, after the earlier header elements have already gone to the writer.
            if (this.Company.Addresses.Count == 0)
            {
                throw new ExchangeException(TextManager.GetText("XmlMissingElement", xnAddress));
            }

            IExchangeCompanyAddress companyAddress;

            for (int i = 0; i < this.Company.Addresses.Count; i++)
            {
                companyAddress = this.Company.Addresses[i];

                XmlWriter.WriteStartElement(xnAddress);
                XmlWriter.WriteValue(xnStreetName, companyAddress.StreetName, false);
                XmlWriter.WriteValue(xnNumber, companyAddress.Number, false);
                XmlWriter.WriteValue(xnAdditionalAddressDetail, companyAddress.AdditionalAddressDetail, false);
                XmlWriter.WriteValue(xnCity, companyAddress.City, true);
                XmlWriter.WriteValue(xnPostalCode, companyAddress.PostalCode, true);
                XmlWriter.WriteValue(xnRegion, companyAddress.Region, false);
                XmlWriter.WriteValue(xnCountry, companyAddress.Country, false);
                XmlWriter.WriteValue(xnAddressType, companyAddress.AddressType.ToString(), false);
                XmlWriter.WriteEndElement();
            }

            // The same rule holds for contacts: saving with none throws, naming Contact.
            if (this.Company.Contacts.Count == 0)
            {
                throw new ExchangeException(TextManager.GetText("XmlMissingElement", xnContact));
            }

            IExchangeCompanyContact contact;

            for (int i = 0; i < this.Company.Contacts.Count; i++)
            {
                contact = this.Company.Contacts[i];

                XmlWriter.WriteStartElement(xnContact);
                // ContactPerson is written before the telephone and the other contact fields.
                // ReadCompany looks up each field by element name, so the different order it reads
                // them in does not matter.
                XmlWriter.WriteStartElement(xnContactPerson);
                // An empty or null FirstName is written as the text NotUsed, so the FirstName
                // element always carries a value.
                if (String.IsNullOrEmpty(contact.ContactPerson.FirstName))
                {
                    XmlWriter.WriteValue(xnFirstName, "NotUsed", false);
                }
                else
                {
                    XmlWriter.WriteValue(xnFirstName, contact.ContactPerson.FirstName, true);
                }
                XmlWriter.WriteValue(xnInitials, contact.ContactPerson.Initials, false);
                XmlWriter.WriteValue(xnLastNamePrefix, contact.ContactPerson.LastNamePrefix, false);
                XmlWriter.WriteValue(xnLastName, contact.ContactPerson.LastName, false);
                XmlWriter.WriteValue(xnBirthName, contact.ContactPerson.BirthName, false);
                XmlWriter.WriteValue(xnSalutation, contact.ContactPerson.Salutation, false);
                XmlWriter.WriteValue(xnOtherTitles, contact.ContactPerson.OtherTitles, false);
                XmlWriter.WriteEndElement();

                XmlWriter.WriteValue(xnTelephone, contact.Telephone, true);
                XmlWriter.WriteValue(xnFax, contact.Fax, false);
                XmlWriter.WriteValue(xnEmail, contact.Email, false);
                XmlWriter.WriteValue(xnWebsite, contact.Website, false);
                XmlWriter.WriteValue(xnMobilePhone, contact.MobilePhone, false);

                XmlWriter.WriteEndElement();
            }

            // Closes Company. DefaultCurrencyCode is always NOK, whatever a loaded header said.
            XmlWriter.WriteEndElement();
            XmlWriter.WriteValue(xnDefaultCurrencyCode, "NOK", true);

            // Only the first financial year is written. A positive Year gives periods 1 to 12 of
            // that year. Otherwise the months and years of StartDate and EndDate are used: a start
            // in month 7 of Y and an end in month 6 of Y+1 give PeriodStart 7, PeriodStartYear Y,
            // PeriodEnd 6 and PeriodEndYear Y+1.
            if (this.FinancialYears != null && this.FinancialYears.Count > 0)
            {
                XmlWriter.WriteStartElement(xnSelectionCriteria);
                if (this.FinancialYears[0].Year > 0)
                {
                    // Legacy
                    XmlWriter.WriteValue(xnPeriodStart, 1, false);
                    XmlWriter.WriteValue(xnPeriodStartYear, this.FinancialYears[0].Year, false);
                    XmlWriter.WriteValue(xnPeriodEnd, 12, false);
                    // PeriodEndYear is the element that ReadFinancialYears reads back as Year when
                    // this file is opened.
                    XmlWriter.WriteValue(xnPeriodEndYear, this.FinancialYears[0].Year, false);
                }
                else
                {
                    XmlWriter.WriteValue(xnPeriodStart, this.FinancialYears[0].StartDate.Month, false);
                    XmlWriter.WriteValue(xnPeriodStartYear, this.FinancialYears[0].StartDate.Year, false);
                    XmlWriter.WriteValue(xnPeriodEnd, this.FinancialYears[0].EndDate.Month, false);
                    XmlWriter.WriteValue(xnPeriodEndYear, this.FinancialYears[0].EndDate.Year, false);
                }

                XmlWriter.WriteEndElement();
            }
            // TaxAccountingBasis is always written as A.
            XmlWriter.WriteValue(xnTaxAccountingBasis, "A", true);
            XmlWriter.WriteEndElement(); // Header
        }

        /// <summary>
        /// Finds an account in a balance collection
        /// </summary>
        /// <param name="Balances"></param>
        /// <param name="AccountNo"></param>
        /// <returns></returns>
        private IExchangeBalance FindBalance(IExchangeBalances Balances, string AccountNo)
        {
            // Same exact, case-sensitive linear scan as FindAccount, here over balances. It
            // returns null when no balance has the number.
            for (int i = 0; i < Balances.Count; i++)
            {
                if (AccountNo.Equals(Balances[i].AccountNo))
                {
                    return Balances[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Builds the balance part of the xml
        /// </summary>
        /// <param name="XmlWriter"></param>
        private void BuildBalances(SaftXmlWriter XmlWriter)
        {
            // Accounts drive the output. Each account is looked up in Balances by AccountNo, and a
            // balance with no matching account is never written. When Accounts is set, Balances
            // must be set too, or saving throws.
            if (this.Accounts != null)
            {
                if (this.Balances == null)
                {
                    throw new ExchangeException(TextManager.GetText("XmlMissingElement", "Balances"));
                }

                XmlWriter.WriteStartElement(xnGeneralLedgerAccounts);
                {
                    IExchangeAccount account;

                    for (int i = 0; i < this.Accounts.Count; i++)
                    {
                        account = this.Accounts[i];

                        // The net balances are split by sign. OpeningBalance -250 gives opening
                        // credit 250 and opening debit 0, while zero or any positive value stays
                        // on the debit side.
                        double balanceOpeningDebit = 0;
                        double balanceOpeningCredit = 0;
                        double balanceClosingDebit = 0;
                        double balanceClosingCredit = 0;

                        IExchangeBalance balance = FindBalance(this.Balances, account.AccountNo);

                        if (balance != null)
                        {
                            balanceOpeningDebit = (balance.OpeningBalance >= 0 ? balance.OpeningBalance : 0);
                            balanceOpeningCredit = (balance.OpeningBalance < 0 ? balance.OpeningBalance * -1 : 0);
                            balanceClosingDebit = (balance.ClosingBalance >= 0 ? balance.ClosingBalance : 0);
                            balanceClosingCredit = (balance.ClosingBalance < 0 ? balance.ClosingBalance * -1 : 0);
                        }

                        // An account is written only if some part is nonzero. Accounts with no
                        // balance, or with all-zero balances, are left out of
                        // GeneralLedgerAccounts.
                        if (balanceOpeningCredit > 0 || balanceClosingCredit > 0 || balanceOpeningDebit > 0 || balanceClosingDebit > 0)
                        {
                            XmlWriter.WriteStartElement(xnAccount);

                            XmlWriter.WriteValue(xnAccountID, account.AccountNo, true);
                            XmlWriter.WriteValue(xnAccountDescription, account.Name, true);
                            // AccountType is always GL. It is not read back, since ReadAccounts
                            // derives the type from the account number.
                            XmlWriter.WriteValue(xnAccountType, "GL", true);

                            // Each pair is written when either of its values is positive, with the
                            // other written as zero. Opening 100 and closing -40 give
                            // OpeningCreditBalance 0, ClosingCreditBalance 40, OpeningDebitBalance
                            // 100 and ClosingDebitBalance 0. Read back, debit minus credit again
                            // gives 100 and -40.
                            if (balanceOpeningCredit > 0 || balanceClosingCredit > 0)
                            {
                                XmlWriter.WriteValue(xnOpeningCreditBalance, balanceOpeningCredit, true);
                                XmlWriter.WriteValue(xnClosingCreditBalance, balanceClosingCredit, true);
                            }
                            if (balanceOpeningDebit > 0 || balanceClosingDebit > 0)
                            {
                                XmlWriter.WriteValue(xnOpeningDebitBalance, balanceOpeningDebit, true);
                                XmlWriter.WriteValue(xnClosingDebitBalance, balanceClosingDebit, true);
                            }

                            XmlWriter.WriteEndElement();  // Account
                        }
                    }
                }
                XmlWriter.WriteEndElement(); // GeneralLedgerAccounts
            }
        }

        /// <summary>
        /// Builds the analysisTypeTable segment in the xml file
        /// </summary>
        /// <param name="XmlWriter"></param>
        private void BuildObjects(SaftXmlWriter XmlWriter)
        {
            // Writes one AnalysisTypeTableEntry per object, each repeating its type's id and
            // description. ReadObjectCollection groups that flat form back by AnalysisType.
            if (this.ObjectCollection != null)
            {
                XmlWriter.WriteStartElement(xnAnalysisTypeTable);

                foreach (IExchangeObjects objectType in this.ObjectCollection as ExchangeObjectsCollectionClass)
                {
                    foreach (IExchangeObject exObject in objectType as ExchangeObjectsClass)
                    {
                        XmlWriter.WriteStartElement(xnAnalysisTypeTableEntry);
                        XmlWriter.WriteValue(xnAnalysisType, objectType.ObjectTypeId, false);
                        XmlWriter.WriteValue(xnAnalysisTypeDescription, objectType.Name, false);
                        XmlWriter.WriteValue(xnAnalysisID, exObject.ObjectId, false);
                        XmlWriter.WriteValue(xnAnalysisIDDescription, exObject.Name, false);
                        XmlWriter.WriteEndElement(); // AnalysisTypeTableEntry
                    }
                }

                XmlWriter.WriteEndElement(); // AnalysisTypeTable
            }
        }

        /// <summary>
        /// Builds the journal part of the Saft xml file
        /// </summary>
        /// <param name="XmlWriter"></param>
        private void BuildJournals(SaftXmlWriter XmlWriter)
        {
            if (this.Journals != null)
            {
                // The totals are the sums of the debit lines and of the credit lines over every
                // transaction, split by sign as the lines are written: lines of +100 and -100 give
                // TotalDebit 100 and TotalCredit 100.
                double totalDebit = 0;
                double totalCredit = 0;
                // RecordID counts lines across all transactions and is never reset. A first
                // transaction with three lines uses 1 to 3, and the next one starts at 4.
                int recordId = 0;

                // A first pass over every line computes the totals, because TotalDebit and
                // TotalCredit are written before any line is.
                foreach (IExchangeJournalEntry exEntry in this.Journals as ExchangeJournalsClass)
                {
                    foreach (IExchangeLedgerEntry exLedgerEntry in exEntry as ExchangeJournalEntryClass)
                    {
                        if (exLedgerEntry.Amount < 0)
                        {
                            totalCredit -= exLedgerEntry.Amount;
                        }
                        else
                        {
                            totalDebit += exLedgerEntry.Amount;
                        }
                    }
                }

                XmlWriter.WriteStartElement(xnGeneralLedgerEntries);
                // NumberOfEntries is the number of journal entries, that is transactions, not the
                // number of lines.
                XmlWriter.WriteValue(xnNumberOfEntries, this.Journals.Count, true);
                XmlWriter.WriteValue(xnTotalDebit, totalDebit, true);
                XmlWriter.WriteValue(xnTotalCredit, totalCredit, true);

                // Every transaction goes into one Journal with a fixed ID, description and type,
                // however many journals the source file had.
                XmlWriter.WriteStartElement(xnJournal);
                XmlWriter.WriteValue(xnJournalID, "A", true);
                XmlWriter.WriteValue(xnDescription, "General Ledger Journal", true);
                XmlWriter.WriteValue(xnType, "GL", true);

                foreach (IExchangeJournalEntry exEntry in this.Journals as ExchangeJournalsClass)
                {
                    XmlWriter.WriteStartElement(xnTransaction);
                    XmlWriter.WriteValue(xnTransactionID, exEntry.JournalEntryNo, true);
                    // Period and PeriodYear are the month and year of the entry's date. The same
                    // date also fills TransactionDate, SystemEntryDate and GLPostingDate.
                    XmlWriter.WriteValue(xnPeriod, exEntry.Date.Month, true);
                    XmlWriter.WriteValue(xnPeriodYear, exEntry.Date.Year, true);
                    XmlWriter.WriteValue(xnTransactionDate, exEntry.Date, true);
                    XmlWriter.WriteValue(xnDescription, exEntry.Text, true);
                    XmlWriter.WriteValue(xnSystemEntryDate, exEntry.Date, true);
                    XmlWriter.WriteValue(xnGLPostingDate, exEntry.Date, true);


                    foreach (IExchangeLedgerEntry exLedgerEntry in exEntry as ExchangeJournalEntryClass)
                    {
                        recordId++;

                        XmlWriter.WriteStartElement(xnLine);
                        XmlWriter.WriteValue(xnRecordID, recordId, true);
                        XmlWriter.WriteValue(xnAccountID, exLedgerEntry.AccountNo, true);
                        // Analysis
                        foreach (IExchangeLedgerEntryObject ledgerObject in exLedgerEntry as ExchangeLedgerEntryClass)
                        {
                            XmlWriter.WriteStartElement(xnAnalysis); // Analysis
                            XmlWriter.WriteValue(xnAnalysisType, ledgerObject.ObjectTypeId, true);
                            XmlWriter.WriteValue(xnAnalysisID, ledgerObject.ObjectId, true);
                            XmlWriter.WriteEndElement();
                        }
                        // ValueDate is the line's own date, which ReadJournals took from the
                        // transaction when the line's date was DateTime.MinValue.
                        XmlWriter.WriteValue(xnValueDate, exLedgerEntry.Date, false);
                        XmlWriter.WriteValue(xnDescription, exLedgerEntry.Text, true);

                        // The sign chooses the element. A negative amount is written as a positive
                        // CreditAmount, and anything else, zero included, as DebitAmount.
                        // ReadJournals turns CreditAmount back into a negative value.
                        if (exLedgerEntry.Amount < 0)
                        {
                            XmlWriter.WriteStartElement(xnCreditAmount);
                            XmlWriter.WriteValue(xnAmount, exLedgerEntry.Amount * -1, true);
                            XmlWriter.WriteEndElement();
                        }
                        else
                        {
                            XmlWriter.WriteStartElement(xnDebitAmount);
                            XmlWriter.WriteValue(xnAmount, exLedgerEntry.Amount, true);
                            XmlWriter.WriteEndElement();
                        }
                        XmlWriter.WriteEndElement(); // Line
                    }
                    XmlWriter.WriteEndElement(); // Transaction
                }

                XmlWriter.WriteEndElement(); // Journal
                XmlWriter.WriteEndElement(); // GeneralLedgerEntries
            }
        }

        /// <summary>
        /// Neader information
        /// </summary>
        public IExchangeSaftHeader Header
        {
            // There is no setter. Without a loaded document this returns null; with one, the
            // header is parsed on first access and cached until the next load.
            get
            {
                if (IsLoaded && header == null)
                {
                    ReadHeader();
                }
                return header;
            }
        }

        /// <summary>
        /// Company
        /// </summary>
        public IExchangeCompany Company
        {
            get
            {
                // Parsed once per loaded document, then the same cached object is returned each
                // time. Changes made to it are therefore what BuildHeader writes.
                if (IsLoaded && company == null)
                {
                    ReadCompany();
                }
                return company;
            }
            // Assignments are silently ignored while a document is loaded. They take effect only
            // before any load, or after a failed verification has cleared the document.
            set
            {
                if (!IsLoaded)
                {
                    company = value;
                }
            }
        }

        /// <summary>
        /// Chart of accounts
        /// </summary>
        public IExchangeAccounts Accounts
        {
            get
            {
                // Accounts and Balances each parse the same Account elements, once for each
                // collection.
                if (IsLoaded && accounts == null)
                {
                    ReadAccounts();
                }
                return accounts;
            }
            set
            {
                if (!IsLoaded)
                {
                    accounts = value;
                }
            }
        }

        /// <summary>
        /// Balances
        /// </summary>
        public IExchangeBalances Balances
        {
            get
            {
                // BuildBalances needs this to be non-null whenever Accounts is non-null, whether
                // the value comes from the file or from the setter.
                if (IsLoaded && balances == null)
                {
                    ReadBalances();
                }
                return balances;
            }
            set
            {
                if (!IsLoaded)
                {
                    balances = value;
                }
            }
        }

        /// <summary>
        /// AccountingYears
        /// </summary>
        public IExchangeFinancialYears FinancialYears
        {
            get
            {
                // For a loaded file this gives at most one financial year, taken from
                // SelectionCriteria, and an empty collection when that node is missing.
                if (IsLoaded && financialYears == null)
                {
                    ReadFinancialYears();
                }
                return financialYears;
            }
            set
            {
                if (!IsLoaded)
                {
                    financialYears = value;
                }
            }
        }

        /// <summary>
        /// Entries
        /// </summary>
        public IExchangeJournals Journals
        {
            get
            {
                // Shares the journals field with the public ReadJournals, which replaces the
                // collection whenever it is called directly.
                if (IsLoaded && journals == null)
                {
                    ReadJournals();
                }
                return journals;
            }
            set
            {
                if (!IsLoaded)
                {
                    journals = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets an ObjectCollection
        /// </summary>
        public IExchangeObjectsCollection ObjectCollection
        {
            get
            {
                // A loaded file without analysis types returns an empty collection, not null, so
                // BuildObjects then writes an empty AnalysisTypeTable.
                if (IsLoaded && objectCollection == null)
                {
                    ReadObjectCollection();
                }
                return objectCollection;
            }
            set
            {
                if (!IsLoaded)
                {
                    objectCollection = value;
                }
            }
        }
    }
}
