using Cyvevia.Utils.Exchange.Interfaces;
using Cyvevia.Utils.Exchange.CoClasses;

namespace Cyvevia.Utils.Exchange.Modules
{
	/// <summary>
	/// Exposes a DI-Regnskap company as an Exchange company
	/// </summary>
	public class DICompanyClass : ExchangeCompanyClass
	{
		/// <summary>
		/// Filename of DI-Regnskap client
		/// </summary>
		public string ClientDisk { get; set; }


	}
}
