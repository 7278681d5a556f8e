namespace Cyvevia.Utils.Exchange
{
	/// <summary>
	/// Slår opp tekster i Properties/Resources, først med språkprefiks (NO_Key), så uten.
	/// </summary>
	public static class TextManager
	{
		/// <summary>
		/// Språkkoden vertsprogrammet ga til ExchangeManagerClass.Init, for eksempel "NO".
		/// </summary>
		public static string Language = "";

		/// <summary>
		/// Returns the text for Key formatted with Args; a key with no text is returned as it is.
		/// </summary>
		public static string GetText(string Key, params object[] Args)
		{
			string Text = null;
			if (!string.IsNullOrEmpty(Language))
				Text = Properties.Resources.ResourceManager.GetString(Language + "_" + Key, Properties.Resources.Culture);
			if (Text == null)
				Text = Properties.Resources.ResourceManager.GetString(Key, Properties.Resources.Culture);
			if (Text == null)
				return Key;
			return Args.Length > 0 ? string.Format(Text, Args) : Text;
		}
	}
}
