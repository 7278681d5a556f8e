using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using Cyvevia.Utils.Exchange.Example;
using Cyvevia.Utils.Exchange.Exceptions;
using Cyvevia.Utils.Exchange.Interfaces;
using Cyvevia.Utils.Exchange.Modules;
using Xunit;

namespace Cyvevia.Utils.Exchange.Tests
{
	/// <summary>
	/// Runs against the HTTPS stand-ins that stubs/start starts on localhost.
	/// </summary>
	public class WebTests
	{
		public WebTests()
		{
			new ExchangeManagerClass().Init("Tests", "1.0", "NO");
		}

		[Fact]
		public void TripletexReadThroughThroughExample()
		{
			StringWriter Out = new StringWriter();
			Program.Run(new[] { "read", "Tripletex", "EmployeeToken=ansatt-nokkel-1;Host=localhost:14431", "8802", "2024" }, Out);
			string Text = Out.ToString();
			Assert.Contains("  8801 | 988111222 | Trekanten Design AS", Text);
			Assert.Contains("  2024 2024-01-01 - 2024-12-31", Text);
			Assert.Contains("  3000 | Salgsinntekt | Income", Text);
			// The stand-in computed these from its postings.
			Assert.Contains("  2024 2000 | IB -90000.00 | UB -90000.00", Text);
			Assert.Contains("Salg 2000=11 5000=21", Text);
			Assert.Contains("    41 | Per Hansen", Text);
		}

		[Fact]
		public void TripletexWithAWrongEmployeeTokenFailsWithTheModulesError()
		{
			IExchangeServerModule Module = new TripletexModuleClass();
			ExchangeException e = Assert.Throws<ExchangeException>(() => Module.Connect("EmployeeToken=feil;Host=localhost:14431"));
			Assert.Equal("Kunne ikke logge på Tripletex", e.Message);
			Assert.False(Module.Connected);
		}

		const string Poweroffice = "AppKey=exchange-app-1;Url=https://localhost:14432;AuthUrl=https://localhost:14432/OAuth/Token;";

		[Fact]
		public void PowerofficeGoReadThroughThroughExample()
		{
			StringWriter Out = new StringWriter();
			Program.Run(new[] { "read", "Poweroffice Go", Poweroffice + "ClientKeys=klient-nokkel-1, klient-nokkel-2", "5501", "2024" }, Out);
			string Text = Out.ToString();
			Assert.Contains("Firmaer: 2", Text);
			Assert.Contains("  5502 | 923456789 | Havbris Handel AS", Text);
			Assert.Contains("  6300 | Leie lokale | Income", Text);
			// The stand-in computed these from its vouchers; the result accounts, only in the end
			// trial balance, start the year at 0.
			Assert.Contains("  2024 1920 | IB 46000.00 | UB 53500.00", Text);
			Assert.Contains("  2024 3000 | IB 0.00 | UB -9000.00", Text);
			Assert.Contains("Salg rådgivning 1000=10 2000=P1 3000=100", Text);
			Assert.Contains("    20 | Administrasjon", Text);
		}

		[Fact]
		public void PowerofficeGoWithAWrongClientKeyFailsWithTheModulesError()
		{
			IExchangeServerModule Module = new PowerofficeGoModuleClass();
			ExchangeException e = Assert.Throws<ExchangeException>(() => Module.Connect(Poweroffice + "ClientKey=klient-nokkel-1;ClientKey2=feil"));
			Assert.Equal("Could not retrieve client for key feil", e.Message);
			Assert.False(Module.Connected);
		}

		/// <summary>
		/// Runs the example program as its own process: the web service proxies take their
		/// addresses from the program's configuration (Example.exe.config), which Mono reads for
		/// the program that was started, not for a test assembly.
		/// </summary>
		static string RunExample(params string[] Args)
		{
			ProcessStartInfo Start = new ProcessStartInfo("mono", "Example.exe " + string.Join(" ", Args.Select(a => "\"" + a + "\"")))
			{
				WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory,
				UseShellExecute = false,
				RedirectStandardOutput = true
			};
			using (Process Example = Process.Start(Start))
			{
				string Text = Example.StandardOutput.ReadToEnd();
				Example.WaitForExit();
				return Text;
			}
		}

		[Fact]
		public void TwentyFourSevenOfficeReadThroughThroughExampleSwitchesTheIdentity()
		{
			string Text = RunExample("read", "24SevenOffice", "Username=regnskap@sirius.no;Password=Sirius2024", "31001", "2024");
			Assert.Contains("  31002 |  | Vega Transport AS", Text);
			// Opening balances are those of 2023-12-31, which the stand-in computed from its vouchers.
			Assert.Contains("  2024 1920 | IB 53000.00 | UB 73000.00", Text);
			Assert.Contains("Salg 1=2 2=500 101=K2", Text);
			Assert.Contains("    K1 | Kjede Vest", Text);
			Assert.Contains("Frakt 1=9", RunExample("read", "24SevenOffice", "Username=regnskap@sirius.no;Password=Sirius2024", "31002", "2024"));
		}

		[Fact]
		public void TwentyFourSevenOfficeWithAWrongPasswordFailsWithTheModulesError()
		{
			Assert.Equal("Feil: " + TextManager.GetText("InvalidUsernameOrPassword"), RunExample("read", "24SevenOffice", "Username=regnskap@sirius.no;Password=feil").Trim());
		}

		const string Xledger = "Server=localhost:14436;Username=okonomi@polaris.no;EntityCode=7000;";

		[Fact]
		public void XledgerReadThroughThroughExampleGivesTheSameWithSplitDownload()
		{
			StringWriter Out = new StringWriter();
			Program.Run(new[] { "read", "Xledger", Xledger + "Password=Polaris#1", "7001", "2024" }, Out);
			string Text = Out.ToString();
			Assert.Contains("  7002 | 967654321 | Polaris Eiendom AS", Text);
			// The newest name of the repeated account code wins.
			Assert.Contains("  1920 | Bankinnskudd | Balance", Text);
			Assert.Contains("  2024 1500 | IB 15000.00 | UB 39000.00", Text);
			Assert.Contains("Husleie mai d98f6455c84409b34cf152c7eb31ae=1e2a9022224a2b8c3d0000000000c2", Text);
			Assert.Contains("    2f3b0133334b3c9d4e0000000000d1 | Kaiutbygging", Text);
			StringWriter Split = new StringWriter();
			Program.Run(new[] { "read", "Xledger", Xledger + "Password=Polaris#1;SplitDownload=true", "7001", "2024" }, Split);
			Assert.Equal(Text, Split.ToString());
		}

		[Fact]
		public void XledgerWithAWrongPasswordFailsWithTheModulesError()
		{
			// Another entity than the read-through's, so that this failed read is the one that
			// would fill the shared company list.
			string Entity = Xledger.Replace("7000", "7001");
			ExchangeException e = Assert.Throws<ExchangeException>(() => Program.Run(new[] { "read", "Xledger", Entity + "Password=feil", "7001", "2024" }, new StringWriter()));
			Assert.Equal(TextManager.GetText("XLedgerInvalidUserAccess"), e.Message);
			// The failed company read is made again at the next connection.
			IExchangeServerModule Module = new XledgerModuleClass();
			Module.Connect(Entity + "Password=Polaris#1");
			Assert.Equal(2, Module.ReadCompanies().Count);
			Module.Disconnect();
		}

		/// <summary>
		/// Answers the login form that the next Connect shows, as a user does: Paste gets the
		/// sign-in address the form gives and returns what to paste, or null to cancel.
		/// </summary>
		static void OnLoginForm(Func<string, string> Paste)
		{
			EventHandler Handler = null;
			Handler = (Sender, Args) =>
			{
				LoginForm Form = Application.OpenForms.OfType<LoginForm>().FirstOrDefault(f => f.Visible);
				if (Form == null)
					return;
				Application.Idle -= Handler;
				TextBox[] Boxes = Form.Controls.OfType<TextBox>().ToArray();
				string Text = Paste(Boxes[0].Text);
				if (Text == null)
					Form.CancelButton.PerformClick();
				else
				{
					Boxes[1].Text = Text;
					Form.AcceptButton.PerformClick();
				}
			};
			Application.Idle += Handler;
		}

		/// <summary>
		/// Opens the sign-in address at the stand-in, signs in there and gives the address it
		/// redirects to, which holds the one-time code.
		/// </summary>
		static string SignIn(string Address, string Username, string Password)
		{
			Assert.Contains("name=\"password\"", new WebClient().DownloadString(Address));
			HttpWebRequest Request = (HttpWebRequest)WebRequest.Create(Address);
			Request.Method = "POST";
			Request.AllowAutoRedirect = false;
			Request.ContentType = "application/x-www-form-urlencoded";
			byte[] Body = Encoding.UTF8.GetBytes(new Uri(Address).Query.Substring(1) + "&username=" + Uri.EscapeDataString(Username) + "&password=" + Uri.EscapeDataString(Password));
			using (Stream Stream = Request.GetRequestStream())
				Stream.Write(Body, 0, Body.Length);
			using (WebResponse Response = Request.GetResponse())
				return Response.Headers["Location"];
		}

		[Fact]
		public void EAccountingReadThroughThroughExampleSigningInWithTheRedirectAddress()
		{
			OnLoginForm(Address => SignIn(Address, "regnskap@fjordlys.no", "Fjordlys1"));
			StringWriter Out = new StringWriter();
			Program.Run(new[] { "read", "eAccounting", "ApiHost=localhost:14433;IdentityHost=localhost:14433", "", "2024" }, Out);
			string Text = Out.ToString();
			Assert.Contains("   | 934567890 | Fjordlys Interiør AS", Text);
			// 2023 opens from the opening balances, 2024 from the balances of 2023-12-31.
			Assert.Contains("  2024 1920 | IB 22000.00 | UB 30000.00", Text);
			Assert.Contains("    2024-04-02 4000 2000.00 Varekjøp", Text);
			Assert.Contains("    cc1-20 | Nettbutikk", Text);
		}

		[Fact]
		public void UniEconomyReadThroughThroughExampleSigningInWithTheCode()
		{
			OnLoginForm(Address => SignIn(Address, "bruker@nordlys.no", "Nordlys1").Split('=', '&')[1]);
			StringWriter Out = new StringWriter();
			Program.Run(new[] { "read", "Uni Economy", "ApiHost=localhost:14434;IdentityHost=localhost:14434", "1", "2024" }, Out);
			string Text = Out.ToString();
			Assert.Contains("  2 | 956789012 | Sørlys Bygg AS", Text);
			Assert.DoesNotContain("Skjult konto", Text);
			// The stand-in evaluated the statistics query: period 0 and earlier years open the year.
			Assert.Contains("  2024 1920 | IB 34000.00 | UB 49000.00", Text);
			Assert.Contains("  2024 3000 | IB 0.00 | UB -9000.00", Text);
			// A null dimension, or a line with Dimensions null, gives no object.
			Assert.Contains("Faktura 1002 1000=1 5000=51", Text);
			Assert.Contains("  5000 Kjede: 1", Text);

			// A company with no accounts or years yet gives empty lists.
			OnLoginForm(Address => SignIn(Address, "bruker@nordlys.no", "Nordlys1").Split('=', '&')[1]);
			IExchangeServerModule Module = new UniEconomyModuleClass();
			Module.Connect("ApiHost=localhost:14434;IdentityHost=localhost:14434");
			Module.ActiveCompany = Module.ReadCompanies()[2];
			Assert.Equal(0, Module.ReadAccounts().Count);
			Assert.Equal(0, Module.ReadFinancialYears().Count);
		}

		[Fact]
		public void CancellingTheLoginFormLeavesTheModulesDisconnected()
		{
			foreach (IExchangeServerModule Module in new IExchangeServerModule[] { new EAccountingModuleClass(), new UniEconomyModuleClass() })
			{
				OnLoginForm(Address => null);
				Module.Connect("IdentityHost=localhost:14433");
				Assert.False(Module.Connected);
				ExchangeException e = Assert.Throws<ExchangeException>(() => Module.ReadCompanies());
				Assert.Equal(TextManager.GetText("NotLoggedIn"), e.Message);
			}
		}
	}
}
