/*
 * Holds a list of companies in the order added. Add either creates a company and sets its number,
 * organisation number and name, or appends an existing company as it is.
 */
using System.Collections;
using System.Collections.Generic;
using Cyvevia.Utils.Exchange.Interfaces;

namespace Cyvevia.Utils.Exchange.CoClasses
{
	/// <summary>
	/// Klasse som holder rede på en liste over selskaper.
	/// </summary>
	public class ExchangeCompaniesClass : IExchangeCompanies, IEnumerable
	{
		public List<IExchangeCompany> Items = new List<IExchangeCompany>();

		public IExchangeCompany Add()
		{
			ExchangeCompanyClass Company = new ExchangeCompanyClass();
			Items.Add(Company);
			return Company;
		}

		public IExchangeCompany Add(string CompanyNo, string OrgNo, string Name)
		{
			IExchangeCompany Company = Add();
			Company.CompanyNo = CompanyNo;
			Company.OrgNo = OrgNo;
			Company.Name = Name;
			return Company;
		}

		/// <summary>
		/// Appends the given object itself, with no check for a company number already present.
		/// </summary>
		public IExchangeCompany Add(IExchangeCompany Company)
		{
			Items.Add(Company);
			return Company;
		}

		public int Count { get { return Items.Count; } }

		public IExchangeCompany this[int Index] { get { return Items[Index]; } }

		public IEnumerator GetEnumerator()
		{
			return Items.GetEnumerator();
		}
	}
}
