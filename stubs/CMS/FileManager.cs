// Stand-in for the CMS's file manager (CMS.FileManager): document attachments, stored with their
// binary in the CMS database on the given connection.
using System;

using CMS.IDataConnectionLibrary;

namespace CMS.FileManager
{
	public class AttachmentInfo
	{
		public AttachmentInfo(DataConnection connection)
		{
		}

		public Guid AttachmentGUID { get; set; }
		public string AttachmentName { get; set; }
		public string AttachmentExtension { get; set; }
		public string AttachmentMimeType { get; set; }
		public int AttachmentSize { get; set; }
		public byte[] AttachmentBinary { get; set; }
		public int AttachmentDocumentID { get; set; }
		public int AttachmentLastHistoryID { get; set; }
	}

	public class AttachmentManager
	{
		private DataConnection mConnection;

		public AttachmentManager(DataConnection connection)
		{
			mConnection = connection;
		}

		/// <summary>
		/// Stores a new attachment.
		/// </summary>
		public void SetAttachmentInfo(AttachmentInfo attachment)
		{
			object[,] param = {
				{ "@AttachmentID", mConnection.NextID("CMS_Attachment", "AttachmentID") },
				{ "@AttachmentGUID", attachment.AttachmentGUID },
				{ "@AttachmentName", attachment.AttachmentName },
				{ "@AttachmentExtension", attachment.AttachmentExtension },
				{ "@AttachmentMimeType", attachment.AttachmentMimeType },
				{ "@AttachmentSize", attachment.AttachmentSize },
				{ "@AttachmentBinary", attachment.AttachmentBinary },
				{ "@AttachmentDocumentID", attachment.AttachmentDocumentID },
				{ "@AttachmentLastHistoryID", attachment.AttachmentLastHistoryID } };
			mConnection.ExecuteQuery("INSERT INTO CMS_Attachment (AttachmentID, AttachmentGUID, AttachmentName, AttachmentExtension, AttachmentMimeType, " +
				"AttachmentSize, AttachmentBinary, AttachmentDocumentID, AttachmentLastHistoryID) VALUES (@AttachmentID, @AttachmentGUID, @AttachmentName, " +
				"@AttachmentExtension, @AttachmentMimeType, @AttachmentSize, @AttachmentBinary, @AttachmentDocumentID, @AttachmentLastHistoryID)", param, QueryTypeEnum.SQLQuery);
		}
	}
}
