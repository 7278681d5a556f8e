/*
 * List of financial years created through Add; Sort can change which item a given index returns,
 * so read items by index again after calling it.
 */
using System;
using System.Runtime.InteropServices;

namespace Cyvevia.Utils.Exchange.Interfaces
{
    [ComVisible(true), Guid("4870B324-566E-48A9-B9B6-CFB7C8A5BD39")]
    public interface IExchangeFinancialYears
    {
        IExchangeFinancialYear Add();
        void Sort();
        Int32 Count { get; }
        IExchangeFinancialYear this[Int32 Index] { get; }
    }
}
