/*
 * Describes one available module: its name, description, ModuleType and AvailableDetails flags, a
 * FileExtentions string, and methods that return a server module, that module's parameter list, or
 * a file module.
 */
using System;
using System.Runtime.InteropServices;

namespace Cyvevia.Utils.Exchange.Interfaces
{
    [ComVisible(true), Guid("6BAA56E3-A3F6-4BB7-B691-C37349FB2B01")]
    public interface IExchangeModuleEnumerationItem
    {
        string Name { get; }
        string Description { get; }
        ModuleType ModuleType { get; }
        AvailableDetails AvailableDetails { get; }
        IExchangeServerModule GetServerModule();
        IExchangeServerModuleParameters GetServerModuleParameters();
        IExchangeFileModule GetFileModule();
        string FileExtentions { get; }
    }
}
