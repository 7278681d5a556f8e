/*
 * Serves demo data from embedded tab-separated resources instead of a database. Connect parses the
 * transaction resource once into Transactions and turns each row's year offset into an absolute
 * year. The read methods then derive financial years, balances and journals from that list, so
 * ReadBalances and ReadJournals need Connect to have run. Companies come from a fixed list of
 * three, accounts are read again from a second resource on each call, and no dimension objects are
 * returned.
 */
using System;
using System.Collections.Generic;

using Cyvevia.Utils.Exchange.Modules.Classes;
using Cyvevia.Utils.Exchange.Interfaces;
using Cyvevia.Utils.Exchange.CoClasses;
using Cyvevia.Utils.Exchange.Classes;
using System.IO;
using System.Xml;

namespace Cyvevia.Utils.Exchange.Modules
{
	/// <summary>
	/// One parsed line of demo transactions; Connect computes Year as an absolute year.
	/// </summary>
	public class Transaction
	{
		public string JournalEntryNo { get; set; }
		public int Year { get; set; }
		public int Period { get; set; }
		public DateTime Date { get; set; }
		public string AccountNo { get; set; }
		public double Amount { get; set; }
		public string Text { get; set; }
	}

	/// <summary>
	/// Klasse for serversiden til Demo grensesnittet.
	/// </summary>
	public class DemoModuleClass : ExchangeServerModuleClass
	{
		DateTime Date = DateTime.Now;

		List<Transaction> Transactions;

		public override void Connect(string Parameters)
		{
			// Before October the demo's current year is the previous calendar year, so demo data
			// ends in a completed year. It is set with the data on the first Connect only.
			if (Transactions == null && Date.Month < 10) Date = Date.AddYears(-1);

			if (Transactions == null)
			{
				Transactions = new List<Transaction>();
				using (StringReader sr = new StringReader(Properties.Resources.DemoTransactions))
				{
					while (sr.Peek() >= 0)
					{
						string[] ss = sr.ReadLine().Split('\t');
						Transaction T = new Transaction();
						T.JournalEntryNo = ss[0];
						// The first four characters hold a number of years back, not a year. With
						// a current demo year of 2024, "0001-03-15" gives Year 2023, Period 3 and
						// Date 15 March 2023, so the month also serves as the period.
						T.Year = Date.Year - int.Parse(ss[1].Substring(0, 4));
						T.Period = int.Parse(ss[1].Substring(5, 2));
						T.Date = new DateTime(T.Year, T.Period, int.Parse(ss[1].Substring(8, 2)));
						T.AccountNo = ss[2];
						// Commas become dots and XmlConvert parses with the invariant format, so
						// "1234,50" gives 1234.5 whatever the machine's culture.
						T.Amount = XmlConvert.ToDouble(ss[3].Replace(',', '.'));
						T.Text = ss[4];
						Transactions.Add(T);
					}
				}
			}
		}

		public override IExchangeCompanies ReadCompanies()
		{
			return new ExchangeCompaniesClass()
			{
				{ "1000", "", "Grorud slips & vilt AS" },
				{ "2000", "", "Sukkertoppen eiendom AS" },
				{ "3000", "", "Granskaugen trehandel AS" }
			};
		}

		public override IExchangeFinancialYears ReadFinancialYears()
		{
			ExchangeFinancialYearsClass FinancialYears = new ExchangeFinancialYearsClass();
			// Gives five years ending with the demo's current year, newest first; for example,
			// 2024 down to 2020.
			int Year = Date.Year;
			for (int i = 0; i < 5; i++)
				FinancialYears.Add(Year - i);
			return FinancialYears;
		}

		public override IExchangeAccounts ReadAccounts()
		{
			ExchangeAccountsClass Accounts = new ExchangeAccountsClass();
			using (StringReader sr = new StringReader(Properties.Resources.DemoAccounts))
			{
				while (sr.Peek() >= 0)
				{
					string[] ss = sr.ReadLine().Split('\t');
					Accounts.Add(ss[0], ss[1]);
				}
			}
			return Accounts;
		}

		public override IExchangeBalances ReadBalances(IExchangeFinancialYear FinancialYear)
		{
			ExchangeBalancesClass Balances = new ExchangeBalancesClass();
			IExchangeBalance Balance;
			foreach (Transaction Transaction in Transactions)
			{
				// Transactions after the chosen year are ignored. Balance accounts carry over, so
				// earlier years feed both the opening and the closing balance. Other accounts take
				// only the chosen year's amounts, into the closing balance. For 2024, a balance
				// account with 100 in 2023 and 50 in 2024 gets opening 100 and closing 150.
				// Another account with the same amounts gets opening 0 and closing 50, and one
				// with only earlier amounts still gets a row of zeros.
				if (Transaction.Year <= FinancialYear.Year)
				{
					Balance = Balances.Find(FinancialYear.Year, Transaction.AccountNo);
					if (Balance == null)
						Balance = Balances.Add(
								Transaction.AccountNo,
								FinancialYear.Year,
								0.000,
								0.000
							);
					if (ExchangeAccountClass.IsBalanceAccount(Transaction.AccountNo))
					{
						if (Transaction.Year < FinancialYear.Year)
							Balance.OpeningBalance += Transaction.Amount;
						Balance.ClosingBalance += Transaction.Amount;
					}
					else
						if (Transaction.Year == FinancialYear.Year) Balance.ClosingBalance += Transaction.Amount;
				}
			}

			Balances.Sort();
			return Balances;
		}

		public override IExchangeJournals ReadJournals(IExchangeFinancialYear FinancialYear)
		{
			ExchangeJournalsClass Journals = new ExchangeJournalsClass();
			foreach (Transaction Transaction in Transactions)
			{
				if (Transaction.Year == FinancialYear.Year)
				{
					Journals.AddLedger(
							Transaction.JournalEntryNo,
							Transaction.Year,
							Transaction.Period,
							Transaction.Date,
							Transaction.AccountNo,
							Transaction.Amount,
							Transaction.Text
						);
				}
			}
			return Journals;
		}

		public override IExchangeObjectsCollection ReadObjects()
		{
			return new ExchangeObjectsCollectionClass();
		}

		/// <summary>
		/// Always reports connected, and Disconnect does nothing, because no connection is held.
		/// </summary>
		public override bool Connected
		{
			get { return true; }
		}

		public override void Disconnect()
		{
		}
	}
}
