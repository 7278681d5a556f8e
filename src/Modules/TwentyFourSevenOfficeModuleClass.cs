/*
 * Reads companies, fiscal years, accounts, balances, journal entries and dimension objects from
 * 24SevenOffice web services. Connect logs in or reuses a session whose id and credentials are
 * held in static fields shared by all instances. It builds a cookie container that every later
 * service call is given. Setting ActiveCompany switches the session identity and clears the
 * per-company caches of fiscal years and yearly balances, which Disconnect also clears.
 * ReadFinancialYears, ReadAccounts and ReadBalances parse the active company's CompanyNo as a
 * number and also send header credentials.
 */
using System.Collections.Generic;
using System.Net;

namespace Cyvevia.Utils.Exchange.Modules
{
	public class TwentyFourSevenOfficeModuleClass : CoClasses.ExchangeServerModuleClass
	{
		/// <summary>
		/// Static, so the session and the credentials it was made with outlive the instance and
		/// Disconnect; Connect compares against them to decide whether to log in again.
		/// </summary>
		private static string SessionId = "";
		private static string Username = "";
		private static string Password = "";
		private CookieContainer CookieContainer = null;
		/// <summary>
		/// Year-end balances keyed by calendar year for the active company; each year is fetched
		/// once until the company changes or Disconnect runs.
		/// </summary>
		private Dictionary<int, TwentyFourSevenOffice.BalanceService.Balance[]> Balances = new Dictionary<int, TwentyFourSevenOffice.BalanceService.Balance[]>();
		private CoClasses.ExchangeFinancialYearsClass FinancialYears = null;
		private Cyvevia.Utils.Exchange.TwentyFourSevenOffice.BalanceService.Authentication BalanceAuthentication = null;
		private bool IsConnected = false;

		public override Cyvevia.Utils.Exchange.Interfaces.IExchangeCompany ActiveCompany
		{
			get { return base.ActiveCompany; }
			set
			{
				TwentyFourSevenOfficeCompanyClass CurrentCompany = base.ActiveCompany as TwentyFourSevenOfficeCompanyClass;
				TwentyFourSevenOfficeCompanyClass NewCompany = value as TwentyFourSevenOfficeCompanyClass;
				// Switches identity whenever either company is not a TwentyFourSevenOffice company
				// or the ids differ. A null value, or another kind of company, switches no identity
				// and leaves no active company.
				if (CurrentCompany == null || NewCompany == null || (CurrentCompany != null && value != null && !CurrentCompany.Id.Equals(NewCompany.Id)))
				{
					// The identity is switched on the current session's cookies, and the caches
					// are cleared, so later reads run under the new company.
					if (NewCompany != null)
						new TwentyFourSevenOffice.Authenticate.Authenticate { CookieContainer = CookieContainer }.SetIdentityById(NewCompany.Id);
					this.Balances.Clear();
					this.FinancialYears = null;
					base.ActiveCompany = NewCompany;
				}
			}
		}

		public TwentyFourSevenOfficeModuleClass()
		{
		}

		public override void Connect(string Parameters)
		{
			// A connected module ignores further Connect calls, even with new parameters.
			if (!this.Connected)
			{
				this.Parameters.FromString(Parameters, false);

				CookieContainer = new CookieContainer();
				// The stored session id, empty on first use, goes into a cookie so HasSession can
				// test whether the earlier session is still alive.
				CookieContainer.Add(new Cookie("ASP.NET_SessionId", SessionId) { Domain = "api.24sevenoffice.com" });

				TwentyFourSevenOffice.Authenticate.Authenticate AuthenticateService = new TwentyFourSevenOffice.Authenticate.Authenticate();
				AuthenticateService.CookieContainer = CookieContainer;

				// Logs in again when there is no session id, the service reports no session, or
				// the username or password differ from the stored ones; otherwise the old session
				// and this cookie container are reused.
				if (string.IsNullOrEmpty(SessionId) || !AuthenticateService.HasSession() || !Username.Equals(this.Parameters.GetString("Username", "")) || !Password.Equals(this.Parameters.GetString("Password", "")))
				{
					TwentyFourSevenOffice.Authenticate.Credential Credential = new TwentyFourSevenOffice.Authenticate.Credential();
					Credential.Username = this.Parameters.GetString("Username", "");
					Credential.Password = HashPassword(this.Parameters.GetString("Password", ""));
					Credential.ApplicationId = new System.Guid("00000000-0000-0000-0000-000000000000");

					// A null or empty result is reported as invalid credentials and leaves the
					// stored username and password unchanged.
					SessionId = AuthenticateService.Login(Credential);
					if (string.IsNullOrEmpty(SessionId))
						throw new Exceptions.ExchangeException(Cyvevia.Utils.Exchange.TextManager.GetText("InvalidUsernameOrPassword"));
					else
					{
						Username = this.Parameters.GetString("Username", "");
						Password = this.Parameters.GetString("Password", "");

						CookieContainer = new CookieContainer();
						// The new cookie is scoped to the parent domain, so it is sent to every
						// service host under it, not only the API host.
						CookieContainer.Add(new Cookie("ASP.NET_SessionId", SessionId) { Domain = ".24sevenoffice.com" });
					}
				}

				// The balance service also needs credentials in a header object; they come from
				// the static values, which equal the parameters after a fresh login.
				BalanceAuthentication = new TwentyFourSevenOffice.BalanceService.Authentication();
				BalanceAuthentication.Username = Username;
				BalanceAuthentication.Password = HashPassword(Password);

				this.IsConnected = true;
			}
		}

		/// <summary>
		/// Each identity the session can use becomes one company, built from the identity id, the
		/// client id and the client name, with an empty string in the third place; nothing is
		/// cached and no active company is needed.
		/// </summary>
		public override Interfaces.IExchangeCompanies ReadCompanies()
		{
			base.ReadCompanies();
			TwentyFourSevenOfficeCompaniesClass Companies = new TwentyFourSevenOfficeCompaniesClass();
			using(TwentyFourSevenOffice.Authenticate.Authenticate AuthenticateService = new TwentyFourSevenOffice.Authenticate.Authenticate())
			{
				AuthenticateService.CookieContainer = CookieContainer;
				foreach(TwentyFourSevenOffice.Authenticate.Identity Identity in AuthenticateService.GetIdentities())
					Companies.Add(Identity.Id, Identity.Client.Id.ToString(), "", Identity.Client.Name);
			}
			return Companies;
		}

		public override Interfaces.IExchangeFinancialYears ReadFinancialYears()
		{
			base.ReadFinancialYears();
			if (this.FinancialYears == null)
			{
				CoClasses.ExchangeFinancialYearsClass FinancialYears = new CoClasses.ExchangeFinancialYearsClass();
				using (TwentyFourSevenOffice.BalanceService.BalanceService BalanceService = new TwentyFourSevenOffice.BalanceService.BalanceService())
				{
					BalanceService.CookieContainer = CookieContainer;
					BalanceService.AuthenticationValue = BalanceAuthentication;

					// CompanyNo must parse as a long, or long.Parse throws.
					foreach (TwentyFourSevenOffice.BalanceService.FiscalYear FiscalYear in BalanceService.GetFiscalYears(long.Parse(ActiveCompany.CompanyNo)))
						FinancialYears.Add(FiscalYear.Start, FiscalYear.End);
				}
				FinancialYears.Sort();
				// Cached only once the service has answered, so a failed read is made again.
				this.FinancialYears = FinancialYears;
			}
			return this.FinancialYears;
		}

		public override Interfaces.IExchangeAccounts ReadAccounts()
		{
			base.ReadAccounts();
			CoClasses.ExchangeAccountsClass Accounts = new CoClasses.ExchangeAccountsClass();
			using (TwentyFourSevenOffice.BalanceService.BalanceService BalanceService = new TwentyFourSevenOffice.BalanceService.BalanceService())
			{
				BalanceService.CookieContainer = CookieContainer;
				BalanceService.AuthenticationValue = BalanceAuthentication;

				foreach (TwentyFourSevenOffice.BalanceService.Account Account in BalanceService.GetAccounts(long.Parse(ActiveCompany.CompanyNo)))
					Accounts.Add(Account.Number.ToString(), Account.Name);
			}
			return Accounts;
		}

		/// <summary>
		/// Builds opening and closing balances for one year from two snapshots, 31 December of the
		/// year before and of the year itself, whatever the fiscal year's own dates. For 2023, the
		/// 2022 snapshot creates entries and sets OpeningBalance, then the 2023 snapshot sets
		/// ClosingBalance; an account found only in 2023 keeps OpeningBalance 0. Snapshots are
		/// cached, so reading 2024 next fetches only 2024.
		/// </summary>
		public override Interfaces.IExchangeBalances ReadBalances(Interfaces.IExchangeFinancialYear FinancialYear)
		{
			base.ReadBalances(FinancialYear);
			CoClasses.ExchangeBalancesClass Balances = new CoClasses.ExchangeBalancesClass();
			using (TwentyFourSevenOffice.BalanceService.BalanceService BalanceService = new TwentyFourSevenOffice.BalanceService.BalanceService())
			{
				BalanceService.CookieContainer = CookieContainer;
				BalanceService.AuthenticationValue = BalanceAuthentication;

				TwentyFourSevenOffice.BalanceService.BalanceParameters BalanceParameters = new TwentyFourSevenOffice.BalanceService.BalanceParameters();
				BalanceParameters.ClientId = long.Parse(ActiveCompany.CompanyNo);
				for (int i = FinancialYear.Year - 1; i <= FinancialYear.Year; i++)
				{
					TwentyFourSevenOffice.BalanceService.Balance[] YearBalances;
					if (!this.Balances.TryGetValue(i, out YearBalances))
					{
						BalanceParameters.Date = new System.DateTime(i, 12, 31);
						YearBalances = BalanceService.GetBalances(BalanceParameters);
						this.Balances.Add(i, YearBalances);
					}
					foreach (TwentyFourSevenOffice.BalanceService.Balance Balance in YearBalances)
					{
						// Balances here is the local result collection, which hides the cache
						// field of the same name; the cache is reached through this.Balances.
						Interfaces.IExchangeBalance ExchangeBalance = Balances.Find(FinancialYear.Year, Balance.AccountNumber.ToString());
						if (ExchangeBalance == null)
						{
							ExchangeBalance = Balances.Add();
							ExchangeBalance.Year = FinancialYear.Year;
							ExchangeBalance.AccountNo = Balance.AccountNumber.ToString();
							ExchangeBalance.OpeningBalance = 0.0;
							ExchangeBalance.ClosingBalance = 0.0;
						}
						if (i == FinancialYear.Year)
							ExchangeBalance.ClosingBalance = (double)Balance.Amount;
						else
							ExchangeBalance.OpeningBalance = (double)Balance.Amount;
					}
				}
			}
			Balances.Sort();
			return Balances;
		}

		/// <summary>
		/// Fetches transactions between the fiscal year's start and end dates and adds each as a
		/// ledger entry with its dimensions as type id and value pairs. It sends no header
		/// credentials and no company number, so it relies on the session's current identity.
		/// </summary>
		public override Interfaces.IExchangeJournals ReadJournals(Interfaces.IExchangeFinancialYear FinancialYear)
		{
			base.ReadJournals(FinancialYear);
			CoClasses.ExchangeJournalsClass Journals = new CoClasses.ExchangeJournalsClass();
			using (TwentyFourSevenOffice.TransactionService.TransactionService TransactionService = new TwentyFourSevenOffice.TransactionService.TransactionService())
			{
				TransactionService.CookieContainer = CookieContainer;

				TwentyFourSevenOffice.TransactionService.TransactionSearchParameters TransactionSearchParameters = new TwentyFourSevenOffice.TransactionService.TransactionSearchParameters();
				TransactionSearchParameters.DateStart = FinancialYear.StartDate;
				TransactionSearchParameters.DateEnd = FinancialYear.EndDate;

				foreach(TwentyFourSevenOffice.TransactionService.Transaction Transaction in TransactionService.GetTransactions(TransactionSearchParameters))
				{
					CoClasses.ExchangeLedgerEntryClass LedgerEntry = Journals.AddLedger(Transaction.SequenceNo.ToString(), FinancialYear.Year, Transaction.Period, Transaction.Date, Transaction.AccountNo.ToString(), (double)Transaction.Amount, Transaction.Comment) as CoClasses.ExchangeLedgerEntryClass;
					foreach (TwentyFourSevenOffice.TransactionService.Dimension Dimension in Transaction.Dimensions)
						LedgerEntry.Add(Dimension.TypeId.ToString(), Dimension.Value);
				}
			}
			return Journals;
		}

		/// <summary>
		/// Collects departments under type 1, projects from an unfiltered search under type 2, and
		/// each user-defined dimension under its own type id with all its values.
		/// </summary>
		public override Interfaces.IExchangeObjectsCollection ReadObjects()
		{
			base.ReadObjects();
			CoClasses.ExchangeObjectsCollectionClass ObjectsCollection = new CoClasses.ExchangeObjectsCollectionClass();
			using (TwentyFourSevenOffice.ClientService.ClientService ClientService = new TwentyFourSevenOffice.ClientService.ClientService())
			{
				ClientService.CookieContainer = CookieContainer;
				foreach(TwentyFourSevenOffice.ClientService.Department Department in ClientService.GetDepartmentList())
					ObjectsCollection.AddObject("1", "Avdeling", Department.Id.ToString(), Department.Name);
			}

			using (TwentyFourSevenOffice.ProjectService.ProjectService ProjectService = new TwentyFourSevenOffice.ProjectService.ProjectService())
			{
				ProjectService.CookieContainer = CookieContainer;
				TwentyFourSevenOffice.ProjectService.ProjectSearch ProjectSearch = new TwentyFourSevenOffice.ProjectService.ProjectSearch();
				foreach (TwentyFourSevenOffice.ProjectService.Project Project in ProjectService.GetProjectList(ProjectSearch))
					ObjectsCollection.AddObject("2", "Prosjekt", Project.Id.ToString(), Project.Name);
			}

			using (TwentyFourSevenOffice.TransactionService.TransactionService TransactionService = new TwentyFourSevenOffice.TransactionService.TransactionService())
			{
				TransactionService.CookieContainer = CookieContainer;
				foreach (TwentyFourSevenOffice.TransactionService.Dimension UserDefinedDimension in TransactionService.GetUserDefinedDimensions())
				{
					CoClasses.ExchangeObjectsClass ExchangeObjects = ObjectsCollection.Add(UserDefinedDimension.TypeId.ToString(), UserDefinedDimension.Name) as CoClasses.ExchangeObjectsClass;
					foreach (TwentyFourSevenOffice.TransactionService.Dimension Dimension in TransactionService.GetUserDefinedDimensionValues(UserDefinedDimension.TypeId))
						ExchangeObjects.Add(Dimension.Value, Dimension.Name);
				}
			}
			return ObjectsCollection;
		}

		/// <summary>
		/// Hashes the UTF-16 little-endian bytes of the password with MD5 and writes the 16 bytes
		/// as 32 lowercase hex characters, the form sent both at login and to the balance service.
		/// </summary>
		private static string HashPassword(string Password)
		{
			System.Security.Cryptography.MD5CryptoServiceProvider MD5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
			string Result = "";
			foreach (byte HashByte in MD5.ComputeHash(System.Text.Encoding.Unicode.GetBytes(Password)))
				Result += HashByte.ToString("X2").ToLower();
			return Result;
		}

		public override bool Connected
		{
			get
			{
				return this.IsConnected;
			}
		}

		/// <summary>
		/// Clears only the flag and the caches; the static session id and credentials remain, so a
		/// later Connect with the same credentials can reuse a still-live session.
		/// </summary>
		public override void Disconnect()
		{
			if (Connected)
			{
				this.IsConnected = false;
				this.Balances.Clear();
				this.FinancialYears = null;
			}
		}
	}
}
