/*
 * String-to-string dictionary exposed to COM as plain methods; KeyName maps an index below Count
 * to a key, letting callers that cannot enumerate walk every entry through the string indexer.
 */
using System;
using System.Runtime.InteropServices;

namespace Cyvevia.Utils.Exchange.Interfaces
{
  [ComVisible(true), Guid("728AD518-E85D-4865-B010-CA1090F6C1AC")]
  public interface IExchangePenneoMetaData
  {
    void Add(string Key, string Value);
    void Clear();
    bool ContainsKey(string Key);
    string KeyName(int Index);
    bool Remove(string Key);
    bool TryGetValue(string Key, out string Value);

    Int32 Count { get; }
    String this[String Key] { get; set; }
  }
}
