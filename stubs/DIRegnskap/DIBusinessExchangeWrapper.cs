// Stand-in for DI-Regnskap's exchange component (DIBusinessExchangeWrapper), which is part of the
// DI-Regnskap program and cannot be had here. It reads a small client folder of its own (the
// files in Data/, or the folder the app setting DIRegnskapFolder names) and writes each export as
// a semicolon separated file with a header line, computed from that data.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

public class DIBusinessExchangeWrapper
{
	private string Folder;
	private string ErrorText = "";
	private bool LoggedOn;

	public bool Opened { get; private set; }

	public void Open()
	{
		Folder = ConfigurationManager.AppSettings["DIRegnskapFolder"];
		if (string.IsNullOrEmpty(Folder))
			Folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DIRegnskap");
		Opened = true;
	}

	public void Close()
	{
		Opened = false;
		LoggedOn = false;
	}

	public string GetErrorText()
	{
		return ErrorText;
	}

	/// <summary>
	/// 0 when the user and password are those of a user in users.txt; 1 and an error text otherwise.
	/// </summary>
	public int Logon(string Username, string Password)
	{
		string[] User = Rows("users.txt").FirstOrDefault(r => r[0].Equals(Username, StringComparison.OrdinalIgnoreCase));
		if (User == null)
			return Fail("Ukjent bruker: " + Username);
		if (User[1] != Password)
			return Fail("Feil passord for bruker " + Username);
		LoggedOn = true;
		return 0;
	}

	/// <summary>
	/// Columns: client number, name, organisation number, client disk.
	/// </summary>
	public int GetClients(string FileName)
	{
		if (!LoggedOn)
			return Fail("Ikke pålogget");
		return Write(FileName, "Klientnr;Navn;Orgnr;Klientdisk", Rows("clients.txt").Select(r => r[1] + ";" + r[2] + ";" + r[3] + ";" + r[0]));
	}

	public int GetAccounts(string ClientDisk, int ClientNo, string FileName)
	{
		if (!CheckClient(ClientDisk, ClientNo))
			return 1;
		return Write(FileName, "Konto;Navn", ClientRows("accounts.txt", ClientNo).Select(r => r[1] + ";\"" + r[2] + "\""));
	}

	/// <summary>
	/// Columns: account, name, opening balance before StartDate (balance accounts only), then the
	/// movement of each of the twelve months from StartDate on.
	/// </summary>
	public int GetBalances(string ClientDisk, int ClientNo, string StartDate, string EndDate, string FileName)
	{
		if (!CheckClient(ClientDisk, ClientNo))
			return 1;
		DateTime Start = Date(StartDate), End = Date(EndDate);
		List<string> Lines = new List<string>();
		foreach (string[] Account in ClientRows("accounts.txt", ClientNo))
		{
			double[] Columns = new double[13];
			foreach (string[] T in Transactions(ClientNo).Where(t => t[3] == Account[1]))
			{
				DateTime D = Date(T[1]);
				if (D < Start)
				{
					if (Account[1].StartsWith("1") || Account[1].StartsWith("2"))
						Columns[0] += Amount(T[4]);
				}
				else if (D <= End)
				{
					int Month = (D.Year - Start.Year) * 12 + D.Month - Start.Month;
					if (Month < 12)
						Columns[1 + Month] += Amount(T[4]);
				}
			}
			if (Columns.Any(c => c != 0))
				Lines.Add(Account[1] + ";\"" + Account[2] + "\";" + string.Join(";", Columns.Select(c => c == 0 ? "" : c.ToString(CultureInfo.CurrentCulture))));
		}
		return Write(FileName, "Konto;Navn;IB;" + string.Join(";", Enumerable.Range(1, 12).Select(m => "P" + m)), Lines);
	}

	/// <summary>
	/// Columns: account, client number, period date, line number, voucher, date, amount, text,
	/// department, project; the transactions from StartDate to EndDate.
	/// </summary>
	public int GetTransactions(string ClientDisk, int ClientNo, int FromVoucher, int ToVoucher, int FromAccount, int ToAccount, string StartDate, string EndDate, string FileName)
	{
		if (!CheckClient(ClientDisk, ClientNo))
			return 1;
		DateTime Start = Date(StartDate), End = Date(EndDate);
		int Line = 0;
		return Write(FileName, "Konto;Klientnr;Periode;Linje;Bilag;Dato;Beløp;Tekst;Avdeling;Prosjekt",
			Transactions(ClientNo).Where(t => Date(t[1]) >= Start && Date(t[1]) <= End).Select(t =>
				string.Join(";", t[3], t[0], t[1], (++Line).ToString(), t[2], t[1], Amount(t[4]).ToString(CultureInfo.CurrentCulture), "\"" + t[5] + "\"", t[6], t[7])));
	}

	public int GetDepartments(string ClientDisk, int ClientNo, string FileName)
	{
		if (!CheckClient(ClientDisk, ClientNo))
			return 1;
		return Write(FileName, "Avdeling;Navn", ClientRows("departments.txt", ClientNo).Select(r => r[1] + ";" + r[2]));
	}

	public int GetProjects(string ClientDisk, int ClientNo, string FileName)
	{
		if (!CheckClient(ClientDisk, ClientNo))
			return 1;
		return Write(FileName, "Prosjekt;Navn", ClientRows("projects.txt", ClientNo).Select(r => r[1] + ";" + r[2]));
	}

	private int Fail(string Text)
	{
		ErrorText = Text;
		return 1;
	}

	private bool CheckClient(string ClientDisk, int ClientNo)
	{
		if (!LoggedOn)
			return Fail("Ikke pålogget") == 0;
		if (!Rows("clients.txt").Any(r => r[0] == ClientDisk && r[1] == ClientNo.ToString()))
			return Fail("Ukjent klient " + ClientNo + " på klientdisk " + ClientDisk) == 0;
		return true;
	}

	private IEnumerable<string[]> Rows(string Name)
	{
		return File.ReadAllLines(Path.Combine(Folder, Name), Encoding.UTF8).Skip(1).Where(l => l.Trim().Length > 0).Select(l => l.Split(';'));
	}

	private IEnumerable<string[]> ClientRows(string Name, int ClientNo)
	{
		return Rows(Name).Where(r => r[0] == ClientNo.ToString());
	}

	/// <summary>
	/// Rows of transactions.txt: client, date, voucher, account, amount, text, department, project.
	/// </summary>
	private IEnumerable<string[]> Transactions(int ClientNo)
	{
		return ClientRows("transactions.txt", ClientNo);
	}

	private static DateTime Date(string Text)
	{
		return DateTime.ParseExact(Text, "yyyyMMdd", CultureInfo.InvariantCulture);
	}

	private static double Amount(string Text)
	{
		return double.Parse(Text, CultureInfo.InvariantCulture);
	}

	private int Write(string FileName, string Header, IEnumerable<string> Lines)
	{
		File.WriteAllLines(FileName, new[] { Header }.Concat(Lines), Encoding.Default);
		return 0;
	}
}
