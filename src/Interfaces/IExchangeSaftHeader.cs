/*
 * File-level header data: country, creation time, the producing software's company name, id and
 * version, and the default currency code, all read-write.
 */
using System;
using System.Runtime.InteropServices;

namespace Cyvevia.Utils.Exchange.Interfaces
{
    [ComVisible(true), Guid("81D4BCEF-C022-4B8E-B547-6B2DF757BF53")]
    public interface IExchangeSaftHeader
    {
        string FileCountry { get; set; }
        DateTime FileCreated { get; set; }
        string SoftwareCompanyName { get; set; }
        string SoftwareID { get; set; }
        string SoftwareVersion { get; set; }
        string DefaultCurrencyCode { get; set; }
    }
}
