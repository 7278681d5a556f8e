using System;
using Cyvevia.Utils.Exchange.Exceptions;
using Cyvevia.Utils.Exchange.Interfaces;

namespace Cyvevia.Utils.Exchange.CoClasses
{
	/// <summary>
	/// Grunnklasse for servermodulene. Read-metodene her gjør bare kontrollene (tilkoblet, valgt
	/// selskap) og returnerer null; modulene kaller dem først og leser selv.
	/// </summary>
	public class ExchangeServerModuleClass : IExchangeServerModule
	{
		protected Modules.Parameters Parameters = new Modules.Parameters();
		protected string Server = "";
		protected string Username = "";
		protected string Password = "";

		public virtual IExchangeCompany ActiveCompany { get; set; }

		public virtual bool Connected { get { return false; } }

		/// <summary>
		/// Reads the parameter string and keeps Server, Username and Password from it.
		/// </summary>
		public virtual void Connect(string Parameters)
		{
			this.Parameters.FromString(Parameters, false);
			Server = this.Parameters.GetString("Server", "");
			Username = this.Parameters.GetString("Username", "");
			Password = this.Parameters.GetString("Password", "");
		}

		public virtual void Disconnect()
		{
		}

		/// <summary>
		/// Throws the NotLoggedIn text unless the module is connected.
		/// </summary>
		protected void CheckConnection()
		{
			if (!Connected)
				throw new ExchangeException(TextManager.GetText("NotLoggedIn"));
		}

		/// <summary>
		/// Throws unless the module is connected and a company is selected.
		/// </summary>
		protected void CheckCompany()
		{
			CheckConnection();
			if (ActiveCompany == null)
				throw new ExchangeException(TextManager.GetText("NoCompanySelected"));
		}

		public virtual IExchangeCompanies ReadCompanies()
		{
			CheckConnection();
			return null;
		}

		public virtual IExchangeFinancialYears ReadFinancialYears()
		{
			CheckCompany();
			return null;
		}

		public virtual IExchangeAccounts ReadAccounts()
		{
			CheckCompany();
			return null;
		}

		public virtual IExchangeBalances ReadBalances(IExchangeFinancialYear FinancialYear)
		{
			CheckCompany();
			return null;
		}

		public virtual IExchangeJournals ReadJournals(IExchangeFinancialYear FinancialYear)
		{
			CheckCompany();
			return null;
		}

		public virtual IExchangeObjectsCollection ReadObjects()
		{
			CheckCompany();
			return null;
		}

		/// <summary>
		/// The server modules only read; writing back is not supported.
		/// </summary>
		public virtual void WriteAccounts(IExchangeAccounts Accounts) { throw new NotSupportedException(); }
		public virtual void WriteBalances(IExchangeBalances Balances) { throw new NotSupportedException(); }
		public virtual void WriteCompany(IExchangeCompany Company) { throw new NotSupportedException(); }
		public virtual void WriteFinancialYears(IExchangeFinancialYears FinancialYears) { throw new NotSupportedException(); }
		public virtual void WriteJournals(IExchangeJournals Journals) { throw new NotSupportedException(); }
		public virtual void WriteObjects(IExchangeObjects Objects) { throw new NotSupportedException(); }
	}
}

namespace Cyvevia.Utils.Exchange.Modules.Classes
{
	// Imported by some modules; the module base classes themselves stand in CoClasses.
}
