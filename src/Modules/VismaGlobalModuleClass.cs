/*
 * Reads companies, accounts, years, journal lines, cost-unit objects and balances from SQL Server
 * databases whose names end in GLOBALData. ReadCompanies turns each such database into a
 * VismaExchangeCompanyClass whose schema part is the name prefix. Unless the simple list is
 * chosen, it also fills in number and name from each database. The other methods cast
 * ActiveCompany to that class and qualify tables with GetDatabaseName. GetCostUnits reads which
 * fixed cost units are enabled, and ReadJournals and ReadObjects both depend on that same list.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text;
using Cyvevia.Utils.Exchange.Classes;
using Cyvevia.Utils.Exchange.CoClasses;
using Cyvevia.Utils.Exchange.Interfaces;

namespace Cyvevia.Utils.Exchange.Modules
{
    public class VismaGlobalModuleClass : SqlServerModuleClass
    {
        private VismaExchangeCompaniesClass Companies;

        /// <summary>
        /// The names are bracketed as they stand, without doubling inner brackets. A company that
        /// is not a VismaExchangeCompanyClass makes the cast null and the property read throw.
        /// </summary>
        private string GetDatabaseName()
        {
            VismaExchangeCompanyClass Company = this.ActiveCompany as VismaExchangeCompanyClass;
            return "[" + Company.DbName + "].[" + Company.DbSchema + "]";
        }

        public override IExchangeCompanies ReadCompanies()
        {
            CheckConnection();
            Companies = new VismaExchangeCompaniesClass();

            // Read list of databases
            using (DbCommand cmd = this.CreateCommand("SELECT name FROM sys.databases WHERE (name LIKE '%GLOBALData')", 999))
            {
                using (DbDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        string dbname = reader.GetString(0);
                        // The part before "globaldata" is the company id. Its leading digits
                        // become the company number and the rest becomes the short name. For
                        // example, "12AcmeGLOBALData" gives cid "12Acme", fys "12" and snm "Acme".
                        string cid = dbname.Remove(dbname.ToLower().IndexOf("globaldata"));
                        // Char.IsNumber stops at the first non-numeric character. A prefix with no
                        // leading digits gives an empty company number and uses the whole prefix
                        // as the name.
                        string fys = new string(cid.ToCharArray().TakeWhile(c => Char.IsNumber(c)).ToArray());
                        string snm = cid.Remove(0, fys.Length);
                        // cid is passed in the position that VismaBusinessModuleClass uses for the
                        // schema, and DbSchema then serves as the schema part of later queries.
                        Companies.Add(fys, "", snm, dbname, cid);
                    }
                }

                // When SimpleCompanyList is off, the first CompanyInformation row of each database
                // overwrites OrgNo with CompanyNo and replaces the name.
                if (!this.Parameters.GetBool("SimpleCompanyList", false))
                {
                    // Read list of companies from databases
                    foreach (IExchangeCompany Company in Companies)
                    {
                        string dbname = (Company as VismaExchangeCompanyClass).DbName;
                        string schema = (Company as VismaExchangeCompanyClass).DbSchema;
                        // The command is reused only after the listing reader above has been
                        // disposed.
                        cmd.CommandText = "SELECT CompanyNo, Name FROM [" + dbname + "].[" + schema + "].[CompanyInformation] ORDER BY Name";
                        try
                        {
                            using (DbDataReader reader = cmd.ExecuteReader())
                            {
                                if (reader.Read())
                                {
                                    Company.OrgNo = GetStr(reader, 0);
                                    Company.Name = GetStr(reader, 1);
                                }
                            }
                        }
                        catch { }
                    }
                }
            }
            return Companies;
        }

        public override IExchangeAccounts ReadAccounts()
        {
            base.ReadAccounts();

            ExchangeAccountsClass ResultAccounts = new ExchangeAccountsClass();
            using (DbCommand cmd = this.CreateCommand("SELECT GLAccountNo, Name FROM " + GetDatabaseName() + ".[GLAccount] ORDER BY GLAccountNo"))
            {
                using (DbDataReader reader = cmd.ExecuteReader())
                {
                    // This source has no result flag, so the two-argument overload is used.
                    while (reader.Read())
                        ResultAccounts.Add(GetInt(reader, 0).ToString(), GetStr(reader, 1));
                }
            }
            return ResultAccounts;
        }

        public override IExchangeFinancialYears ReadFinancialYears()
        {
            base.ReadFinancialYears();

            ExchangeFinancialYearsClass ResultFinancialYears = new ExchangeFinancialYearsClass();
            // Years are inferred from transactions rather than from a period table.
            using (DbCommand cmd = this.CreateCommand("SELECT MIN(AccountingYear), MAX(AccountingYear) FROM " + GetDatabaseName() + ".[GLAccountTransaction]"))
            {
                using (DbDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        int max = GetInt(reader, 1);
                        // Every year from max down to min is added, so MIN Y-2 and MAX Y give Y,
                        // Y-1 and Y-2. A max that is not positive adds nothing.
                        if (max > 0)
                        {
                            for (int i = max; i >= GetInt(reader, 0); i--)
                                ResultFinancialYears.Add(i);
                        }
                    }
                }
            }
            return ResultFinancialYears;
        }

        /// <summary>
        /// Reads the first CommonParameter row of flags. Each enabled flag adds a fixed cost unit
        /// with a numeric id, a table, the key column that also appears on transactions, and Name
        /// as the display column. A missing row gives an empty list.
        /// </summary>
        private List<CostUnitClass> GetCostUnits()
        {
            List<CostUnitClass> result = new List<CostUnitClass>();
            string CostUnitSQL = "SELECT DepRegYesNo, ProjectRegYesNo, ProductRegYesNo, EmployeeRegYesNo, CurrencyRegYesNo, VATRegYesNo, " +
                                "  ExtraCostUnitIRegYesNo, ExtraCostUnitIIRegYesNo, ExtraCostUnitIIIRegYesNo, ExtraCostUnitIVRegYesNo FROM " + GetDatabaseName() + ".CommonParameter";

            using (DbCommand cmd = this.CreateCommand(CostUnitSQL))
            {
                using (DbDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        if (GetInt(reader, 0) != 0) result.Add(new CostUnitClass("Avdeling", "1000", "Department", "DepNo", "Name"));
                        if (GetInt(reader, 1) != 0) result.Add(new CostUnitClass("Prosjekt", "2000", "Project", "ProjectNo", "Name"));
                        if (GetInt(reader, 2) != 0) result.Add(new CostUnitClass("Produkt", "3000", "Product", "ProductNo", "Name"));
                        if (GetInt(reader, 3) != 0) result.Add(new CostUnitClass("Ansatt", "4000", "Employee", "EmployeeNo", "Name"));
                        if (GetInt(reader, 6) != 0) result.Add(new CostUnitClass("Ekstra 1", "7000", "ExtraCostUnitI", "ExtraCostUnitINo", "Name"));
                        if (GetInt(reader, 7) != 0) result.Add(new CostUnitClass("Ekstra 2", "8000", "ExtraCostUnitII", "ExtraCostUnitIINo", "Name"));
                        if (GetInt(reader, 8) != 0) result.Add(new CostUnitClass("Ekstra 3", "9000", "ExtraCostUnitIII", "ExtraCostUnitIIINo", "Name"));
                        if (GetInt(reader, 9) != 0) result.Add(new CostUnitClass("Ekstra 4", "10000", "ExtraCostUnitIV", "ExtraCostUnitIVNo", "Name"));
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


            string SQL = "SELECT VoucherNo, VoucherDate, Period, GLAccountNo, Description, Amount";
            foreach (CostUnitClass costUnit in costUnits)
                SQL += ", " + costUnit.KeyField;
            SQL += " FROM " + GetDatabaseName() + ".[GLAccountTransaction] WHERE (AccountingYear = " + FinancialYear.Year.ToString() + ") ORDER BY VoucherNo, Period, VoucherDate";

            using (DbCommand cmd = this.CreateCommand(SQL))
            {
                using (DbDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Arguments are taken out of select order: voucher, year, Period,
                        // VoucherDate, account, Amount, Description.
                        ExchangeLedgerEntryClass ledger = ResultJournals.AddLedger(
                             GetInt(reader, 0).ToString(),
                             FinancialYear.Year,
                             GetInt(reader, 2),
                             GetDate(reader, 1),
                             GetInt(reader, 3).ToString(),
                             GetDouble(reader, 5),
                             GetStr(reader, 4)) as ExchangeLedgerEntryClass;
                        foreach (CostUnitClass costUnit in costUnits)
                        {
                            int fn = FieldByName(reader, costUnit.KeyField);
                            if (fn >= 0)
                            {
                                string val = reader.GetValue(fn).ToString();
                                // A null becomes an empty string and is skipped, like "0". For
                                // example, DepNo 15 adds ("1000", "15").
                                if (!string.IsNullOrEmpty(val) && !val.Equals("0"))
                                    ledger.Add(costUnit.Id, val);
                            }
                        }
                    }
                }
            }
            return ResultJournals;
        }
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
                            ResultObjects.Add(GetInt(reader, 0).ToString(), GetStr(reader, 1));
                    }
                }
            }
            return result;
        }

        public override IExchangeBalances ReadBalances(IExchangeFinancialYear FinancialYear)
        {
            base.ReadBalances(FinancialYear);

            ExchangeBalancesClass ResultBalances = new ExchangeBalancesClass();

            // {0} is the year and {1} is the highest period. Accounts starting with 1 or 2 sum all
            // earlier years plus this year up to {1}. Other accounts sum only this year's periods
            // from 1 up to {1}.
            string SQL = "SELECT AccountNo, SUM(Amount) FROM " + GetDatabaseName() + ".Balance WHERE ((LEFT(AccountNo, 1) IN ('1', '2')) " +
                         "    AND ((Year = {0} and Period <= {1}) OR (Year < {0}))) OR ((LEFT(AccountNo, 1) NOT IN ('1', '2')) AND (Year = {0}) and (Period <= {1}) and (Period >= 1)) " +
                         "GROUP BY AccountNo ORDER BY AccountNo";

            // The pass with period 0 excludes every other account, because Period must be at least
            // 1 and at most 0. So only accounts starting with 1 or 2 get an opening balance, made
            // up of earlier years plus period 0.
            using (DbCommand cmd = this.CreateCommand(String.Format(SQL, FinancialYear.Year, 0), 30))
            {
                using (DbDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                        ResultBalances.Add(GetInt(reader, 0).ToString(), FinancialYear.Year, GetDouble(reader, 1), 0);
                }

                // The second pass, with periods up to 18, gives closing balances. For example, 500
                // from earlier years, 100 in period 0 and 300 in periods 1 to 12 give opening 600
                // and closing 900.
                cmd.CommandText = String.Format(SQL, FinancialYear.Year, 18);
                using (DbDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        string AccountNo = GetInt(reader, 0).ToString();
                        IExchangeBalance b = ResultBalances.Find(FinancialYear.Year, AccountNo);
                        // Accounts absent from the first pass are added with opening 0. For
                        // example, account 3000 with 300 this year gets opening 0 and closing 300.
                        if (b == null)
                            ResultBalances.Add(AccountNo, FinancialYear.Year, 0, GetDouble(reader, 1));
                        else
                            b.ClosingBalance = GetDouble(reader, 1);
                    }
                }
            }

            return ResultBalances;
        }
    }
}
