/*
 * Fetches data from the PowerOffice Go REST API as typed objects, using one authorization value
 * per call. Each public method builds a relative path, adding yyyy-MM-dd date parameters for the
 * reports, and hands it to GetRequest. GetRequest prefixes the base address, sends a GET with the
 * given Authorization header and deserializes the JSON body into the requested DTO type. The only
 * state is the base address, which is fixed at construction.
 */
using Cyvevia.Utils.Exchange.Exceptions;
using Cyvevia.Utils.Exchange.Modules.PowerofficeGo.DTO;
using System;
using System.Net;
using System.Runtime.Serialization.Json;
using System.Xml;
using Cyvevia.Utils.Exchange.Interfaces;

namespace Cyvevia.Utils.Exchange.Modules.PowerofficeGo
{
    public class PowerofficeWebserviceProxy
    {
        /// <summary>
        /// Default base address. Relative paths are appended to it with no separator added, so
        /// every path starts with a slash, for example "/Client/".
        /// </summary>
        private string baseUri = "https://api.poweroffice.net";

        /// <summary>
        /// A null or empty Url keeps the default address.
        /// </summary>
        public PowerofficeWebserviceProxy(string Url)
        {
            if (!string.IsNullOrEmpty(Url)) baseUri = Url;
        }

        /// <summary>
        /// authToken is sent as the whole Authorization header value, so callers pass it complete,
        /// such as "Bearer " plus the token. Any failure is rethrown as an ExchangeException
        /// carrying only the relative path and the original message. This covers a connection
        /// problem, an HTTP error status, or JSON that does not fit T.
        /// </summary>
        private T GetRequest<T>(string authToken, string uri)
        {
            var request = (HttpWebRequest)WebRequest.Create(baseUri + uri);
            request.Headers.Add("Authorization", authToken);
            request.Method = "GET";

            WebResponse response = null;
            try
            {
                using (response = request.GetResponse())
                {
                    var ser = new DataContractJsonSerializer(typeof(T));

                    using (var stream = response.GetResponseStream())
                        return (T)ser.ReadObject(stream);
                }

            }
            catch (Exception webex)
            {
                throw new ExchangeException($"Could not connect to {uri} {webex.Message}");
            }
            finally
            {
                if (response != null)
                {
                    response.Close();
                    response = null;
                }
            }
        }

        public PowerofficeClientDto GetClient(string authToken)
        {
            return GetRequest<PowerofficeClientDto>(authToken, "/Client/");
        }

        public PowerofficeAccountsDto GetAccounts(string authToken)
        {
            return GetRequest<PowerofficeAccountsDto>(authToken, "/GeneralLedgerAccount/");
        }

        public PowerofficeAccountsBalanceDto GetAccountsBalance(string authToken, DateTime date)
        {
            // The date is sent with no time part, so the trial balance is asked for as of that one
            // day.
            var url = $"/Reporting/TrialBalance/?date={XmlConvert.ToString(date, @"yyyy-MM-dd")}";
            return GetRequest<PowerofficeAccountsBalanceDto>(authToken, url);
        }

        public PowerofficeAccountTransactionsDto GetTransactions(string authToken, int year)
        {
            // Covers the calendar year: year Y becomes fromDate Y-01-01 and toDate Y-12-31.
            return GetTransactionsBase(authToken, new DateTime(year, 1, 1), new DateTime(year, 12, 31));
        }
        private PowerofficeAccountTransactionsDto GetTransactionsBase(string authToken, DateTime from, DateTime to)
        {
            var url = $"/Reporting/AccountTransactions/?fromDate={XmlConvert.ToString(from, @"yyyy-MM-dd")}&toDate={XmlConvert.ToString(to, @"yyyy-MM-dd")}";
            return GetRequest<PowerofficeAccountTransactionsDto>(authToken, url);
        }

        public PowerofficeCostUnitsDto GetProjects(string authToken)
        {
            // Projects, departments and products share one DTO shape, and each item in it carries
            // a code and a name.
            return GetRequest<PowerofficeCostUnitsDto>(authToken, "/Project/");
        }
        public PowerofficeCostUnitsDto GetDepartments(string authToken)
        {
            return GetRequest<PowerofficeCostUnitsDto>(authToken, "/Department/");

        }
        public PowerofficeCostUnitsDto GetProducts(string authToken)
        {
            return GetRequest<PowerofficeCostUnitsDto>(authToken, "/Product/");
        }
    }
}
