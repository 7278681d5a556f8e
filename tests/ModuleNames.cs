// The manager keeps AppName and the language in statics, so the tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Cyvevia.Utils.Exchange.Tests
{
	static class ModuleNames
	{
		public static readonly string[] Expected =
		{
			"24SevenOffice", "Agresso Økonomisystem", "Demo", "DI-Regnskap", "eAccounting", "Poweroffice Go", "SAF-T fil", "Tripletex", "Uni Economy", "Uni Økonomi V3", "Visma Business", "Visma Global", "Xledger"
		};
	}
}
