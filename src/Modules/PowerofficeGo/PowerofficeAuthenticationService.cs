/*
 * Gets and keeps access tokens for a set of client keys from one token endpoint. The constructor
 * fetches a token for each key with the client_credentials grant, using the application key and
 * client key as Basic credentials, and stops at the first key that fails. A timer then calls
 * RenewAccessToken after RefreshTokenDuration minutes and re-arms itself. Renewal swaps
 * ClientTokens for a new collection built from refresh-token grants, so readers see the field
 * replaced as a whole.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Threading;
using System.IO;
using System.Net;
using System.Runtime.Serialization.Json;
using System.Text;
using Cyvevia.Utils.Exchange.Exceptions;
using Cyvevia.Utils.Exchange.Modules.PowerofficeGo.DTO;

namespace Cyvevia.Utils.Exchange.Modules.PowerofficeGo
{
    public class PowerofficeAuthenticationService
    {
        private string _request;
        /// <summary>
        /// Minutes from construction to the first renewal, and from each renewal to the next.
        /// </summary>
        private const int RefreshTokenDuration = 18;
        /// <summary>
        /// Pairs each client key with its latest token, in the order the keys were given to the
        /// constructor.
        /// </summary>
        public Collection<KeyValuePair<string, AccessTokenDto>> ClientTokens;
        private readonly Timer _accessTokenRenewer;
        private readonly List<string> _clientKeys;
        private string _tokenAccessUri = @"https://api.poweroffice.net/OAuth/Token";
        private string _applicationKey = "your-application-key";

        /// <summary>
        /// A null or empty authUrl or appKey keeps the built-in default. clientKeys must not be
        /// null; an empty list fetches no tokens but still starts the timer.
        /// </summary>
        public PowerofficeAuthenticationService(string authUrl, string appKey, List<string> clientKeys)
        {
            if (!string.IsNullOrEmpty(authUrl))
                _tokenAccessUri = authUrl;

            if (!string.IsNullOrEmpty(appKey))
                _applicationKey = appKey;

            _clientKeys = clientKeys;

            ClientTokens = new Collection<KeyValuePair<string, AccessTokenDto>>();

            foreach (var clientKey in _clientKeys)
            {
                // Example: application key "a" and client key "b" give "a:b", which Base64Encode
                // turns into "YTpi".
                var authKey = string.Format("{0}:{1}", _applicationKey, clientKey);
                var authValue = $" Basic {Base64Encode(authKey)}";
                _request = @"grant_type=client_credentials";

                var headers = new WebHeaderCollection { { "Authorization", authValue } };

                try
                {
                    var accessToken = HttpPost(_tokenAccessUri, _request, headers);
                    ClientTokens.Add(new KeyValuePair<string, AccessTokenDto>(clientKey, accessToken));
                }
                catch (Exception)
                {
                    // Any failure is rethrown as an ExchangeException that names the client key
                    // but not the underlying error.
                    throw new ExchangeException(string.Format("Could not retrieve client for key {0}", clientKey));
                }
            }

            // The first renewal runs on a thread-pool thread RefreshTokenDuration minutes after
            // construction.
            _accessTokenRenewer = new Timer(OnTokenExpiredCallback, null, TimeSpan.FromMinutes(RefreshTokenDuration), Timeout.InfiniteTimeSpan);
        }

        /// <summary>
        /// Posts a refresh_token grant for each stored pair, with the application key as client_id
        /// and the client key as client_secret, and collects the results in a separate collection.
        /// ClientTokens is replaced only after every client has renewed, so a failure leaves the
        /// old tokens in place.
        /// </summary>
        public void RenewAccessToken()
        {
            var clientKeyValuePairs = new Collection<KeyValuePair<string, AccessTokenDto>>();

            foreach (var keyValuePair in ClientTokens)
            {
                _request = string.Format(
                    "grant_type=refresh_token&client_id={0}&client_secret={1}&refresh_token={2}",
                    _applicationKey, keyValuePair.Key, keyValuePair.Value.refresh_token);
                try
                {
                    var accessToken = HttpPost(_tokenAccessUri, _request);
                    clientKeyValuePairs.Add(new KeyValuePair<string, AccessTokenDto>(keyValuePair.Key, accessToken));
                }
                catch (Exception)
                {
                    throw new ExchangeException(string.Format("Could not renew access for client with key {0}",
                        keyValuePair.Key));
                }
            }

            ClientTokens = clientKeyValuePairs;
        }

        /// <summary>
        /// Use for debugging purposed only.
        /// Set a breakpoint before the exception is thrown and inspect the exception.
        /// Both the status code and the description found in the exception will normally suffice to undertand the error.
        /// </summary>
        /// <param name="e">Web response exception</param>
        public void ProcessWebException(WebException e)
        {
            var exceptionText = string.Empty;
            using (var resp = (HttpWebResponse)e.Response)
            using (var stream = resp.GetResponseStream())
            using (var reader = new StreamReader(stream, Encoding.ASCII))
            {
                exceptionText = reader.ReadToEnd();
            }

            // This method always throws, so a call to it never returns normally.
            throw new ExchangeException(string.Format("Http status code={0}, error message={1}", e.Status,
                exceptionText));
        }

        private string Base64Encode(string plainText)
        {
            var plainTextBytes = System.Text.Encoding.UTF8.GetBytes(plainText);
            return Convert.ToBase64String(plainTextBytes);
        }


        /// <summary>
        /// Renews the tokens and then schedules one more run after RefreshTokenDuration minutes. An
        /// infinite period makes the timer fire once, not repeatedly.
        /// </summary>
        private void OnTokenExpiredCallback(object stateInfo)
        {
            try
            {
                RenewAccessToken();
            }
            catch (Exception e)
            {
                // The finally block runs before this exception leaves the callback, so the next
                // renewal is still scheduled.
                throw new ExchangeException(string.Format("Failed renewing access token. Details: {0}", e.Message));
            }
            finally
            {
                try
                {
                    _accessTokenRenewer.Change(TimeSpan.FromMinutes(RefreshTokenDuration), Timeout.InfiniteTimeSpan);
                }
                catch (Exception e)
                {
                    // Once re-arming fails, the timer is disposed and no further renewals run.
                    _accessTokenRenewer.Dispose();
                    throw new ExchangeException(
                        string.Format("Failed to reschedule the timer to renew access token. Details: {0}", e.Message));
                }
            }
        }

        /// <summary>
        /// Posts a form body and deserialises the response as an AccessTokenDto. Any supplied
        /// headers are added to the request's own.
        /// </summary>
        private AccessTokenDto HttpPost(string uri, string requestDetails, System.Net.WebHeaderCollection headerCollection = null)
        {
            var http = WebRequest.Create(uri);
            http.ContentType = @"application/x-www-form-urlencoded";
            http.Method = @"POST";

            if (headerCollection != null)
                http.Headers.Add(headerCollection);

            //Prepare the body of the request.
            var postBytes = Encoding.ASCII.GetBytes(requestDetails);

            // ContentLength is the ASCII byte count, and any non-ASCII character in the body is
            // encoded as '?'.
            http.ContentLength = postBytes.Length;
            using (var writeStream = http.GetRequestStream())
            {
                writeStream.Write(postBytes, 0, postBytes.Length);
            }

            using (var response = http.GetResponse())
            {
                var serializer = new DataContractJsonSerializer(typeof(AccessTokenDto));
                return (AccessTokenDto)serializer.ReadObject(response.GetResponseStream());
            }
        }
    }
}
