/*
 * Plain data holder for a financial year: a year number with start and end dates, which the class
 * never checks against each other.
 */
using Cyvevia.Utils.Exchange.Interfaces;
using System;

namespace Cyvevia.Utils.Exchange.CoClasses
{
  /// <summary>
  /// Exchangeable version of ERP.FinancialYear.wsFinancialYear
  /// </summary>
  public class ExchangeFinancialYearClass : IExchangeFinancialYear
  {
    public int Year
    {
      get;
      set;
    }

    public DateTime StartDate
    {
      get;
      set;
    }

    public DateTime EndDate
    {
      get;
      set;
    }

    public ExchangeFinancialYearClass()
    { }
  }
}
