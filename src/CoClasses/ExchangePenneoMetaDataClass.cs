using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace Cyvevia.Utils.Exchange.CoClasses
{
	/// <summary>
	/// The metadata of a case file: keys and values in the order they were added, kept on the
	/// signing service as one text (a JSON object) in the case file's MetaData.
	/// </summary>
	public class ExchangePenneoMetaDataClass : Dictionary<string, string>, Interfaces.IExchangePenneoMetaData
	{
		public ExchangePenneoMetaDataClass()
		{
		}

		public ExchangePenneoMetaDataClass(ExchangePenneoMetaDataClass MetaData) : base(MetaData)
		{
		}

		/// <summary>
		/// Reads the text that ToString gives.
		/// </summary>
		public ExchangePenneoMetaDataClass(string MetaData) : base(JsonConvert.DeserializeObject<Dictionary<string, string>>(MetaData))
		{
		}

		/// <summary>
		/// The key at a position, in the order the keys were added.
		/// </summary>
		public string KeyName(int Index)
		{
			return Keys.ElementAt(Index);
		}

		public override string ToString()
		{
			return JsonConvert.SerializeObject(this);
		}
	}
}
