/*
 * List of signers on a case file with no removal; Add returns the new IExchangePenneoSigner for
 * the caller to fill.
 */
using System;
using System.Runtime.InteropServices;

namespace Cyvevia.Utils.Exchange.Interfaces
{
  [ComVisible(true), Guid("26852D05-0A01-4524-9501-5A9484BA4E16")]
  public interface IExchangePenneoSigners
  {
    IExchangePenneoSigner Add();
    Int32 Count { get; }
    IExchangePenneoSigner this[Int32 Index] { get; }
  }
}
