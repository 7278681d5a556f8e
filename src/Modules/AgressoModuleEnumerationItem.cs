/*
 * Describes the accounting-database import module: its fixed name and description, a factory that
 * returns AgressoModuleClass, and its parameters. The parameters add a database name and an
 * amount-field drop-down to the SQL Server set built by the base class. The drop-down shows
 * display texts, and AmountFieldTextToName maps the chosen text back to the column name that the
 * module's queries use.
 */
using System;

using Cyvevia.Utils.Exchange.CoClasses;
using Cyvevia.Utils.Exchange.Interfaces;

namespace Cyvevia.Utils.Exchange.Modules
{
	/// <summary>
	/// Enumerasjonselement for Agresso.
	/// </summary>
	public class AgressoModuleEnumerationItem : SqlServerEnumerationItemClass
	{
		/// <summary>
		/// Returnerer navn for grensesnittet. Dette kan ikke endres.
		/// </summary>
		public override string Name
		{
			get { return "Agresso Økonomisystem"; }
		}

		/// <summary>
		/// Returnerer beskrivelse for grensesnittet. Dette kan ikke endres.
		/// </summary>
		public override string Description
		{
			get { return "Importerer saldobalanse og transaksjoner direkte fra Agresso Økonomisystem."; }
		}

		/// <summary>
		/// Returnerer NXEM grensesnittet i form av et IExchangeServerModule objekt.
		/// </summary>
		/// <returns></returns>
		public override IExchangeServerModule GetServerModule()
		{
			return new AgressoModuleClass();
		}

		public override IExchangeServerModuleParameters GetServerModuleParameters()
		{
			// The collection is built once and cached, so later calls return the same parameters
			// with the same handler attached.
			if (Parameters == null)
			{
				base.GetServerModuleParameters();
				Parameters.Add(
						"Database",
						"Database",
						"Angi databasenavn",
						false,
						120
					);

				IExchangeServerModuleParameter Parameter = Parameters.Add(
						"AmountField",
						"Beløpsfelt",
						"",
						false,
						true,
						ParameterType.DropDown,
						0
					);
				Parameter.OnGetDropDownItems += new GetDropDownItemsEventHandler(AmountFieldGetDropDownItems);
			}

			return Parameters;
		}

		/// <summary>
		/// The two arrays are parallel: a text and a name at the same index belong together, so
		/// both must keep the same length and order.
		/// </summary>
		private static string[] AmountFieldNames = new string[] { "amount", "value_2", "value_3" };

		private static string[] AmountFieldTexts = new string[] { "Beløp (standard)", "Beløp 3", "Beløp 4" };

		public static string AmountFieldTextToName(string Text)
		{
			for (int i = 0; i < AmountFieldTexts.Length; i++)
				if (AmountFieldTexts[i] == Text)
					return AmountFieldNames[i];

			// Unknown or empty text falls back to the first column. For example, "" gives amount,
			// while "Beløp 3" gives value_2.
			return AmountFieldNames[0];
		}

		private string AmountFieldGetDropDownItems(object sender)
		{
			// The items are returned as one string with CRLF between the entries.
			return string.Join("\r\n", AmountFieldTexts);
		}

		public override bool AvailableInLanguage(string Language)
		{
			// Only an exact, case-sensitive "NO" matches, and a null Language throws.
			return Language.Equals("NO");
		}
	}
}
