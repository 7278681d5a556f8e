/*
 * Holds an account's number, name and type. The static test below counts an account as a balance
 * account when its number starts with the digit 1 or 2.
 */
using System;

using Cyvevia.Utils.Exchange.Interfaces;

namespace Cyvevia.Utils.Exchange.CoClasses
{
	/// <summary>
	/// Klasse som holder rede på en konto og kontoopplysninger.
	/// </summary>
	public class ExchangeAccountClass : IExchangeAccount
	{
		#region Public computed fields
		public static bool IsBalanceAccount(string AccountNo)
		{
			// An empty number returns false and a null one throws. For example, "1920" and "2400"
			// are balance accounts, while "3000" is not.
			return
					(AccountNo.StartsWith("1")) ||
					(AccountNo.StartsWith("2"));
		}
		#endregion Public computed fields

		#region Public fields

		public string AccountNo { get; set; }

		public string Name { get; set; }

		public ExchangeAccountType AccountType { get; set; }

		#endregion Public fields
	}
}
