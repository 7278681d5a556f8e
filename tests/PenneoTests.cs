/*
 * Drives the e-signing manager through the example program's "penneo" command. The command creates
 * a case file from a title, a PDF and one signer, sends it, lists the case files, downloads the
 * document and deletes the case file; the test then checks the printed lines. A missing title, a
 * missing PDF file or a missing signer email each raise an ExchangeException carrying the matching
 * TextManager text. Sending before any connection is tested in a separate application domain,
 * because the connection sits in a static shared by the process.
 */
using System;
using System.IO;
using Cyvevia.Utils.Exchange.CoClasses;
using Cyvevia.Utils.Exchange.Example;
using Cyvevia.Utils.Exchange.Exceptions;
using Xunit;

namespace Cyvevia.Utils.Exchange.Tests
{
	/// <summary>
	/// Runs against the Penneo stand-in (stubs/Penneo), which keeps its state in the process.
	/// </summary>
	public class PenneoTests
	{
		const string Parameters = "Username=penneo-api-nokkel;Password=penneo-hemmelighet;Server=localhost";
		readonly string PdfFile = Path.Combine(Path.GetTempPath(), "penneo-test.pdf");

		public PenneoTests()
		{
			new ExchangeManagerClass().Init("Tests", "1.0", "NO");
			// An 11-byte file is written before each test. The download check compares the fetched
			// document against this file and its length.
			File.WriteAllBytes(PdfFile, new byte[] { 0x25, 0x50, 0x44, 0x46, 0x2D, 0x31, 0x2E, 0x34, 0x0A, 0x00, 0xFF });
		}

		[Fact]
		public void PenneoThroughExampleSendsListsDownloadsAndDeletes()
		{
			StringWriter Out = new StringWriter();
			Program.Run(new[] { "penneo", Parameters, "Leieavtale", PdfFile, "Kari Nordmann", "kari@example.no" }, Out);
			string Text = Out.ToString();
			Assert.Contains("Saksmapper: 1", Text);
			Assert.Contains("  Leieavtale | Pending | ", Text);
			Assert.Contains("| Kilde=" + PdfFile, Text);
			Assert.Contains("    Signerer: Kari Nordmann <kari@example.no> | Pending", Text);
			Assert.Contains("(11 byte, lik PDF-filen: True)", Text);
			Assert.Contains("Slettet: Deleted | Saksmapper igjen: 0", Text);
		}

		[Fact]
		public void PenneoRefusesACaseFileWithoutTitlePdfFileOrSignerEmail()
		{
			string Missing = Path.Combine(Path.GetTempPath(), "finnes-ikke.pdf");
			Assert.Equal(TextManager.GetText("PenneoMissingTitle"), Assert.Throws<ExchangeException>(() =>
				Program.Run(new[] { "penneo", Parameters, "", PdfFile, "Kari", "kari@example.no" }, new StringWriter())).Message);
			Assert.Equal(TextManager.GetText("PenneoDocumentPdfFileDontExists", Missing), Assert.Throws<ExchangeException>(() =>
				Program.Run(new[] { "penneo", Parameters, "Avtale", Missing, "Kari", "kari@example.no" }, new StringWriter())).Message);
			Assert.Equal(TextManager.GetText("PenneoMissingSignerEmail"), Assert.Throws<ExchangeException>(() =>
				Program.Run(new[] { "penneo", Parameters, "Avtale", PdfFile, "Kari", "" }, new StringWriter())).Message);
		}

		[Fact]
		public void PenneoRefusesToSendBeforeConnect()
		{
			// The connection is kept in a static, so this runs in an application domain of its own.
			AppDomain Domain = AppDomain.CreateDomain("Penneo", null, AppDomain.CurrentDomain.SetupInformation);
			try
			{
				// DoCallBack runs the static method inside the new domain. Its message comes back
				// through the domain's named data, which is read once the call returns.
				Domain.DoCallBack(SendWithoutConnect);
				Assert.Equal(TextManager.GetText("PenneoNotConnected"), Domain.GetData("Message"));
			}
			finally
			{
				// Unloading in finally discards the domain and its statics even when the assertion
				// fails.
				AppDomain.Unload(Domain);
			}
		}

		static void SendWithoutConnect()
		{
			// A new domain starts with fresh statics, so the manager is initialised here as well.
			new ExchangeManagerClass().Init("Tests", "1.0", "NO");
			try
			{
				new ExchangePenneoManagerClass().NewCaseFile().Send();
			}
			catch (ExchangeException e)
			{
				// Only an ExchangeException is caught. If nothing is thrown, "Message" stays
				// unset, GetData returns null and the caller's assertion fails.
				AppDomain.CurrentDomain.SetData("Message", e.Message);
			}
		}
	}
}
