using Cyvevia.Utils.Exchange.Interfaces;

namespace Cyvevia.Utils.Exchange.Net2.FactoryClasses
{
	/// <summary>
	/// Fabrikken .NET 2-verten henter manageren og modullisten fra.
	/// </summary>
	public interface ICoClassFactory
	{
		IExchangeManager ExchangeManagerFactory();
		IExchangeModuleEnumerator ExchangeModuleEnumeratorFactory();
	}

	/// <summary>
	/// Holds the factory that FactoryImpl.Init registers; null until then.
	/// </summary>
	public static class FactoryImplManager
	{
		public static ICoClassFactory Impl;
	}
}
