/*
 * Describes one parameter of a server module: its name, caption, hint, type and display flags,
 * with drop-down choices supplied on demand by whoever subscribes to its event.
 */
using System;
using Cyvevia.Utils.Exchange.Interfaces;

namespace Cyvevia.Utils.Exchange.CoClasses
{
  public class ExchangeServerModuleParameterClass : IExchangeServerModuleParameter
  {
    /// <summary>
    /// A new parameter is optional, visible and not advanced, with zero width; Caption, Hint and
    /// Name stay null and Type keeps its default value.
    /// </summary>
    public ExchangeServerModuleParameterClass()
    {
      Advanced=false;
      Concealed=false;
      Required=false;
      Width=0;
    }

    #region IExchangeServerModuleParameter Members

    public bool Advanced
    {
      get;
      set;
    }

    public string Caption
    {
      get;
      set;
    }

    public bool Concealed
    {
      get;
      set;
    }

    public string Hint
    {
      get;
      set;
    }

    public string Name
    {
      get;
      set;
    }

    public bool Required
    {
      get;
      set;
    }

    public ParameterType Type
    {
      get;
      set;
    }

    public int Width
    {
      get;
      set;

    }
    #endregion

    #region IExchangeServerModuleParameter Members


    /// <summary>
    /// The result comes from the handler attached to OnGetDropDownItems, which is passed this
    /// parameter; with no handler the list is empty.
    /// </summary>
    public virtual string GetDropDownItems()
    {
      // With several subscribers, only the last handler's returned string is used.
      return this.OnGetDropDownItems != null ? this.OnGetDropDownItems(this) : "";
    }

    public event GetDropDownItemsEventHandler OnGetDropDownItems;

    #endregion
  }
}
