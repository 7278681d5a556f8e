/*
 * Status read through IExchangePenneoDocument.Status; the numbers match
 * ExchangePenneoCaseFileStatus one for one, so a cast between the two keeps the name.
 */
using System;
using System.Runtime.InteropServices;

namespace Cyvevia.Utils.Exchange.Interfaces
{
    [ComVisible(true), Guid("FF7203C8-2010-4EB7-81FB-ED99B01DBDD2")]
    public enum ExchangePenneoDocumentStatus
    {
        New = 0,
        Pending = 1,
        Rejected = 2,
        Deleted = 3,
        Signed = 4,
        Completed = 5
    }
}
