using System;
using Cyvevia.Utils.Exchange.CoClasses;
using Cyvevia.Utils.Exchange.Interfaces;

namespace Cyvevia.Utils.Exchange.Modules
{
	/// <summary>
	/// Klasse for selskapsinfo i 24 sevenOffice regnskapsmodul.
	/// </summary>
	public class TwentyFourSevenOfficeCompanyClass : ExchangeCompanyClass
	{
		/// <summary>
		/// Selskapets Guid-id
		/// </summary>
		public Guid Id { get; set; }
	}

	/// <summary>
	/// Kolleksjon av selskaper i 24 sevenOffice regnskapsmodul.
	/// </summary>
	public class TwentyFourSevenOfficeCompaniesClass :
		ExchangeCompaniesClass
	{
		/// <summary>
		/// Legger til et nytt, tomt selskap i kolleksjonen.
		/// </summary>
		/// <returns></returns>
		public TwentyFourSevenOfficeCompanyClass Add()
		{
			// The new company is appended to Items before it is returned, so callers fill in
			// fields on an object the collection already holds.
			TwentyFourSevenOfficeCompanyClass TwentyFourSevenOfficeCompany = new TwentyFourSevenOfficeCompanyClass();
			this.Items.Add(TwentyFourSevenOfficeCompany);
			return TwentyFourSevenOfficeCompany;
		}

		/// <summary>
		/// Legger til et nytt selskap i kolleksjonen.
		/// </summary>
		/// <param name="Id"></param>
		/// <param name="CompanyNo"></param>
		/// <param name="OrgNo"></param>
		/// <param name="Name"></param>
		/// <returns></returns>
		public TwentyFourSevenOfficeCompanyClass Add(Guid Id, string CompanyNo, string OrgNo, string Name)
		{
			// Delegates to the parameterless Add so the item is registered first; the four values
			// are then set on that same instance.
			TwentyFourSevenOfficeCompanyClass TwentyFourSevenOfficeCompany = Add();
			TwentyFourSevenOfficeCompany.Id = Id;
			TwentyFourSevenOfficeCompany.CompanyNo = CompanyNo;
			TwentyFourSevenOfficeCompany.OrgNo = OrgNo;
			TwentyFourSevenOfficeCompany.Name = Name;
			return TwentyFourSevenOfficeCompany;
		}
	}
}
