/*
 * Tests the SAF-T file module and ExchangeSaftClass, which reads and writes SAF-T XML. One test
 * writes the demo module's data through the example's "saft-write" command, then reads the file
 * back and compares balances and journal amounts. Another reads a small sample file both through
 * "saft-read" and through the module. Others check that the Xml property matches what Save writes,
 * how the writer splits signed amounts into debit and credit, and that a wrong namespace, or
 * reading before anything is loaded, is refused. Open is the shared helper: it gets the file
 * module by name and loads one file into it.
 */
using System;
using System.IO;
using System.Xml;
using Cyvevia.Utils.Exchange.CoClasses;
using Cyvevia.Utils.Exchange.Example;
using Cyvevia.Utils.Exchange.Exceptions;
using Cyvevia.Utils.Exchange.Interfaces;
using Cyvevia.Utils.Exchange.Modules;
using Xunit;

namespace Cyvevia.Utils.Exchange.Tests
{
	public class SaftTests
	{
		static readonly string SmallFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "small-saft.xml");

		public SaftTests()
		{
			new ExchangeManagerClass().Init("Tests", "1.0", "NO");
		}

		static IExchangeFileModule Open(string FileName)
		{
			// New is called before Load on every module this helper returns. The refusal test
			// relies on Load throwing for a file outside the SAF-T namespace.
			IExchangeFileModule Module = Program.FindModule("SAF-T fil").GetFileModule();
			Module.New();
			Module.Load(FileName);
			return Module;
		}

		[Fact]
		public void DemoWrittenAsSaftReadsBackWithTheSameAmounts()
		{
			IExchangeServerModule Demo = new DemoModuleClass();
			Demo.Connect("");
			Demo.ActiveCompany = Demo.ReadCompanies()[0];
			// The demo company's second financial year is exported, and its Year value is passed
			// to the command as text.
			IExchangeFinancialYear Year = Demo.ReadFinancialYears()[1];
			string FileName = Path.GetTempFileName();
			Program.Run(new[] { "saft-write", "Demo", "Username=demo", "1000", Year.Year.ToString(), FileName }, new StringWriter());

			// The expected values come straight from the demo module, so the file is compared with
			// its source rather than with fixed numbers.
			ExchangeBalancesClass Expected = (ExchangeBalancesClass)Demo.ReadBalances(Year);
			IExchangeJournals ExpectedJournals = Demo.ReadJournals(Year);

			IExchangeFileModule Module = Open(FileName);
			Assert.Equal("Example", ((IExchangeSaftModule)Module).ReadHeader().SoftwareID);
			Assert.Equal("987654321", Module.ReadCompany().OrgNo);
			Assert.Equal("Oslo", Module.ReadCompany().Addresses[0].City);
			Assert.Equal("Kari", Module.ReadCompany().Contacts[0].ContactPerson.FirstName);
			Assert.Equal(Year.Year, Module.ReadFinancialYears()[0].Year);
			IExchangeBalances Balances = Module.ReadBalances(Year);
			// Only accounts with a non-zero opening or closing balance are counted, because the
			// writer leaves out accounts whose two balances are both zero; the writer test shows
			// this.
			int NonZero = 0;
			foreach (IExchangeBalance Balance in Expected.Items)
				if (Balance.OpeningBalance != 0 || Balance.ClosingBalance != 0)
					NonZero++;
			Assert.Equal(NonZero, Balances.Count);
			for (int i = 0; i < Balances.Count; i++)
			{
				IExchangeBalance Balance = Expected.Find(Year.Year, Balances[i].AccountNo);
				// Amounts are compared to two decimal places, matching the two decimals the writer
				// puts in the file.
				Assert.Equal(Balance.OpeningBalance, Balances[i].OpeningBalance, 2);
				Assert.Equal(Balance.ClosingBalance, Balances[i].ClosingBalance, 2);
			}
			IExchangeJournals Journals = Module.ReadJournals(Year);
			Assert.Equal(ExpectedJournals.Count, Journals.Count);
			for (int i = 0; i < Journals.Count; i++)
			{
				// Journals and their lines are matched by position, so the reader must keep the
				// source's order. Lines are compared by amount only.
				Assert.Equal(ExpectedJournals[i].JournalEntryNo, Journals[i].JournalEntryNo);
				for (int l = 0; l < Journals[i].Count; l++)
					Assert.Equal(ExpectedJournals[i][l].Amount, Journals[i][l].Amount, 2);
			}
		}

		[Fact]
		public void OwnSaftFileReadsThroughTheFileModule()
		{
			StringWriter Out = new StringWriter();
			Program.Run(new[] { "saft-read", SmallFile }, Out);
			Assert.Contains("Firma: 912345678 | Fjellbakeriet AS", Out.ToString());
			Assert.Contains("Adresse: Bakkegata 4, 5003 Bergen  (PostalAddress)", Out.ToString());

			IExchangeFileModule Module = Open(SmallFile);
			Assert.Equal("Regnskap", ((IExchangeSaftModule)Module).ReadHeader().SoftwareID);
			// Account ids are cut at the first colon, and the repeated account is kept once.
			IExchangeAccounts Accounts = Module.ReadAccounts();
			Assert.Equal(2, Accounts.Count);
			Assert.Equal("1920", Accounts[0].AccountNo);
			Assert.Equal("Bank drift", Accounts[0].Name);
			// Balances are debit minus credit, and the repeated account is summed.
			IExchangeBalances Balances = Module.ReadBalances(null);
			Assert.Equal(300, Balances[0].OpeningBalance);
			Assert.Equal(1000, Balances[0].ClosingBalance);
			Assert.Equal(-1000, Balances[1].ClosingBalance);
			IExchangeJournals Journals = Module.ReadJournals(null);
			Assert.Equal("77", Journals[0].JournalEntryNo);
			Assert.Equal("1920", Journals[0][0].AccountNo);
			Assert.Equal(1000, Journals[0][0].Amount);
			Assert.Equal(-1000, Journals[0][1].Amount);
			// Each line keeps its own date, so two lines of one entry can differ by a day.
			Assert.Equal(new DateTime(2023, 5, 10), Journals[0][0].Date);
			Assert.Equal(new DateTime(2023, 5, 11), Journals[0][1].Date);
			// A line's objects are indexed the same way as an entry's lines. The second line
			// carries analysis id 20.
			Assert.Equal("20", Journals[0][1][0].ObjectId);
			IExchangeObjectsCollection Objects = Module.ReadObjects();
			Assert.Equal(1, Objects.Count);
			Assert.Equal("Avdeling", Objects[0].Name);
			Assert.Equal(2, Objects[0].Count);
		}

		[Fact]
		public void XmlGivesTheSavedTextAndLoadsIt()
		{
			ExchangeSaftClass Saft = new ExchangeSaftClass();
			Saft.Open(SmallFile);
			// Xml is read before Save, so this shows that the property gives the same document
			// Save writes. The parsed root elements are compared, so the declaration and encoding
			// play no part.
			string Xml = Saft.Xml;
			string FileName = Path.GetTempFileName();
			Saft.Save(FileName, "utf-8");
			XmlDocument Saved = new XmlDocument();
			Saved.Load(FileName);
			XmlDocument Given = new XmlDocument();
			Given.LoadXml(Xml);
			Assert.Equal(Saved.DocumentElement.OuterXml, Given.DocumentElement.OuterXml);
			// The totals are the debit and credit sums, and the line keeps its analysis.
			Assert.Contains("<TotalDebit>1000.00</TotalDebit>", Xml);
			Assert.Contains("<TotalCredit>1000.00</TotalCredit>", Xml);
			Assert.Contains("<AnalysisID>20</AnalysisID>", Xml.Substring(Xml.IndexOf("<Line>")));
			// A second document replaces what was read from the first.
			Saft.Xml = Xml.Replace("Fjellbakeriet AS", "Havbakeriet AS").Replace("1000.00", "500.00");
			Assert.Equal("Havbakeriet AS", Saft.Company.Name);
			Assert.Equal(500, Saft.Journals[0][0].Amount);

			// A fresh object loaded from the original text still gives the original name and two
			// balances, so the later assignment to Saft did not change that text.
			ExchangeSaftClass Loaded = new ExchangeSaftClass();
			Loaded.Xml = Xml;
			Assert.Equal("Fjellbakeriet AS", Loaded.Company.Name);
			Assert.Equal(2, Loaded.Balances.Count);
		}

		[Fact]
		public void WriterSplitsSidesLeavesOutEmptyAccountsAndCutsTheOrganisationNumber()
		{
			ExchangeSaftClass Saft = new ExchangeSaftClass();
			IExchangeCompany Company = new ExchangeCompanyClass();
			// Stripped of the prefix, spaces and suffix, the number is 1234567890; the writer
			// keeps nine digits, which gives 123456789.
			Company.OrgNo = "NO 123 456 789 0 MVA";
			Company.Name = "Test AS";
			Company.Addresses.Add().City = "Oslo";
			Company.Contacts.Add().Telephone = "1";
			Saft.Company = Company;
			ExchangeAccountsClass Accounts = new ExchangeAccountsClass();
			Accounts.Add("1920", "Bank");
			Accounts.Add("2400", "Leverandørgjeld");
			Accounts.Add("6800", "Kontor");
			Saft.Accounts = Accounts;
			ExchangeBalancesClass Balances = new ExchangeBalancesClass();
			// Balances are signed: 150.5 opening is written as a debit, and -20 closing becomes a
			// credit of 20.00.
			Balances.Add("1920", 2024, 150.5, -20);
			// 2400 has zero opening and closing balances and is left out, and 6800 has no balance
			// entry at all. Only 1920 is written, which the count of one Account element checks.
			Balances.Add("2400", 2024, 0, 0);
			Saft.Balances = Balances;
			ExchangeJournalsClass Journals = new ExchangeJournalsClass();
			// Entry 1 has two lines of -40 and 40. The negative line gets only a credit amount;
			// the positive one gets a debit amount plus an analysis of type A with id 10.
			Journals.AddLedger("1", 2024, 1, new DateTime(2024, 1, 5), "1920", -40, "Betaling");
			((ExchangeLedgerEntryClass)Journals.AddLedger("1", 2024, 1, new DateTime(2024, 1, 5), "6800", 40, "Papir")).Add("A", "10");
			Saft.Journals = Journals;

			XmlDocument Doc = new XmlDocument();
			Doc.LoadXml(Saft.Xml);
			XmlNamespaceManager Ns = new XmlNamespaceManager(Doc.NameTable);
			// The document is in the Norwegian SAF-T namespace, so every XPath step needs the
			// prefix mapped here.
			Ns.AddNamespace("s", "urn:StandardAuditFile-Taxation-Financial:NO");
			Assert.Equal("123456789", Doc.SelectSingleNode("//s:RegistrationNumber", Ns).InnerText);
			Assert.Equal(1, Doc.SelectNodes("//s:Account", Ns).Count);
			Assert.Equal("150.50", Doc.SelectSingleNode("//s:Account/s:OpeningDebitBalance", Ns).InnerText);
			Assert.Equal("20.00", Doc.SelectSingleNode("//s:Account/s:ClosingCreditBalance", Ns).InnerText);
			XmlNodeList Lines = Doc.SelectNodes("//s:Line", Ns);
			Assert.Equal("40.00", Lines[0].SelectSingleNode("s:CreditAmount/s:Amount", Ns).InnerText);
			Assert.Null(Lines[0].SelectSingleNode("s:DebitAmount", Ns));
			Assert.Equal("40.00", Lines[1].SelectSingleNode("s:DebitAmount/s:Amount", Ns).InnerText);
			Assert.Equal("10", Lines[1].SelectSingleNode("s:Analysis/s:AnalysisID", Ns).InnerText);

			// Written and read back, the sides give the signed balances again.
			ExchangeSaftClass Read = new ExchangeSaftClass();
			Read.Xml = Saft.Xml;
			// The 150.50 debit reads back as +150.5 and the 20.00 credit as -20, the same signs
			// that were given to the writer.
			Assert.Equal(150.5, Read.Balances[0].OpeningBalance);
			Assert.Equal(-20, Read.Balances[0].ClosingBalance);
		}

		[Fact]
		public void FileWithoutTheNamespaceOrNothingLoadedIsRefused()
		{
			string FileName = Path.GetTempFileName();
			// Only the namespace is swapped, so the rest of the file is unchanged and the
			// SaftInvalidFormat text is expected.
			File.WriteAllText(FileName, File.ReadAllText(SmallFile).Replace("urn:StandardAuditFile-Taxation-Financial:NO", "urn:annet"));
			ExchangeException e = Assert.Throws<ExchangeException>(() => Open(FileName));
			Assert.Equal(TextManager.GetText("SaftInvalidFormat"), e.Message);

			// A module that never had Load called refuses both the header and the accounts with
			// the same fixed text.
			IExchangeFileModule Module = Program.FindModule("SAF-T fil").GetFileModule();
			e = Assert.Throws<ExchangeException>(() => ((IExchangeSaftModule)Module).ReadHeader());
			Assert.Equal("Ingen SAF-T fil er lastet.", e.Message);
			e = Assert.Throws<ExchangeException>(() => Module.ReadAccounts());
			Assert.Equal("Ingen SAF-T fil er lastet.", e.Message);
		}
	}
}
