/*
 * Connect takes a user name, password and server; NewCaseFile returns an empty case file, and
 * Inventory returns case files for a given application name and version, matching the AppName and
 * AppVersion on each case file.
 */
using System;
using System.Runtime.InteropServices;

namespace Cyvevia.Utils.Exchange.Interfaces
{
  [ComVisible(true), Guid("752BCCE2-306A-4798-9708-BF901F71C1A3")]
  public interface IExchangePenneoManager
  {
    void Connect(string Username, string Password, string Server);
    IExchangePenneoCaseFile NewCaseFile();
    IExchangePenneoCaseFiles Inventory(string AppName, string AppVersion);
  }
}
