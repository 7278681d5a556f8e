/*
 * One document in a case file: Title and PdfFile describe it, Signable says whether it takes
 * signatures, Status reports progress, and Download takes a target file name.
 */
using System;
using System.Runtime.InteropServices;

namespace Cyvevia.Utils.Exchange.Interfaces
{
  [ComVisible(true), Guid("CF5E063F-201B-44C0-8608-6ADD6157A6CA")]
  public interface IExchangePenneoDocument
  {
    void Download(string FileName);

    string Title { get; set; }
    string PdfFile { get; set; }
    bool Signable { get; set; }
    ExchangePenneoDocumentStatus Status { get; }
  }
}
