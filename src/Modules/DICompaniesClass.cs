/*
 * Creates companies in this collection: each Add appends a new DICompanyClass to Items and returns
 * it, and the four-argument overload also fills in its fields.
 */
using Cyvevia.Utils.Exchange.Interfaces;
using Cyvevia.Utils.Exchange.CoClasses;

namespace Cyvevia.Utils.Exchange.Modules
{
	internal class DICompaniesClass : ExchangeCompaniesClass
	{
		public DICompanyClass Add()
		{
			DICompanyClass NewCompany = new DICompanyClass();
			Items.Add(NewCompany);
			return NewCompany;
		}

		public DICompanyClass Add(string CompanyNo, string OrgNo, string Name, string Klientdisk)
		{
			// Reuses the parameterless Add, so the company is already in Items before its fields
			// are set.
			DICompanyClass NewCompany = Add();
			NewCompany.CompanyNo = CompanyNo;
			NewCompany.OrgNo = OrgNo;
			NewCompany.Name = Name;
			NewCompany.ClientDisk = Klientdisk;
			return NewCompany;
		}
	}
}
