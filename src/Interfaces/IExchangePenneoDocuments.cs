/*
 * List of documents in a case file with no removal; Add returns the new IExchangePenneoDocument
 * for the caller to fill.
 */
using System;
using System.Runtime.InteropServices;

namespace Cyvevia.Utils.Exchange.Interfaces
{
  [ComVisible(true), Guid("FDA1274D-A689-4608-893D-2D15AF437111")]
  public interface IExchangePenneoDocuments
  {
    IExchangePenneoDocument Add();
    Int32 Count { get; }
    IExchangePenneoDocument this[Int32 Index] { get; }
  }
}
