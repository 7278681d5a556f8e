using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Cyvevia.Utils.Exchange.Exceptions;
using Cyvevia.Utils.Exchange.Interfaces;
using System.IO;
using Cyvevia.Utils.Exchange.CoClasses;
using System.Globalization;

namespace Cyvevia.Utils.Exchange.Modules
{
	/// <summary>
	/// Exchange module for DI-Regnskap
	/// </summary>
	public class DIModuleClass : ExchangeServerModuleClass
	{
		/// <summary>
		/// Null until Connect succeeds and again after Disconnect; every read method uses it
		/// without a null check, so reads need a live connection.
		/// </summary>
		private DIBusinessExchangeWrapper Wrapper;
		/// <summary>
		/// Bare file names handed out by GetFileName, kept so Disconnect can delete exactly the
		/// exported files under TempPath.
		/// </summary>
		private List<string> FileList = new List<string>();
		private string TempPath;

		/// <summary>
		/// Checks error code and throws error message if it is not 0
		/// </summary>
		/// <param name="ErrorCode">Error code</param>
		private void Check(int ErrorCode)
		{
			// A nonzero return from the wrapper means failure; the text is taken from the wrapper
			// while it still exists.
			if (ErrorCode != 0)
			{
				if (Wrapper != null)
					throw new ExchangeException(Wrapper.GetErrorText());
				else
					throw new ExchangeException("Ukjent feil");
			}
		}

		/// <summary>
		/// Adds filename to file list and returns a full filename for it
		/// </summary>
		/// <param name="FileName">Filename</param>
		/// <returns>Name</returns>
		private string GetFileName(string FileName)
		{
			// Each name is recorded once, so repeated reads of the same export add no duplicates
			// to the delete list.
			if (FileList.IndexOf(FileName) < 0)
				FileList.Add(FileName);

			// The same name always maps to the same path, which lets a later read reuse a file
			// exported earlier in the session.
			return TempPath + "\\" + FileName;
		}

		/// <summary>
		/// Splits a line into its columns
		/// </summary>
		/// <param name="Line">Line</param>
		/// <param name="MinColumns">Minimum expected column count</param>
		/// <returns>Column array</returns>
		/// <exception cref="ExchangeException">Thrown when less than MinColumns columns are in the line</exception>
		private string[] Split(string Line, int MinColumns)
		{
			// Fields are split on every semicolon with no quote handling, so a semicolon inside a
			// quoted name shifts the later columns.
			string[] columns = Line.Split(';');

			if (columns.Length < MinColumns)
				throw new ExchangeException(string.Format("For få kolonner (forventet {0}, fant {1})", MinColumns, columns.Length));

			return columns;
		}

		/// <summary>
		/// Connect to DI-Regnskap
		/// </summary>
		/// <param name="Parameters">Module parameters</param>
		public override void Connect(string Parameters)
		{
			// Set before logon so Disconnect, which builds delete paths from it, has a value even
			// when logon fails.
			TempPath = Path.GetTempPath();
			Modules.Parameters NewParameters = new Modules.Parameters();
			NewParameters.FromString(Parameters, false);

			Wrapper = new DIBusinessExchangeWrapper();
			try
			{
				Wrapper.Open();
				Check(Wrapper.Logon(NewParameters["Username"], NewParameters["Password"]));
			}
			catch
			{
				// Closes the wrapper after a failed Open or Logon so the module is left
				// disconnected; the original exception is then rethrown.
				Disconnect();
				throw;
			}
		}

		/// <summary>
		/// Reads list of companies from DI-Regnskap
		/// </summary>
		/// <returns>Company list</returns>
		/// <exception cref="ExchangeException">Thrown when module is not connected</exception>
		public override IExchangeCompanies ReadCompanies()
		{
			DICompaniesClass NewCompanies = new DICompaniesClass();

			string FileName = GetFileName("Companies.csv");
			// An export already on disk is read again instead of asking DI-Regnskap a second time;
			// it only disappears on Disconnect.
			if (!File.Exists(FileName))
				Check(Wrapper.GetClients(FileName));

			try
			{
				bool header = true;
				foreach (string Line in File.ReadAllLines(FileName, Encoding.Default))
				{
					if (!header)
					{
						string[] Columns = Split(Line, 4);
						// The file columns are number, name, org. no. and client disk, while Add
						// takes number, org. no., name, client disk, hence the reordering.
						NewCompanies.Add(Columns[0], Columns[2], Columns[1], Columns[3]);
					}
					header = false;
				}
			}
			catch (Exception e)
			{
				throw new ExchangeException("GetObject feilet for fil " + FileName + ": " + e.Message);
			}

			return NewCompanies;
		}

		/// <summary>
		/// Reads a list of financial years for a company, from ten years ahead down to 1991. DI-Regnskap's set up years are not detected.
		/// </summary>
		/// <returns>The financial years for the selected company</returns>
		/// <exception cref="ExchangeException">Thrown when module is not properly connected or a company is not selected</exception>
		/// <seealso cref="ExchangeCompanyClass"/>
		/// <seealso cref="ExchangeCompaniesClass"/>
		/// <seealso cref="ExchangeFinancialYearClass"/>
		/// <seealso cref="ExchangeFinancialYearsClass"/>
		public override IExchangeFinancialYears ReadFinancialYears()
		{
			// Base call runs first so its connection and company checks happen before any list is
			// built.
			base.ReadFinancialYears();
			ExchangeFinancialYearsClass NewFinancialYears = new ExchangeFinancialYearsClass();

			// With no company selected an empty list is returned. Example for 2024: years 2034
			// down to 1991, 44 entries.
			if (ActiveCompany != null)
				for (int Year = DateTime.Now.Year + 10; Year > 1990; Year--)
					NewFinancialYears.Add(Year);

			return NewFinancialYears;
		}

		/// <summary>
		/// Reads chart of accounts from DI-Regnskap
		/// </summary>
		/// <returns>Chart of accounts</returns>
		/// <exception cref="ExchangeException">Thrown when module is not properly connected</exception>
		public override IExchangeAccounts ReadAccounts()
		{
			base.ReadAccounts();
			ExchangeAccountsClass NewAccounts = new ExchangeAccountsClass();

			// The company number is part of the file name so exports for different companies never
			// overwrite each other.
			string FileName = GetFileName(ActiveCompany.CompanyNo + " - Accounts.csv");
			if (!File.Exists(FileName))
				Check(Wrapper.GetAccounts(((DICompanyClass)ActiveCompany).ClientDisk, int.Parse(ActiveCompany.CompanyNo), FileName));

			try
			{
				bool header = true;
				foreach (string Line in File.ReadAllLines(FileName, Encoding.Default))
				{
					if (!header)
					{
						string[] Columns = Split(Line, 2);
						NewAccounts.Add(Columns[0], Columns[1].Replace("\"", ""));
					}
					header = false;
				}
			}
			catch (Exception e)
			{
				throw new ExchangeException("GetAccounts feilet for fil " + FileName + ": " + e.Message);
			}

			return NewAccounts;
		}

		/// <summary>
		/// Reads balances from DI-Regnskap
		/// </summary>
		/// <param name="FinancialYear">Financial year</param>
		/// <returns>Balances</returns>
		/// <exception cref="ExchangeException">Thrown when module is not properly connected or no company is selected</exception>
		public override IExchangeBalances ReadBalances(IExchangeFinancialYear FinancialYear)
		{
			base.ReadBalances(FinancialYear);
			ExchangeBalancesClass NewBalances = new ExchangeBalancesClass();

			// Including the year keeps one balance file per year, so switching years triggers a
			// new export instead of reading stale data.
			string FileName = GetFileName(ActiveCompany.CompanyNo + " - Balances - " + FinancialYear.Year.ToString() + ".csv");
			if (!File.Exists(FileName))
			{
				string StartDate = FinancialYear.StartDate.ToString("yyyyMMdd");
				string EndDate = FinancialYear.EndDate.ToString("yyyyMMdd");
				Check(Wrapper.GetBalances(((DICompanyClass)ActiveCompany).ClientDisk, int.Parse(ActiveCompany.CompanyNo), StartDate, EndDate, FileName));
			}

			try
			{
				bool header = true;
				foreach (string Line in File.ReadAllLines(FileName, Encoding.Default))
				{
					if (!header)
					{
						string[] Columns = Split(Line, 15);
						// Column 2 is the opening balance; an empty field counts as zero. Parsing
						// uses the current culture's number format.
						double OpeningBalance = string.IsNullOrEmpty(Columns[2]) ? 0 : double.Parse(Columns[2]);
						double ClosingBalance = 0;
						// The closing balance is the opening balance plus columns 3 to 14.
						// Example: opening 100 and movements of 10 and -5 give 105.
						for (int i = 2; i <= 14; i++)
							if (!string.IsNullOrEmpty(Columns[i]))
								ClosingBalance += double.Parse(Columns[i]);

						// One account can appear on several lines, so rows with the same account
						// are added together instead of creating a duplicate.
						IExchangeBalance Balance = NewBalances.Find(FinancialYear.Year, Columns[0]);
						if (Balance != null)
						{
							Balance.OpeningBalance += OpeningBalance;
							Balance.ClosingBalance += ClosingBalance;
						}
						else
							NewBalances.Add(Columns[0], FinancialYear.Year, OpeningBalance, ClosingBalance);
					}
					header = false;
				}
			}
			catch (Exception e)
			{
				throw new ExchangeException("GetBalances feilet for fil " + FileName + ": " + e.Message);
			}

			NewBalances.Sort();
			return NewBalances;
		}

		/// <summary>
		/// Reads journal entries from DI-Regnskap
		/// </summary>
		/// <param name="FinancialYear">Financial year</param>
		/// <returns>Journal entries</returns>
		/// <exception cref="ExchangeException">Thrown when module is not properly connected or no company is selected</exception>
		public override IExchangeJournals ReadJournals(IExchangeFinancialYear FinancialYear)
		{
			base.ReadJournals(FinancialYear);
			ExchangeJournalsClass NewJournals = new ExchangeJournalsClass();

			string FileName = GetFileName(ActiveCompany.CompanyNo + " - Journals - " + FinancialYear.Year.ToString() + ".csv");
			if (!File.Exists(FileName))
			{
				string StartDate = FinancialYear.StartDate.ToString("yyyyMMdd");
				string EndDate = FinancialYear.EndDate.ToString("yyyyMMdd");
				// Zeros are passed for the four numeric filters; only the date range limits the
				// export.
				Check(Wrapper.GetTransactions(((DICompanyClass)ActiveCompany).ClientDisk, int.Parse(ActiveCompany.CompanyNo), 0, 0, 0, 0, StartDate, EndDate, FileName));
			}

			try
			{
				bool header = true;
				foreach (string Line in File.ReadAllLines(FileName, Encoding.Default))
				{
					if (!header)
					{
						string[] Columns = Split(Line, 10);
						// Column 2 is a yyyyMMdd period date; a shorter value makes Substring
						// throw, and that error is reported for the whole file.
						int PeriodYear = int.Parse(Columns[2].Substring(0, 4));
						int PeriodMonth = int.Parse(Columns[2].Substring(4, 2));
						int PeriodDay = int.Parse(Columns[2].Substring(6, 2));
						DateTime EntryDate = DateTime.ParseExact(Columns[5], "yyyyMMdd", null, System.Globalization.DateTimeStyles.None);
						double Amount = string.IsNullOrEmpty(Columns[6]) ? 0 : double.Parse(Columns[6]);

						// Entries dated 1 January are skipped and every later date is kept, e.g.
						// 20240101 is dropped and 20240102 is kept.
						if ((PeriodMonth > 1) || ((PeriodMonth == 1) && (PeriodDay > 1)))
						{
							ExchangeLedgerEntryClass LedgerEntry = NewJournals.AddLedger(Columns[4], PeriodYear, PeriodMonth, EntryDate, Columns[0], Amount, Columns[7].Replace("\"", "")) as ExchangeLedgerEntryClass;
							// Department and project codes are attached as U1 and U2, the same
							// keys ReadObjects uses, so entries line up with those objects.
							if (!string.IsNullOrEmpty(Columns[8]))
								LedgerEntry.Add("U1", Columns[8]);
							if (!string.IsNullOrEmpty(Columns[9]))
								LedgerEntry.Add("U2", Columns[9]);
						}
					}
					header = false;
				}
			}
			catch (Exception e)
			{
				throw new ExchangeException("GetJournals feilet for fil " + FileName + ": " + e.Message);
			}

			return NewJournals;
		}

		/// <summary>
		/// Reads objects from DI-Regnskap
		/// </summary>
		/// <returns>Objects</returns>
		/// <exception cref="ExchangeException">Thrown when module is not properly connected or a company is not selected</exception>
		/// <seealso cref="ExchangeCompanyClass"/>
		/// <seealso cref="ExchangeCompaniesClass"/>
		public override IExchangeObjectsCollection ReadObjects()
		{
			base.ReadObjects();
			ExchangeObjectsCollectionClass NewObjects = new ExchangeObjectsCollectionClass();

			string FileName = GetFileName(ActiveCompany.CompanyNo + " - Departments.csv");
			if (!File.Exists(FileName))
				Check(Wrapper.GetDepartments(((DICompanyClass)ActiveCompany).ClientDisk, int.Parse(ActiveCompany.CompanyNo), FileName));

			try
			{
				bool header = true;
				foreach (string Line in File.ReadAllLines(FileName, Encoding.Default))
				{
					if (!header)
					{
						string[] Columns = Split(Line, 2);
						// Departments are stored under U1 and projects under U2; the keys must
						// match the ones ReadJournals attaches.
						NewObjects.AddObject("U1", "Avdeling", Columns[0], Columns[1]);
					}
					header = false;
				}
			}
			catch (Exception e)
			{
				throw new ExchangeException("GetObject feilet for fil " + FileName + ": " + e.Message);
			}

			FileName = GetFileName(ActiveCompany.CompanyNo + " - Projects.csv");
			if (!File.Exists(FileName))
				Check(Wrapper.GetProjects(((DICompanyClass)ActiveCompany).ClientDisk, int.Parse(ActiveCompany.CompanyNo), FileName));

			try
			{
				bool header = true;
				foreach (string Line in File.ReadAllLines(FileName, Encoding.Default))
				{
					if (!header)
					{
						string[] Columns = Split(Line, 2);
						NewObjects.AddObject("U2", "Prosjekter", Columns[0], Columns[1]);
					}
					header = false;
				}
			}
			catch (Exception e)
			{
				throw new ExchangeException("GetObject feilet for fil " + FileName + ": " + e.Message);
			}

			return NewObjects;
		}

		/// <summary>
		/// Heartbeat function for testing connectiveity. Returns Boolean to indicatre truth value.
		/// </summary>
		/// <returns>False if not connected, true if OK</returns>
		public override bool Connected
		{
			// Connected requires both a wrapper and an open session, so a wrapper that never
			// opened counts as not connected.
			get { return ((Wrapper != null) && Wrapper.Opened); }
		}

		/// <summary>
		/// Disconnects from DI-Regnskap
		/// </summary>
		public override void Disconnect()
		{
			// The temporary files are deleted before closing, so the next session exports fresh
			// data and no stale files are read.
			foreach (string FileName in FileList)
				File.Delete(TempPath + "\\" + FileName);
			FileList.Clear();

			// Wrapper is not checked for null here, so calling Disconnect twice throws on this
			// line.
			Wrapper.Close();
			Wrapper = null;
		}
	}
}
