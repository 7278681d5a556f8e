using System.IO;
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
			Program.Run(new[] { "read", "Poweroffice Go", Poweroffice + "ClientKey=klient-nokkel-1;ClientKeys=klient-nokkel-2", "5501", "2024" }, Out);
			string Text = Out.ToString();
			Assert.Contains("Firmaer: 2", Text);
			Assert.Contains("  5502 | 923456789 | Havbris Handel AS", Text);
			Assert.Contains("  6300 | Leie lokale | Income", Text);
			// The stand-in computed these from its vouchers; the result accounts start the year at 0.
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
	}
}
