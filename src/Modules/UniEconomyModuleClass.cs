/*
 * Reads companies, accounts, balances, financial years, journal entries and dimension objects from
 * a REST accounting service and maps them into the exchange collections. Connect shows a login
 * form to get an authorization code and trades it for a bearer token. Every later request goes
 * through Send, which adds that token and the active company's key. The token is the only
 * connection state: Connected is true while it is set, and Disconnect clears it together with the
 * cached account list. ReadAccounts must run before ReadJournals, because journal lines look up
 * their account numbers in that cache. Four parallel ten-element arrays tie each dimension's JSON
 * field, endpoint, object-type id and label together by index.
 */
using System.Data.Common;
using System.IO;
using System.Net;
using System.Windows.Forms;
using System.Xml;
using Cyvevia.Utils.Exchange.Classes;
using Cyvevia.Utils.Exchange.CoClasses;
using Cyvevia.Utils.Exchange.Interfaces;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Cyvevia.Utils.Exchange.Modules
{
    public class UniEconomyModuleClass : ExchangeServerModuleClass
    {
        public const string ClientId = "YOUR_CLIENT_ID";
        public const string IdentityServiceHost = "login.unieconomy.no";
        public const string ApiServiceHost = "unieconomy.no";
        public const string ClientSecret = "YOUR_CLIENT_SECRET";
        public const string RedirectUri = "https://redirect-receiver.example/unieconomy_redirect_receiver";
        /// <summary>
        /// Bearer token from Connect; while it is null or empty the module counts as disconnected
        /// and Send adds no auth headers.
        /// </summary>
        private string accessToken;
        /// <summary>
        /// Account list cached by ReadAccounts and used by ReadJournals to turn AccountID into
        /// account numbers; cleared on Disconnect so the next connection loads it again.
        /// </summary>
        private UniEconomyAccountsClass accounts;

        /// <summary>
        /// DateParseHandling.None keeps date values as JSON strings, so ToString on ValidFrom,
        /// ValidTo and FinancialDate returns the service's own text for XmlConvert to parse.
        /// </summary>
        private static readonly JsonSerializerSettings JsonSettings = new JsonSerializerSettings { DateParseHandling = DateParseHandling.None };

        private JContainer Send(string Method, string RequestStr, string Payload = null)
        {
            var request = WebRequest.Create("https://" + Parameters.GetString("ApiHost", ApiServiceHost) + "/api/" + RequestStr) as HttpWebRequest;
            request.Method = Method;

            if (!string.IsNullOrEmpty(accessToken))
            {
                request.Headers.Add("Authorization", "Bearer " + accessToken);
                
                // The company key header is sent only when the active company is this module's
                // company type, so a call made with no such company goes without it.
                if (ActiveCompany is UniEconomyCompanyClass)
                {
                    request.Headers.Add("CompanyKey", (ActiveCompany as UniEconomyCompanyClass).Key);
                }
            }

            // A null or empty payload sends no body, as for every GET in this class.
            if (!string.IsNullOrEmpty(Payload))
            {
                request.ContentType = "application/json";

                using (var outputStream = request.GetRequestStream())
                using (var streamWriter = new StreamWriter(outputStream))
                {
                    streamWriter.Write(Payload);
                }
            }

            // GetResponse throws a WebException on an error status, so service failures reach the
            // caller as exceptions rather than as a parsed body.
            using (var response = request.GetResponse() as HttpWebResponse)
            using (var responseStream = response.GetResponseStream())
            using (var streamReader = new StreamReader(responseStream))
            {
                string result = streamReader.ReadToEnd();

                // Arrays of objects are parsed as JArray, and an empty array gives an empty JArray;
                // any other body, such as an envelope, parses as JObject. Dates stay the text the
                // service sent, for XmlConvert to parse.
                if (result.StartsWith("[{"))
                {
                    return JsonConvert.DeserializeObject<JArray>(result, JsonSettings);
                }

                if (result.Equals("[]"))
                {
                    return new JArray();
                }

                return JsonConvert.DeserializeObject<JObject>(result, JsonSettings);
            }
        }

        /// <summary>
        /// Formats RequestStr with Args before sending, so braces in RequestStr are format
        /// placeholders; the (string)null cast selects the payload overload instead of calling this
        /// one again.
        /// </summary>
        private JContainer Send(string Method, string RequestStr, params object[] Args)
        {
            return Send(Method, string.Format(RequestStr, Args), (string)null);
        }

        /// <summary>
        /// Does nothing when already connected; an empty code from the login form leaves the module
        /// disconnected without raising an error.
        /// </summary>
        public override void Connect(string Parameters)
        {
            if (!Connected)
            {
                // Stores the parsed parameters so the IdentityHost and ApiHost overrides apply to
                // this request and every later one.
                this.Parameters.FromString(Parameters);
                string code = UniEconomyLoginForm.Execute(this.Parameters.GetString("IdentityHost", IdentityServiceHost));

                if (!string.IsNullOrEmpty(code))
                {
                    HttpWebRequest request = WebRequest.Create("https://" + this.Parameters.GetString("IdentityHost", IdentityServiceHost) + "/connect/token") as HttpWebRequest;
                    request.Method = "POST";
                    request.ContentType = "application/x-www-form-urlencoded;charset=UTF-8";

                    // OAuth 2.0 authorization-code grant: the code is exchanged together with the
                    // fixed client id, secret and redirect URI.
                    string data = "client_id=" + ClientId + "&code=" + code + "&grant_type=authorization_code" +
                                  "&client_secret=" + ClientSecret +
                                  "&redirect_uri=" + RedirectUri;

                    using (var stream = request.GetRequestStream())
                    using (var writer = new StreamWriter(stream))
                    {
                        writer.Write(data);
                    }

                    using (var response = request.GetResponse() as HttpWebResponse)
                    using (var stream = response.GetResponseStream())
                    using (var reader = new StreamReader(stream))
                    {
                        JObject json = JObject.Parse(reader.ReadToEnd());
                        // Only the access token is kept; a reply without access_token throws here
                        // and leaves accessToken unset, so Connected stays false.
                        accessToken = json["access_token"].ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Clearing the token is what makes Connected false; clearing the cache makes ReadAccounts
        /// query the service again after the next Connect.
        /// </summary>
        public override void Disconnect()
        {
            if (Connected)
            {
                try
                {
                    accessToken = null;
                    accounts = null;
                }
                catch { }
            }
        }

        /// <summary>
        /// Requests only the four fields it maps, and adds each reply element as a company built
        /// from Key, ID, organization number and name.
        /// </summary>
        public override IExchangeCompanies ReadCompanies()
        {
            CheckConnection();

            UniEconomyCompaniesClass companies = new UniEconomyCompaniesClass();

            var j = Send("GET", "init/companies?select=Key,ID,OrganizationNumber,Name");

            // Root of a parsed array is the array itself, so this loop walks its elements.
            foreach (var c in j.Root)
            {
                companies.Add(c["Key"].ToString(), c["ID"].ToString(), c["OrganizationNumber"].ToString(), c["Name"].ToString());
            }

            return companies;
        }

        /// <summary>
        /// Queries the service only once per connection and returns the same cached object on later
        /// calls; only accounts flagged Visible are fetched.
        /// </summary>
        public override IExchangeAccounts ReadAccounts()
        {
            CheckConnection();

            if (accounts == null)
            {
                accounts = new UniEconomyAccountsClass();

                var j = Send("GET", "biz/accounts?select=ID,AccountNumber,AccountName&filter=Visible eq true");

                foreach (var a in j.Root)
                {
                    // XmlConvert parses with invariant rules, so the result does not depend on the
                    // machine's culture.
                    int id = XmlConvert.ToInt32(a["ID"].ToString());
                    string accountNo = a["AccountNumber"].ToString();
                    string accountName = a["AccountName"].ToString();
                    accounts.Add(id, accountNo, accountName);
                }
            }

            return accounts;
        }

        /// <summary>
        /// Returns one balance per account for the given year, with opening and closing amounts
        /// summed on the server by a statistics query over journal lines.
        /// </summary>
        public override IExchangeBalances ReadBalances(IExchangeFinancialYear FinancialYear)
        {
            CheckConnection();

            var balances = new ExchangeBalancesClass();

            // For year Y, OB sums lines from years before Y on accounts below 3000 plus period 0
            // of Y; CB sums lines up to Y on accounts below 3000 plus periods 0–12 of Y. A line of
            // 100 on account 1920 in Y-1 counts in both, while the same line on account 3000
            // counts in neither, so accounts from 3000 up start each year at zero. The escaped
            // comma keeps casewhen's arguments from splitting the select list.
            var j = Send("GET", "statistics?model=journalentryline" +
                                "&select=" +
                                    "account.accountnumber as AccountNumber," +
                                    "sum(casewhen((period.accountyear lt {0} and account.accountnumber lt 3000) or (period.accountyear eq {0} and period.no lt 1)\\,amount,0)) as OB," +
                                    "sum(casewhen((period.accountyear le {0} and account.accountnumber lt 3000) or (period.accountyear eq {0} and period.no le 12)\\,amount,0)) as CB" +
                                "&filter=(period.accountyear lt {0} or (period.accountyear eq {0} and period.No le 12))" +
                                "&expand=account,period", FinancialYear.Year);

            // The statistics endpoint answers with an envelope; if Success is anything other than
            // True, an empty collection is returned.
            if (j["Success"].ToString() == "True")
            {
                var data = j.SelectToken("Data");

                foreach (var acc in data)
                {
                    string accountNo = acc["AccountNumber"].ToString();
                    // Replacing a decimal comma with a point lets XmlConvert read either form,
                    // e.g. 1234,5 becomes 1234.5.
                    double ob = XmlConvert.ToDouble(acc["OB"].ToString().Replace(',', '.'));
                    double cb = XmlConvert.ToDouble(acc["CB"].ToString().Replace(',', '.'));

                    // Accounts whose opening and closing amounts are both zero are left out.
                    if (ob != 0 || cb != 0)
                    {
                        balances.Add(accountNo, FinancialYear.Year, ob, cb);
                    }
                }
            }

            return balances;
        }

        /// <summary>
        /// Each year keeps its service ID, which ReadJournals needs for its filter.
        /// </summary>
        public override IExchangeFinancialYears ReadFinancialYears()
        {
            CheckConnection();

            var years = new UniEconomyFinancialYearsClass();

            var j = Send("GET", "biz/financialyears?select=ID,Year,ValidFrom,ValidTo");

            foreach (var fy in j.Root)
            {
                int id = XmlConvert.ToInt32(fy["ID"].ToString());
                int year = XmlConvert.ToInt32(fy["Year"].ToString());
                // Unspecified kind keeps the date as given, with no conversion to or from local
                // time.
                var validFrom = XmlConvert.ToDateTime(fy["ValidFrom"].ToString(), XmlDateTimeSerializationMode.Unspecified);
                var validTo = XmlConvert.ToDateTime(fy["ValidTo"].ToString(), XmlDateTimeSerializationMode.Unspecified);
                years.Add(id, year, validFrom, validTo);
            }

            return years;
        }

        /// <summary>
        /// FinancialYear must come from ReadFinancialYears, because the cast to the module's year
        /// class supplies the ID for the filter; the entries' Lines and their Dimensions come back
        /// in the same request.
        /// </summary>
        public override IExchangeJournals ReadJournals(IExchangeFinancialYear FinancialYear)
        {
            CheckConnection();

            var journals = new ExchangeJournalsClass();

            var j = Send("GET", "biz/journalentries?filter=FinancialYearID eq {0}&expand=Lines.Dimensions", 
                ((FinancialYear as UniEconomyFinancialYearClass).ID));
            
            if (j != null)
            {
                foreach (var je in j.Root)
                {
                    string journalNo = je["JournalEntryNumber"].ToString();
                    string text = je["Description"].ToString();

                    var jes = je.SelectToken("Lines");
                    
                    foreach (var jel in jes)
                    {
                        int accountId = XmlConvert.ToInt32(jel["AccountID"].ToString());

                        // Looks up the line's account in the cache from ReadAccounts; a line whose
                        // account is not cached, such as one on an account not flagged Visible, is
                        // dropped.
                        var acc = accounts.Find(accountId);

                        if (acc != null)
                        {
                            var date = XmlConvert.ToDateTime(jel["FinancialDate"].ToString(), XmlDateTimeSerializationMode.Unspecified);
                            var amount = XmlConvert.ToDouble(jel["Amount"].ToString().Replace(',', '.'));
                            var lineText = jel["Description"].ToString();

                            // The period month comes from the line's own financial date, not from
                            // the entry.
                            ExchangeLedgerEntryClass ledger = journals.AddLedger(journalNo, FinancialYear.Year, date.Month, date, acc.AccountNo, amount, lineText) as ExchangeLedgerEntryClass;

                            // A line without Dimensions, or with Dimensions null, has no objects.
                            var dims = jel["Dimensions"] as JObject;
                            
                            // Index i walks the parallel dimension arrays, so DepartmentID maps to
                            // object type 1000, ProjectID to 2000, and so on up to Dimension10ID
                            // and 10000.
                            for (int i = 0; dims != null && i < dimensionFieldNames.Length; i++)
                            {
                                var dim = dims[dimensionFieldNames[i]];
                                
                                // A missing field or a JSON null means the line has no object for
                                // that dimension.
                                if (dim != null && dim.Type != JTokenType.Null)
                                {
                                    ledger.Add(dimensionIds[i], dim.ToString());
                                }
                            }
                        }
                    }
                }
            }

            return journals;
        }

        /// <summary>
        /// First replaces the default labels in dimensionTexts with the service's labels, then
        /// lists each dimension endpoint's objects under those labels; the updated labels stay in
        /// the field for later calls.
        /// </summary>
        public override IExchangeObjectsCollection ReadObjects()
        {
            ExchangeObjectsCollectionClass objects = new ExchangeObjectsCollectionClass();

            // read dimension settings (labels)
            var j = Send("GET", "biz/dimensionsettings?select=Dimension,Label");

            if (j != null)
            {
                foreach (var dim in j.Root)
                {
                    // The service numbers dimensions from 1 and the arrays start at 0, so
                    // dimension 1 updates index 0; a number outside 1 to 10 throws.
                    int dimNo = XmlConvert.ToInt32(dim["Dimension"].ToString()) -1;
                    dimensionTexts[dimNo] = dim["Label"].ToString();
                }
            }

            // read dimension objects
            for (int dim = 0; dim < dimensionUrls.Length; dim++)
            {
                // The explicit object array goes to the params overload, which formats the
                // endpoint into the path; e.g. index 2 requests biz/projects-tasks.
                j = Send("GET", "biz/{0}?select=ID,Name", new object[] { dimensionUrls[dim] });

                if (j != null)
                {
                    foreach (var dimVal in j.Root)
                    {
                        string id = dimVal["ID"].ToString();
                        string name = dimVal["Name"].ToString();

                        objects.AddObject(dimensionIds[dim], dimensionTexts[dim], id, name);
                    }
                }
            }

            return objects;
        }

        /// <summary>
        /// True exactly while a token is held.
        /// </summary>
        public override bool Connected
        {
            get { return !string.IsNullOrEmpty(accessToken); }
        }

        /// <summary>
        /// The four arrays are parallel: position i describes one dimension by its JSON field,
        /// endpoint, object-type id and label, so they must keep the same length and order.
        /// </summary>
        private readonly string[] dimensionFieldNames = new string[] { "DepartmentID", "ProjectID", "ProjectTaskID", "RegionID", "Dimension5ID", "Dimension6ID", "Dimension7ID", "Dimension8ID", "Dimension9ID", "Dimension10ID" };
        private readonly string[] dimensionUrls = new string[] { "departments", "projects", "projects-tasks", "regions",
                                                                "dimension5", "dimension6", "dimension7", "dimension8",
                                                                "dimension9", "dimension10"
                                                               };
        private readonly string[] dimensionIds = new string[] { "1000", "2000", "3000", "4000", "5000", "6000", "7000", "8000", "9000", "10000" };
        /// <summary>
        /// Default labels, replaced by ReadObjects with the labels the service returns.
        /// </summary>
        private string[] dimensionTexts = new string[] { "Avdeling", "Prosjekt", "Oppgave", "Område", "Dim 5", "Dim 6", "Dim 7", "Dim 8", "Dim 9", "Dim 10" };
    }

    /// <summary>
    /// Lists the module for selection with its name, description, server type and a factory for new
    /// module instances.
    /// </summary>
    public class UniEconomyModuleEnumerationItem : ExchangeModuleEnumerationItemClass
    {
        public override string Name { get { return "Uni Economy"; } }

        public override string Description { get { return "Importerer saldobalanse og transaksjoner fra Uni Economy."; } }

        public override ModuleType ModuleType { get { return Interfaces.ModuleType.Server; } }

        public override IExchangeServerModule GetServerModule()
        {
            return new UniEconomyModuleClass();
        }

        public override AvailableDetails AvailableDetails { get { return AvailableDetails.CompanyNo | AvailableDetails.Name; } }

        /// <summary>
        /// Builds the username and password parameter set on the first call and returns that same
        /// set on later calls.
        /// </summary>
        public override IExchangeServerModuleParameters GetServerModuleParameters()
        {
            if (this.Parameters == null)
            {
                this.Parameters = new ExchangeServerModuleParametersClass();
                this.Parameters.Add("Username", TextManager.GetText("ParameterUsernameText"), TextManager.GetText("ParameterUsernameHint"), true, 120);
                this.Parameters.Add("Password", TextManager.GetText("ParameterPasswordText"), TextManager.GetText("ParameterPasswordHint"), true, false, ParameterType.Password, 120);
            }

            return this.Parameters;
        }

        /// <summary>
        /// Ordinal, case-sensitive comparison, so only exactly "NO" enables the module.
        /// </summary>
        public override bool AvailableInLanguage(string Language)
        {
            return Language.Equals("NO");
        }
    }
}
