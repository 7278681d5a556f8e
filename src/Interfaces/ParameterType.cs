/*
 * Input kind of a server module parameter, from plain text through number, password and checkbox
 * to the two drop-down variants.
 */
using System;
using System.Runtime.InteropServices;

namespace Cyvevia.Utils.Exchange.Interfaces
{
    [ComVisible(true), Guid("0AB1CFBA-17D6-452F-BB9D-F65D55F3ACA8")]
    public enum ParameterType : int
    {
        Text = 0,
        Number = 1,
        Password = 2,
        Checkbox = 3,
        DropDown = 4,
        DropDownList = 5
    }
}
