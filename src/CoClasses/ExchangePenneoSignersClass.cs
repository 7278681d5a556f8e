using System.Collections;
using System.Collections.Generic;

namespace Cyvevia.Utils.Exchange.CoClasses
{
	/// <summary>
	/// The signers of a case file: added for sending, or read from the signing service with their
	/// signing requests.
	/// </summary>
	public class ExchangePenneoSignersClass : Interfaces.IExchangePenneoSigners, IEnumerable
	{
		private readonly List<Interfaces.IExchangePenneoSigner> Items = new List<Interfaces.IExchangePenneoSigner>();

		public ExchangePenneoSignersClass()
		{
		}

		public ExchangePenneoSignersClass(IEnumerable<Penneo.Signer> PenneoSigners)
		{
			foreach (Penneo.Signer PenneoSigner in PenneoSigners)
				Items.Add(new ExchangePenneoSignerClass(PenneoSigner));
		}

		public Interfaces.IExchangePenneoSigner Add()
		{
			ExchangePenneoSignerClass Signer = new ExchangePenneoSignerClass();
			Items.Add(Signer);
			return Signer;
		}

		public int Count { get { return Items.Count; } }

		public Interfaces.IExchangePenneoSigner this[int Index] { get { return Items[Index]; } }

		public IEnumerator GetEnumerator()
		{
			return Items.GetEnumerator();
		}
	}
}
