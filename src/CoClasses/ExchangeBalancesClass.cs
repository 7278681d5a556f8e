using System.Collections;
using System.Collections.Generic;
using Cyvevia.Utils.Exchange.Interfaces;

namespace Cyvevia.Utils.Exchange.CoClasses
{
	/// <summary>
	/// Klasse som holder rede på saldobalansen, én saldo per konto og år.
	/// </summary>
	public class ExchangeBalancesClass : IExchangeBalances, IEnumerable
	{
		public List<IExchangeBalance> Items = new List<IExchangeBalance>();

		public IExchangeBalance Add()
		{
			ExchangeBalanceClass Balance = new ExchangeBalanceClass();
			Items.Add(Balance);
			return Balance;
		}

		public IExchangeBalance Add(string AccountNo, int Year, double OpeningBalance, double ClosingBalance)
		{
			IExchangeBalance Balance = Add();
			Balance.AccountNo = AccountNo;
			Balance.Year = Year;
			Balance.OpeningBalance = OpeningBalance;
			Balance.ClosingBalance = ClosingBalance;
			return Balance;
		}

		/// <summary>
		/// Returns the balance of the account in the year, or null.
		/// </summary>
		public IExchangeBalance Find(int Year, string AccountNo)
		{
			return Items.Find(Balance => Balance.Year == Year && Balance.AccountNo == AccountNo);
		}

		/// <summary>
		/// Sorts by year, then by account number as text.
		/// </summary>
		public void Sort()
		{
			Items.Sort((b1, b2) => b1.Year != b2.Year ? b1.Year.CompareTo(b2.Year) : string.CompareOrdinal(b1.AccountNo, b2.AccountNo));
		}

		public void Clear()
		{
			Items.Clear();
		}

		public int Count { get { return Items.Count; } }

		public IExchangeBalance this[int Index] { get { return Items[Index]; } }

		public IEnumerator GetEnumerator()
		{
			return Items.GetEnumerator();
		}
	}
}
