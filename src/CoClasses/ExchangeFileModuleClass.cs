/*
 * A base class for file modules. Opened is false here, so every Load, Save, Read and Write in this
 * class throws through CheckOpened until a subclass reports the module open. The Read methods
 * return null and the Write methods do nothing once that check passes.
 */
using System.IO;
using Cyvevia.Utils.Exchange.Exceptions;
using Cyvevia.Utils.Exchange.Interfaces;

namespace Cyvevia.Utils.Exchange.CoClasses
{
	/// <summary>
	/// Grunnklasse for filmodulene. Load og Save husker filnavnet; Read- og Write-metodene krever
	/// at modulen er åpnet (New eller Load) og gjør ellers ingenting.
	/// </summary>
	public class ExchangeFileModuleClass : IExchangeFileModule
	{
		protected string FileName = "";

		/// <summary>
		/// Subclasses override this to report an open file. Here it is always false.
		/// </summary>
		public virtual bool Opened { get { return false; } }

		/// <summary>
		/// Throws the SaftNoFileLoaded text unless the module is opened.
		/// </summary>
		protected void CheckOpened()
		{
			if (!Opened)
				throw new ExchangeException(TextManager.GetText("SaftNoFileLoaded"));
		}

		/// <summary>
		/// Does nothing in this class, so New alone does not make the module open.
		/// </summary>
		public virtual void New() { }
		/// <summary>
		/// The name is stored before the check, so it is kept even when CheckOpened throws.
		/// </summary>
		public virtual void Load(string FileName) { this.FileName = FileName; CheckOpened(); }
		/// <summary>
		/// The stream overloads of Load and Save leave FileName unchanged.
		/// </summary>
		public virtual void Load(Stream Stream) { CheckOpened(); }
		public virtual void Save(string FileName) { this.FileName = FileName; CheckOpened(); }
		public virtual void Save(Stream Stream) { CheckOpened(); }

		/// <summary>
		/// After the check passes, each Read in this class returns null.
		/// </summary>
		public virtual IExchangeAccounts ReadAccounts() { CheckOpened(); return null; }
		public virtual IExchangeBalances ReadBalances(IExchangeFinancialYear FinancialYear) { CheckOpened(); return null; }
		public virtual IExchangeCompany ReadCompany() { CheckOpened(); return null; }
		public virtual IExchangeFinancialYears ReadFinancialYears() { CheckOpened(); return null; }
		public virtual IExchangeJournals ReadJournals(IExchangeFinancialYear FinancialYear) { CheckOpened(); return null; }
		public virtual IExchangeObjectsCollection ReadObjects() { CheckOpened(); return null; }

		public virtual void WriteAccounts(IExchangeAccounts Accounts) { CheckOpened(); }
		public virtual void WriteBalances(IExchangeBalances Balances) { CheckOpened(); }
		public virtual void WriteCompany(IExchangeCompany Company) { CheckOpened(); }
		public virtual void WriteFinancialYears(IExchangeFinancialYears FinancialYears) { CheckOpened(); }
		public virtual void WriteJournals(IExchangeJournals Journals) { CheckOpened(); }
		public virtual void WriteObjects(IExchangeObjectsCollection ObjectsCollection) { CheckOpened(); }
	}
}
