/*
 * A command-line host for the exchange modules. Run picks a command from the first argument: list
 * the modules with their parameters, read everything from a server module, read a SAF-T file, copy
 * one company's year from a server module into a SAF-T file, or send and fetch back a document
 * through the Penneo manager. Modules are looked up by name through FindModule. The Print helpers
 * write each collection to the given TextWriter, and Main turns any exception into an error
 * message and exit code 1.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using Cyvevia.Utils.Exchange;
using Cyvevia.Utils.Exchange.CoClasses;
using Cyvevia.Utils.Exchange.Interfaces;

namespace Cyvevia.Utils.Exchange.Example
{
	/// <summary>
	/// Does the host program's part: lists the modules, reads through a module, reads and writes
	/// SAF-T files.
	/// </summary>
	public static class Program
	{
		/// <summary>
		/// Returns 0 when the command completes. Any exception is caught here, only its message is
		/// printed, and 1 is returned.
		/// </summary>
		public static int Main(string[] args)
		{
			// Sets the invariant culture both for threads created later and for this one.
			// Console.Out formats with the current culture and int.Parse reads with it, so the
			// 0.00 amounts print with a decimal point, for example 1234.50 rather than 1234,50,
			// and the saft-write year parses the same way on any machine.
			CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
			System.Threading.Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
			try
			{
				Run(args, Console.Out);
				return 0;
			}
			catch (Exception e)
			{
				Console.Out.WriteLine("Feil: " + e.Message);
				return 1;
			}
		}

		/// <summary>
		/// Arguments after the command are read by position. With too few, the indexing throws, and
		/// Main reports that as an error. The manager is initialised for every command, but only
		/// saft-write uses it afterwards.
		/// </summary>
		public static void Run(string[] args, TextWriter Out)
		{
			IExchangeManager Manager = new ExchangeManagerClass();
			Manager.Init("Example", "1.0", "NO");
			// No arguments give an empty command, which falls through to the usage text.
			string Command = args.Length > 0 ? args[0] : "";
			switch (Command)
			{
				case "modules":
					ListModules(Out);
					break;
				case "read":
					// The company number and year are optional. Null passes through to Read, which
					// then takes the first company and the first year.
					Read(FindModule(args[1]).GetServerModule(), args[2], args.Length > 3 ? args[3] : null, args.Length > 4 ? args[4] : null, Out);
					break;
				case "saft-read":
					SaftRead(args[1], Out);
					break;
				case "penneo":
					Penneo(args[1], args[2], args[3], args[4], args[5], Out);
					break;
				case "saft-write":
					SaftWrite(args[1], args[2], args[3], int.Parse(args[4]), args[5], Manager, Out);
					break;
				default:
					Out.WriteLine("Bruk: Example modules | read MODUL PARAMETRE [FIRMANR [ÅR]] | saft-read FIL | saft-write MODUL PARAMETRE FIRMANR ÅR FIL | penneo PARAMETRE TITTEL PDFFIL SIGNERER EPOST");
					break;
			}
		}

		/// <summary>
		/// Compares with string ==, so the name must match exactly, case included. The first match
		/// is returned, and ArgumentException is thrown when no module has the name.
		/// </summary>
		public static IExchangeModuleEnumerationItem FindModule(string Name)
		{
			IExchangeModuleEnumerator Modules = new ExchangeModuleEnumeratorClass();
			for (int i = 0; i < Modules.ModuleCount; i++)
				if (Modules.GetModule(i).Name == Name)
					return Modules.GetModule(i);
			throw new ArgumentException("Ukjent modul: " + Name);
		}

		static void ListModules(TextWriter Out)
		{
			IExchangeModuleEnumerator Modules = new ExchangeModuleEnumeratorClass();
			for (int i = 0; i < Modules.ModuleCount; i++)
			{
				IExchangeModuleEnumerationItem Module = Modules.GetModule(i);
				Out.WriteLine("{0} [{1}] {2} {3}", Module.Name, Module.ModuleType, Module.Description, Module.FileExtentions);
				IExchangeServerModuleParameters Parameters = Module.GetServerModuleParameters();
				// The null test lets modules without parameters be listed with their header line
				// only.
				for (int p = 0; Parameters != null && p < Parameters.Count; p++)
				{
					IExchangeServerModuleParameter Parameter = Parameters[p];
					Out.WriteLine("  {0} ({1}, {2}{3}{4}, {5}): {6}", Parameter.Name, Parameter.Caption, Parameter.Type,
						Parameter.Required ? ", påkrevd" : "", Parameter.Advanced ? ", avansert" : "", Parameter.Width, Parameter.Hint);
					// Drop-down items come as one text with CRLF between items, and null counts as
					// empty. Empty entries are dropped, so "A\r\n\r\nB" lists A and B. A failure
					// is printed in place of the items, and listing goes on with the next
					// parameter.
					if (Parameter.Type == ParameterType.DropDown || Parameter.Type == ParameterType.DropDownList)
					{
						try
						{
							foreach (string Item in (Parameter.GetDropDownItems() ?? "").Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries))
								Out.WriteLine("    - " + Item);
						}
						catch (Exception e)
						{
							Out.WriteLine("    (nedtrekkslisten feilet: " + e.GetType().Name + ": " + e.Message + ")");
						}
					}
				}
			}
		}

		/// <summary>
		/// Connect, ReadCompanies, ActiveCompany, ReadFinancialYears, ReadAccounts, ReadBalances,
		/// ReadJournals, ReadObjects and Disconnect, printing what each gave.
		/// </summary>
		public static void Read(IExchangeServerModule Module, string Parameters, string CompanyNo, string Year, TextWriter Out)
		{
			// Connect is outside the try, so the finally block disconnects only after a successful
			// connect.
			Module.Connect(Parameters);
			try
			{
				IExchangeCompanies Companies = Module.ReadCompanies();
				Out.WriteLine("Firmaer: {0}", Companies.Count);
				IExchangeCompany Company = null;
				for (int i = 0; i < Companies.Count; i++)
				{
					Out.WriteLine("  {0} | {1} | {2}", Companies[i].CompanyNo, Companies[i].OrgNo, Companies[i].Name);
					// Keeps the first company whose number matches, or the very first company when
					// no number was given. If none matches, ActiveCompany is set to null.
					if (Company == null && (CompanyNo == null || Companies[i].CompanyNo == CompanyNo))
						Company = Companies[i];
				}
				Module.ActiveCompany = Company;
				Out.WriteLine("Valgt firma: {0}", Company == null ? "-" : Company.CompanyNo);
				IExchangeFinancialYears Years = Module.ReadFinancialYears();
				Out.WriteLine("Regnskapsår: {0}", Years.Count);
				IExchangeFinancialYear FinancialYear = null;
				for (int i = 0; i < Years.Count; i++)
				{
					Out.WriteLine("  {0} {1} - {2}", Years[i].Year, Years[i].StartDate.ToXml(), Years[i].EndDate.ToXml());
					// The year is matched as text, so the argument "2023" selects the year whose
					// Year.ToString() gives "2023". Without an argument, the first listed year is
					// used.
					if (FinancialYear == null && (Year == null || Years[i].Year.ToString() == Year))
						FinancialYear = Years[i];
				}
				PrintAccounts(Module.ReadAccounts(), Out);
				Out.WriteLine("Valgt år: {0}", FinancialYear.Year);
				PrintBalances(Module.ReadBalances(FinancialYear), Out);
				PrintJournals(Module.ReadJournals(FinancialYear), Out);
				PrintObjects(Module.ReadObjects(), Out);
			}
			finally
			{
				// Runs even when a read throws. The printed line shows True when the module
				// reports itself no longer connected.
				Module.Disconnect();
				Out.WriteLine("Frakoblet: {0}", !Module.Connected);
			}
		}

		static void PrintAccounts(IExchangeAccounts Accounts, TextWriter Out)
		{
			Out.WriteLine("Kontoer: {0}", Accounts.Count);
			for (int i = 0; i < Accounts.Count; i++)
				Out.WriteLine("  {0} | {1} | {2}", Accounts[i].AccountNo, Accounts[i].Name, Accounts[i].AccountType);
		}

		static void PrintBalances(IExchangeBalances Balances, TextWriter Out)
		{
			// Opening and closing balances are summed over every row, across all accounts and
			// years. Rows with IB 100 and -100 give Sum IB 0.00.
			double Opening = 0, Closing = 0;
			Out.WriteLine("Saldoer: {0}", Balances.Count);
			for (int i = 0; i < Balances.Count; i++)
			{
				Out.WriteLine("  {0} {1} | IB {2:0.00} | UB {3:0.00}", Balances[i].Year, Balances[i].AccountNo, Balances[i].OpeningBalance, Balances[i].ClosingBalance);
				Opening += Balances[i].OpeningBalance;
				Closing += Balances[i].ClosingBalance;
			}
			Out.WriteLine("  Sum IB {0:0.00} | Sum UB {1:0.00}", Opening, Closing);
		}

		static void PrintJournals(IExchangeJournals Journals, TextWriter Out)
		{
			// Counts lines and sums amounts over all journal entries together. Each line's objects
			// are appended as " type=id" pairs.
			double Sum = 0;
			int Lines = 0;
			Out.WriteLine("Bilag: {0}", Journals.Count);
			for (int i = 0; i < Journals.Count; i++)
			{
				IExchangeJournalEntry Entry = Journals[i];
				Out.WriteLine("  Bilag {0} {1} {2}", Entry.JournalEntryNo, Entry.Date.ToXml(), Entry.Text);
				for (int l = 0; l < Entry.Count; l++)
				{
					IExchangeLedgerEntry Ledger = Entry[l];
					string Objects = "";
					for (int o = 0; o < Ledger.Count; o++)
						Objects += " " + Ledger[o].ObjectTypeId + "=" + Ledger[o].ObjectId;
					Out.WriteLine("    {0} {1} {2:0.00} {3}{4}", Ledger.Date.ToXml(), Ledger.AccountNo, Ledger.Amount, Ledger.Text, Objects);
					Sum += Ledger.Amount;
					Lines++;
				}
			}
			Out.WriteLine("  Linjer {0} | Sum {1:0.00}", Lines, Sum);
		}

		static void PrintObjects(IExchangeObjectsCollection Collection, TextWriter Out)
		{
			Out.WriteLine("Objekttyper: {0}", Collection.Count);
			for (int i = 0; i < Collection.Count; i++)
			{
				Out.WriteLine("  {0} {1}: {2}", Collection[i].ObjectTypeId, Collection[i].Name, Collection[i].Count);
				for (int o = 0; o < Collection[i].Count; o++)
					Out.WriteLine("    {0} | {1}", Collection[i][o].ObjectId, Collection[i][o].Name);
			}
		}

		/// <summary>
		/// Sends a case file with one signable document and one signer to Penneo, lists the
		/// example's case files, downloads the document beside the PDF file and deletes the case
		/// file again. Parameters: Username, Password and Server.
		/// </summary>
		public static void Penneo(string ParameterText, string Title, string PdfFile, string SignerName, string SignerEmail, TextWriter Out)
		{
			// The parameter text is parsed into named values. Only Username, Password and Server
			// are taken from it.
			Modules.Parameters Parameters = new Modules.Parameters();
			Parameters.FromString(ParameterText);
			IExchangePenneoManager Manager = new ExchangePenneoManagerClass();
			Manager.Connect(Parameters.GetString("Username"), Parameters.GetString("Password"), Parameters.GetString("Server"));

			IExchangePenneoCaseFile CaseFile = Manager.NewCaseFile();
			CaseFile.AppName = "Example";
			CaseFile.AppVersion = "1.0";
			CaseFile.Title = Title;
			// The PDF path is stored under the "Kilde" key, and the inventory listing below prints
			// it back from each case file.
			CaseFile.MetaData.Add("Kilde", PdfFile);
			IExchangePenneoDocument Document = CaseFile.Documents.Add();
			Document.Title = Title;
			Document.PdfFile = PdfFile;
			Document.Signable = true;
			IExchangePenneoSigner Signer = CaseFile.Signers.Add();
			Signer.Name = SignerName;
			Signer.Email = SignerEmail;
			Signer.EmailSubject = "Dokument til signering: " + Title;
			Signer.EmailText = "Hei " + SignerName + ", vennligst signer dokumentet.";
			CaseFile.Send();
			Out.WriteLine("Sendt: {0}", Title);

			// Asks for the case files by the same app name and version that were set on the new
			// case file.
			IExchangePenneoCaseFiles CaseFiles = Manager.Inventory("Example", "1.0");
			Out.WriteLine("Saksmapper: {0}", CaseFiles.Count);
			for (int i = 0; i < CaseFiles.Count; i++)
			{
				IExchangePenneoCaseFile Item = CaseFiles[i];
				Out.WriteLine("  {0} | {1} | {2} | Kilde={3}", Item.Title, Item.Status, Item.Created.ToXml(), Item.MetaData["Kilde"]);
				for (int d = 0; d < Item.Documents.Count; d++)
					Out.WriteLine("    Dokument: {0} | {1}", Item.Documents[d].Title, Item.Documents[d].Status);
				for (int s = 0; s < Item.Signers.Count; s++)
					Out.WriteLine("    Signerer: {0} <{1}> | {2}", Item.Signers[s].Name, Item.Signers[s].Email, Item.Signers[s].Status);
			}

			// The last case file in the inventory, and its first document, are treated as the one
			// just sent.
			IExchangePenneoCaseFile Sent = CaseFiles[CaseFiles.Count - 1];
			// Only the extension is replaced, so doc.pdf becomes doc.nedlastet.pdf in the same
			// folder.
			string FileName = Path.ChangeExtension(PdfFile, ".nedlastet.pdf");
			Sent.Documents[0].Download(FileName);
			// The IStructuralEquatable cast compares the two byte arrays element by element, so
			// True means the downloaded file is byte-for-byte the original PDF.
			Out.WriteLine("Lastet ned: {0} ({1} byte, lik PDF-filen: {2})", FileName, new FileInfo(FileName).Length,
				((IStructuralEquatable)File.ReadAllBytes(FileName)).Equals(File.ReadAllBytes(PdfFile), System.Collections.Generic.EqualityComparer<byte>.Default));
			Sent.Delete();
			// After the delete, the inventory is asked again so the remaining count reflects it.
			Out.WriteLine("Slettet: {0} | Saksmapper igjen: {1}", Sent.Status, Manager.Inventory("Example", "1.0").Count);
		}

		/// <summary>
		/// Opens a SAF-T file through the SAF-T file module and prints each part.
		/// </summary>
		public static void SaftRead(string FileName, TextWriter Out)
		{
			// New is called before Load on the module found by name. The cast to
			// IExchangeSaftModule gives access to the SAF-T header. Balances and journals are read
			// for the first year in the file, or with null when the file has no years.
			IExchangeFileModule Module = FindModule("SAF-T fil").GetFileModule();
			Module.New();
			Module.Load(FileName);
			IExchangeSaftHeader Header = ((IExchangeSaftModule)Module).ReadHeader();
			Out.WriteLine("Hode: {0} {1} {2} {3} {4} {5}", Header.FileCountry, Header.FileCreated.ToXml(), Header.SoftwareCompanyName, Header.SoftwareID, Header.SoftwareVersion, Header.DefaultCurrencyCode);
			IExchangeCompany Company = Module.ReadCompany();
			Out.WriteLine("Firma: {0} | {1}", Company.OrgNo, Company.Name);
			for (int i = 0; i < Company.Addresses.Count; i++)
			{
				IExchangeCompanyAddress Address = Company.Addresses[i];
				Out.WriteLine("  Adresse: {0} {1}, {2} {3} {4} ({5})", Address.StreetName, Address.Number, Address.PostalCode, Address.City, Address.Country, Address.AddressType);
			}
			for (int i = 0; i < Company.Contacts.Count; i++)
			{
				IExchangeCompanyContact Contact = Company.Contacts[i];
				Out.WriteLine("  Kontakt: {0} {1}, {2}, {3}", Contact.ContactPerson.FirstName, Contact.ContactPerson.LastName, Contact.Telephone, Contact.Email);
			}
			IExchangeFinancialYears Years = Module.ReadFinancialYears();
			Out.WriteLine("Regnskapsår: {0}", Years.Count);
			for (int i = 0; i < Years.Count; i++)
				Out.WriteLine("  {0} {1} - {2}", Years[i].Year, Years[i].StartDate.ToXml(), Years[i].EndDate.ToXml());
			PrintAccounts(Module.ReadAccounts(), Out);
			PrintBalances(Module.ReadBalances(Years.Count > 0 ? Years[0] : null), Out);
			PrintJournals(Module.ReadJournals(Years.Count > 0 ? Years[0] : null), Out);
			PrintObjects(Module.ReadObjects(), Out);
		}

		/// <summary>
		/// Reads a company's year from a server module and saves it as a SAF-T file through the
		/// SAF-T file module; the address and contact come from the host, as the module gives none.
		/// </summary>
		public static void SaftWrite(string ModuleName, string Parameters, string CompanyNo, int Year, string FileName, IExchangeManager Manager, TextWriter Out)
		{
			IExchangeServerModule Server = FindModule(ModuleName).GetServerModule();
			Server.Connect(Parameters);
			try
			{
				IExchangeCompanies Companies = Server.ReadCompanies();
				// Every matching company is set active in turn, so the last match is the one kept.
				for (int i = 0; i < Companies.Count; i++)
					if (Companies[i].CompanyNo == CompanyNo)
						Server.ActiveCompany = Companies[i];
				IExchangeFinancialYears Years = Server.ReadFinancialYears();
				// Only the requested year is copied, field by field, into a new collection from
				// the manager. The balances and journals below use its first element.
				IExchangeFinancialYears SelectedYears = Manager.NewFinancialYears();
				for (int i = 0; i < Years.Count; i++)
					if (Years[i].Year == Year)
					{
						IExchangeFinancialYear Selected = SelectedYears.Add();
						Selected.Year = Years[i].Year;
						Selected.StartDate = Years[i].StartDate;
						Selected.EndDate = Years[i].EndDate;
					}

				IExchangeCompany Company = Manager.NewCompany();
				Company.CompanyNo = Server.ActiveCompany.CompanyNo;
				// When the server gives no organisation number, a fixed number is written instead.
				Company.OrgNo = string.IsNullOrEmpty(Server.ActiveCompany.OrgNo) ? "NO 987 654 321 MVA" : Server.ActiveCompany.OrgNo;
				Company.Name = Server.ActiveCompany.Name;
				IExchangeCompanyAddress Address = Company.Addresses.Add();
				Address.StreetName = "Storgata";
				Address.Number = "1";
				Address.PostalCode = "0155";
				Address.City = "Oslo";
				Address.Country = "NO";
				Address.AddressType = ExchangeCompanyAddressType.StreetAddress;
				IExchangeCompanyContact Contact = Company.Contacts.Add();
				Contact.ContactPerson.FirstName = "Kari";
				Contact.ContactPerson.LastName = "Nordmann";
				Contact.Telephone = "22 00 00 00";
				Contact.Email = "kari@example.no";

				// The SAF-T module is opened with New, then filled in the order company, years,
				// accounts, balances, journals and objects, and only then saved. Balances and
				// journals are kept in variables so they can be printed after the save.
				IExchangeFileModule File = FindModule("SAF-T fil").GetFileModule();
				File.New();
				File.WriteCompany(Company);
				File.WriteFinancialYears(SelectedYears);
				File.WriteAccounts(Server.ReadAccounts());
				IExchangeBalances Balances = Server.ReadBalances(SelectedYears[0]);
				File.WriteBalances(Balances);
				IExchangeJournals Journals = Server.ReadJournals(SelectedYears[0]);
				File.WriteJournals(Journals);
				File.WriteObjects(Server.ReadObjects());
				File.Save(FileName);
				Out.WriteLine("Lagret {0}", FileName);
				PrintBalances(Balances, Out);
				PrintJournals(Journals, Out);
			}
			finally
			{
				Server.Disconnect();
			}
		}
	}
}
