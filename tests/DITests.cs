/*
 * Checks the accounting component's server module in three ways: a full read through the example
 * program's "read" command, the component's own error text on a failed login, and the removal of
 * its CSV exports from the temp folder on disconnect. The read test prints companies, accounts,
 * balances, journals and objects to a StringWriter, then searches that text. The constructor
 * initialises the manager before each test, because the manager keeps its settings in statics.
 */
using System.IO;
using Cyvevia.Utils.Exchange.Example;
using Cyvevia.Utils.Exchange.Exceptions;
using Cyvevia.Utils.Exchange.Interfaces;
using Cyvevia.Utils.Exchange.Modules;
using Xunit;

namespace Cyvevia.Utils.Exchange.Tests
{
	/// <summary>
	/// Runs against the stand-in for DI-Regnskap's exchange component and its client folder.
	/// </summary>
	public class DITests
	{
		public DITests()
		{
			new ExchangeManagerClass().Init("Tests", "1.0", "NO");
		}

		[Fact]
		public void DIReadThroughThroughExample()
		{
			StringWriter Out = new StringWriter();
			Program.Run(new[] { "read", "DI-Regnskap", "Username=REGNSKAP;Password=hemmelig", "102", "2024" }, Out);
			string Text = Out.ToString();
			Assert.Contains("  101 | 966777888 | Fjordkraft Regnskap AS", Text);
			Assert.Contains("Kontoer: 7", Text);
			// The opening balance is what came before the year; the closing adds each month.
			Assert.Contains("  2024 2000 | IB -40000.00 | UB -40000.00", Text);
			Assert.Contains("  2024 3000 | IB 0.00 | UB -14800.00", Text);
			Assert.Contains("Salg U1=1 U2=10", Text);
			Assert.Contains("  U2 Prosjekter: 2", Text);
		}

		[Fact]
		public void WrongPasswordGivesTheComponentsErrorText()
		{
			IExchangeServerModule Module = new DIModuleClass();
			ExchangeException e = Assert.Throws<ExchangeException>(() => Module.Connect("Username=REGNSKAP;Password=feil"));
			Assert.Equal("Feil passord for bruker REGNSKAP", e.Message);
			Assert.False(Module.Connected);
		}

		[Fact]
		public void DisconnectRemovesTheExportedFiles()
		{
			IExchangeServerModule Module = new DIModuleClass();
			Module.Connect("Username=regnskap;Password=hemmelig");
			Module.ActiveCompany = Module.ReadCompanies()[0];
			Module.ReadAccounts();
			// The export lies directly in the temp folder and is named by company number. The last
			// check shows that the exported company list is removed on disconnect as well.
			string Exported = Path.GetTempPath() + "\\" + Module.ActiveCompany.CompanyNo + " - Accounts.csv";
			Assert.True(File.Exists(Exported));
			Module.Disconnect();
			Assert.False(File.Exists(Exported));
			Assert.False(File.Exists(Path.GetTempPath() + "\\Companies.csv"));
		}
	}
}
