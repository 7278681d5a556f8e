/*
 * The collections and plain value classes for a company's addresses and contacts. Each collection
 * creates a new item in Add, appends it and returns it, so the caller fills it in afterwards. A
 * contact holds its contact person as a sub-object that is created together with the contact.
 */
using System.Collections;
using System.Collections.Generic;
using Cyvevia.Utils.Exchange.Interfaces;

namespace Cyvevia.Utils.Exchange.CoClasses
{
	/// <summary>
	/// Selskapets adresser.
	/// </summary>
	public class ExchangeCompanyAddressesClass : IExchangeCompanyAddresses, IEnumerable
	{
		public List<IExchangeCompanyAddress> Items = new List<IExchangeCompanyAddress>();

		public IExchangeCompanyAddress Add()
		{
			ExchangeCompanyAddressClass Address = new ExchangeCompanyAddressClass();
			Items.Add(Address);
			return Address;
		}

		public int Count { get { return Items.Count; } }

		public IExchangeCompanyAddress this[int Index] { get { return Items[Index]; } }

		public IEnumerator GetEnumerator()
		{
			return Items.GetEnumerator();
		}
	}

	/// <summary>
	/// A plain value holder. AddressType tells what kind of address it is, for example
	/// StreetAddress.
	/// </summary>
	public class ExchangeCompanyAddressClass : IExchangeCompanyAddress
	{
		public string StreetName { get; set; }
		public string Number { get; set; }
		public string AdditionalAddressDetail { get; set; }
		public string City { get; set; }
		public string PostalCode { get; set; }
		public string Region { get; set; }
		public string Country { get; set; }
		public ExchangeCompanyAddressType AddressType { get; set; }
	}

	/// <summary>
	/// Selskapets kontaktopplysninger.
	/// </summary>
	public class ExchangeCompanyContactsClass : IExchangeCompanyContacts, IEnumerable
	{
		public List<IExchangeCompanyContact> Items = new List<IExchangeCompanyContact>();

		public IExchangeCompanyContact Add()
		{
			ExchangeCompanyContactClass Contact = new ExchangeCompanyContactClass();
			Items.Add(Contact);
			return Contact;
		}

		public int Count { get { return Items.Count; } }

		public IExchangeCompanyContact this[int Index] { get { return Items[Index]; } }

		public IEnumerator GetEnumerator()
		{
			return Items.GetEnumerator();
		}
	}

	/// <summary>
	/// The contact person is created with the contact and is never null.
	/// </summary>
	public class ExchangeCompanyContactClass : IExchangeCompanyContact
	{
		/// <summary>
		/// Created with the contact, and exposed through a getter only. Callers set the person's
		/// names through ContactPerson directly, as in ContactPerson.FirstName = ….
		/// </summary>
		private IExchangeCompanyContactPerson FContactPerson = new ExchangeCompanyContactPersonClass();
		public IExchangeCompanyContactPerson ContactPerson { get { return FContactPerson; } }
		public string Telephone { get; set; }
		public string Fax { get; set; }
		public string Email { get; set; }
		public string Website { get; set; }
		public string MobilePhone { get; set; }
	}

	public class ExchangeCompanyContactPersonClass : IExchangeCompanyContactPerson
	{
		public string FirstName { get; set; }
		public string LastName { get; set; }
		public string LastNamePrefix { get; set; }
		public string BirthName { get; set; }
		public string FullName { get; set; }
		public string Initials { get; set; }
		public string Salutation { get; set; }
		public string OtherTitles { get; set; }
	}
}
