using System.Collections.Generic;

namespace Cyvevia.Utils.Exchange
{
    /// <summary>
    /// The general-ledger lines of one year as read from the export.
    /// </summary>
    public class TransactionsClass
    {
        public List<TransactionClass> Items = new List<TransactionClass>();

        public IEnumerator<TransactionClass> GetEnumerator()
        {
            return Items.GetEnumerator();
        }
    }
}
