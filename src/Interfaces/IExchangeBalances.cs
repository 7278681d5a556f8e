namespace Cyvevia.Utils.Exchange.Interfaces

{
    /// <summary>
    /// Balancecollection
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("3238E99D-3133-440F-870C-F493664108DF")]
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public interface IExchangeBalances
    {
        /// <summary>
        /// Add balance
        /// </summary>
        /// <returns></returns>
        IExchangeBalance Add();
        /// <summary>
        /// Number of balances
        /// </summary>
        int Count { get; }
        /// <summary>
        /// Get balance with index
        /// </summary>
        /// <param name="Index"></param>
        /// <returns></returns>
        IExchangeBalance this[int Index] { get; }
    }
}
