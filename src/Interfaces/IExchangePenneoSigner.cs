/*
 * One person asked to sign, with name, SSN and email, the subject and text of the email sent to
 * them, a ReminderInterval count, and switches for access control and insecure signing; Status has
 * no setter.
 */
using System;
using System.Runtime.InteropServices;

namespace Cyvevia.Utils.Exchange.Interfaces
{
  [ComVisible(true), Guid("5E97F6B9-A9CC-4694-9F0D-9E9BD972700A")]
  public interface IExchangePenneoSigner
  {
    string Name { get; set; }
    string SSN { get; set; }
    string Email { get; set; }
    string EmailSubject { get; set; }
    string EmailText { get; set; }
    Int32 ReminderInterval { get; set; }
    bool AccessControl { get; set; }
    bool EnableInsecureSigning { get; set; }

    ExchangePenneoSigningRequestStatus Status { get; }
  }
}
