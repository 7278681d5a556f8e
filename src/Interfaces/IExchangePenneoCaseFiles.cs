using Penneo.Objects;
using System.Runtime.InteropServices;

namespace Cyvevia.Utils.Exchange.Interfaces
{
    /// <summary>
    /// Exchange penneo case file list
    /// </summary>
    [ComVisible(true)]
    [Guid("A207D910-331F-4781-A8DE-11A30C50DFF6")]
    public interface IExchangePenneoCaseFiles
    {
        /// <summary>
        /// Number of case files
        /// </summary>
        int Count { get; }

        /// <summary>
        /// Gets the case file at an index
        /// </summary>
        /// <param name="Index"></param>
        /// <returns></returns>
        IExchangePenneoCaseFile this[int Index] { get; }
    }
}
