using System.Collections;
using System.Collections.Generic;

namespace Cyvevia.Utils.Exchange.CoClasses
{
	/// <summary>
	/// The case files an application has sent: Send files them in the folder named after AppName,
	/// and their metadata gives AppName and AppVersion.
	/// </summary>
	public class ExchangePenneoCaseFilesClass : Interfaces.IExchangePenneoCaseFiles, IEnumerable
	{
		private readonly List<Interfaces.IExchangePenneoCaseFile> Items = new List<Interfaces.IExchangePenneoCaseFile>();

		public ExchangePenneoCaseFilesClass(string AppName, string AppVersion)
		{
			ExchangePenneoManagerClass.CheckConnection();
			Penneo.Folder Folder = Penneo.Query.FindOneBy<Penneo.Folder>(new Dictionary<string, object> { { "title", AppName } });
			if (Folder != null)
				foreach (Penneo.CaseFile PenneoCaseFile in Folder.GetCaseFiles())
				{
					ExchangePenneoCaseFileClass CaseFile = new ExchangePenneoCaseFileClass(PenneoCaseFile);
					if (CaseFile.AppName == AppName && CaseFile.AppVersion == AppVersion)
						Items.Add(CaseFile);
				}
		}

		public int Count { get { return Items.Count; } }

		public Interfaces.IExchangePenneoCaseFile this[int Index] { get { return Items[Index]; } }

		public IEnumerator GetEnumerator()
		{
			return Items.GetEnumerator();
		}
	}
}
