/*
 * Builds the parameter list in one private list that Count and the indexer read by position. All
 * four Add overloads end in the seven-argument one, which fills a new parameter, appends it and
 * returns it; the shorter overloads set Advanced to false and Type to Text when those are left
 * out.
 */
using System.Collections.Generic;
using Cyvevia.Utils.Exchange.Interfaces;

namespace Cyvevia.Utils.Exchange.CoClasses
{
	/// <summary>
	/// Parameterlisten en modul viser vertsprogrammet, i den rekkefølgen de legges til.
	/// </summary>
	public class ExchangeServerModuleParametersClass : IExchangeServerModuleParameters
	{
		private List<IExchangeServerModuleParameter> Items = new List<IExchangeServerModuleParameter>();

		public int Count { get { return Items.Count; } }

		/// <summary>
		/// Index runs from 0 to Count - 1; any other value makes the List indexer throw.
		/// </summary>
		public IExchangeServerModuleParameter this[int Index] { get { return Items[Index]; } }

		/// <summary>
		/// Names are not checked here, so adding the same Name twice gives two entries.
		/// </summary>
		public IExchangeServerModuleParameter Add(string Name, string Caption, string Hint, bool Required, bool Advanced, ParameterType Type, int Width)
		{
			ExchangeServerModuleParameterClass Parameter = new ExchangeServerModuleParameterClass();
			Parameter.Name = Name;
			Parameter.Caption = Caption;
			Parameter.Hint = Hint;
			Parameter.Required = Required;
			Parameter.Advanced = Advanced;
			Parameter.Type = Type;
			Parameter.Width = Width;
			Items.Add(Parameter);
			return Parameter;
		}

		public IExchangeServerModuleParameter Add(string Name, string Caption, string Hint, bool Required, ParameterType Type, int Width)
		{
			return Add(Name, Caption, Hint, Required, false, Type, Width);
		}

		public IExchangeServerModuleParameter Add(string Name, string Caption, string Hint, bool Required, bool Advanced, int Width)
		{
			return Add(Name, Caption, Hint, Required, Advanced, ParameterType.Text, Width);
		}

		public IExchangeServerModuleParameter Add(string Name, string Caption, string Hint, bool Required, int Width)
		{
			return Add(Name, Caption, Hint, Required, false, ParameterType.Text, Width);
		}
	}
}
