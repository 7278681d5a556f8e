using Cyvevia.Utils.Exchange.Interfaces;

namespace Cyvevia.Utils.Exchange.CoClasses
{
	/// <summary>
	/// Klasse som holder rede på en saldobalanse.
	/// </summary>
	public class ExchangeBalanceClass : IExchangeBalance
	{
		#region Public fields

		public string AccountNo { get; set; }

		/// <summary>
		/// Year the opening and closing balances belong to.
		/// </summary>
		public int Year { get; set; }

		/// <summary>
		/// Opening balance holds movement before Year; closing balance includes Year itself.
		/// </summary>
		public double OpeningBalance { get; set; }

		public double ClosingBalance { get; set; }

		#endregion Public fields
	}
}
