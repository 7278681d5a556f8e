/*
 * Contact channels of a company plus one contact person; ContactPerson has no setter, so callers
 * fill the person object it returns rather than replacing it.
 */
using System;
using System.Runtime.InteropServices;

namespace Cyvevia.Utils.Exchange.Interfaces
{
    [ComVisible(true), Guid("A7A05EFB-9B6B-4739-89DC-49ED2D8AAE9E")]
    public interface IExchangeCompanyContact
    {
        IExchangeCompanyContactPerson ContactPerson { get; }
        String Telephone { get; set; }
        String Fax { get; set; }
        String Email { get; set; }
        String Website { get; set; }
        string MobilePhone { get; set; }
    }
}
