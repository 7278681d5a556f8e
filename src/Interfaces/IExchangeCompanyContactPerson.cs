/*
 * Name and title parts of one contact person, each a read-write string; FullName and Initials have
 * setters of their own beside FirstName, LastName and LastNamePrefix, so callers can supply them
 * directly.
 */
using System;
using System.Runtime.InteropServices;

namespace Cyvevia.Utils.Exchange.Interfaces
{
    [ComVisible(true), Guid("FD599F46-6015-4606-8DB6-F62870C4C0D5")]
    public interface IExchangeCompanyContactPerson
    {
        string FirstName { get; set; }
        string LastName { get; set; }
        string LastNamePrefix { get; set; }
        string BirthName { get; set; }
        string FullName { get; set; }
        string Initials { get; set; }
        string Salutation { get; set; }
        string OtherTitles { get; set; }
    }
}
