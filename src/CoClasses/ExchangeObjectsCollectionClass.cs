using System.Collections;
using System.Collections.Generic;
using Cyvevia.Utils.Exchange.Interfaces;

namespace Cyvevia.Utils.Exchange.CoClasses
{
	/// <summary>
	/// Klasse som holder rede på objekttypene (dimensjonene) med sine objekter.
	/// </summary>
	public class ExchangeObjectsCollectionClass : IExchangeObjectsCollection, IEnumerable
	{
		public List<IExchangeObjects> Items = new List<IExchangeObjects>();

		public IExchangeObjects Add()
		{
			ExchangeObjectsClass Objects = new ExchangeObjectsClass();
			Items.Add(Objects);
			return Objects;
		}

		public IExchangeObjects Add(string ObjectTypeId, string Name)
		{
			IExchangeObjects Objects = Add();
			Objects.ObjectTypeId = ObjectTypeId;
			Objects.Name = Name;
			return Objects;
		}

		/// <summary>
		/// Returns the object type with the id, or null.
		/// </summary>
		public IExchangeObjects Find(string ObjectTypeId)
		{
			return Items.Find(Objects => Objects.ObjectTypeId == ObjectTypeId);
		}

		public bool Exists(string ObjectTypeId)
		{
			return Find(ObjectTypeId) != null;
		}

		/// <summary>
		/// Adds an object under its type, creating the type with ObjectTypeName the first time.
		/// </summary>
		public IExchangeObject AddObject(string ObjectTypeId, string ObjectTypeName, string ObjectId, string Name)
		{
			IExchangeObjects Objects = Find(ObjectTypeId) ?? Add(ObjectTypeId, ObjectTypeName);
			return ((ExchangeObjectsClass)Objects).Add(ObjectId, Name);
		}

		public int Count { get { return Items.Count; } }

		public IExchangeObjects this[int Index] { get { return Items[Index]; } }

		public IEnumerator GetEnumerator()
		{
			return Items.GetEnumerator();
		}
	}

	/// <summary>
	/// Objektene av én objekttype.
	/// </summary>
	public class ExchangeObjectsClass : IExchangeObjects, IEnumerable
	{
		public List<IExchangeObject> Items = new List<IExchangeObject>();

		public string ObjectTypeId { get; set; }
		public string Name { get; set; }

		public IExchangeObject Add()
		{
			ExchangeObjectClass Object = new ExchangeObjectClass();
			Items.Add(Object);
			return Object;
		}

		public IExchangeObject Add(string ObjectId, string Name)
		{
			IExchangeObject Object = Add();
			Object.ObjectId = ObjectId;
			Object.Name = Name;
			return Object;
		}

		public int Count { get { return Items.Count; } }

		public IExchangeObject this[int Index] { get { return Items[Index]; } }

		public IEnumerator GetEnumerator()
		{
			return Items.GetEnumerator();
		}
	}
}
