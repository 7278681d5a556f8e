/*
 * Company collection whose entries also hold the database name and schema for each company's data,
 * in addition to the number, organization number and name kept by the shared company class.
 */
using Cyvevia.Utils.Exchange.CoClasses;
using Cyvevia.Utils.Exchange.Interfaces;

namespace Cyvevia.Utils.Exchange.Modules
{
	internal class VismaExchangeCompaniesClass : ExchangeCompaniesClass
	{
		/// <summary>
		/// Both Add methods return the module's own company type, so callers can set DbName and
		/// DbSchema without a cast.
		/// </summary>
		public VismaExchangeCompanyClass Add()
		{
			VismaExchangeCompanyClass company = new VismaExchangeCompanyClass();
			Items.Add(company);
			return company;
		}

		public VismaExchangeCompanyClass Add(string CompanyNo, string OrgNo, string Name, string DbName, string DbSchema)
		{
			VismaExchangeCompanyClass company = Add();
			company.CompanyNo = CompanyNo;
			company.OrgNo = OrgNo;
			company.Name = Name;
			company.DbName = DbName;
			company.DbSchema = DbSchema;
			return company;
		}
	}

	internal class VismaExchangeCompanyClass : ExchangeCompanyClass
	{
		public string DbName { get; set; }

		public string DbSchema { get; set; }
	}
}
