/*
 * Account collection and item types that add a numeric ID to the base account, so accounts can be
 * created with their ID and later found by it.
 */
using Cyvevia.Utils.Exchange.CoClasses;

namespace Cyvevia.Utils.Exchange.Modules
{
    public class UniEconomyAccountsClass : ExchangeAccountsClass
    {
        public UniEconomyAccountClass Add()
        {
            UniEconomyAccountClass item = new UniEconomyAccountClass();
            Items.Add(item);
            return item;
        }

        /// <summary>
        /// The account type comes from ExchangeAccountClass.IsBalanceAccount on the account number:
        /// Balance when it returns true, otherwise Income.
        /// </summary>
        public UniEconomyAccountClass Add(int ID, string AccountNo, string Name)
        {
            UniEconomyAccountClass item = Add();
            item.ID = ID;
            item.AccountNo = AccountNo;
            item.Name = Name;
            if (ExchangeAccountClass.IsBalanceAccount(AccountNo))
                item.AccountType = Interfaces.ExchangeAccountType.Balance;
            else
                item.AccountType = Interfaces.ExchangeAccountType.Income;
            return item;
        }

        /// <summary>
        /// A linear scan that returns the first account with a matching ID, or null if none
        /// matches; Add does not prevent duplicate IDs.
        /// </summary>
        public UniEconomyAccountClass Find(int ID)
        {
            foreach (UniEconomyAccountClass item in Items) {
                if (item.ID == ID)
                    return item;
            }
            return null;
        }
    }

    public class UniEconomyAccountClass : ExchangeAccountClass
    {
        public int ID { get; set; }
    }
}
