/*
 * Plain data holder pairing an object type identifier with an object identifier; both start null
 * and nothing validates them.
 */
using Cyvevia.Utils.Exchange.Interfaces;

namespace Cyvevia.Utils.Exchange.CoClasses
{
  /// <summary>
  /// Level 1
  /// </summary>
  public class ExchangeLedgerEntryObjectClass : IExchangeLedgerEntryObject
  {
    public ExchangeLedgerEntryObjectClass()
    { }

    public string ObjectTypeId
    {
      get;
      set;
    }

    public string ObjectId
    {
      get;
      set;
    }
  }
}
