/*
 * Plain data holder for an object's identifier and name; both properties start null and are left
 * unchecked.
 */
using Cyvevia.Utils.Exchange.Interfaces;

namespace Cyvevia.Utils.Exchange.CoClasses
{
  /// <summary>
  /// Exchangeable version of ERP.Tenancy.wsObject
  /// </summary>
  public class ExchangeObjectClass : IExchangeObject
  {
    public string ObjectId
    {
      get;
      set;
    }

    public string Name
    {
      get;
      set;
    }

    public ExchangeObjectClass()
    { }
  }
}
