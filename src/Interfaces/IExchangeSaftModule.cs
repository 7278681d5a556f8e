using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Cryptography;

namespace Cyvevia.Utils.Exchange.Interfaces
{
    /// <summary>
    /// SAF-T file interface
    /// </summary>
    [ComVisible(true)]
    [Guid("03E67CF5-16C3-4AE5-A41B-660E74C45D97")]
    public interface IExchangeSaftModule
    {
        /// <summary>
        /// Reads the file header from the file
        /// </summary>
        /// <returns></returns>
        IExchangeSaftHeader ReadHeader();
    }
}
