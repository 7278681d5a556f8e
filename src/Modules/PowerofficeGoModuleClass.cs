/*
 * Connects the exchange framework to PowerOffice Go and turns the API replies into the framework's
 * company, account, balance, journal and dimension collections. Connect reads the client keys and
 * addresses from the parameter string, then creates the authentication service and the webservice
 * proxy. The read methods use those two objects after that. Every read except ReadCompanies and
 * ReadFinancialYears authenticates with the token stored on ActiveCompany. The ActiveCompany
 * setter narrows the value with "as PowerofficeCompany", so any other company type is stored as
 * null.
 */
using Cyvevia.Utils.Exchange.CoClasses;
using Cyvevia.Utils.Exchange.Exceptions;
using Cyvevia.Utils.Exchange.Interfaces;
using Cyvevia.Utils.Exchange.Modules.PowerofficeGo;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Net;
using Cyvevia.Utils.Exchange.Modules.PowerofficeGo.DTO;

namespace Cyvevia.Utils.Exchange.Modules
{
    /**
    *   <summary>
    *   The module class for connecting poweroffice go to Excel4APS.
    *   </summary>
    *   <seealso href="ExchangeServerModuleClass.htm">See also ExchangeServerModuleClass</seealso>
    */
    public class PowerofficeGoModuleClass : ExchangeServerModuleClass
    {
        /// <summary>
        /// Set by Connect and cleared by Disconnect. Connected reports only this flag.
        /// </summary>
        private bool _isConnected;
        private PowerofficeAuthenticationService _authenticationService;
        private PowerofficeWebserviceProxy _webserviceProxy;

        /// <summary>
        /// gets or sets the active company.
        /// </summary>
        public override IExchangeCompany ActiveCompany { get => base.ActiveCompany; set => base.ActiveCompany = value as PowerofficeCompany; }

        /// <summary>
        /// Does nothing when already connected, so new parameters take effect only after
        /// Disconnect.
        /// </summary>
        public override void Connect(string parameters)
        {
            if (!this.Connected)
            {
                try
                {
                    // Get parameters from Excel4APS parameters manager
                    this.Parameters.FromString(parameters);

                    // Empty keys are left out, whichever parameter they come from.
                    var clientKeys = new List<string>() { this.Parameters.GetString("ClientKey") }.Where(key => !string.IsNullOrEmpty(key)).ToList();
                    // Reads ClientKey2 through ClientKey9. ClientKey is read above and the comma
                    // list ClientKeys below, so the keys keep that order.
                    for (var i = 2; i < 10; i++)
                    {
                        var key = this.Parameters.GetString("ClientKey" + i);
                        if (!string.IsNullOrEmpty(key))
                        {
                            clientKeys.Add(key);
                        }
                    }

                    var clientKeysField = this.Parameters.GetString("ClientKeys");
                    if (!string.IsNullOrEmpty(clientKeysField))
                    {
                        // Pieces are trimmed, so "a, b" yields "b"; a repeated key is added twice.
                        var multipleKeys = clientKeysField.Split(',');
                        clientKeys.AddRange(multipleKeys.Select(param => param.Trim()).Where(param => !string.IsNullOrEmpty(param)));
                    }

                    _authenticationService = new PowerofficeAuthenticationService(this.Parameters.GetString("AuthUrl"), this.Parameters.GetString("AppKey"), clientKeys);
                    _webserviceProxy = new PowerofficeWebserviceProxy(this.Parameters.GetString("Url"));
                }
                catch (WebException webExc)
                {
                    _authenticationService.ProcessWebException(webExc);
                }
                catch(Exception ex)
                {
                    // Other exceptions are rethrown as ExchangeException carrying only the
                    // message.
                    throw new ExchangeException(ex.Message);
                }
               // Reached only when the try block finished, or when a catch returned without
               // throwing.
               _isConnected = true;
            }
        }

        public override IExchangeCompanies ReadCompanies()
        {
            base.ReadCompanies();

            ExchangeCompaniesClass companies = new ExchangeCompaniesClass();

            // The token of each entry fetches that client's id, name and VAT number. The token is
            // also stored on the company, so later reads for that company can authenticate.
            foreach (var token in _authenticationService.ClientTokens)
            {
                var client = _webserviceProxy.GetClient("Bearer " + token.Value.access_token);
                companies.Add(new PowerofficeCompany() { AccessToken = token.Value, CompanyNo = client.data.id, Name = client.data.name, OrgNo = client.data.vatNumber});
            }

            return companies;
        }

        public override IExchangeFinancialYears ReadFinancialYears()
        {
            CheckConnection();
            ExchangeFinancialYearsClass years = new ExchangeFinancialYearsClass();
            
            if (ActiveCompany != null)
            {
                // The years do not come from the API. With an active company and current year Y,
                // the list runs newest first from Y+10 down to 1991. With no active company the
                // list is empty.
                for (int year = (DateTime.Now.Year + 10); year > 1990; year--)
                {
                    years.Add(year);
                }
            }

            return years;
        }

        public override IExchangeAccounts ReadAccounts()
        {
            base.ReadAccounts();

            // Requires ActiveCompany to be a PowerofficeCompany that already has an AccessToken,
            // such as one returned by ReadCompanies.
            string authToken = "Bearer " + ((PowerofficeCompany)ActiveCompany).AccessToken.access_token;
            var accounts = _webserviceProxy.GetAccounts(authToken);

            ExchangeAccountsClass result = new ExchangeAccountsClass();

            foreach (var account in accounts.data)
            {
                // The account type comes from the numeric code: 1920 is below 3000 and so Balance,
                // while 3000 and up is Income. short.Parse throws on a code that is not a whole
                // number within the short range.
                result.Add(new ExchangeAccountClass() { AccountNo = account.code, Name = account.name, AccountType = (short.Parse(account.code) < 3000 ? ExchangeAccountType.Balance : ExchangeAccountType.Income) });
            }

            return result;
        }

        public override IExchangeBalances ReadBalances(IExchangeFinancialYear financialYear)
        {
            base.ReadBalances(financialYear);

            string authToken = $"Bearer {((PowerofficeCompany)ActiveCompany).AccessToken.access_token}";
            // Makes two trial balance calls, one as of the year's StartDate and one as of its
            // EndDate. Balances arrive as strings and are parsed with XmlConvert, which expects
            // the invariant XML number format.
            var balancesStartDate = _webserviceProxy.GetAccountsBalance(authToken, financialYear.StartDate);
            var balancesEndDate = _webserviceProxy.GetAccountsBalance(authToken, financialYear.EndDate);

            var balanceOnEnd = balancesEndDate.data.AsQueryable();

            ExchangeBalancesClass result = new ExchangeBalancesClass();

            // Example: if account 1920 is "100.5" at the start and "250" at the end, it gives one
            // row from 100.5 to 250 for financialYear.Year.
            foreach (var account in balancesStartDate.data)
            {
                var balanceStart = account.balance;
                // An account missing from the end trial balance closes at 0.
                var balanceEnd = balanceOnEnd.FirstOrDefault(l => l.accountCode == account.accountCode)?.balance ?? "0";

                result.Add(account.accountCode, financialYear.Year, XmlConvert.ToDouble(balanceStart), XmlConvert.ToDouble(balanceEnd));
            }

            // An account only in the end trial balance opens at 0.
            foreach (var account in balancesEndDate.data.Where(l => !balancesStartDate.data.Any(s => s.accountCode == l.accountCode)))
            {
                result.Add(account.accountCode, financialYear.Year, 0, XmlConvert.ToDouble(account.balance));
            }

            return result;
        }

        public override IExchangeJournals ReadJournals(IExchangeFinancialYear financialYear)
        {
            base.ReadJournals(financialYear);

            string authToken = "Bearer " + ((PowerofficeCompany)ActiveCompany).AccessToken.access_token;
            // Fetches transactions for the whole calendar year of financialYear.Year, unlike
            // ReadBalances, which uses the year's StartDate and EndDate.
            var transactions = _webserviceProxy.GetTransactions(authToken, financialYear.Year);

            ExchangeJournalsClass result = new ExchangeJournalsClass();

            foreach (var transaction in transactions.data)
            {
                var amount = XmlConvert.ToDouble(transaction.amount);

                // The date is parsed as local time. The ledger's period year and month come from
                // this date, not from financialYear.
                var date = XmlConvert.ToDateTime(transaction.date, XmlDateTimeSerializationMode.Local);

                var ledger = result.AddLedger(transaction.id, date.Year, date.Month, date, transaction.accountCode, amount, transaction.text) as ExchangeLedgerEntryClass;
                // Ids 1000, 2000 and 3000 match the department, product and project lists built in
                // ReadObjects. Each line gets all three entries with whatever code the transaction
                // carries.
                ledger.Add("1000", transaction.departmentCode);
                ledger.Add("2000", transaction.productCode);
                ledger.Add("3000", transaction.projectCode);
            }

            return result;
        }

        public override IExchangeObjectsCollection ReadObjects()
        {
            base.ReadObjects();
            string authToken = "Bearer " + ((PowerofficeCompany)ActiveCompany).AccessToken.access_token;
            ExchangeObjectsCollectionClass collectionClass = new ExchangeObjectsCollectionClass();

            // Builds three object lists with Norwegian captions. Each list is filled from its own
            // API call, using each item's code and name.
            var department = collectionClass.Add("1000", "Avdeling");
            var departments = _webserviceProxy.GetDepartments(authToken);
            foreach (var item in departments.data)
            {
                ((ExchangeObjectsClass)department).Add(item.code, item.name);
            }

            var product = collectionClass.Add("2000", "Produkt");
            var products = _webserviceProxy.GetProducts(authToken);
            foreach (var item in products.data)
            {
                ((ExchangeObjectsClass)product).Add(item.code, item.name);
            }

            var project = collectionClass.Add("3000", "Prosjekt");
            var projects = _webserviceProxy.GetProjects(authToken);
            foreach (var item in projects.data)
            {
                ((ExchangeObjectsClass)project).Add(item.code, item.name);
            }

            return collectionClass;
        }

        public override bool Connected { get => _isConnected; }

        /// <summary>
        /// Only clears the flag, so the service and proxy fields keep their objects. The next
        /// Connect replaces both from the parameters.
        /// </summary>
        public override void Disconnect()
        {
            if (Connected) _isConnected = false;
        }
    }
}
