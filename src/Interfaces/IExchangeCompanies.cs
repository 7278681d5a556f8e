namespace Cyvevia.Utils.Exchange.Interfaces
{
    /// <summary>
    /// Company collection
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("50FE3CAE-CAA2-49A9-A308-A2C30825DD89")]
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public interface IExchangeCompanies
    {
        /// <summary>
        /// Add company
        /// </summary>
        /// <returns></returns>
        IExchangeCompany Add();
        /// <summary>
        /// Number of companies
        /// </summary>
        int Count { get; }
        /// <summary>
        /// Get company with index
        /// </summary>
        /// <param name="Index"></param>
        /// <returns></returns>
        IExchangeCompany this[int Index] { get; }
    }
}
