/*
 * Connects to the Tripletex REST API and reads companies, the chart of accounts, balances,
 * financial years, postings and cost-unit objects into the exchange collections. Connect creates a
 * session token, and the private Send helper attaches it to every later request. Connected stays
 * true only while that token is set and its server-given expiry lies ahead. Each Read method
 * issues GET calls, walks the "values" array of the JSON reply and adds one item per row. Four
 * parallel arrays set up in the constructor tie each cost-unit type to its API path, requested
 * fields, numeric code and display text.
 */
using System;
using System.Net;
using System.IO;
using System.Text;
using System.Xml;
using Newtonsoft.Json.Linq;
using Cyvevia.Utils.Exchange.CoClasses;
using Cyvevia.Utils.Exchange.Interfaces;
using Cyvevia.Utils.Exchange.Exceptions;

namespace Cyvevia.Utils.Exchange.Modules
{
    public class TripletexModuleClass : ExchangeServerModuleClass
    {
        /// <summary>
        /// Sent as the consumerToken query value when Connect creates a session.
        /// </summary>
        private const string ConsumerToken = "YOUR_CONSUMER_TOKEN";

        #region Variables

        /// <summary>
        /// Null or empty means no session: Send then omits the Authorization header and Connected
        /// is false. Disconnect clears it.
        /// </summary>
        private string sessionToken;
        /// <summary>
        /// Expiry returned by the server for the current session, which Connected compares with the
        /// local clock.
        /// </summary>
        private DateTime sessionExpirationDate;
        /// <summary>
        /// The four cost-unit arrays are parallel, with index i of each describing one type, so
        /// they must keep the same length and order.
        /// </summary>
        private readonly string[] costUnitUrls;
        /// <summary>
        /// Field list that ReadObjects requests for each type; employees have no single name field,
        /// hence firstName and lastName.
        /// </summary>
        private readonly string[] costUnitFields;
        /// <summary>
        /// Codes stored on ledger entries and objects to identify the cost-unit type.
        /// </summary>
        private readonly string[] costUnitIds;
        private readonly string[] costUnitTexts;

        #endregion

        #region Private methods

        /// <summary>
        /// Every call builds its URL from the v2 base on the Host parameter (tripletex.no by default) plus RequestStr, so RequestStr must start
        /// with "/" or "/path". With a session it sends Basic auth as "companyNo:token", and
        /// company "0" is used when no company is active. Any non-success status surfaces as a
        /// WebException from GetResponse.
        /// </summary>
        private JObject Send(string Method, string RequestStr)
        {
            HttpWebRequest req = WebRequest.Create("https://" + this.Parameters.GetString("Host", "tripletex.no") + "/v2" + RequestStr) as HttpWebRequest;
            req.Method = Method;
            // The session-creation call in Connect runs before sessionToken is set, so it is sent
            // without this header.
            if (!String.IsNullOrEmpty(sessionToken)) {
                string companyNo = "0";
                if (base.ActiveCompany != null)
                    companyNo = base.ActiveCompany.CompanyNo;
                byte[] plainTextBytes = Encoding.UTF8.GetBytes(companyNo + ":" + sessionToken);
                req.Headers.Add("Authorization", "Basic " + Convert.ToBase64String(plainTextBytes));
            }
            // The reply body must be a JSON object, since JObject.Parse throws on anything else.
            using (HttpWebResponse resp = req.GetResponse() as HttpWebResponse)
                using (Stream respStream = resp.GetResponseStream())
                    using (StreamReader respStreamReader = new StreamReader(respStream))
                        return JObject.Parse(respStreamReader.ReadToEnd());
        }

        /// <summary>
        /// Fills the {n} placeholders with Args through string.Format, so "/token/session/{0}" with
        /// token "abc" becomes "/token/session/abc"; literal braces in a path would need doubling.
        /// </summary>
        private JObject Send(string Method, string RequestStr, params object[] Args)
        {
            return Send(Method, string.Format(RequestStr, Args));
        }

        #endregion

        #region ServerModuleClass overrides

        /// <summary>
        /// Parameters are parsed only when no live session exists, so calling Connect again while
        /// connected keeps the old parameters and session. The session is requested to expire one
        /// day from now. A reply without a "value" object raises an ExchangeException, and HTTP
        /// errors from Send propagate unchanged.
        /// </summary>
        public override void Connect(string Parameters)
        {
            if (!Connected) {
                this.Parameters.FromString(Parameters, false);
                DateTime expirationDate = DateTime.Now.AddDays(1);
                JObject resp = this.Send("PUT", "/token/session/:create?consumerToken={0}&employeeToken={1}&expirationDate={2}", ConsumerToken, this.Parameters.GetString("EmployeeToken", ""), expirationDate.ToXml());
                JToken session = resp.SelectToken("value");
                if (session != null) {
                    sessionToken = session["token"].ToString();
                    // Connected is driven by the expiry the server returns, not by the one
                    // requested.
                    sessionExpirationDate = XmlConvert.ToDateTime(session["expirationDate"].ToString(), XmlDateTimeSerializationMode.Unspecified);
                } else {
                    Disconnect();
                    throw new ExchangeException("Kunne ikke logge på Tripletex");
                }
            }
        }

        /// <summary>
        /// Failures of the DELETE call are swallowed, and the finally block clears the token, so
        /// Connected is false afterwards either way.
        /// </summary>
        public override void Disconnect()
        {
            if (Connected) {
                try {
                    try {
                        Send("DELETE", "/token/session/{0}", sessionToken);
                    } catch {
                        // Do nothing
                    }
                } finally {
                    sessionToken = null;
                }
            }
        }

        public override IExchangeCompanies ReadCompanies()
        {
            CheckConnection();
            ExchangeCompaniesClass companies = new ExchangeCompaniesClass();
            JObject value = Send("GET", "/company/>withLoginAccess?fields=id,name,organizationNumber");
            foreach (JToken item in value.SelectToken("values")) {
                companies.Add(item["id"].ToString(), item["organizationNumber"].ToString(), item["name"].ToString());
            }
            // When there are no company rows, a single entry with id "0" is returned, the same
            // company number Send uses when no company is active.
            if (companies.Count == 0)
                companies.Add("0", "", "(Eget selskap)");
            return companies;
        }

        public override IExchangeAccounts ReadAccounts()
        {
            CheckConnection();
            ExchangeAccountsClass accounts = new ExchangeAccountsClass();
            JObject value = Send("GET", "/ledger/account?fields=number,name,type");
            foreach (JToken item in value.SelectToken("values")) {
                string accountNo = item["number"].ToString();
                string name = item["name"].ToString();
                // A substring test against the comma-joined list: "EQUITY" gives true, and any
                // type that does not occur within the list gives false.
                bool isBalanceAccount = "ASSETS,EQUITY,LIABILITIES".Contains(item["type"].ToString());
                accounts.Add(accountNo, name, isBalanceAccount);
            }
            return accounts;
        }

        public override IExchangeBalances ReadBalances(IExchangeFinancialYear FinancialYear)
        {
            CheckConnection();
            ExchangeBalancesClass balances = new ExchangeBalancesClass();
            // The end date is moved one day forward, undoing the day that ReadFinancialYears
            // subtracts: a stored end of 31 December queries up to 1 January of the next year.
            JObject value = Send("GET", "/ledger?dateFrom={0}&dateTo={1}&fields=account(number),openingBalance,closingBalance", FinancialYear.StartDate.ToXml(), FinancialYear.EndDate.AddDays(1).ToXml());
            foreach (JToken item in value.SelectToken("values")) {
                JToken acct = item.SelectToken("account");
                string accountNo = acct["number"].ToString();
                double openingBalance = XmlConvert.ToDouble(item["openingBalance"].ToString().Replace(',', '.'));
                double closingBalance = XmlConvert.ToDouble(item["closingBalance"].ToString().Replace(',', '.'));
                // Accounts whose opening and closing balances are both zero are skipped.
                if (openingBalance != 0 || closingBalance != 0)
                    balances.Add(accountNo, FinancialYear.Year, openingBalance, closingBalance);
            }
            return balances;
        }

        public override IExchangeFinancialYears ReadFinancialYears()
        {
            CheckConnection();
            ExchangeFinancialYearsClass years = new ExchangeFinancialYearsClass();
            JObject value = Send("GET", "/ledger/annualAccount?fields=year,start,end");
            foreach (JToken item in value.SelectToken("values")) {
                int year = XmlConvert.ToInt32(item["year"].ToString());
                DateTime startDate = XmlConvert.ToDateTime(item["start"].ToString(), XmlDateTimeSerializationMode.Unspecified);
                DateTime endDate = XmlConvert.ToDateTime(item["end"].ToString(), XmlDateTimeSerializationMode.Unspecified);
                // The end date from the API is treated as exclusive and moved back one day, so an
                // end of 1 January is stored as 31 December of the year before. ReadBalances and
                // ReadJournals add the day back.
                years.Add(year, startDate, endDate.AddDays(-1));
            }
            return years;

        }

        public override IExchangeJournals ReadJournals(IExchangeFinancialYear FinancialYear)
        {
            CheckConnection();
            ExchangeJournalsClass journals = new ExchangeJournalsClass();
            // Postings are fetched grouped by account, with cost-unit references requested only
            // for department, project and product.
            JObject value = Send("GET", "/ledger?dateFrom={0}&dateTo={1}&fields=account(number),postings(date,description,amount,voucher(number,date),department(id),project(id),product(id))", FinancialYear.StartDate.ToXml(), FinancialYear.EndDate.AddDays(1).ToXml());
            foreach (JToken item in value.SelectToken("values")) {
                JToken acct = item.SelectToken("account");
                string accountNo = acct["number"].ToString();
                JToken postings = item.SelectToken("postings");
                foreach (JToken posting in postings) {
                    JToken voucher = posting.SelectToken("voucher");
                    string voucherNo = voucher["number"].ToString();
                    DateTime date = XmlConvert.ToDateTime(posting["date"].ToString(), XmlDateTimeSerializationMode.Unspecified);
                    double amount = XmlConvert.ToDouble(posting["amount"].ToString().Replace(',', '.'));
                    string text = posting["description"].ToString();
                    // The period is the month of the posting date, so a posting dated in March
                    // gets period 3; the year comes from FinancialYear.
                    ExchangeLedgerEntryClass entry = journals.AddLedger(voucherNo, FinancialYear.Year, date.Month, date, accountNo, amount, text) as ExchangeLedgerEntryClass;
                    // Each cost-unit path is looked up inside the posting. Only department,
                    // project and product are in the requested fields, so the other paths find
                    // nothing and are skipped. A reference that is empty or has no id adds no
                    // dimension.
                    for (int i = 0; i < costUnitUrls.Length; i++) {
                        JToken costUnit = posting.SelectToken(costUnitUrls[i]);
                        if (costUnit != null && costUnit.HasValues) {
                            JToken id = costUnit["id"];
                            if (id != null)
                                entry.Add(costUnitIds[i], id.ToString());
                        }
                    }
                }
            }
            return journals;
        }

        /// <summary>
        /// Makes one GET per cost-unit type, six calls in all, and adds each row under that type's
        /// code and text.
        /// </summary>
        public override IExchangeObjectsCollection ReadObjects()
        {
            ExchangeObjectsCollectionClass res = new ExchangeObjectsCollectionClass();
            for (int i = 0; i < costUnitUrls.Length; i++) {
                JObject value = Send("GET", "/{0}?fields={1}", costUnitUrls[i], costUnitFields[i]);
                foreach (JToken item in value.SelectToken("values")) {
                    string id = item["id"].ToString();
                    string name = "";
                    // A row without a name field falls back to "firstName lastName", and to an
                    // empty string when neither name form exists.
                    if (item["name"] != null)
                        name = item["name"].ToString();
                    else if (item["firstName"] != null && item["lastName"] != null)
                        name = item["firstName"].ToString() + " " + item["lastName"].ToString();
                    res.AddObject(costUnitIds[i], costUnitTexts[i], id, name);
                }
            }
            return res;
        }

        public override bool Connected {
            // Both checks are needed: a token whose server-given expiry has passed counts as
            // disconnected, so Connect will create a new session.
            get { return !String.IsNullOrEmpty(sessionToken) && sessionExpirationDate > DateTime.Now; }
        }

        #endregion

        #region Constructor

        public TripletexModuleClass()
        {
            // Starting the expiry in the past keeps Connected false until Connect stores a real
            // expiry.
            sessionExpirationDate = DateTime.Now.AddDays(-1);
            costUnitUrls = new string[] { "customer", "department", "employee", "product", "project", "supplier" };
            costUnitFields = new string[] { "id,name", "id,name", "id,firstName,lastName", "id,name", "id,name", "id,name" };
            costUnitIds = new string[] { "1000", "2000", "3000", "4000", "5000", "6000" };
            costUnitTexts = new string[] { "Kunde", "Avdeling", "Ansatt", "Produkt", "Prosjekt", "Leverandør" };
        }

        #endregion
    }
}
