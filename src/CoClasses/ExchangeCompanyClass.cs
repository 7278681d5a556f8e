/*
 * Plain company record with number, organisation number and name; its address and contact
 * collections are created with each instance and exposed read-only, so callers fill them in place.
 */
namespace Cyvevia.Utils.Exchange.CoClasses
{
	public class ExchangeCompanyClass : Interfaces.IExchangeCompany
	{
		public string CompanyNo { get; set; }
		public string OrgNo { get; set; }
		public string Name { get; set; }
		
		private Interfaces.IExchangeCompanyAddresses FAddresses = new ExchangeCompanyAddressesClass();
		public Interfaces.IExchangeCompanyAddresses Addresses { get { return FAddresses; } }
		
		private Interfaces.IExchangeCompanyContacts FContacts = new ExchangeCompanyContactsClass();
		public Interfaces.IExchangeCompanyContacts Contacts { get { return FContacts; } }
	}
}
