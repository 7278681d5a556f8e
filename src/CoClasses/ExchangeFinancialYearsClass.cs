using System;
using System.Collections;
using System.Collections.Generic;
using Cyvevia.Utils.Exchange.Interfaces;

namespace Cyvevia.Utils.Exchange.CoClasses
{
	/// <summary>
	/// Klasse som holder rede på regnskapsårene.
	/// </summary>
	public class ExchangeFinancialYearsClass : IExchangeFinancialYears, IEnumerable
	{
		public List<IExchangeFinancialYear> Items = new List<IExchangeFinancialYear>();

		public IExchangeFinancialYear Add()
		{
			ExchangeFinancialYearClass FinancialYear = new ExchangeFinancialYearClass();
			Items.Add(FinancialYear);
			return FinancialYear;
		}

		/// <summary>
		/// A calendar year, from 1 January to 31 December.
		/// </summary>
		public IExchangeFinancialYear Add(int Year)
		{
			return Add(Year, new DateTime(Year, 1, 1), new DateTime(Year, 12, 31));
		}

		public IExchangeFinancialYear Add(int Year, DateTime StartDate, DateTime EndDate)
		{
			IExchangeFinancialYear FinancialYear = Add();
			FinancialYear.Year = Year;
			FinancialYear.StartDate = StartDate;
			FinancialYear.EndDate = EndDate;
			return FinancialYear;
		}

		/// <summary>
		/// A year named by the year it starts in.
		/// </summary>
		public IExchangeFinancialYear Add(DateTime StartDate, DateTime EndDate)
		{
			return Add(StartDate.Year, StartDate, EndDate);
		}

		/// <summary>
		/// Sorts by year, newest first.
		/// </summary>
		public void Sort()
		{
			Items.Sort((y1, y2) => y2.Year.CompareTo(y1.Year));
		}

		public int Count { get { return Items.Count; } }

		public IExchangeFinancialYear this[int Index] { get { return Items[Index]; } }

		public IEnumerator GetEnumerator()
		{
			return Items.GetEnumerator();
		}
	}
}
