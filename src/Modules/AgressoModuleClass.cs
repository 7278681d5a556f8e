/*
 * Reads companies, fiscal years, general-ledger accounts, balances, journal lines and dimension
 * values from a SQL Server database through the base class's command helpers. Connect stores the
 * database name and the amount column chosen by the AmountField parameter, then switches the
 * connection to that database. Every query except the one in ReadCompanies filters on
 * ActiveCompany.CompanyNo, so a company must be active before those calls. Text values are placed
 * in SQL literals after SqlText doubles their quotes. The amount column name always comes from the
 * fixed list in AgressoModuleEnumerationItem.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.Common;

using Cyvevia.Utils.Exchange.Classes;
using Cyvevia.Utils.Exchange.Modules.Classes;
using Cyvevia.Utils.Exchange.CoClasses;
using Cyvevia.Utils.Exchange.Interfaces;

namespace Cyvevia.Utils.Exchange.Modules
{
	/// <summary>
	/// Klasse for grensesnittet mot Agresso Økonomisystem.
	/// </summary>
	public class AgressoModuleClass : SqlServerModuleClass
	{
		private string Database = "";

		/// <summary>
		/// Stays empty until Connect sets it, so ReadBalances and ReadJournals depend on Connect
		/// having run first.
		/// </summary>
		private string AmountFieldName = "";

		ExchangeAccountsClass Accounts;

		/// <summary>
		/// Doubles single quotes so the value can sit inside a quoted SQL literal. For example,
		/// ab'c becomes ab''c, and null becomes an empty string.
		/// </summary>
		private static string SqlText(string Value)
		{
			return Value == null ? "" : Value.Replace("'", "''");
		}

		public override void Connect(string Parameters)
		{
			base.Connect(Parameters);
			Database = this.Parameters.GetString("Database", "Agresso");
			AmountFieldName = AgressoModuleEnumerationItem.AmountFieldTextToName(this.Parameters.GetString("AmountField", ""));

			// Closing brackets are doubled so the name stays inside the bracketed identifier; for
			// example, a]b becomes [a]]b]. Later queries use unqualified table names, so they rely
			// on this switch.
			DbCommand Command = CreateCommand("USE [" + (Database ?? "").Replace("]", "]]") + "]", 30);
			Command.ExecuteNonQuery();
		}

		public override IExchangeCompanies ReadCompanies()
		{
			ExchangeCompaniesClass Companies = new ExchangeCompaniesClass();
			string SQL =
				"SELECT client, comp_reg_no, client_name " +
				"FROM acrclient " +
				"ORDER BY client";
			// The second column is trimmed, while the company number and the name are passed on as
			// read.
			using (DbCommand Command = CreateCommand(SQL, 30))
			using (DbDataReader Reader = Command.ExecuteReader())
				while (Reader.Read())
					Companies.Add(
							GetStr(Reader, 0),
							GetStr(Reader, 1).Trim(),
							GetStr(Reader, 2)
						);
			return Companies;
		}

		public override IExchangeFinancialYears ReadFinancialYears()
		{
			ExchangeFinancialYearsClass FinancialYears = new ExchangeFinancialYearsClass();
			// Lists each fiscal year that has at least one transaction for the active company,
			// newest first.
			string SQL =
				"SELECT DISTINCT fiscal_year " +
				"FROM agltransact " +
				"WHERE client = '" + SqlText(ActiveCompany.CompanyNo) + "' " +
				"ORDER BY fiscal_year DESC";
			using (DbCommand Command = CreateCommand(SQL, 30))
			using (DbDataReader Reader = Command.ExecuteReader())
				while (Reader.Read())
					FinancialYears.Add(
						GetInt(Reader, 0)
					);
			return FinancialYears;
		}

		public override IExchangeAccounts ReadAccounts()
		{
			base.ReadAccounts();
			Accounts = new ExchangeAccountsClass();
			// Only accounts of type GL for the active company are listed, ordered by account
			// number.
			string SQL =
				"SELECT account, description, account_type " +
				"FROM aglaccounts " +
				"WHERE account_type = 'GL' " +
					"AND client = '" + SqlText(ActiveCompany.CompanyNo) + "' " +
				"ORDER BY account";
			using (DbCommand Command = CreateCommand(SQL, 30))
			using (DbDataReader Reader = Command.ExecuteReader())
				while (Reader.Read())
					Accounts.Add(
							GetStr(Reader, 0),
							GetStr(Reader, 1)
						);
			return Accounts;
		}

		public override IExchangeBalances ReadBalances(
				IExchangeFinancialYear FinancialYear
			)
		{
			ExchangeBalancesClass Balances = new ExchangeBalancesClass();
			// The first pass sums all transactions in fiscal years before the chosen one. Each sum
			// becomes an opening balance with a closing balance of zero.
			string SQL =
				"SELECT account, SUM(" + AmountFieldName + ") " +
					"FROM agltransact " +
					"WHERE fiscal_year < '" + FinancialYear.Year + "' " +
					"AND client = '" + SqlText(ActiveCompany.CompanyNo) + "' " +
				"GROUP BY account " +
				"ORDER BY account";
			using (DbCommand Command = CreateCommand(SQL, 30))
			{
				using (DbDataReader Reader = Command.ExecuteReader())
					while (Reader.Read())
						Balances.Add(
								GetStr(Reader, 0),
								FinancialYear.Year,
								GetDouble(Reader, 1),
								0
							);

				// The second pass sums up to and including the chosen year. Each row updates the
				// balance already found for its account, or adds one with opening zero when the
				// account had no earlier transactions. For example, 500 before the year and 200
				// during it give opening 500 and closing 700.
				SQL =
					"SELECT account, SUM(" + AmountFieldName + ") " +
						"FROM agltransact " +
						"WHERE fiscal_year <= '" + FinancialYear.Year + "' " +
						"AND client = '" + SqlText(ActiveCompany.CompanyNo) + "' " +
					"GROUP BY account " +
					"ORDER BY account";
				// The same command is reused with new text. The first reader is disposed before
				// this second one opens.
				Command.CommandText = SQL;

				using (DbDataReader Reader = Command.ExecuteReader())
					while (Reader.Read())
					{
						string AccountNo = GetStr(Reader, 0);
						IExchangeBalance Balance = Balances.Find(FinancialYear.Year, AccountNo);
						if (Balance == null)
							Balance = Balances.Add(
									AccountNo,
									FinancialYear.Year,
									0,
									GetDouble(Reader, 1)
								);
						else
							Balance.ClosingBalance = GetDouble(Reader, 1);
					}
			}

			return Balances;
		}

		public override IExchangeJournals ReadJournals(
						IExchangeFinancialYear FinancialYear
					)
		{
			ExchangeJournalsClass Journals = new ExchangeJournalsClass();
			// Subtracting Year*100 leaves the period number when period holds the year times 100
			// plus the period. For example, 202403 in 2024 gives 202403 - 202400 = 3.
			string SQL =
				"SELECT voucher_no, voucher_date, account, " +
				AmountFieldName + ", description, " +
				"(period - " + (FinancialYear.Year * 100) + ") as period";
			// Appends seven pairs of columns, att_1_id with dim_1 through att_7_id with dim_7,
			// after the six fixed columns.
			for (int Attribute = 1; Attribute <= 7; Attribute++)
				SQL = SQL + ", att_" + Attribute + "_id, dim_" + Attribute;
			SQL += " FROM agltransact " +
				"WHERE client = '" + SqlText(ActiveCompany.CompanyNo) + "' " +
					"AND fiscal_year = '" + FinancialYear.Year + "' " +
				"ORDER BY voucher_no, period, voucher_date";

			using (DbCommand Command = CreateCommand(SQL, 30))
			using (DbDataReader Reader = Command.ExecuteReader())
				while (Reader.Read())
				{
					// The voucher number passes through Convert.ToInt32 before it becomes text, so
					// a value that is not numeric throws. Column 5 is the computed period.
					ExchangeLedgerEntryClass Ledger = Journals.AddLedger(
							Convert.ToInt32(Reader[0]).ToString(),
							FinancialYear.Year,
							GetInt(Reader, 5),
							GetDate(Reader, 1),
							GetStr(Reader, 2),
							GetDouble(Reader, 3),
							GetStr(Reader, 4)
						) as ExchangeLedgerEntryClass;
					for (int Attribute = 1; Attribute <= 7; Attribute++)
					{
						// A negative index from FieldByName skips that attribute pair.
						int AttributeId = FieldByName(Reader, "att_" + Attribute + "_id", false);
						if (AttributeId >= 0)
						{
							string ObjectTypeId = Reader.GetValue(AttributeId).ToString();
							// An empty or "0" attribute id marks the slot as unused. Only a used
							// slot with a non-empty dimension value is attached to the ledger
							// line, as an object type and an object id.
							if (!string.IsNullOrEmpty(ObjectTypeId) && !ObjectTypeId.Equals("0"))
							{
								int ObjectId = FieldByName(Reader, "dim_" + Attribute, false);
								if (ObjectId >= 0)
								{
									string ObjectIdVal = Reader.GetValue(ObjectId).ToString();
									if (!string.IsNullOrEmpty(ObjectIdVal))
										Ledger.Add(ObjectTypeId, ObjectIdVal);
								}
							}
						}
					}
				}
			return Journals;
		}

		public override IExchangeObjectsCollection ReadObjects()
		{
			ExchangeObjectsCollectionClass Objects = new ExchangeObjectsCollectionClass();
			string Attributes = GetAttributes();
			// Transactions that use no attributes leave no dimension types to list.
			if (Attributes.Length == 0)
				return Objects;
			// Dimension types are limited to the attribute ids found in transactions and are
			// ordered by name. For each type, a second command loads its values while the outer
			// reader is still open.
			string SQL =
				"SELECT attribute_id, att_name FROM agldimension " +
				"WHERE client ='" + SqlText(ActiveCompany.CompanyNo) + "' " +
				"AND attribute_id IN (" + Attributes + ")" +
				"ORDER BY att_name";

			using (DbCommand CommandObjectType = CreateCommand(SQL, 30))
			using (DbDataReader ReaderObjectType = CommandObjectType.ExecuteReader())
				while (ReaderObjectType.Read())
				{
					ExchangeObjectsClass ExchangeObjects =
						Objects.Add(
								GetStr(ReaderObjectType, 0),
								GetStr(ReaderObjectType, 1)
							) as ExchangeObjectsClass;

					string SQLObjectType =
							"SELECT dim_value, description FROM agldimvalue " +
							"WHERE client ='" + SqlText(ActiveCompany.CompanyNo) + "' " +
							"AND attribute_id = '" + SqlText(GetStr(ReaderObjectType, 0)) + "' " +
							"ORDER BY dim_value";

					using (DbCommand CommandObject = CreateCommand(SQLObjectType, 30))
					using (DbDataReader ReaderObject = CommandObject.ExecuteReader())
						while (ReaderObject.Read())
							ExchangeObjects.Add(
									GetStr(ReaderObject, 0),
									GetStr(ReaderObject, 1)
								);
				}

			return Objects;
		}

		/// <summary>
		/// Builds one UNION of seven SELECT DISTINCT queries, one per att_N_id column, so an id
		/// used in several slots appears once. The ids are quoted for an IN list: A1 and B2 give
		/// 'A1', 'B2', and no ids give an empty string.
		/// </summary>
		private string GetAttributes()
		{
			List<string> Ids = new List<string>();
			string sql = "";
			for (int i = 1; i <= 7; i++)
			{
				sql += "SELECT DISTINCT att_" + i + "_id FROM agltransact ";
				sql += "WHERE client='" + SqlText(ActiveCompany.CompanyNo) + "' ";
				sql += "AND att_" + i + "_id <> ''";
				if (i < 7)
					sql += " UNION ";
			}
			using (DbCommand Command = CreateCommand(sql, 30))
			using (DbDataReader Reader = Command.ExecuteReader())
				while (Reader.Read())
					Ids.Add("'" + SqlText(GetStr(Reader, 0)) + "'");
			return string.Join(", ", Ids.ToArray());
		}
	}
}
