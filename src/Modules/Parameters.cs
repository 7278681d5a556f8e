using System;
using System.Data.Common;

namespace Cyvevia.Utils.Exchange.Modules
{
	/// <summary>
	/// Modulparametrene slik vertsprogrammet sender dem: Name=Value par skilt med semikolon, for
	/// eksempel "Username=ola;Password=\"a;b\"". En verdi med semikolon, likhetstegn eller
	/// anførselstegn settes i anførselstegn (doble "" inni). Navnene skiller ikke på store og små
	/// bokstaver.
	/// </summary>
	public class Parameters
	{
		private DbConnectionStringBuilder Values = new DbConnectionStringBuilder();

		/// <summary>
		/// Reads the parameter string; unless Append is set, earlier values are dropped first.
		/// </summary>
		public void FromString(string Text, bool Append = false)
		{
			DbConnectionStringBuilder NewValues = new DbConnectionStringBuilder();
			NewValues.ConnectionString = Text ?? "";
			if (!Append)
				Values.Clear();
			foreach (string Key in NewValues.Keys)
				Values[Key] = NewValues[Key];
		}

		/// <summary>
		/// The value of the parameter, or an empty string when it is not given.
		/// </summary>
		public string this[string Name]
		{
			get { return GetString(Name, ""); }
			set { Values[Name] = value; }
		}

		/// <summary>
		/// The value of the parameter, or Default when it is missing or empty.
		/// </summary>
		public string GetString(string Name, string Default = "")
		{
			object Value;
			if (Values.TryGetValue(Name, out Value) && !string.IsNullOrEmpty(Convert.ToString(Value)))
				return Convert.ToString(Value);
			return Default;
		}

		public int GetInt(string Name, int Default = 0)
		{
			int Value;
			return int.TryParse(GetString(Name), out Value) ? Value : Default;
		}

		/// <summary>
		/// True, 1, yes and ja count as true, false, 0, no and nei as false.
		/// </summary>
		public bool GetBool(string Name, bool Default = false)
		{
			switch (GetString(Name).ToLowerInvariant())
			{
				case "true": case "1": case "yes": case "ja": return true;
				case "false": case "0": case "no": case "nei": return false;
				default: return Default;
			}
		}
	}
}
