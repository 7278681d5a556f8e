/*
 * Status values read from IExchangePenneoCaseFile.Status, which has no setter, so callers only
 * observe these values through that interface.
 */
using System;
using System.Runtime.InteropServices;

namespace Cyvevia.Utils.Exchange.Interfaces
{
    [ComVisible(true), Guid("E9B5BA95-FAE3-4720-A2CF-CCA0257E7D0A")]
    public enum ExchangePenneoCaseFileStatus
    {
        New = 0,
        Pending = 1,
        Rejected = 2,
        Deleted = 3,
        Signed = 4,
        Completed = 5
    }
}
