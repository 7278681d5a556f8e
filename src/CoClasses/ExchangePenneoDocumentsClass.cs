/*
 * Keeps the documents in one list that Count, the indexer and the enumerator all read in the order
 * they were put in; the list is filled either by wrapping service documents at construction or by
 * later Add calls.
 */
using System.Collections;
using System.Collections.Generic;

namespace Cyvevia.Utils.Exchange.CoClasses
{
	/// <summary>
	/// The documents of a case file: added for sending, or read from the signing service.
	/// </summary>
	public class ExchangePenneoDocumentsClass : Interfaces.IExchangePenneoDocuments, IEnumerable
	{
		private readonly List<Interfaces.IExchangePenneoDocument> Items = new List<Interfaces.IExchangePenneoDocument>();

		public ExchangePenneoDocumentsClass()
		{
		}

		public ExchangePenneoDocumentsClass(IEnumerable<Penneo.Document> PenneoDocuments)
		{
			foreach (Penneo.Document PenneoDocument in PenneoDocuments)
				Items.Add(new ExchangePenneoDocumentClass(PenneoDocument));
		}

		/// <summary>
		/// The blank document is put into the list before it is returned, so fields the caller sets
		/// afterwards show in this collection.
		/// </summary>
		public Interfaces.IExchangePenneoDocument Add()
		{
			ExchangePenneoDocumentClass Document = new ExchangePenneoDocumentClass();
			Items.Add(Document);
			return Document;
		}

		public int Count { get { return Items.Count; } }

		public Interfaces.IExchangePenneoDocument this[int Index] { get { return Items[Index]; } }

		public IEnumerator GetEnumerator()
		{
			return Items.GetEnumerator();
		}
	}
}
