namespace Cyvevia.Utils.Exchange.Interfaces
{
    /// <summary>
    /// Company data
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("60B5CC91-6901-4019-8A88-0043D5F0CB5C")]
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public interface IExchangeCompany
    {
        /// <summary>
        /// Company number
        /// </summary>
        string CompanyNo { get; set; }
        /// <summary>
        /// Organisation number
        /// </summary>
        string OrgNo { get; set; }
        /// <summary>
        /// Company name
        /// </summary>
        string Name { get; set; }
        /// <summary>
        /// Addresses of the company
        /// </summary>
        IExchangeCompanyAddresses Addresses { get; }
        /// <summary>
        /// Contacts of the company
        /// </summary>
        IExchangeCompanyContacts Contacts { get; }
    }
}
