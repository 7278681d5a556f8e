// Stand-in for the Penneo signing service and its .NET SDK (namespace Penneo), which no registry
// here serves: only the members the library calls. The service's state is kept in memory for the
// process. Initialize checks the configured user (key penneo-api-nokkel, secret
// penneo-hemmelighet); Persist gives ids; Send makes the case file, its documents and signing
// requests pending; GetPdf gives the bytes of the PDF stored at Persist; Delete removes; folders
// hold case files; Query finds stored objects by their properties.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Penneo.Objects;

namespace Penneo.Objects
{
	/// <summary>
	/// An object the service stores: Persist gives it an id, Delete removes it.
	/// </summary>
	public abstract class Entity
	{
		internal static readonly List<Entity> Store = new List<Entity>();
		private static int LastId = 0;

		public int? Id { get; private set; }

		public virtual void Persist()
		{
			PenneoConnector.CheckInitialized();
			if (Id == null)
			{
				Id = ++LastId;
				Store.Add(this);
			}
		}

		public virtual void Delete()
		{
			PenneoConnector.CheckInitialized();
			if (Id == null || !Store.Remove(this))
				throw new InvalidOperationException("Object not found");
		}
	}
}

namespace Penneo
{
	public static class PenneoConnector
	{
		private const string Key = "penneo-api-nokkel";
		private const string Secret = "penneo-hemmelighet";
		private static bool Initialized = false;

		public static void Initialize(string Key, string Secret, string Endpoint)
		{
			if (!Uri.IsWellFormedUriString(Endpoint, UriKind.Absolute) || !Endpoint.EndsWith("/api/v1/"))
				throw new ArgumentException("Invalid endpoint " + Endpoint);
			if (Key != PenneoConnector.Key || Secret != PenneoConnector.Secret)
				throw new UnauthorizedAccessException("Authentication failed");
			Initialized = true;
		}

		internal static void CheckInitialized()
		{
			if (!Initialized)
				throw new InvalidOperationException("PenneoConnector is not initialized");
		}
	}

	/// <summary>
	/// The numbering the library's status enums share: 0 new, 1 pending, 2 rejected, 3 deleted,
	/// 4 signed, 5 completed.
	/// </summary>
	public enum Status
	{
		New = 0,
		Pending = 1,
		Rejected = 2,
		Deleted = 3,
		Signed = 4,
		Completed = 5
	}

	public class CaseFile : Entity
	{
		private Status status = Status.New;

		public string Title { get; set; }
		public string MetaData { get; set; }
		public bool SensitiveData { get; set; }
		public DateTime Created { get; } = DateTime.Now;
		public List<Document> Documents { get; } = new List<Document>();
		public List<Signer> Signers { get; set; } = new List<Signer>();

		public Status GetStatus()
		{
			return status;
		}

		public void Send()
		{
			PenneoConnector.CheckInitialized();
			if (Id == null || Documents.Count == 0 || Signers.Count == 0)
				throw new InvalidOperationException("The case file needs documents and signers before it is sent");
			status = Status.Pending;
			foreach (Document Document in Documents)
				Document.MakePending();
			foreach (Signer Signer in Signers)
				Signer.SigningRequest.Status = (int)Status.Pending;
		}

		public override void Delete()
		{
			base.Delete();
			Store.RemoveAll(e => (e as Document)?.CaseFile == this || (e as Signer)?.CaseFile == this || Signers.Any(s => s.SigningRequest == e));
			foreach (Folder Folder in Store.OfType<Folder>())
				Folder.CaseFiles.Remove(this);
		}
	}

	public class Document : Entity
	{
		private Status status = Status.New;
		private byte[] Pdf;

		internal CaseFile CaseFile { get; }
		public string Title { get; set; }
		public string PdfFile { get; set; }
		public bool Signable { get; private set; }

		public Document(CaseFile CaseFile)
		{
			this.CaseFile = CaseFile;
		}

		public void MakeSignable()
		{
			Signable = true;
		}

		internal void MakePending()
		{
			status = Status.Pending;
		}

		/// <summary>
		/// Uploads the PDF file: its bytes are stored with the document.
		/// </summary>
		public override void Persist()
		{
			if (CaseFile.Id == null)
				throw new InvalidOperationException("The case file is not persisted");
			Pdf = File.ReadAllBytes(PdfFile);
			base.Persist();
			if (!CaseFile.Documents.Contains(this))
				CaseFile.Documents.Add(this);
		}

		public Status GetStatus()
		{
			return status;
		}

		public byte[] GetPdf()
		{
			PenneoConnector.CheckInitialized();
			return Pdf;
		}
	}

	public class Signer : Entity
	{
		internal CaseFile CaseFile { get; }
		public string Name { get; set; }
		public string SocialSecurityNumber { get; set; }
		public SigningRequest SigningRequest { get; private set; }

		public Signer(CaseFile CaseFile)
		{
			this.CaseFile = CaseFile;
		}

		/// <summary>
		/// The service gives a persisted signer its signing request.
		/// </summary>
		public override void Persist()
		{
			if (CaseFile.Id == null)
				throw new InvalidOperationException("The case file is not persisted");
			base.Persist();
			if (SigningRequest == null)
				SigningRequest = new SigningRequest() { Status = (int)Status.New };
			if (!CaseFile.Signers.Contains(this))
				CaseFile.Signers.Add(this);
		}

		public SigningRequest GetSigningRequest()
		{
			if (SigningRequest == null)
				throw new InvalidOperationException("The signer is not persisted");
			return SigningRequest;
		}
	}

	public class SigningRequest : Entity
	{
		public string Email { get; set; }
		public string EmailSubject { get; set; }
		public string EmailText { get; set; }
		public int? ReminderInterval { get; set; }
		public bool AccessControl { get; set; }
		public bool EnableInsecureSigning { get; set; }
		public int? Status { get; set; }
	}

	public class SignatureLine : Entity
	{
		public Document Document { get; }
		public Signer Signer { get; private set; }

		public SignatureLine(Document Document)
		{
			this.Document = Document;
		}

		public void SetSigner(Signer Signer)
		{
			if (Id == null || Signer.Id == null || Signer.CaseFile != Document.CaseFile)
				throw new InvalidOperationException("The signature line and the signer must be persisted in the same case file");
			this.Signer = Signer;
		}
	}

	public class Folder : Entity
	{
		internal readonly List<CaseFile> CaseFiles = new List<CaseFile>();

		public string Title { get; set; }

		public void AddCaseFile(CaseFile CaseFile)
		{
			if (Id == null || CaseFile.Id == null)
				throw new InvalidOperationException("The folder and the case file must be persisted");
			if (!CaseFiles.Contains(CaseFile))
				CaseFiles.Add(CaseFile);
		}

		public IEnumerable<CaseFile> GetCaseFiles()
		{
			PenneoConnector.CheckInitialized();
			return CaseFiles.ToList();
		}
	}

	public static class Query
	{
		/// <summary>
		/// The first stored object of type T whose properties (names as in the criteria, upper and
		/// lower case alike) equal the criteria, or null.
		/// </summary>
		public static T FindOneBy<T>(Dictionary<string, object> Criteria) where T : Entity
		{
			PenneoConnector.CheckInitialized();
			return Entity.Store.OfType<T>().FirstOrDefault(e => Criteria.All(c =>
				Equals(typeof(T).GetProperty(c.Key, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase)?.GetValue(e), c.Value)));
		}
	}
}
