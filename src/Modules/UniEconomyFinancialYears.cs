/*
 * Financial-year collection whose items carry an extra integer ID, filled through an Add overload
 * that appends a new item and sets the ID, the year and both dates.
 */
using System;
using Cyvevia.Utils.Exchange.CoClasses;

namespace Cyvevia.Utils.Exchange.Modules
{
    public class UniEconomyFinancialYearsClass : ExchangeFinancialYearsClass
    {
        public UniEconomyFinancialYearClass Add()
        {
            UniEconomyFinancialYearClass item = new UniEconomyFinancialYearClass();
            Items.Add(item);
            return item;
        }

        /// <summary>
        /// Dates are stored as given: nothing ties Year to StartDate or checks that StartDate comes
        /// before EndDate.
        /// </summary>
        public UniEconomyFinancialYearClass Add(int ID, int Year, DateTime StartDate, DateTime EndDate)
        {
            UniEconomyFinancialYearClass item = Add();
            item.ID = ID;
            item.Year = Year;
            item.StartDate = StartDate;
            item.EndDate = EndDate;
            return item;
        }
    }

    public class UniEconomyFinancialYearClass : ExchangeFinancialYearClass
    {
        public int ID { get; set; }
    }
}
