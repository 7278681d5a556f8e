/*
 * Tests the modules that read from SQL Server databases, using a server on a local port. It covers
 * a full read through the example program's "read" command for several modules, balance and
 * dimension details for one module, and login and lookup failures. Connect appends the test's own
 * parameters to the shared Server string, then sets the active company by company number. Year
 * wraps a year number in a financial year object for ReadBalances and ReadJournals. ReadThrough
 * runs the command with the same Server prefix and returns the printed text.
 */
using System.IO;
using Cyvevia.Utils.Exchange.CoClasses;
using Cyvevia.Utils.Exchange.Example;
using Cyvevia.Utils.Exchange.Exceptions;
using Cyvevia.Utils.Exchange.Interfaces;
using Cyvevia.Utils.Exchange.Modules;
using Xunit;

namespace Cyvevia.Utils.Exchange.Tests
{
	/// <summary>
	/// Runs against the SQL Server stand-in that stubs/start starts on 127.0.0.1,14330.
	/// </summary>
	public class SqlServerTests
	{
		/// <summary>
		/// The string ends with a semicolon so that further key=value pairs can be appended
		/// directly.
		/// </summary>
		public const string Server = "Server=127.0.0.1,14330;Username=sa;Password=Stand1n!;";

		public SqlServerTests()
		{
			new ExchangeManagerClass().Init("Tests", "1.0", "NO");
		}

		static IExchangeServerModule Connect(string Parameters, string CompanyNo)
		{
			IExchangeServerModule Module = new AgressoModuleClass();
			Module.Connect(Server + Parameters);
			IExchangeCompanies Companies = Module.ReadCompanies();
			// If no company has the number, ActiveCompany is left as it was; if several match, the
			// last one wins.
			for (int i = 0; i < Companies.Count; i++)
				if (Companies[i].CompanyNo == CompanyNo)
					Module.ActiveCompany = Companies[i];
			return Module;
		}

		static IExchangeFinancialYear Year(int Year)
		{
			// Each call makes a fresh collection that holds only the given year.
			return new ExchangeFinancialYearsClass().Add(Year);
		}

		[Fact]
		public void AgressoReadThroughThroughExample()
		{
			StringWriter Out = new StringWriter();
			Program.Run(new[] { "read", "Agresso Økonomisystem", Server + "Database=Agresso", "SK", "2024" }, Out);
			string Text = Out.ToString();
			Assert.Contains("Firmaer: 2", Text);
			Assert.Contains("  EN | 911222333 | Nordlys Energi AS", Text);
			Assert.Contains("Regnskapsår: 2", Text);
			Assert.Contains("Kontoer: 12", Text);
			Assert.Contains("Sum IB 0.00 | Sum UB 0.00", Text);
			Assert.Contains("C1=100 B0=P1", Text);
			Assert.Contains("  B0 Prosjekt: 2", Text);
			Assert.Contains("Frakoblet: True", Text);
		}

		[Fact]
		public void AgressoOpeningSumsEarlierYearsAndClosingIncludesTheYear()
		{
			IExchangeServerModule Module = Connect("Database=Agresso", "EN");
			try
			{
				// Both years are read over one connection. The loop below checks that each account
				// of the later year opens at the earlier year's closing balance.
				ExchangeBalancesClass First = (ExchangeBalancesClass)Module.ReadBalances(Year(2023));
				ExchangeBalancesClass Second = (ExchangeBalancesClass)Module.ReadBalances(Year(2024));
				// Share capital is paid in 2023 only.
				Assert.Equal(0, First.Find(2023, "2000").OpeningBalance);
				Assert.Equal(-100000, First.Find(2023, "2000").ClosingBalance);
				Assert.Equal(-100000, Second.Find(2024, "2000").OpeningBalance);
				foreach (IExchangeBalance Balance in Second.Items)
					Assert.Equal(First.Find(2023, Balance.AccountNo).ClosingBalance, Balance.OpeningBalance, 2);

				// Another amount field sums another column.
				IExchangeServerModule Other = Connect("Database=Agresso;AmountField=Beløp 3", "EN");
				double Value2 = ((ExchangeBalancesClass)Other.ReadBalances(Year(2024))).Find(2024, "3000").ClosingBalance;
				Other.Disconnect();
				Assert.Equal(Second.Find(2024, "3000").ClosingBalance * 1.1, Value2, 0);
			}
			finally
			{
				// Disconnecting in finally closes the first connection even when an assertion
				// fails; the second module disconnects before its assertion.
				Module.Disconnect();
			}
		}

		[Fact]
		public void AgressoAttributeSlotsBecomeLedgerObjectsAndQuotesStayInTheValue()
		{
			IExchangeServerModule Module = Connect("Database=Agresso", "EN");
			try
			{
				IExchangeJournals Journals = Module.ReadJournals(Year(2023));
				// This is the second entry's second line. Its filled attribute slots give two
				// objects, C1 first and then B0.
				IExchangeLedgerEntry Sale = Journals[1][1];
				Assert.Equal("3000", Sale.AccountNo);
				Assert.Equal(2, Sale.Count);
				Assert.Equal("C1", Sale[0].ObjectTypeId);
				Assert.Equal("100", Sale[0].ObjectId);
				Assert.Equal("B0", Sale[1].ObjectTypeId);
				// Empty attribute slots give no objects.
				Assert.Equal(0, Journals[1][0].Count);
				// Only dimension types that the transactions use are listed.
				Assert.Equal(2, Module.ReadObjects().Count);

				// A company number with a single quote is matched as it stands. No company has it,
				// so the read returns no accounts instead of failing.
				IExchangeCompany Quoted = new ExchangeCompanyClass();
				Quoted.CompanyNo = "E'N";
				Module.ActiveCompany = Quoted;
				Assert.Equal(0, Module.ReadAccounts().Count);
				// With no attributes in use there are no dimension types.
				Assert.Equal(0, Module.ReadObjects().Count);
			}
			finally
			{
				Module.Disconnect();
			}
		}

		[Fact]
		public void WrongPasswordGivesTheServersLoginError()
		{
			IExchangeServerModule Module = new AgressoModuleClass();
			ExchangeException e = Assert.Throws<ExchangeException>(() => Module.Connect("Server=127.0.0.1,14330;Username=sa;Password=feil"));
			// Only the start of the message is compared, so any text the server adds after the
			// first sentence does not matter.
			Assert.StartsWith("Login failed for user 'sa'.", e.Message);
			// After a failed Connect the module reports that it is not connected.
			Assert.False(Module.Connected);
		}
			static string ReadThrough(string Module, string Parameters, string CompanyNo, string Year)
		{
			StringWriter Out = new StringWriter();
			Program.Run(new[] { "read", Module, Server + Parameters, CompanyNo, Year }, Out);
			return Out.ToString();
		}

		[Fact]
		public void VismaBusinessReadThroughThroughExample()
		{
			// The parameters are empty, so only Server is passed. Company 2 is active, yet the
			// listing still shows company 1.
			string Text = ReadThrough("Visma Business", "", "2", "2024");
			Assert.Contains("  1 |  | Havbris AS", Text);
			Assert.Contains("  2024 2024-01-01 - 2024-12-28", Text);
			// Balance accounts carry the earlier years; a result account only the year's change.
			Assert.Contains("  2024 2000 | IB -100000.00 | UB -100000.00", Text);
			Assert.Contains("  2024 3000 | IB 0.00 | UB -35600.00", Text);
			Assert.Contains("Salg 1=1 3=2", Text);
			Assert.Contains("  3 Prosjekt: 2", Text);
		}

		[Fact]
		public void VismaBusinessWithAnUnknownSystemDatabaseGivesTheNotFoundText()
		{
			StringWriter Out = new StringWriter();
			ExchangeException e = Assert.Throws<ExchangeException>(() =>
				Program.Run(new[] { "read", "Visma Business", Server + "SystemDatabase=finnesikke" }, Out));
			Assert.Equal(TextManager.GetText("VismaBusinessNotFound"), e.Message);
		}

		[Fact]
		public void VismaGlobalReadThroughWithAndWithoutSimpleCompanyList()
		{
			string Text = ReadThrough("Visma Global", "", "1002", "2024");
			Assert.Contains("  1002 | 944555666 | Sørlandet Bygg AS", Text);
			Assert.Contains("  2024 2000 | IB -50000.00 | UB -50000.00", Text);
			Assert.Contains("  2024 3000 | IB 0.00 | UB -8600.00", Text);
			Assert.Contains("Salg 1000=1 2000=2", Text);
			Assert.Contains("  2000 Prosjekt: 2", Text);
			// With SimpleCompanyList the company line has an empty organisation number and another
			// name.
			Assert.Contains("  1001 |  | NORD", ReadThrough("Visma Global", "SimpleCompanyList=True", "1001", "2023"));
		}

		[Fact]
		public void UniOkonomiReadThroughThroughExample()
		{
			string Text = ReadThrough("Uni Økonomi V3", "", "5", "2024");
			Assert.Contains("  5 | 955666777 | Vestvind Regnskap AS", Text);
			Assert.Contains("Regnskapsår: 2", Text);
			// Period 0 holds the opening balance; the closing balance sums every period.
			Assert.Contains("  2024 2000 | IB -50000.00 | UB -50000.00", Text);
			Assert.Contains("  2024 3000 | IB 0.00 | UB -16800.00", Text);
			Assert.Contains("Salg 1=1 2=2", Text);
			// The lines of a voucher are kept together, whatever order the table gives them in.
			Assert.Contains("Bilag: 9", Text);
			// An object of both years is listed once, with the newest name.
			Assert.Contains("  2 Prosjekt: 2", Text);
			Assert.Contains("    1 | Årsoppgjør 2024", Text);
		}
	}
}
