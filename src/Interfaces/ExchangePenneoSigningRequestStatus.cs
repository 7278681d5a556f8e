/*
 * Status read through IExchangePenneoSigner.Status; it shares 0 to 4 with the document and case
 * file statuses, but value 5 is Undeliverable, not Completed.
 */
using System;
using System.Runtime.InteropServices;

namespace Cyvevia.Utils.Exchange.Interfaces
{
    [ComVisible(true), Guid("71A0A0EF-BA91-4672-A2B5-CC1D473923A8")]
    public enum ExchangePenneoSigningRequestStatus
    {
        New = 0,
        Pending = 1,
        Rejected = 2,
        Deleted = 3,
        Signed = 4,
        Undeliverable = 5
    }
}
