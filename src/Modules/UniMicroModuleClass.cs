/*
 * Reads companies, accounts, financial years, journal entries, dimension objects and balances
 * directly from SQL Server databases. A central uniadmin database lists each client number with
 * one row per year, and each year's data is kept in its own database named uni_<number>_<year>.
 * Most methods build that database prefix and query the Trans, Konto or dimension tables in it.
 * Every method except ReadCompanies calls the base implementation first and then uses
 * ActiveCompany, so a company must be selected before they run. ReadObjects calls
 * ReadFinancialYears to find out which year databases to visit.
 */
using Cyvevia.Utils.Exchange.Classes;
using Cyvevia.Utils.Exchange.CoClasses;
using Cyvevia.Utils.Exchange.Interfaces;
using System;
using System.Data.Common;

namespace Cyvevia.Utils.Exchange.Modules
{
    public class UniMicroModuleClass : SqlServerModuleClass
    {
        /// <summary>
        /// Accounts merged from every year of the active company; rebuilt from scratch on each
        /// ReadAccounts call.
        /// </summary>
        private ExchangeAccountsClass Accounts;

        public override IExchangeCompanies ReadCompanies()
        {
            CheckConnection();

            ExchangeCompaniesClass companies = new ExchangeCompaniesClass();

            // The subquery keeps one row per client number, the one with the highest ID, and that
            // row's Year chooses which year database supplies the organization number.
            using (DbCommand cmd = CreateCommand("SELECT Number, Name, Year FROM uniadmin.dbo.adm_Client WHERE ID IN (SELECT MAX(ID) FROM uniadmin.dbo.adm_Client GROUP BY Number)", 30))
            {
                using (DbDataReader rdr = cmd.ExecuteReader())
                {
                    while (rdr.Read())
                    {
                        IExchangeCompany company = companies.Add();
                        company.CompanyNo = GetInt(rdr, 0).ToString();
                        company.Name = GetStr(rdr, 1);

                        int lastYear = GetInt(rdr, 2);

                        // E.g. client 12 whose chosen row has year Y reads uni_12_Y.dbo.BEDRIFT;
                        // if that table has no row, OrgNo is left unset.
                        using (DbCommand cmd2 = CreateCommand("SELECT MVAnr FROM uni_" + company.CompanyNo + "_" + lastYear + ".dbo.BEDRIFT", 30))
                        {
                            using (DbDataReader rdr2 = cmd2.ExecuteReader())
                            {
                                if (rdr2.Read())
                                {
                                    company.OrgNo = GetStr(rdr2, 0);
                                }
                            }
                        }
                    }
                }
            } 

            return companies;
        }

        /// <summary>
        /// Walks the company's years newest first and adds each account the first time its number
        /// appears, so the name from the newest year wins.
        /// </summary>
        public override IExchangeAccounts ReadAccounts()
        {
            base.ReadAccounts();

            Accounts = new ExchangeAccountsClass();

            string sql = "SELECT Year FROM uniadmin.dbo.adm_Client WHERE Number = @Number";
            sql += " ORDER BY Year DESC";

            using (DbCommand cmd = CreateCommand(sql, 30))
            {
                DbParameter numberParam = cmd.CreateParameter();
                numberParam.ParameterName = "@Number";
                numberParam.Value = ActiveCompany.CompanyNo;
                cmd.Parameters.Add(numberParam);

                using (DbDataReader rdr = cmd.ExecuteReader())
                {
                    while (rdr.Read())
                    {
                        int year = GetInt(rdr, 0);
                        string db = "uni_" + ActiveCompany.CompanyNo + "_" + year + ".dbo.";

                        // Only accounts with Kontotype 0 are read, the same filter ReadBalances
                        // uses.
                        string sql2 = "SELECT Kontonr, Navn FROM " + db + "Konto WHERE Kontotype=0";

                        using (DbCommand cmd2 = CreateCommand(sql2, 30))
                        {
                            using (DbDataReader rdr2 = cmd2.ExecuteReader())
                            {
                                while (rdr2.Read())
                                {
                                    string accountNo = GetInt(rdr2, 0).ToString();

                                    if (!Accounts.Exists(accountNo))
                                    {
                                        Accounts.Add(accountNo, GetStr(rdr2, 1));
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return Accounts;
        }

        /// <summary>
        /// Returns the years listed for the active company in uniadmin, newest first; ReadObjects
        /// visits the year databases in this order.
        /// </summary>
        public override IExchangeFinancialYears ReadFinancialYears()
        {
            base.ReadFinancialYears();

            ExchangeFinancialYearsClass years = new ExchangeFinancialYearsClass();

            string sql = "SELECT Year FROM uniadmin.dbo.adm_Client WHERE Number = @Number";
            sql += " ORDER BY Year DESC";

            using (DbCommand cmd = CreateCommand(sql, 30))
            {
                DbParameter numberParam = cmd.CreateParameter();
                numberParam.ParameterName = "@Number";
                numberParam.Value = ActiveCompany.CompanyNo;
                cmd.Parameters.Add(numberParam);

                using (DbDataReader rdr = cmd.ExecuteReader())
                {
                    while (rdr.Read())
                    {
                        int year = GetInt(rdr, 0);
                        years.Add(year);
                    }
                }
            }

            return years;
        }

        /// <summary>
        /// Builds one year's journal entries from that year database's Trans table, grouping rows
        /// into entries and attaching dimension objects to each line.
        /// </summary>
        public override IExchangeJournals ReadJournals(IExchangeFinancialYear FinancialYear)
        {
            base.ReadJournals(FinancialYear);

            ExchangeJournalsClass Journals = new ExchangeJournalsClass();

            string db = "uni_" + ActiveCompany.CompanyNo + "_" + FinancialYear.Year + ".dbo.";

            // dim1 to dim10 come after the six fixed columns, so they sit at reader indexes 6 to
            // 15.
            string sql = "SELECT Bilagsnr, Dato, Kontonr, TSum, Tekst, Periode";

            for (int i = 1; i <= 10; i++)
            {
                sql += ", dim" + i.ToString();
            }
            sql += " FROM " + db + "Trans";

            // Period 0 holds opening balances, which ReadBalances reads, so it is left out here.
            sql += " WHERE Periode > 0";
            sql += " ORDER BY Bilagsnr";

            IExchangeJournalEntry lastJournalEntry = null;

            using (DbCommand cmd = CreateCommand(sql, 30))
            {
                using (DbDataReader rdr = cmd.ExecuteReader())
                {
                    while (rdr.Read())
                    {
                        string journalNo = GetInt(rdr, 0).ToString();

                        // Rows with the same Bilagsnr are grouped into one entry; ORDER BY keeps
                        // them adjacent.
                        if (lastJournalEntry == null || (lastJournalEntry != null && !lastJournalEntry.JournalEntryNo.Equals(journalNo)))
                        {
                            lastJournalEntry = Journals.Add();
                            lastJournalEntry.JournalEntryNo = journalNo;
                            // The entry takes the date of its first row; a date in another year is
                            // replaced by 1 January of FinancialYear, so every entry falls in the
                            // requested year.
                            lastJournalEntry.Date = GetDate(rdr, 1);

                            if (lastJournalEntry.Date.Year != FinancialYear.Year)
                                lastJournalEntry.Date = new DateTime(FinancialYear.Year, 1, 1);
                        }

                        var ledger = lastJournalEntry.Add();
                        ledger.AccountNo = GetInt(rdr, 2).ToString();
                        ledger.Amount = GetDouble(rdr, 3);
                        ledger.Text = GetStr(rdr, 4);
                        (ledger as ExchangeLedgerEntryClass).SetDate(lastJournalEntry.Date, GetInt(rdr, 5)); 

                        // Columns are looked up by name and only a non-negative index is read; the
                        // column's number becomes the object type id, so a value in dim3 gets type
                        // "3".
                        for (int i = 0; i <= 10; i++)
                        {
                            int idx = FieldByName(rdr, "dim" + i.ToString(), false);

                            if (idx >= 0)
                            {
                                string objectId = rdr.GetValue(idx).ToString();

                                // An empty value or "0" means the line has no object on that
                                // dimension.
                                if (!string.IsNullOrEmpty(objectId) && !objectId.Equals("0"))
                                {
                                    var obj = ledger.Add();
                                    obj.ObjectTypeId = i.ToString();
                                    obj.ObjectId = objectId;
                                }
                            }
                        }
                    }
                }
            }

            return Journals;
        }

        public override IExchangeObjectsCollection ReadObjects()
        {
            base.ReadObjects();

            ExchangeObjectsCollectionClass objects = new ExchangeObjectsCollectionClass();

            // Objects are gathered from every year's database, newest year first, and an object
            // that exists in several years is added once, with its newest name.
            IExchangeFinancialYears years = ReadFinancialYears();

            for (int i = 0; i < years.Count; i++)
            {
                string db = "uni_" + ActiveCompany.CompanyNo + "_" + years[i].Year + ".dbo.";

                string sql = "SELECT DiType.ID, DiType.Navn, Di.ID, Di.Navn";
                sql += " FROM " + db + "Dimensjonstype AS DiType INNER JOIN " + db + "Dimensjon AS Di";
                sql += " ON (DiType.ID=Di.DimType)";
                sql += " ORDER BY DiType.Navn";

                using (DbCommand cmd = CreateCommand(sql, 30))
                {
                    using (DbDataReader rdr = cmd.ExecuteReader())
                    {
                        while (rdr.Read())
                        {
                            string objectTypeId = GetInt(rdr, 0).ToString(), objectId = GetInt(rdr, 2).ToString();
                            IExchangeObjects objectType = objects.Find(objectTypeId);
                            // An object is added when its type is not yet present or the type does
                            // not yet hold that ID; IDs are compared within a type only, so the
                            // same ID under two types is kept twice.
                            if (objectType == null || !((ExchangeObjectsClass)objectType).Items.Exists(o => o.ObjectId == objectId))
                                objects.AddObject(objectTypeId, GetStr(rdr, 1), objectId, GetStr(rdr, 3));
                        }
                    }
                }
            }

            return objects;
        }

        /// <summary>
        /// Opening balance is the sum of period 0 rows and closing balance the sum over all
        /// periods, both for Kontotype 0 accounts; e.g. 100 in period 0 and 50 across later periods
        /// gives opening 100 and closing 150.
        /// </summary>
        public override IExchangeBalances ReadBalances(IExchangeFinancialYear FinancialYear)
        {
            base.ReadBalances(FinancialYear);
            
            ExchangeBalancesClass Balances = new ExchangeBalancesClass();

            string db = "uni_" + ActiveCompany.CompanyNo + "_" + FinancialYear.Year + ".dbo.";

            string sql = "SELECT Trans.Kontonr, Sum(TSum) FROM " + db + "Trans INNER JOIN " + db + "Konto ON (Trans.Kontonr=Konto.Kontonr) WHERE (Periode = 0) AND (Kontotype = 0) GROUP BY Trans.Kontonr ORDER BY Trans.Kontonr";

            using (DbCommand cmd = CreateCommand(sql, 30))
            {
                using (DbDataReader rdr = cmd.ExecuteReader())
                {
                    while (rdr.Read())
                    {
                        // Closing is set to 0 here and filled in by the second query.
                        Balances.Add(GetInt(rdr, 0).ToString(), FinancialYear.Year, GetDouble(rdr, 1), 0);
                    }
                }

                sql = "SELECT Trans.Kontonr, Sum(TSum) FROM " + db + "Trans INNER JOIN " + db + "Konto ON (Trans.Kontonr=Konto.Kontonr) WHERE (Kontotype = 0) GROUP BY Trans.Kontonr ORDER BY Trans.Kontonr";

                // The same command is reused with new text; the first reader has already been
                // closed by its using block before this one opens.
                cmd.CommandText = sql;

                using (DbDataReader rdr = cmd.ExecuteReader())
                {
                    while (rdr.Read())
                    {
                        string accountNo = GetInt(rdr, 0).ToString();
                        IExchangeBalance balance = Balances.Find(FinancialYear.Year, accountNo);

                        // An account with movements but no period 0 rows gets an opening balance
                        // of 0.
                        if (balance == null)
                        {
                            balance = Balances.Add(accountNo, FinancialYear.Year, 0, GetDouble(rdr, 1));
                        }
                        else
                        {
                            balance.ClosingBalance = GetDouble(rdr, 1);
                        }
                    }
                }
            }

            return Balances;
        }
    }

    /// <summary>
    /// Lists the direct-database module under its display name and description, offered only for
    /// language "NO".
    /// </summary>
    public class UniMicroModuleEnumerationItem : SqlServerEnumerationItemClass
    {
        public override string Name { get { return "Uni Økonomi V3"; } }

        public override string Description { get { return "Importerer saldobalanse og transaksjoner direkte fra Uni Økonomi V3."; } }

        public override IExchangeServerModule GetServerModule()
        {
            return new UniMicroModuleClass();
        }

        public override bool AvailableInLanguage(string Language)
        {
            return Language.Equals("NO");
        }
    }
}
