using Cyvevia.Utils.Exchange.Modules.Classes;
using Cyvevia.Utils.Exchange.CoClasses;
using Cyvevia.Utils.Exchange.Interfaces;

namespace Cyvevia.Utils.Exchange.Modules
{
	/// <summary>
	/// Klasse for Duett økonomisystem grensesnittet på serversiden.
	/// </summary>
	public class DuettModuleClass : ExchangeServerModuleClass
	{
	}
}
