/*
 * Builds a COM-visible list of modules once, at construction, by reflecting over the executing
 * assembly, filtering by the current language and sorting by name; callers then read it by count
 * and index.
 */
using Cyvevia.Utils.Exchange.Interfaces;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Cyvevia.Utils.Exchange.CoClasses
{
  [Guid("8D7FB656-8619-41C9-91FD-537C2CA93D55")]
  [ComVisible(true)]
  [ClassInterface(ClassInterfaceType.None)]
  public class ExchangeModuleEnumeratorClass : IExchangeModuleEnumerator
  {
    private List<IExchangeModuleEnumerationItem> FModules = new List<IExchangeModuleEnumerationItem>();

    public ExchangeModuleEnumeratorClass()
    {
      // Find all the modules in this assembly
      foreach(Type oType in Assembly.GetExecutingAssembly().GetTypes())
      {
        // Every type exposing the item interface counts as a module except the class named
        // ExchangeModuleEnumerationItemClass; each is created through its public parameterless
        // constructor.
        if(oType.GetInterface("IExchangeModuleEnumerationItem")!=null && !oType.Name.Equals("ExchangeModuleEnumerationItemClass"))
        {
          ExchangeModuleEnumerationItemClass oModule=Activator.CreateInstance(oType) as ExchangeModuleEnumerationItemClass;
            
          if(oModule.AvailableInLanguage(TextManager.Language))
          {
            FModules.Add(oModule);
          }
        }
      }

      // Sort them into aplhabetical name order
      FModules.Sort(delegate(IExchangeModuleEnumerationItem s1, IExchangeModuleEnumerationItem s2)
      {
        return s1.Name.CompareTo(s2.Name);
      });
    }

    public int ModuleCount
    {
      get
      {
        return FModules.Count;
      }
    }

    public IExchangeModuleEnumerationItem GetModule(int Index)
    {
      // Index is zero-based and must be below ModuleCount, otherwise the list throws
      // ArgumentOutOfRangeException.
      return FModules[Index];
    }
  }
}
