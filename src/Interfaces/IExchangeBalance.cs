/*
 * Opening and closing amount of one account in one year; AccountNo has the same string type as
 * IExchangeAccount.AccountNo, and both amounts are Double.
 */
using System;
using System.Runtime.InteropServices;

namespace Cyvevia.Utils.Exchange.Interfaces
{
    [ComVisible(true), Guid("A87DA4BE-D6A8-4477-807B-C53C311F1591")]
    public interface IExchangeBalance
    {
        String AccountNo { get; set; }
        Int32 Year { get; set; }
        Double OpeningBalance { get; set; }
        Double ClosingBalance { get; set; }
    }
}
