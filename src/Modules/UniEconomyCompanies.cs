/*
 * Company collection whose items carry an extra string Key, with an Add overload that creates,
 * appends and fills one item in a single call.
 */
using Cyvevia.Utils.Exchange.CoClasses;

namespace Cyvevia.Utils.Exchange.Modules
{
    public class UniEconomyCompaniesClass : ExchangeCompaniesClass
    {
        public UniEconomyCompanyClass Add()
        {
            UniEconomyCompanyClass item = new UniEconomyCompanyClass();
            Items.Add(item);
            return item;
        }

        /// <summary>
        /// Add() appends the item before the fields are set, so the item is already in Items when
        /// it is returned.
        /// </summary>
        public UniEconomyCompanyClass Add(string Key, string CompanyNo, string OrgNo, string Name)
        {
            UniEconomyCompanyClass item = Add();
            item.Key = Key;
            item.CompanyNo = CompanyNo;
            item.OrgNo = OrgNo;
            item.Name = Name;
            return item;
        }
    }

    public class UniEconomyCompanyClass : ExchangeCompanyClass
    {
        public string Key { get; set; }
    }
}
