/*
 * Reads companies, accounts, fiscal years, balances, journals and cost objects from an accounting
 * web API and maps them into the exchange collection classes. Connect shows a login form to get an
 * authorization code and trades it at the identity host's token endpoint for a bearer token.
 * Connected is true once that token is set. Each read goes through the paged Send overload, which
 * passes every JSON page to a handler lambda that fills the result collection. ReadFinancialYears
 * should run before ReadBalances so firstFinancialYear is set, and ReadObjects before ReadJournals
 * so ledger rows get dimension tags.
 */
using Cyvevia.Utils.Exchange.CoClasses;
using Cyvevia.Utils.Exchange.Interfaces;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;

namespace Cyvevia.Utils.Exchange.Modules
{
    public class EAccountingModuleClass : ExchangeServerModuleClass
    {
        /// <summary>
        /// ClientId and ClientSecret are joined with a colon and sent as Basic credentials to the
        /// token endpoint in Connect, and RedirectUri is sent there along with the authorization
        /// code.
        /// </summary>
        public const string ClientId = "your-client-id";
        public const string IdentityServiceHost = "identity.vismaonline.com";
        public const string ApiServiceHost = "eaccountingapi.vismaonline.com";
        public const string ClientSecret = "your-client-secret";
        public const string RedirectUri = "https://identity-sandbox.test.vismaonline.com/redirect_receiver";

        /// <summary>
        /// Bearer token for every request that passes no credentials; null or empty means not
        /// connected.
        /// </summary>
        public string accessToken;
        /// <summary>
        /// Earliest StartDate found by the last ReadFinancialYears call, or DateTime.MaxValue if it
        /// found none; ReadBalances compares a year's start against it to choose opening balances.
        /// </summary>
        public DateTime firstFinancialYear;
        /// <summary>
        /// Set by ReadObjects; while it is null, ReadJournals attaches no cost-center or project
        /// tags.
        /// </summary>
        private ExchangeObjectsCollectionClass exchangeObjectsCollection;

        /// <summary>
        /// Sends one HTTPS request to Host plus RequestStr and parses the whole response body as
        /// one JSON object. A non-empty AuthHeader is taken as "user:password" text and sent
        /// Base64-encoded as Basic auth; otherwise the current accessToken is sent as Bearer. HTTP
        /// error statuses make GetResponse throw a WebException, which reaches the caller
        /// unchanged.
        /// </summary>
        private JObject Send(string Method, string Host, string RequestStr, string AuthHeader = null, string Body = null )
        {
            var HttpWebRequest = (HttpWebRequest)WebRequest.Create("https://" + Host + RequestStr);
            HttpWebRequest.Method = Method;

            if (!string.IsNullOrEmpty(AuthHeader))
            {
                // Example: "id:secret" becomes the header value "Basic aWQ6c2VjcmV0".
                AuthHeader = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(AuthHeader));
            }
            else
            {
                AuthHeader = "Bearer " + accessToken;
            }
            HttpWebRequest.Headers.Add("Authorization", AuthHeader);
            // The headers are set before the body is written, and a form-encoded content type is
            // set only when there is a body.
            if (!string.IsNullOrEmpty(Body))
            {
                HttpWebRequest.ContentType = "application/x-www-form-urlencoded;charset=UTF-8";

                // The body is sent as UTF-8 bytes, matching the charset named in the content type.
                byte[] bytes = Encoding.UTF8.GetBytes(Body);
                using (var requestStream = HttpWebRequest.GetRequestStream())
                {
                    requestStream.Write(bytes, 0, bytes.Length);
                }
            }
            using (var Response = HttpWebRequest.GetResponse())
            using (var responseStream = Response.GetResponseStream())
            using (var Reader = new StreamReader(responseStream))
            {
                // Dates stay the text the service sent, for XmlConvert to parse.
                return JsonConvert.DeserializeObject<JObject>(Reader.ReadToEnd(), new JsonSerializerSettings { DateParseHandling = DateParseHandling.None });
            }
        }

        /// <summary>
        /// Fetches every page of a GET listing and calls Handler once per page, in page order. The
        /// page-size option is appended after "?" or "&amp;", depending on whether the path already
        /// has a query, so each request looks like path?$pagesize=999999999&amp;$page=N. At least
        /// one request is always made. After each page TotalPages is read from Meta, so a response
        /// without Meta ends the loop. Example: TotalNumberOfPages 3 gives requests for pages 1, 2
        /// and 3, and then PageNo 4 stops the loop.
        /// </summary>
        private void Send(string RequestStr, Action<JObject> Handler)
        {
            if (!RequestStr.Contains("?"))
            {
                RequestStr += "?";
            }
            else
            {
                RequestStr += "&";
            }
            RequestStr += "$pagesize=999999999";

            int PageNo = 1;
            int TotalPages = 1;
            do
            {
                // An ApiHost entry in the connection parameters overrides the default API host.
                var Response = Send("GET", Parameters.GetString("ApiHost", ApiServiceHost), RequestStr + "&$page=" + PageNo);
                Handler(Response);
                PageNo++;

                var Meta = Response.SelectToken("Meta");
                if (Meta != null)
                {
                    TotalPages = int.Parse(Meta["TotalNumberOfPages"].ToString());
                }
            }
            while (PageNo <= TotalPages);
        }

        /// <summary>
        /// Does nothing while a token is held. Otherwise it loads the parameter string and shows
        /// the login form against the IdentityHost parameter or the default host. If the form
        /// returns a non-empty code, it posts an authorization_code grant to /connect/token. The
        /// token is stored only when the response contains access_token; if not, Connected stays
        /// false and no error is raised here.
        /// </summary>
        public override void Connect(string Parameters)
        {
            if (!Connected)
            {
                this.Parameters.FromString(Parameters);
                var authToken = EAccountingLoginForm.Execute(this.Parameters.GetString("IdentityHost", IdentityServiceHost));

                if( !string.IsNullOrEmpty( authToken ) )
                {
                    var response = Send("POST", this.Parameters.GetString("IdentityHost", IdentityServiceHost), "/connect/token", $"{ClientId}:{ClientSecret}", $"grant_type=authorization_code&code={authToken}&redirect_uri={RedirectUri}");
                    if (response["access_token"] != null)
                    {
                        accessToken = response["access_token"].ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Stays false after Connect when the login form returns no code or the token response
        /// lacks access_token.
        /// </summary>
        public override bool Connected => !string.IsNullOrEmpty(accessToken);

        public override void Disconnect()
        {
        }

        /// <summary>
        /// The company settings response is a single object, so the handler reads Name and
        /// CorporateIdentityNumber from its root and not from a Data array.
        /// </summary>
        public override IExchangeCompanies ReadCompanies()
        {
            CheckConnection();
            ExchangeCompaniesClass ExchangeCompanies = new ExchangeCompaniesClass();

            Send("/v2/companysettings", (Response) =>
            {
                var Name = Response["Name"].ToString();
                var OrgNo = Response["CorporateIdentityNumber"].ToString();

                // One company is added, with an empty company number and the corporate identity
                // number as its org number.
                ExchangeCompanies.Add("", OrgNo, Name);
            }
            );

            return ExchangeCompanies;
        }

        public override IExchangeAccounts ReadAccounts()
        {
            CheckConnection();
            ExchangeAccountsClass ExchangeAccounts = new ExchangeAccountsClass();

            Send("/v2/accounts", (Response) =>
            {
                foreach (JToken Account in Response.SelectToken("Data"))
                {
                    var Number = Account["Number"].ToString();
                    var Name = Account["Name"].ToString();

                    // When an account number repeats across rows or pages, the first name seen is
                    // kept.
                    if (!ExchangeAccounts.Exists(Number))
                    {
                        ExchangeAccounts.Add(Number, Name);
                    }
                }
            }
            );

            return ExchangeAccounts;
        }

        /// <summary>
        /// Builds one financial year's opening and closing balances in two passes. The first pass
        /// fills opening balances: from the opening-balance endpoint for the earliest year,
        /// otherwise from account balances on the day before StartDate. The second pass reads
        /// balances at EndDate and either sets ClosingBalance on a first-pass entry or adds a new
        /// entry with opening 0. A zero balance is skipped in each pass, so an account at zero on
        /// both dates is absent from the result.
        /// </summary>
        public override IExchangeBalances ReadBalances(IExchangeFinancialYear FinancialYear)
        {
            CheckConnection();
            ExchangeBalancesClass ExchangeBalances = new ExchangeBalancesClass();

            string Url;
            // If ReadFinancialYears has not run, firstFinancialYear holds its default, so this
            // test fails for any real start date and the day-before balances are used.
            if (FinancialYear.StartDate == firstFinancialYear)
            {
                Url = "/v2/fiscalyears/openingbalances";
            }
            else
            {
                // Example: a year starting on the first of January reads balances for the last day
                // of the December before it, the previous year's closing position.
                Url = "/v2/accountbalances/" + FinancialYear.StartDate.AddDays(-1).ToXml();
            }

            // Gå gjennom åpningsbalanse (eller ingående for eldre perioder)
            Send(Url, (Response) =>
            {
                foreach (JToken Account in Response.SelectToken("Data"))
                {
                    string AccountNumber;
                    // A row names its account either as AccountNumber or as Number; AccountNumber
                    // wins when both are present.
                    if (Account["AccountNumber"] != null)
                    {
                        AccountNumber = Account["AccountNumber"].ToString();
                    }
                    else
                    {
                        AccountNumber = Account["Number"].ToString();
                    }
                    var ClosingBalance = XmlConvert.ToDouble(Account["Balance"].ToString().Replace(',', '.'));

                    if (ClosingBalance != 0)
                    {
                        ExchangeBalances.Add(AccountNumber, FinancialYear.Year, ClosingBalance, 0);
                    }
                }
            }
            );
            // Gå gjennom avsluttende balanse for perioden
            Send("/v2/accountbalances/" + FinancialYear.EndDate.ToXml(), (Response) =>
            {
                foreach (JToken Account in Response.SelectToken("Data"))
                {
                    var AccountNumber = Account["AccountNumber"].ToString();
                    var ClosingBalance = XmlConvert.ToDouble(Account["Balance"].ToString().Replace(',', '.'));

                    if (ClosingBalance != 0)
                    {
                        // The lookup is by year and account, so an account already opened in the
                        // first pass is updated in place and not duplicated.
                        var Balance = ExchangeBalances.Find(FinancialYear.Year, AccountNumber);
                        if (Balance == null)
                        {
                            ExchangeBalances.Add(AccountNumber, FinancialYear.Year, 0, ClosingBalance);
                        }
                        else
                        {
                            Balance.ClosingBalance = ClosingBalance;
                        }
                    }
                }
            }
            );

            return ExchangeBalances;
        }

        /// <summary>
        /// Lists every fiscal year and also records the earliest StartDate in firstFinancialYear
        /// for ReadBalances. The field is reset to DateTime.MaxValue first, so each call recomputes
        /// the minimum over all pages.
        /// </summary>
        public override IExchangeFinancialYears ReadFinancialYears()
        {
            CheckConnection();
            ExchangeFinancialYearsClass ExchangeFinancialYears = new ExchangeFinancialYearsClass();
            firstFinancialYear = DateTime.MaxValue;

            Send("/v2/fiscalyears", (Response) =>
            {
                foreach (JToken FinancialYear in Response.SelectToken("Data"))
                {
                    // Unspecified mode keeps the date as given, with no time-zone adjustment.
                    var StartDate = XmlConvert.ToDateTime(FinancialYear["StartDate"].ToString(), XmlDateTimeSerializationMode.Unspecified);
                    var EndDate = XmlConvert.ToDateTime(FinancialYear["EndDate"].ToString(), XmlDateTimeSerializationMode.Unspecified);

                    if (StartDate < firstFinancialYear)
                    {
                        firstFinancialYear = StartDate;
                    }
                    ExchangeFinancialYears.Add(StartDate, EndDate);
                }
            }
            );

            return ExchangeFinancialYears;
        }

        /// <summary>
        /// Reads vouchers whose VoucherDate falls in FinancialYear.Year and adds one ledger entry
        /// per voucher row. All rows of a voucher share its number, text and date, and the period
        /// is the voucher date's month. The amount is debit minus credit: debit 100 and credit 0
        /// give 100, while debit 0 and credit 250 give -250.
        /// </summary>
        public override IExchangeJournals ReadJournals(IExchangeFinancialYear FinancialYear)
        {
            CheckConnection();
            ExchangeJournalsClass ExchangeJournals = new ExchangeJournalsClass();

            string queryStr = $"/v2/vouchers?$filter=year(VoucherDate) eq {FinancialYear.Year}";

            Send(queryStr, (Response) =>
            {
                foreach (JToken Voucher in Response.SelectToken("Data"))
                {
                    var Number = Voucher["NumberAndNumberSeries"].ToString();
                    var Date = XmlConvert.ToDateTime(Voucher["VoucherDate"].ToString(), XmlDateTimeSerializationMode.Unspecified);
                    var PostingText = Voucher["VoucherText"].ToString();

                    foreach (JToken Row in Voucher.SelectToken("Rows"))
                    {
                        var AccountNumber = Row["AccountNumber"].ToString();
                        var Text = Row["TransactionText"].ToString();
                        var DebitAmount = XmlConvert.ToDouble(Row["DebitAmount"].ToString().Replace(',', '.'));
                        var CreditAmount = XmlConvert.ToDouble(Row["CreditAmount"].ToString().Replace(',', '.'));
                        var Amount = DebitAmount - CreditAmount;

                        var LedgerEntry = ExchangeJournals.AddLedger(Number, FinancialYear.Year, Date.Month, PostingText, Date, AccountNumber, Amount, Text) as ExchangeLedgerEntryClass;

                        // A tag is added only when its value is non-empty and ReadObjects
                        // registered a group under the same key. "P" is the project group, and "1"
                        // to "3" must match cost-center Number values.
                        if( exchangeObjectsCollection != null )
                        {
                             var cost1 = Row["CostCenterItemId1"].ToString();
                            var cost2 = Row["CostCenterItemId2"].ToString();
                            var cost3 = Row["CostCenterItemId3"].ToString();
                            var project = Row["ProjectId"].ToString();

                            if (!string.IsNullOrEmpty(cost1) && exchangeObjectsCollection.Exists("1"))
                            {
                                LedgerEntry.Add("1", cost1);
                            }
                            if (!string.IsNullOrEmpty(cost2) && exchangeObjectsCollection.Exists("2"))
                            {
                                LedgerEntry.Add("2", cost2);
                            }
                            if (!string.IsNullOrEmpty(cost3) && exchangeObjectsCollection.Exists("3"))
                            {
                                LedgerEntry.Add("3", cost3);
                            }
                            if (!string.IsNullOrEmpty(project) && exchangeObjectsCollection.Exists("P"))
                            {
                                LedgerEntry.Add("P", project);
                            }
                        }
                    }
                }
            }
            );
            return ExchangeJournals;
        }

        /// <summary>
        /// Replaces exchangeObjectsCollection with a new collection. Every cost-center item goes
        /// into it under its cost center's Number and Name, and every project goes under the fixed
        /// group "P". ReadJournals reads this field, so calling this method first is what gives
        /// journal rows their dimension tags.
        /// </summary>
        public override IExchangeObjectsCollection ReadObjects()
        {
            exchangeObjectsCollection = new ExchangeObjectsCollectionClass();

            Send("/v2/costcenters", (Response) =>
            {
                foreach (JToken CostUnit in Response.SelectToken("Data"))
                {
                    var costcenterNumber = CostUnit["Number"].ToString();
                    var costcenterName = CostUnit["Name"].ToString();

                    foreach (JToken Dimension in CostUnit.SelectToken("Items"))
                    {
                        var manualObjectNumber = Dimension["Id"].ToString();
                        var manualObjectName = Dimension["Name"].ToString();

                        exchangeObjectsCollection.AddObject(costcenterNumber, costcenterName, manualObjectNumber, manualObjectName);
                    }
                }
            }
        );

            Send("/v2/projects", (Response) =>
            {
                foreach (JToken CostUnit in Response.SelectToken("Data"))
                {
                    var Id = CostUnit["Id"].ToString();
                    var Name = CostUnit["Name"].ToString();

                    // "P" is the same key ReadJournals checks before tagging a row with its
                    // ProjectId.
                    exchangeObjectsCollection.AddObject("P", "Prosjekter", Id, Name);
                }
            }
            );

            return exchangeObjectsCollection;
        }
    }
}
