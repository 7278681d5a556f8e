/*
 * Holds one general ledger transaction as parsed from the Xledger export; XledgerModuleClass fills
 * it field by field and then groups the transactions into journals and balances.
 */
using System;
using System.Collections.Generic;
using Cyvevia.Utils.Exchange.Interfaces;
using Cyvevia.Utils.Exchange.CoClasses;
using System.ServiceModel;
using Cyvevia.Utils.Exchange.XLedger.Export;
using Cyvevia.Utils.Exchange.XLedger.Authentication;

namespace Cyvevia.Utils.Exchange
{
    public class TransactionClass
    {
        public TransactionClass()
        {
            // Created empty so cost units can be added without a null check; keys are sanitized GL
            // object ids and values are sanitized value ids, and a duplicate key makes Add throw.
            CostUnit = new Dictionary<string, string>();
        }
        public string AccountNo
        {
            get;
            set;
        }
        public int Year
        {
            get;
            set;
        }
        public double OpeningBalance
        {
            get;
            set;
        }
        public double ClosingBalance
        {
            get;
            set;
        }
        public string VoucherNo
        {
            get;
            set;
        }
        public DateTime Date
        {
            get;
            set;
        }
        public string Text
        {
            get;
            set;
        }
        public double Amount
        {
            get;
            set;
        }
        public int Period
        {
            get;
            set;
        }
        public Dictionary<string, string> CostUnit
        {
            get;
            set;
        }
    }
}
