/*
 * List of company addresses with no removal: Add creates and returns the new entry, which the
 * caller then fills, and items are read by index.
 */
using System;
using System.Runtime.InteropServices;

namespace Cyvevia.Utils.Exchange.Interfaces
{
    [ComVisible(true), Guid("97167359-C046-4EED-83EB-AF989F629C8F")]
    public interface IExchangeCompanyAddresses
    {
        IExchangeCompanyAddress Add();
        Int32 Count { get; }
        IExchangeCompanyAddress this[Int32 Index] { get; }
    }
}
