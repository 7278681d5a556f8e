/*
 * COM-visible list of accounts: callers get new items from Add instead of constructing them, read
 * them by index below Count, and drop one with RemoveAt.
 */
using System;
using System.Runtime.InteropServices;

namespace Cyvevia.Utils.Exchange.Interfaces
{
    [ComVisible(true), Guid("6BEA398D-681C-4A0D-BC76-328276324C3B")]
    public interface IExchangeAccounts
    {
        IExchangeAccount Add();
        void RemoveAt(Int32 Index);
        Int32 Count { get; }
        IExchangeAccount this[Int32 Index] { get; }
    }
}
