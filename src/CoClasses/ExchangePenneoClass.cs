/*
 * Wraps Penneo case files, documents and signers in local objects that can either be filled in and
 * sent, or be built from a case file fetched from the service. Sending needs a connection from the
 * manager class and first validates the case file, its documents and its signers. It then persists
 * the case file with its metadata and creates the signers with their signing requests. Next it
 * creates the documents, with one signature line per signer on each signable document, and finally
 * sends the case file and files it in a folder named after AppName. Objects built from fetched
 * data keep the service object so the case file can be deleted and PDFs downloaded.
 */
using System;
using System.IO;
using System.Collections.Generic;

namespace Cyvevia.Utils.Exchange.CoClasses
{
	public class ExchangePenneoCaseFileClass : Interfaces.IExchangePenneoCaseFile
	{
		/// <summary>
		/// Holds only custom metadata keys; the reserved keys AppName, AppVersion, OrgNo, OrgName
		/// and Category live in their own properties and are merged back in by Send.
		/// </summary>
		private ExchangePenneoMetaDataClass metaData = new ExchangePenneoMetaDataClass();
		private DateTime created = DateTime.Now;
		/// <summary>
		/// Set only by the constructor taking a service case file; Delete does nothing while it is
		/// null, so a case file from NewCaseFile cannot be deleted here.
		/// </summary>
		private Penneo.CaseFile downloadedPenneoCaseFile = null;
		private Interfaces.ExchangePenneoCaseFileStatus status;
		private Interfaces.IExchangePenneoDocuments documents = new ExchangePenneoDocumentsClass();
		private Interfaces.IExchangePenneoSigners signers = new ExchangePenneoSignersClass();

		public string AppName { get; set; }
		public string AppVersion { get; set; }
		public string OrgNo { get; set; }
		public string OrgName { get; set; }
		public string Category { get; set; }
		public Interfaces.IExchangePenneoMetaData MetaData { get { return metaData; } }
		public int Id { get; set; }
		public string Title { get; set; }
		public bool SensitiveData { get; set; }
		public DateTime Created { get { return created; } }
		public Interfaces.ExchangePenneoCaseFileStatus Status { get { return status; } }
		public Interfaces.IExchangePenneoDocuments Documents { get { return documents; } }
		public Interfaces.IExchangePenneoSigners Signers { get { return signers; } }

		public ExchangePenneoCaseFileClass()
		{
		}

		public ExchangePenneoCaseFileClass(Penneo.CaseFile PenneoCaseFile)
		{
			metaData = new ExchangePenneoMetaDataClass();
			created = DateTime.Now;
			documents = new ExchangePenneoDocumentsClass();
			signers = new ExchangePenneoSignersClass();

			downloadedPenneoCaseFile = PenneoCaseFile;

			// Id is nullable on the service object, so .Value throws when the service gave no id.
			Id = PenneoCaseFile.Id.Value;
			Title = PenneoCaseFile.Title;
			created = PenneoCaseFile.Created;
			// The service status is cast straight to the local enum, so both enums must keep
			// matching numeric values.
			status = (Interfaces.ExchangePenneoCaseFileStatus)PenneoCaseFile.GetStatus();
			SensitiveData = PenneoCaseFile.SensitiveData;

			ReadMetaData(PenneoCaseFile.MetaData);

			documents = new ExchangePenneoDocumentsClass(PenneoCaseFile.Documents);
			signers = new ExchangePenneoSignersClass(PenneoCaseFile.Signers);
		}

		/// <summary>
		/// Checks in a fixed order and stops at the first problem: title, at least one document,
		/// each document, at least one signer, each signer. The casts expect the collections to be
		/// the concrete classes of this file.
		/// </summary>
		private void Validate()
		{
			if (string.IsNullOrEmpty(Title))
				throw new Exceptions.ExchangeException(TextManager.GetText("PenneoMissingTitle"));

			if (Documents.Count == 0)
				throw new Exceptions.ExchangeException(TextManager.GetText("PenneoMissingDocument"));
			foreach (ExchangePenneoDocumentClass Document in (ExchangePenneoDocumentsClass)Documents)
				Document.Validate();

			if (Signers.Count == 0)
				throw new Exceptions.ExchangeException(TextManager.GetText("PenneoMissingSigner"));
			foreach (ExchangePenneoSignerClass Signer in (ExchangePenneoSignersClass)Signers)
				Signer.Validate();
		}

		/// <summary>
		/// Each signer is persisted before its signing request is fetched and filled. The list is
		/// put on the case file at the end because PopulateDocuments reads PenneoCaseFile.Signers
		/// to attach signature lines, so this must run first.
		/// </summary>
		private void PopulateSigners(Penneo.CaseFile PenneoCaseFile)
		{
			List<Penneo.Signer> PenneoSigners = new List<Penneo.Signer>();
			foreach (Interfaces.IExchangePenneoSigner ExchangeSigner in (ExchangePenneoSignersClass)Signers)
			{
				Penneo.Signer PenneoSigner = new Penneo.Signer(PenneoCaseFile);
				PenneoSigner.Name = ExchangeSigner.Name;
				PenneoSigner.SocialSecurityNumber = ExchangeSigner.SSN;
				PenneoSigner.Persist();
				PenneoSigners.Add(PenneoSigner);

				Penneo.SigningRequest PenneoSigningRequest = PenneoSigner.GetSigningRequest();
				PenneoSigningRequest.Email = ExchangeSigner.Email;
				PenneoSigningRequest.EmailSubject = ExchangeSigner.EmailSubject;
				PenneoSigningRequest.EmailText = ExchangeSigner.EmailText;
				PenneoSigningRequest.ReminderInterval = ExchangeSigner.ReminderInterval;
				// Access control is sent only when an SSN is present; AccessControl true with an
				// empty SSN goes out as false.
				PenneoSigningRequest.AccessControl = ExchangeSigner.AccessControl && !string.IsNullOrEmpty(ExchangeSigner.SSN);
				PenneoSigningRequest.EnableInsecureSigning = ExchangeSigner.EnableInsecureSigning;
				PenneoSigningRequest.Persist();
			}
			PenneoCaseFile.Signers = PenneoSigners;
		}

		private void PopulateDocuments(Penneo.CaseFile PenneoCaseFile)
		{
			foreach (Interfaces.IExchangePenneoDocument PenneoDocument in (ExchangePenneoDocumentsClass)Documents)
			{
				Penneo.Document Document = new Penneo.Document(PenneoCaseFile);
				Document.Title = PenneoDocument.Title;
				Document.PdfFile = PenneoDocument.PdfFile;
				// MakeSignable comes before Persist so the document is stored as signable.
				if (PenneoDocument.Signable)
					Document.MakeSignable();
				Document.Persist();

				// Each signable document gets one line per signer, so two signable documents and
				// three signers give six lines; each line is persisted before SetSigner links it.
				if (PenneoDocument.Signable)
					foreach (Penneo.Signer Signer in PenneoCaseFile.Signers)
					{
						Penneo.SignatureLine SignatureLine = new Penneo.SignatureLine(Document);
						SignatureLine.Persist();
						SignatureLine.SetSigner(Signer);
					}
			}
		}

		/// <summary>
		/// A null or empty string leaves everything unchanged. Otherwise metaData is cleared, the
		/// five reserved keys, matched case-sensitively, set their properties, and every other pair
		/// is added to metaData.
		/// </summary>
		private void ReadMetaData(string MetaData)
		{
			if (!string.IsNullOrEmpty(MetaData))
			{
				metaData.Clear();
				ExchangePenneoMetaDataClass Meta = new ExchangePenneoMetaDataClass(MetaData);
				foreach (KeyValuePair<string, string> Item in Meta)
					if (Item.Key.Equals("AppName"))
					AppName = Item.Value;
				else if (Item.Key.Equals("AppVersion"))
					AppVersion = Item.Value;
				else if (Item.Key.Equals("OrgNo"))
					OrgNo = Item.Value;
				else if (Item.Key.Equals("OrgName"))
					OrgName = Item.Value;
				else if (Item.Key.Equals("Category"))
					Category = Item.Value;
				else
					metaData.Add(Item.Key, Item.Value);
			}
		}

		public void Send()
		{
			ExchangePenneoManagerClass.CheckConnection();
			Validate();

			// Meta is built from the custom metadata plus the reserved keys; ReadMetaData splits
			// these keys back out of the stored string when the case file is read again.
			ExchangePenneoMetaDataClass Meta = new ExchangePenneoMetaDataClass(metaData);
			Meta.Add("AppName", AppName);
			Meta.Add("AppVersion", AppVersion);
			Meta.Add("OrgNo", OrgNo);
			Meta.Add("OrgName", OrgName);
			Meta.Add("Category", Category);

			Penneo.CaseFile PenneoCaseFile = new Penneo.CaseFile();
			try
			{
				PenneoCaseFile.Title = Title;
				PenneoCaseFile.MetaData = Meta.ToString();
				PenneoCaseFile.SensitiveData = SensitiveData;
				// The case file is persisted first so the signers and documents created next can
				// refer to it.
				PenneoCaseFile.Persist();

				PopulateSigners(PenneoCaseFile);
				PopulateDocuments(PenneoCaseFile);

				PenneoCaseFile.Send();

				// Filing is skipped when AppName is empty; otherwise a folder titled AppName is
				// looked up and reused, or created when none is found.
				if (!string.IsNullOrEmpty(AppName))
				{
					Penneo.Folder Folder = Penneo.Query.FindOneBy<Penneo.Folder>(new Dictionary<string, object>{{ "title", AppName }});
					if (Folder == null)
					{
						Folder = new Penneo.Folder();
						Folder.Title = AppName;
						Folder.Persist();
					}
					Folder.AddCaseFile(PenneoCaseFile);
				}
			}
			catch (Exception ex)
			{
				// Removing the partly built case file is best effort: an error from Delete is
				// swallowed so the caller sees the original failure, wrapped in ExchangeException
				// with its message.
				try
				{
					PenneoCaseFile.Delete();
				}
				catch { }
				throw new Exceptions.ExchangeException("En feil oppsto under sending: " + ex.Message);
			}
		}

		/// <summary>
		/// On success Status becomes Deleted; on failure the error is rethrown as ExchangeException
		/// and Status keeps its value.
		/// </summary>
		public void Delete()
		{
			if (downloadedPenneoCaseFile != null)
				try
				{
					downloadedPenneoCaseFile.Delete();
					status = Interfaces.ExchangePenneoCaseFileStatus.Deleted;
				}
				catch (Exception ex)
				{
					throw new Exceptions.ExchangeException("En feil oppsto ved sletting: " + ex.Message);
				}
		}
	}

	/// <summary>
	/// A document to send, or one read from the service whose PDF can be saved with Download.
	/// </summary>
	public class ExchangePenneoDocumentClass : Interfaces.IExchangePenneoDocument
	{
		private Penneo.Document downloadedPenneoDocument = null;

		private Interfaces.ExchangePenneoDocumentStatus status;
		public string Title { get; set; }
		public string PdfFile { get; set; }
		public bool Signable { get; set; }
		public Interfaces.ExchangePenneoDocumentStatus Status { get { return status; } }

		public ExchangePenneoDocumentClass()
		{

		}

		public ExchangePenneoDocumentClass(Penneo.Document PenneoDocument)
		{
			downloadedPenneoDocument = PenneoDocument;

			Title = PenneoDocument.Title;
			PdfFile = PenneoDocument.PdfFile;
			Signable = PenneoDocument.Signable;
			status = (Interfaces.ExchangePenneoDocumentStatus)PenneoDocument.GetStatus();
		}

		/// <summary>
		/// Checks title, then path, then that the file exists on disk at validation time, since
		/// PdfFile is a local path handed over when sending.
		/// </summary>
		public void Validate()
		{
			if (string.IsNullOrEmpty(Title))
				throw new Exceptions.ExchangeException(TextManager.GetText("PenneoMissingDocumentTitle"));
			if (string.IsNullOrEmpty(PdfFile))
				throw new Exceptions.ExchangeException(TextManager.GetText("PenneoMissingDocumentPdfFile"));
			if (!File.Exists(PdfFile))
				throw new Exceptions.ExchangeException(TextManager.GetText("PenneoDocumentPdfFileDontExists", PdfFile));
		}

		/// <summary>
		/// Does nothing for documents created locally; otherwise writes the PDF bytes, replacing
		/// FileName if it exists.
		/// </summary>
		public void Download(string FileName)
		{
			if (downloadedPenneoDocument != null)
				File.WriteAllBytes(FileName, downloadedPenneoDocument.GetPdf());
		}
	}

	public class ExchangePenneoSignerClass : Interfaces.IExchangePenneoSigner
	{
		private Interfaces.ExchangePenneoSigningRequestStatus status;

		public string Name { get; set; }
		public string SSN { get; set; }
		public string Email { get; set; }
		public string EmailSubject { get; set; }
		public string EmailText { get; set; }
		public int ReminderInterval { get; set; }
		public bool AccessControl { get; set; }
		public bool EnableInsecureSigning { get; set; }
		public Interfaces.ExchangePenneoSigningRequestStatus Status { get { return status; } }

		public ExchangePenneoSignerClass()
		{
		}

		/// <summary>
		/// Only Name comes from the signer itself; SSN and EnableInsecureSigning are not read back.
		/// Without a signing request the other fields and status keep their defaults, a missing
		/// reminder interval becomes 0, and Status.Value throws when the request has no status.
		/// </summary>
		public ExchangePenneoSignerClass(Penneo.Signer Signer)
		{
			Name = Signer.Name;
			if (Signer.SigningRequest != null)
			{
				Email = Signer.SigningRequest.Email;
				EmailSubject = Signer.SigningRequest.EmailSubject;
				EmailText = Signer.SigningRequest.EmailText;
				ReminderInterval = Signer.SigningRequest.ReminderInterval.HasValue ? (int)Signer.SigningRequest.ReminderInterval.Value : 0;
				AccessControl = Signer.SigningRequest.AccessControl;
				status = (Interfaces.ExchangePenneoSigningRequestStatus)Signer.SigningRequest.Status.Value;
			}
		}

		/// <summary>
		/// SSN is not required here; without one, access control is dropped when sending.
		/// </summary>
		public void Validate()
		{
			if (string.IsNullOrEmpty(Name))
				throw new Exceptions.ExchangeException(TextManager.GetText("PenneoMissingSignerName"));
			if (string.IsNullOrEmpty(Email))
				throw new Exceptions.ExchangeException(TextManager.GetText("PenneoMissingSignerEmail"));
			if (string.IsNullOrEmpty(EmailSubject))
				throw new Exceptions.ExchangeException(TextManager.GetText("PenneoMissingEmailSubject"));
			if (string.IsNullOrEmpty(EmailText))
				throw new Exceptions.ExchangeException(TextManager.GetText("PenneoMissingEmailText"));
		}
	}
}
