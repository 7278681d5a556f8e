/*
 * Plain data holder for a Saft header: the file's country and creation time, the producing
 * software's company, ID and version, and the default currency code, all as settable
 * auto-properties.
 */
using System;
using Cyvevia.Utils.Exchange.Interfaces;
using Cyvevia.Utils.Exchange.Exceptions;

namespace Cyvevia.Utils.Exchange.CoClasses
{
    public class ExchangeSaftHeaderClass : IExchangeSaftHeader
    {
        public string FileCountry { get; set; }

        public DateTime FileCreated { get; set; }

        public string SoftwareCompanyName { get; set; }

        public string SoftwareID { get; set; }

        public string SoftwareVersion { get; set; }

        public string DefaultCurrencyCode { get; set; }
    }
}
