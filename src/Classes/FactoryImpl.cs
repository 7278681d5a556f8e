/*
 * Supplies new exchange manager and module enumerator objects through a factory interface, and
 * Init registers an instance in FactoryImplManager.Impl.
 */
namespace Cyvevia.Utils.Exchange.Classes {
    public class FactoryImpl : Cyvevia.Utils.Exchange.Net2.FactoryClasses.ICoClassFactory {
        /// <summary>
        /// Each call returns a separate new object.
        /// </summary>
        public Cyvevia.Utils.Exchange.Interfaces.IExchangeManager ExchangeManagerFactory() {
            return new ExchangeManagerClass();
        }

        public Cyvevia.Utils.Exchange.Interfaces.IExchangeModuleEnumerator ExchangeModuleEnumeratorFactory() {
            return new Cyvevia.Utils.Exchange.CoClasses.ExchangeModuleEnumeratorClass();
        }

        /// <summary>
        /// Each call replaces the registered factory with a fresh instance.
        /// </summary>
        public static void Init() {
            Cyvevia.Utils.Exchange.Net2.FactoryClasses.FactoryImplManager.Impl
                = new Cyvevia.Utils.Exchange.Classes.FactoryImpl();
        }
    }
}
