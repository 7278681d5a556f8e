namespace Cyvevia.Utils.Exchange
{
	/// <summary>
	/// Klasse for en kostnadsbærer.
	/// </summary>
	public class CostUnitClass
	{
		/// <summary>
		/// Overload without a foreign field; ForeignField is left null.
		/// </summary>
		public CostUnitClass(string Name, string Id, string Table,
			string KeyField, string ValueField)
		{
			this.Name = Name;
			this.Id = Id;
			this.Table = Table;
			this.KeyField = KeyField;
			this.ValueField = ValueField;
		}

		/// <summary>
		/// Same as the other constructor, with ForeignField also set.
		/// </summary>
		public CostUnitClass(string Name, string Id, string Table,
			string KeyField, string ValueField, string ForeignField)
		{
			this.Name = Name;
			this.Id = Id;
			this.Table = Table;
			this.KeyField = KeyField;
			this.ValueField = ValueField;
			this.ForeignField = ForeignField;
		}

		#region Public fields

		/// <summary>
		/// Navn.
		/// </summary>
		public string Name { get; set; }

		/// <summary>
		/// Bestemmer Id.
		/// </summary>
		public string Id { get; set; }

		/// <summary>
		/// Tabellnavn IMI.
		/// </summary>
		public string Table { get; set; }

		/// <summary>
		/// Bestemmer nøkkelfelt.
		/// </summary>
		public string KeyField { get; set; }

		/// <summary>
		/// Bestemmer verditfelt.
		/// </summary>
		public string ValueField { get; set; }

		/// <summary>
		/// Bestemmer fremmernøkkelfelt.
		/// </summary>
		public string ForeignField { get; set; }

		#endregion
	}
}
