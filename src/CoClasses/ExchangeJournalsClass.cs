using System;
using System.Collections;
using System.Collections.Generic;
using Cyvevia.Utils.Exchange.Interfaces;

namespace Cyvevia.Utils.Exchange.CoClasses
{
	/// <summary>
	/// Klasse som holder rede på bilagene (posteringer gruppert per bilagsnummer).
	/// </summary>
	public class ExchangeJournalsClass : IExchangeJournals, IEnumerable
	{
		public List<IExchangeJournalEntry> Items = new List<IExchangeJournalEntry>();
		private Dictionary<string, IExchangeJournalEntry> EntryByNo = new Dictionary<string, IExchangeJournalEntry>();

		public IExchangeJournalEntry Add()
		{
			ExchangeJournalEntryClass JournalEntry = new ExchangeJournalEntryClass();
			Items.Add(JournalEntry);
			return JournalEntry;
		}

		/// <summary>
		/// Adds a line to the journal entry with the number, creating the entry (dated with the
		/// line, with Text as its text) the first time the number is seen.
		/// </summary>
		public IExchangeLedgerEntry AddLedger(string JournalEntryNo, int Year, int Period, string EntryText, DateTime Date, string AccountNo, double Amount, string Text)
		{
			IExchangeJournalEntry JournalEntry;
			if (!EntryByNo.TryGetValue(JournalEntryNo, out JournalEntry))
			{
				JournalEntry = Add();
				JournalEntry.JournalEntryNo = JournalEntryNo;
				JournalEntry.Date = Date;
				JournalEntry.Text = EntryText;
				EntryByNo.Add(JournalEntryNo, JournalEntry);
			}
			ExchangeLedgerEntryClass Ledger = (ExchangeLedgerEntryClass)JournalEntry.Add();
			Ledger.SetDate(Date, Period);
			Ledger.Year = Year;
			Ledger.AccountNo = AccountNo;
			Ledger.Amount = Amount;
			Ledger.Text = Text;
			return Ledger;
		}

		public IExchangeLedgerEntry AddLedger(string JournalEntryNo, int Year, int Period, DateTime Date, string AccountNo, double Amount, string Text)
		{
			return AddLedger(JournalEntryNo, Year, Period, Text, Date, AccountNo, Amount, Text);
		}

		public int Count { get { return Items.Count; } }

		public IExchangeJournalEntry this[int Index] { get { return Items[Index]; } }

		public IEnumerator GetEnumerator()
		{
			return Items.GetEnumerator();
		}
	}

	/// <summary>
	/// Ett bilag med sine posteringer.
	/// </summary>
	public class ExchangeJournalEntryClass : IExchangeJournalEntry, IEnumerable
	{
		public List<IExchangeLedgerEntry> Items = new List<IExchangeLedgerEntry>();

		public string JournalEntryNo { get; set; }
		public DateTime Date { get; set; }
		public string Text { get; set; }

		public IExchangeLedgerEntry Add()
		{
			ExchangeLedgerEntryClass Ledger = new ExchangeLedgerEntryClass();
			Items.Add(Ledger);
			return Ledger;
		}

		public int Count { get { return Items.Count; } }

		public IExchangeLedgerEntry this[int Index] { get { return Items[Index]; } }

		public IEnumerator GetEnumerator()
		{
			return Items.GetEnumerator();
		}
	}

	/// <summary>
	/// En postering med sine objekter (kostnadsbærere).
	/// </summary>
	public class ExchangeLedgerEntryClass : IExchangeLedgerEntry, IEnumerable
	{
		public List<IExchangeLedgerEntryObject> Items = new List<IExchangeLedgerEntryObject>();

		public string AccountNo { get; set; }
		public DateTime Date { get; set; }
		public string Text { get; set; }
		public double Amount { get; set; }
		public string Signature { get; set; }
		public int Status { get; set; }
		public string Comment { get; set; }

		/// <summary>
		/// Accounting year and period the line belongs to.
		/// </summary>
		public int Year { get; set; }
		public int Period { get; set; }

		/// <summary>
		/// Sets the date and places the line in Period of the date's year.
		/// </summary>
		public void SetDate(DateTime Date, int Period)
		{
			this.Date = Date;
			this.Year = Date.Year;
			this.Period = Period;
		}

		public IExchangeLedgerEntryObject Add()
		{
			ExchangeLedgerEntryObjectClass LedgerObject = new ExchangeLedgerEntryObjectClass();
			Items.Add(LedgerObject);
			return LedgerObject;
		}

		public IExchangeLedgerEntryObject Add(string ObjectTypeId, string ObjectId)
		{
			IExchangeLedgerEntryObject LedgerObject = Add();
			LedgerObject.ObjectTypeId = ObjectTypeId;
			LedgerObject.ObjectId = ObjectId;
			return LedgerObject;
		}

		public int Count { get { return Items.Count; } }

		public IExchangeLedgerEntryObject this[int Index] { get { return Items[Index]; } }

		public IEnumerator GetEnumerator()
		{
			return Items.GetEnumerator();
		}
	}
}
