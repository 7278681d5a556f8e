/*
 * Combinable flags for which company details a module can supply; CompanyNo with Name gives 3.
 */
using System;
using System.Runtime.InteropServices;

namespace Cyvevia.Utils.Exchange.Interfaces
{
    [Flags, ComVisible(true), Guid("B7EC9D84-80DD-4D19-98FF-EED72EB656F1")]
    public enum AvailableDetails
    {
        CompanyNo = 1,
        Name = 2,
        OrgNo = 4
    }
}
