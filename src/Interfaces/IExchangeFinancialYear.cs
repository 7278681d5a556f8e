using System;
namespace Cyvevia.Utils.Exchange.Interfaces
{
    /// <summary>
    /// Financial year class
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("4F5C18AF-7D72-4623-8E68-E80382811064")]
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public interface IExchangeFinancialYear
    {
        /// <summary>
        /// Financial year
        /// </summary>
        int Year { get; set; }
        /// <summary>
        /// First day of the financial year
        /// </summary>
        DateTime StartDate { get; set; }
        /// <summary>
        /// Last day of the financial year
        /// </summary>
        DateTime EndDate { get; set; }
    }
}
