/*
 * Top level of a two-level tree: it holds IExchangeObjects groups, each of which holds
 * IExchangeObject items.
 */
using System;
using System.Runtime.InteropServices;

namespace Cyvevia.Utils.Exchange.Interfaces
{
    [ComVisible(true), Guid("28B5FCB5-C916-4C0D-85C2-C3B2490C3AEF")]
    public interface IExchangeObjectsCollection
    {
        IExchangeObjects Add();
        Int32 Count { get; }
        IExchangeObjects this[Int32 Index] { get; }
    }
}
