/*
 * Tests the exchange library through its public classes. They cover the manager's empty
 * collections, the language-dependent module list, the factory, a demo read through the example
 * program, the demo module's balances and journals, text lookup, parsing of the host parameter
 * string, grouping of ledger lines and reads refused before logon. The language in TextManager is
 * static state shared by all tests. The constructor sets it to NO, and each test that switches to
 * EN restores NO in a finally block, since the module list and text assertions expect Norwegian.
 */
using System;
using System.IO;
using System.Linq;
using Cyvevia.Utils.Exchange;
using Cyvevia.Utils.Exchange.Classes;
using Cyvevia.Utils.Exchange.CoClasses;
using Cyvevia.Utils.Exchange.Example;
using Cyvevia.Utils.Exchange.Exceptions;
using Cyvevia.Utils.Exchange.Interfaces;
using Cyvevia.Utils.Exchange.Modules;
using Xunit;

namespace Cyvevia.Utils.Exchange.Tests
{
	public class CoreTests
	{
		/// <summary>
		/// xUnit makes a new instance for each test, so this Init runs before every test and sets
		/// app name and language afresh.
		/// </summary>
		public CoreTests()
		{
			new ExchangeManagerClass().Init("Tests", "1.0", "NO");
		}

		[Fact]
		public void ManagerInitAndNewCallsGiveEmptyCollections()
		{
			IExchangeManager Manager = new ExchangeManagerClass();
			Manager.Init("Vert", "2.1", "NO");
			Assert.Equal("Vert", ExchangeManagerClass.AppName);
			Assert.Equal("NO", TextManager.Language);
			Assert.Equal(0, Manager.NewAccounts().Count);
			Assert.Equal(0, Manager.NewBalances().Count);
			Assert.Equal(0, Manager.NewCompanies().Count);
			Assert.Equal(0, Manager.NewFinancialYears().Count);
			Assert.Equal(0, Manager.NewJournals().Count);
			Assert.Equal(0, Manager.NewObjectCollection().Count);
			Assert.Equal(0, Manager.NewCompany().Addresses.Count);
			IExchangeAccount Account = Manager.NewAccounts().Add();
			Assert.Null(Account.AccountNo);
		}

		[Fact]
		public void ModuleListForNorwegianIsInNameOrderWithParameters()
		{
			IExchangeModuleEnumerator Modules = new ExchangeModuleEnumeratorClass();
			// Collects names in enumerator index order, so comparing with ModuleNames.Expected
			// checks both which modules are listed and their order.
			string[] Names = Enumerable.Range(0, Modules.ModuleCount).Select(i => Modules.GetModule(i).Name).ToArray();
			Assert.Equal(ModuleNames.Expected, Names);
			IExchangeServerModuleParameters Parameters = Example.Program.FindModule("Agresso Økonomisystem").GetServerModuleParameters();
			IExchangeServerModuleParameter AmountField = Enumerable.Range(0, Parameters.Count).Select(i => Parameters[i]).Single(p => p.Name == "AmountField");
			// Drop-down items come as one string split by CRLF, so three pieces mean AmountField
			// offers three choices.
			Assert.Equal(3, AmountField.GetDropDownItems().Split(new[] { "\r\n" }, StringSplitOptions.None).Length);
			Assert.Equal(ParameterType.Password, Parameters[2].Type);
		}

		[Fact]
		public void ModuleListIsEmptyForOtherLanguages()
		{
			// Restored in finally so a failed assertion cannot leave later tests running in
			// English.
			TextManager.Language = "EN";
			try
			{
				Assert.Equal(0, new ExchangeModuleEnumeratorClass().ModuleCount);
			}
			finally
			{
				TextManager.Language = "NO";
			}
		}

		[Fact]
		public void FactoryHandsOutManagerAndEnumerator()
		{
			FactoryImpl.Init();
			// After FactoryImpl.Init the process-wide implementation read here is expected to be a
			// FactoryImpl.
			var Factory = Net2.FactoryClasses.FactoryImplManager.Impl;
			Assert.IsType<FactoryImpl>(Factory);
			IExchangeManager Manager = Factory.ExchangeManagerFactory();
			Manager.Init("Net2", "1", "NO");
			Assert.Equal("Net2", ExchangeManagerClass.AppName);
			Assert.Equal(ModuleNames.Expected.Length, Factory.ExchangeModuleEnumeratorFactory().ModuleCount);
		}

		[Fact]
		public void DemoReadThroughThroughExample()
		{
			StringWriter Out = new StringWriter();
			// Arguments are command, module name, host parameter string and company number. Output
			// goes to the StringWriter so counts can be checked as text.
			Program.Run(new[] { "read", "Demo", "Username=demo;Password=demo", "3000" }, Out);
			string Text = Out.ToString();
			Assert.Contains("Firmaer: 3", Text);
			Assert.Contains("Valgt firma: 3000", Text);
			Assert.Contains("Regnskapsår: 5", Text);
			Assert.Contains("Kontoer: 16", Text);
			Assert.Contains("Linjer", Text);
			Assert.Contains("Objekttyper: 0", Text);
		}

		[Fact]
		public void DemoBalancesCarryBalanceAccountsOnlyAndJournalsBalance()
		{
			IExchangeServerModule Demo = new DemoModuleClass();
			Demo.Connect("");
			// A second Connect offers the same years as the data it keeps.
			Demo.Connect("");
			Demo.ActiveCompany = Demo.ReadCompanies()[0];
			IExchangeFinancialYears Years = Demo.ReadFinancialYears();
			// Years are expected newest first: index 0 is the last year and the final index the
			// first.
			IExchangeFinancialYear Last = Years[0], First = Years[Years.Count - 1];
			Assert.NotEqual(0, Demo.ReadJournals(First).Count);
			ExchangeBalancesClass Balances = (ExchangeBalancesClass)Demo.ReadBalances(Last);
			// Bank and share capital carry the earlier years; a result account starts at zero.
			Assert.Equal(-200000, Balances.Find(Last.Year, "2000").OpeningBalance);
			Assert.NotEqual(0, Balances.Find(Last.Year, "1920").OpeningBalance);
			Assert.Equal(0, Balances.Find(Last.Year, "3000").OpeningBalance);
			Assert.All(Balances.Items, b => Assert.Equal(Last.Year, b.Year));
			// In the first year nothing comes before, so every opening balance is zero.
			Assert.All(((ExchangeBalancesClass)Demo.ReadBalances(First)).Items, b => Assert.Equal(0, b.OpeningBalance));

			IExchangeJournals Journals = Demo.ReadJournals(Last);
			double Movement = 0;
			// Each journal entry's lines must sum to zero within six decimals, and every date must
			// fall in the year read. Amounts on 3000 are summed for the closing balance check
			// below.
			for (int i = 0; i < Journals.Count; i++)
			{
				double EntrySum = 0;
				for (int l = 0; l < Journals[i].Count; l++)
				{
					EntrySum += Journals[i][l].Amount;
					Assert.Equal(Last.Year, Journals[i][l].Date.Year);
					if (Journals[i][l].AccountNo == "3000")
						Movement += Journals[i][l].Amount;
				}
				Assert.Equal(0, EntrySum, 6);
			}
			// The closing balance of a result account is the year's movement alone.
			Assert.Equal(Movement, Balances.Find(Last.Year, "3000").ClosingBalance, 6);
		}

		[Fact]
		public void TextIsLookedUpWithLanguagePrefixThenPlain()
		{
			Assert.Equal("Fant ikke feltet Konto.", TextManager.GetText("FieldNotFound", "Konto"));
			TextManager.Language = "EN";
			try
			{
				Assert.Equal("The field Konto was not found.", TextManager.GetText("FieldNotFound", "Konto"));
			}
			finally
			{
				TextManager.Language = "NO";
			}
			// ClientKeyText has no Norwegian entry, so the plain text is used.
			Assert.Equal("Client key", TextManager.GetText("ClientKeyText"));
			Assert.Equal("UkjentNøkkel", TextManager.GetText("UkjentNøkkel"));
		}

		[Fact]
		public void ParametersAreParsedFromTheHostString()
		{
			Parameters Parameters = new Parameters();
			// Exercises the parsing rules: keys match regardless of case ("username" is read as
			// "Username"), and quotes keep ";" and "=" inside a value. A space after ";" is
			// dropped, and an empty value falls back to the default given.
			Parameters.FromString("Server=127.0.0.1,1433; username=sa;Password=\"a;b=c\";SplitDownload=True;Timeout=300;Empty=");
			Assert.Equal("127.0.0.1,1433", Parameters.GetString("Server"));
			Assert.Equal("sa", Parameters["Username"]);
			Assert.Equal("a;b=c", Parameters["Password"]);
			Assert.True(Parameters.GetBool("SplitDownload", false));
			Assert.Equal(300, Parameters.GetInt("Timeout", 0));
			Assert.Equal("standard", Parameters.GetString("Empty", "standard"));
			Assert.Equal(7, Parameters.GetInt("Missing", 7));
			// FromString without the flag replaces all values, so Server reads as "". With true as
			// second argument it merges, keeping Username "ola".
			Parameters.FromString("Username=ola");
			Assert.Equal("", Parameters["Server"]);
			Parameters.FromString("Server=x", true);
			Assert.Equal("ola", Parameters["Username"]);
		}

		[Fact]
		public void AddLedgerGroupsLinesIntoEntriesByNumber()
		{
			ExchangeJournalsClass Journals = new ExchangeJournalsClass();
			// Lines with the same entry number "10" join one entry, even with a later period and
			// date. The entry keeps the date and text of its first line, which gives two entries
			// in all.
			Journals.AddLedger("10", 2024, 3, new DateTime(2024, 3, 5), "1920", 100, "Salg");
			Journals.AddLedger("11", 2024, 3, new DateTime(2024, 3, 6), "1920", 50, "Kjøp");
			ExchangeLedgerEntryClass Line = (ExchangeLedgerEntryClass)Journals.AddLedger("10", 2024, 4, "Bilagstekst", new DateTime(2024, 4, 1), "3000", -100, "Linje");
			Assert.Equal(2, Journals.Count);
			Assert.Equal("10", Journals[0].JournalEntryNo);
			Assert.Equal(2, Journals[0].Count);
			Assert.Equal(new DateTime(2024, 3, 5), Journals[0].Date);
			Assert.Equal("Salg", Journals[0].Text);
			Assert.Equal(4, Line.Period);
			Assert.Equal(2024, Line.Year);
			Line.Add("U1", "20");
			Assert.Equal("20", Journals[0][1][0].ObjectId);
		}

		[Fact]
		public void ServerModuleReadsRefuseWithoutConnectionOrCompany()
		{
			IExchangeServerModule Module = new DuettModuleClass();
			// With no Connect, reads throw ExchangeException carrying the Norwegian not-logged-on
			// text.
			ExchangeException e = Assert.Throws<ExchangeException>(() => Module.ReadCompanies());
			Assert.Equal("Ikke pålogget.", e.Message);
			Assert.Throws<ExchangeException>(() => Module.ReadAccounts());
		}
	}
}
