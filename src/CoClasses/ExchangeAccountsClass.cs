/*
 * Keeps a chart of accounts in a public list, in the order added. Each Add overload ends in the
 * parameterless Add, which creates the account and appends it, or appends an existing account as
 * it is. Lookup by number is a linear search that returns the first hit.
 */
using System.Collections;
using System.Collections.Generic;
using Cyvevia.Utils.Exchange.Interfaces;

namespace Cyvevia.Utils.Exchange.CoClasses
{
	/// <summary>
	/// Klasse som holder rede på en kontoplan.
	/// </summary>
	public class ExchangeAccountsClass : IExchangeAccounts, IEnumerable
	{
		public List<IExchangeAccount> Items = new List<IExchangeAccount>();

		public IExchangeAccount Add()
		{
			ExchangeAccountClass Account = new ExchangeAccountClass();
			Items.Add(Account);
			return Account;
		}

		/// <summary>
		/// The account type follows the account number, as IsBalanceAccount decides it.
		/// </summary>
		public IExchangeAccount Add(string AccountNo, string Name)
		{
			// The bool from ExchangeAccountClass.IsBalanceAccount goes to the next overload, which
			// maps true to Balance and false to Income.
			return Add(AccountNo, Name, ExchangeAccountClass.IsBalanceAccount(AccountNo));
		}

		public IExchangeAccount Add(string AccountNo, string Name, bool IsBalanceAccount)
		{
			return Add(AccountNo, Name, IsBalanceAccount ? ExchangeAccountType.Balance : ExchangeAccountType.Income);
		}

		public IExchangeAccount Add(string AccountNo, string Name, ExchangeAccountType AccountType)
		{
			IExchangeAccount Account = Add();
			Account.AccountNo = AccountNo;
			Account.Name = Name;
			Account.AccountType = AccountType;
			return Account;
		}

		/// <summary>
		/// Appends the given object itself without checking for a duplicate number. Find would
		/// still return the earlier account with that number.
		/// </summary>
		public IExchangeAccount Add(IExchangeAccount Account)
		{
			Items.Add(Account);
			return Account;
		}

		/// <summary>
		/// Returns the first account with the number, or null.
		/// </summary>
		public IExchangeAccount Find(string AccountNo)
		{
			// Compares numbers with string ==, so "1920" and "01920" are different accounts.
			return Items.Find(Account => Account.AccountNo == AccountNo);
		}

		public bool Exists(string AccountNo)
		{
			return Find(AccountNo) != null;
		}

		public void RemoveAt(int Index)
		{
			Items.RemoveAt(Index);
		}

		public int Count { get { return Items.Count; } }

		public IExchangeAccount this[int Index] { get { return Items[Index]; } }

		public IEnumerator GetEnumerator()
		{
			return Items.GetEnumerator();
		}
	}
}
