/*
 * Classifies an account as Balance (0) or Income (1), with fixed numbers and a fixed GUID for COM
 * callers.
 */
using System;
using System.Runtime.InteropServices;

namespace Cyvevia.Utils.Exchange.Interfaces
{
    [ComVisible(true), Guid("31FF2C72-A07E-4A71-BE74-4617144FFB51")]
    public enum ExchangeAccountType
    {
        Balance = 0,
        Income = 1
    }
}
