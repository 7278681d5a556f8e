/*
 * List of company contacts with no removal; Add returns a new IExchangeCompanyContact whose
 * ContactPerson the caller then fills, and items are read by index.
 */
using System;
using System.Runtime.InteropServices;

namespace Cyvevia.Utils.Exchange.Interfaces
{
    [ComVisible(true), Guid("00A342D5-1437-4346-91C6-EF75155E8F01")]
    public interface IExchangeCompanyContacts
    {
        IExchangeCompanyContact Add();
        Int32 Count { get; }
        IExchangeCompanyContact this[Int32 Index] { get; }
    }
}
