/*
 * Extends the exchange account with a settable Created date and time value.
 */
using System;
using Cyvevia.Utils.Exchange.CoClasses;

namespace Cyvevia.Utils.Exchange.Modules
{
    public class XledgerAccountClass : ExchangeAccountClass
    {
        public DateTime Created
        {
            get;
            set;
        }
    }
}
