/*
 * Reads companies, accounts, financial years, journal lines, cost-unit objects and balances from
 * SQL Server databases by building plain SQL text against fixed table names. ReadCompanies finds a
 * system database that holds an Frm table. It turns each Frm row whose number matches a database
 * named "f" plus that number into a VismaExchangeCompanyClass that carries the database and schema
 * names. The other read methods cast ActiveCompany to that class and prefix every table with its
 * bracketed database and schema through GetDatabaseName. GetCostUnits is shared by ReadJournals
 * and ReadObjects, so both see the same list of enabled cost units.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text;
using Cyvevia.Utils.Exchange.Classes;
using Cyvevia.Utils.Exchange.CoClasses;
using Cyvevia.Utils.Exchange.Exceptions;
using Cyvevia.Utils.Exchange.Interfaces;

namespace Cyvevia.Utils.Exchange.Modules
{
    public class VismaBusinessModuleClass : SqlServerModuleClass
    {
        private VismaExchangeCompaniesClass Companies;

        /// <summary>
        /// Brackets an identifier and doubles any closing bracket inside it, so "a]b" becomes
        /// "[a]]b]". Null becomes "[]".
        /// </summary>
        private static string QuoteName(string name)
        {
            return "[" + (name ?? "").Replace("]", "]]") + "]";
        }

        /// <summary>
        /// Yields "[db].[schema]" for the active company. If ActiveCompany is not a
        /// VismaExchangeCompanyClass, the cast gives null and reading DbName throws.
        /// </summary>
        private string GetDatabaseName()
        {
            VismaExchangeCompanyClass Company = this.ActiveCompany as VismaExchangeCompanyClass;
            return QuoteName(Company.DbName) + "." + QuoteName(Company.DbSchema);
        }

        /// <summary>
        /// Unlike GetDatabaseName, this returns the schema without brackets.
        /// </summary>
        private string GetSchema()
        {
            VismaExchangeCompanyClass Company = this.ActiveCompany as VismaExchangeCompanyClass;
            return Company.DbSchema;
        }

        /// <summary>
        /// Returns at the first candidate system database that yields at least one company. If no
        /// candidate does, or if a query fails outside the inner try, it throws ExchangeException
        /// with the localized not-found text.
        /// </summary>
        public override IExchangeCompanies ReadCompanies()
        {
            CheckConnection();
            Companies = new VismaExchangeCompaniesClass();

            // Without a SystemDatabase parameter, any database whose lowercased name contains
            // "vbsys" is a candidate. With the parameter, only an exact case-insensitive match is
            // a candidate.
            bool overruledDb = false;
            string systemDatabase = this.Parameters.GetString("SystemDatabase", "");
            if (string.IsNullOrEmpty(systemDatabase))
            {
                overruledDb = true;
                systemDatabase = "vbsys";
            }
            string schema = this.Parameters.GetString("Schema", "dbo");
            // Schema is stored on each company for later queries. SystemSchema only qualifies the
            // Frm table and falls back to Schema, which itself defaults to dbo.
            string systemSchema = this.Parameters.GetString("SystemSchema", schema);
            string vismaBusinessNotFound = TextManager.GetText("VismaBusinessNotFound");
            List<string> databases = new List<string>();

            try
            {
                // All names are loaded and the reader is closed before the same command is reused
                // below. The list is scanned both for candidates and for company databases.
                using (DbCommand cmd = this.CreateCommand("SELECT name FROM sys.databases"))
                {
                    using (DbDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                            databases.Add(GetStr(reader, 0).ToLower());
                    }
                    foreach (string dbname in databases)
                    {
                        if ((overruledDb && dbname.Contains(systemDatabase.ToLower()))
                            || (!overruledDb && dbname.Equals(systemDatabase.ToLower())))
                        {
                            // This may be a visma business SMALL database
                            try
                            {
                                // Check if the database has a table called "Frm", if not - it is not a Visma SYSTEM database
                                bool isSystemDb = false;
                                // If this lookup throws, the empty catch lets the code go on and
                                // query Frm in that database anyway.
                                cmd.CommandText = "SELECT name FROM " + QuoteName(dbname) + ".sys.tables WHERE type='U'";
                                using (DbDataReader reader = cmd.ExecuteReader())
                                {
                                    while (reader.Read())
                                    {
                                        if (GetStr(reader, 0).ToLower().Equals("frm"))
                                        {
                                            isSystemDb = true;
                                            break;
                                        }
                                    }
                                }
                                if (!isSystemDb) continue; // this is not a Visma Business system db
                            }
                            catch { }

                            // Rows come sorted by Nm, so companies are added in name order.
                            cmd.CommandText = "SELECT FrmNo, Nm FROM " + QuoteName(dbname) + "." + QuoteName(systemSchema) + ".Frm ORDER BY Nm";
                            using (DbDataReader reader = cmd.ExecuteReader())
                            {
                                while (reader.Read())
                                {
                                    int FrmNo = GetInt(reader, 0);
                                    foreach (string dbname2 in databases)
                                    {
                                        // A company database is "f" followed by its number. For
                                        // example, "f1001" parses to 1001 and matches FrmNo 1001,
                                        // and "f0012" matches 12. A bare "f" leaves an empty
                                        // string, which fails to parse.
                                        if (dbname2.StartsWith("f"))
                                        {
                                            int dbFrmNo;
                                            if (int.TryParse(dbname2.Substring(1, dbname2.Length - 1), out dbFrmNo))
                                            {
                                                if (dbFrmNo.Equals(FrmNo))
                                                {
                                                    // Id is the company number and the display name
                                                    // comes from Nm. The company schema, not the system
                                                    // schema, is stored with it.
                                                    Companies.Add(FrmNo.ToString(), "", GetStr(reader, 1), dbname2, schema);
                                                    // Only the first matching database in sys.databases
                                                    // order is used for each Frm row.
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            // An empty result moves on to the next candidate. Companies is not
                            // reset, but it is still empty at that point.
                            if (Companies.Count > 0)
                                return Companies;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The error text is appended on a new line and then reported through the throw
                // below.
                vismaBusinessNotFound += "\r\n" + ex.Message;
            }
            throw new ExchangeException(vismaBusinessNotFound);
        }

        public override IExchangeAccounts ReadAccounts()
        {
            base.ReadAccounts();

            ExchangeAccountsClass ResultAccounts = new ExchangeAccountsClass();
            using (DbCommand cmd = this.CreateCommand("SELECT AcNo, Nm, Res FROM " + GetDatabaseName() + ".Ac ORDER BY AcNo"))
            {
                using (DbDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                        ResultAccounts.Add(GetInt(reader, 0).ToString(), GetStr(reader, 1), GetInt(reader, 2) == 0);
                }
            }
            return ResultAccounts;
        }

        public override IExchangeFinancialYears ReadFinancialYears()
        {
            base.ReadFinancialYears();
            ExchangeFinancialYearsClass ResultFinancialYears = new ExchangeFinancialYearsClass();
            // Each year spans its periods from the earliest FrDt to the latest ToDt. Years are
            // listed newest first.
            using (DbCommand cmd = this.CreateCommand("SELECT Yr, Min(FrDt), Max(ToDt) FROM " + GetDatabaseName() + ".AcPr GROUP BY Yr ORDER BY Yr DESC"))
            {
                using (DbDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                        ResultFinancialYears.Add(GetInt(reader, 0), GetDate(reader, 1), GetDate(reader, 2));
                }
            }
            return ResultFinancialYears;
        }

        /// <summary>
        /// Reads only the first FrmData row. Each of R1Nm through R12Nm that is not blank after
        /// trimming becomes a cost unit with id "n" and table "Rn", keyed by RNo and named by Nm.
        /// For example, R3Nm " Project " gives name "Project", id "3" and table "R3". An empty
        /// FrmData table gives an empty list.
        /// </summary>
        private List<CostUnitClass> GetCostUnits()
        {
            List<CostUnitClass> result = new List<CostUnitClass>();
            string CostUnitSQL = "SELECT R1Nm, R2Nm, R3Nm, R4Nm, R5Nm, R6Nm, R7Nm, R8Nm, R9Nm, R10Nm, R11Nm, R12Nm FROM " + GetDatabaseName() + ".FrmData";
            using (DbCommand cmd = this.CreateCommand(CostUnitSQL))
            {
                using (DbDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        // The column index plus one is the cost unit number, so skipped blank
                        // names leave gaps in the ids.
                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            string name = GetStr(reader, i);
                            if (!string.IsNullOrEmpty(name)) name = name.Trim();
                            if (!string.IsNullOrEmpty(name))
                            {
                                string n = (i + 1).ToString();
                                string r = "R" + n;
                                result.Add(new CostUnitClass(name, n, r, "RNo", "Nm"));
                            }
                        }
                    }
                }
            }
            return result;
        }

        public override IExchangeJournals ReadJournals(IExchangeFinancialYear FinancialYear)
        {
            base.ReadJournals(FinancialYear);
            ExchangeJournalsClass ResultJournals = new ExchangeJournalsClass();

            // Cost units
            List<CostUnitClass> costUnits = GetCostUnits();


            // costUnit.Table is used here as a column of AcTr, while ReadObjects uses it as the
            // table that holds the objects. The year is inserted as an integer literal.
            string SQL = "SELECT VoNo, ValDt, AcPr, AcNo, Txt, AcAm";
            foreach (CostUnitClass costUnit in costUnits)
                SQL += ", " + costUnit.Table;
            SQL += " FROM " + GetDatabaseName() + ".AcTr WHERE AcYr=" + FinancialYear.Year.ToString() + " ORDER BY VoNo ASC, ValDt ASC";

            using (DbCommand cmd = this.CreateCommand(SQL))
            {
                using (DbDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Columns are passed out of select order: voucher, year, period (AcPr),
                        // date (ValDt), account, amount (AcAm), text (Txt).
                        ExchangeLedgerEntryClass ledger = ResultJournals.AddLedger(GetInt(reader, 0).ToString(), FinancialYear.Year, GetInt(reader, 2), GetDate(reader, 1), GetInt(reader, 3).ToString(), GetDouble(reader, 5), GetStr(reader, 4)) as ExchangeLedgerEntryClass;
                        foreach (CostUnitClass costUnit in costUnits)
                        {
                            // Looks the column up by name on each row. A negative index means it
                            // is absent, and that unit is skipped.
                            int fn = FieldByName(reader, costUnit.Table);
                            if (fn >= 0)
                            {
                                string val = reader.GetValue(fn).ToString();
                                // A null value turns into an empty string, and "0" also means no
                                // cost unit. For example, R1 = 42 adds ("1", "42"), while R1 = 0
                                // adds nothing.
                                if (!string.IsNullOrEmpty(val) && !val.Equals("0"))
                                    ledger.Add(costUnit.Id, val);
                            }
                        }
                    }
                }
            }
            return ResultJournals;
        }

        /// <summary>
        /// Builds one object group per cost unit, keyed by its id. Keys are read as raw values
        /// converted to text, and objects are ordered by name.
        /// </summary>
        public override IExchangeObjectsCollection ReadObjects()
        {
            base.ReadObjects();

            ExchangeObjectsCollectionClass result = new ExchangeObjectsCollectionClass();
            List<CostUnitClass> costUnits = GetCostUnits();
            foreach (CostUnitClass costUnit in costUnits)
            {
                ExchangeObjectsClass ResultObjects = result.Add(costUnit.Id, costUnit.Name) as ExchangeObjectsClass;

                using (DbCommand cmd = this.CreateCommand("SELECT " + costUnit.KeyField + ", " + costUnit.ValueField + " FROM " + GetDatabaseName() + "." + costUnit.Table + " ORDER BY " + costUnit.ValueField))
                {
                    using (DbDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                            ResultObjects.Add(reader.GetValue(0).ToString(), GetStr(reader, 1));
                    }
                }
            }
            return result;
        }

        public override IExchangeBalances ReadBalances(IExchangeFinancialYear FinancialYear)
        {
            base.ReadBalances(FinancialYear);

            ExchangeBalancesClass ResultBalances = new ExchangeBalancesClass();

            // For each account, OB sums debit minus credit changes over earlier years and Chg does
            // the same for the given year. Both {0} placeholders receive the same year.
            string SQL = "SELECT AcNo, Res, " +
                "  (SELECT Sum(DbCh)-Sum(CrCh) FROM " + GetDatabaseName() + ".AcBal WHERE (AcBal.AcNo=Ac.AcNo) AND (Yr < {0})) AS OB, " +
                "  (SELECT Sum(DbCh)-Sum(CrCh) FROM " + GetDatabaseName() + ".AcBal WHERE (AcBal.AcNo=Ac.AcNo) AND (Yr = {0})) AS Chg FROM " + GetDatabaseName() + ".Ac ORDER BY AcNo ASC";

            using (DbCommand cmd = this.CreateCommand(String.Format(SQL, FinancialYear.Year), 30))
            {
                using (DbDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        IExchangeBalance b = ResultBalances.Add();
                        b.Year = FinancialYear.Year;
                        b.AccountNo = GetInt(reader, 0).ToString();

                        // Accounts with Res other than 0 start at zero. For example, OB 1000 and
                        // Chg -200 give a closing balance of 800 when Res is 0, and -200
                        // otherwise.
                        if (GetInt(reader, 1) == 0)
                            b.OpeningBalance = GetDouble(reader, 2);
                        else
                            b.OpeningBalance = 0;
                        b.ClosingBalance = b.OpeningBalance + GetDouble(reader, 3);
                    }
                }
            }
            return ResultBalances;
        }
    }
}
