/*
 * Describes one setting a server module asks for: caption, hint, width, required and advanced
 * flags, and a ParameterType. GetDropDownItems returns the choices as one string, and the
 * OnGetDropDownItems event uses a handler that also returns a string.
 */
using System;
using System.Runtime.InteropServices;

namespace Cyvevia.Utils.Exchange.Interfaces
{
    [ComVisible(true), Guid("59B39CBE-2122-4BBA-8FCD-C4381E88B15E")]
    public interface IExchangeServerModuleParameter
    {
        event GetDropDownItemsEventHandler OnGetDropDownItems;

        String GetDropDownItems();

        Boolean Advanced { get; set; }
        String Caption { get; set; }
        String Hint { get; set; }
        String Name { get; set; }
        Boolean Required { get; set; }
        ParameterType Type { get; set; }
        Int32 Width { get; set; }
    }

    /// <summary>
    /// Handlers return a string rather than void, so when several are attached, invoking the
    /// delegate directly yields only the last handler's result.
    /// </summary>
    public delegate String GetDropDownItemsEventHandler(object sender);
}
