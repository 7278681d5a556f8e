/*
 * A case file that groups documents to be signed with their signers, tagged with the creating
 * application and an organisation. Callers set the descriptive properties, such as Title, Category
 * and SensitiveData, and fill Documents, Signers and MetaData through the objects those
 * getter-only properties return. Created and Status have no setters and report state back, while
 * Send and Delete act on the case file as a whole.
 */
using System;
using System.Runtime.InteropServices;

namespace Cyvevia.Utils.Exchange.Interfaces
{
  /// <summary>
  /// For using Penneo Cases
  /// </summary>
  /// https://penneo.atlassian.net/wiki/pages/viewpage.action?pageId=34046213
  /// http://www.penneo.com/document-signing-api-soap/
  [ComVisible(true), Guid("7B57D187-C0F6-427A-92CF-C28DFD18E4F2")]
  public interface IExchangePenneoCaseFile
  {
    String AppName { get; set; }
    string AppVersion { get; set; }
    string OrgNo { get; set; }
    string OrgName { get; set; }
    string Category { get; set; }
    string Title { get; set; }
    Boolean SensitiveData { get; set; }
    IExchangePenneoMetaData MetaData { get; }
    DateTime Created { get; }
    ExchangePenneoCaseFileStatus Status { get; }
    IExchangePenneoDocuments Documents { get; }
    IExchangePenneoSigners Signers { get; }

    void Delete();
    void Send();
  }
}
