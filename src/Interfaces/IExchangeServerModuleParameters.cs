/*
 * Read-only list of a server module's parameters; it has no Add, so callers only read items by
 * index below Count.
 */
using System;
using System.Runtime.InteropServices;

namespace Cyvevia.Utils.Exchange.Interfaces
{
    [ComVisible(true), Guid("0B23C1D2-23E0-4246-9703-DA0D1039922A")]
    public interface IExchangeServerModuleParameters
    {
        Int32 Count { get; }
        IExchangeServerModuleParameter this[Int32 Index] { get; }
    }
}
