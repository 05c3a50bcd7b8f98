// Stand-in for Microsoft Outlook as its interop assembly shows it (Microsoft.Office.Interop.Outlook):
// the application opens a saved message (.msg, read with MsgReader) as a mail or post item,
// prints it memo style (header, attachment names, body text) to the default printer, and gives
// its attachments, which save their content to a file. An attachment's MAPIOBJECT is its property
// bag, an IDictionary<int, object> keyed by property tag (content ID 0x3712001E/0x3712001F,
// long file name 0x3707001F), as the Redemption stand-in reads it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using MsgReader.Outlook;

namespace Microsoft.Office.Interop.Outlook
{
	public enum OlInspectorClose
	{
		olSave = 0,
		olDiscard = 1,
		olPromptForSave = 2
	}

	public enum OlDefaultFolders
	{
		olFolderInbox = 6
	}

	public enum OlBodyFormat
	{
		olFormatUnspecified = 0,
		olFormatPlain = 1,
		olFormatHTML = 2,
		olFormatRichText = 3
	}

	public enum OlSaveAsType
	{
		olTXT = 0,
		olRTF = 1,
		olTemplate = 2,
		olMSG = 3,
		olDoc = 4,
		olHTML = 5
	}

	public interface NameSpace
	{
		MAPIFolder GetDefaultFolder(OlDefaultFolders FolderType);
	}

	public interface MAPIFolder
	{
		string Name { get; }
	}

	public interface MailItem
	{
		OlBodyFormat BodyFormat { get; }
		string HTMLBody { get; }
		Attachments Attachments { get; }
		void Close(OlInspectorClose SaveMode);
		void PrintOut();
	}

	public interface PostItem
	{
		Attachments Attachments { get; }
		void Close(OlInspectorClose SaveMode);
		void PrintOut();
	}

	public interface Attachments : IEnumerable
	{
		int Count { get; }
	}

	public interface Attachment
	{
		string FileName { get; }
		object MAPIOBJECT { get; }
		int Position { get; }
		void SaveAsFile(string Path);
	}

	public class ApplicationClass : NameSpace
	{
		public NameSpace GetNamespace(string Type)
		{
			if (Type != "MAPI")
				throw new ArgumentException("Only the MAPI namespace is served", "Type");
			return this;
		}

		public MAPIFolder GetDefaultFolder(OlDefaultFolders FolderType)
		{
			return new Folder(FolderType.ToString().Substring("olFolder".Length));
		}

		/// <summary>
		/// The item a saved message holds: a PostItem for a post (IPM.Post), else a MailItem.
		/// </summary>
		public object CreateItemFromTemplate(string TemplatePath, object InFolder)
		{
			using (Storage.Message msg = new Storage.Message(TemplatePath, FileAccess.Read))
			{
				string messageClass = msg.GetMapiProperty("001A") as string ?? "";
				if (messageClass.StartsWith("IPM.Post", StringComparison.OrdinalIgnoreCase))
					return new PostMessage(msg);
				return new MailMessage(msg);
			}
		}

		public void Quit()
		{
		}
	}

	class Folder : MAPIFolder
	{
		internal Folder(string name)
		{
			Name = name;
		}

		public string Name { get; private set; }
	}

	class OutlookAttachment : Attachment
	{
		private readonly byte[] data;
		private readonly Dictionary<int, object> properties = new Dictionary<int, object>();

		internal OutlookAttachment(object attachment)
		{
			Storage.Attachment file = attachment as Storage.Attachment;
			if (file != null)
			{
				FileName = file.FileName;
				data = file.Data ?? new byte[0];
				Position = file.RenderingPosition;
				if (!string.IsNullOrEmpty(file.ContentId))
				{
					properties[0x3712001E] = file.ContentId;
					properties[0x3712001F] = file.ContentId;
				}
			}
			else
			{
				// an attached message is saved as a .msg file of its own
				Storage.Message msg = (Storage.Message)attachment;
				FileName = msg.FileName;
				Position = msg.RenderingPosition;
				using (MemoryStream ms = new MemoryStream())
				{
					msg.Save(ms);
					data = ms.ToArray();
				}
			}
			properties[0x3707001F] = FileName;
		}

		public string FileName { get; private set; }

		public object MAPIOBJECT
		{
			get { return properties; }
		}

		public int Position { get; private set; }

		public void SaveAsFile(string Path)
		{
			File.WriteAllBytes(Path, data);
		}
	}

	abstract class MessageItem : Attachments
	{
		protected readonly string Subject;
		protected readonly string Text;
		protected readonly string Html;
		protected readonly bool HasHtml;
		private readonly List<OutlookAttachment> attachments = new List<OutlookAttachment>();

		protected MessageItem(Storage.Message msg)
		{
			Subject = msg.Subject ?? "";
			Html = msg.BodyHtml ?? "";
			HasHtml = msg.GetMapiProperty("1013") != null;
			foreach (object a in msg.Attachments)
				attachments.Add(new OutlookAttachment(a));

			StringBuilder sb = new StringBuilder();
			if (msg.Sender != null)
				sb.Append("From:\t").Append(msg.GetEmailSender(false, false)).Append('\n');
			if (msg.SentOn.HasValue)
				sb.Append("Sent:\t").Append(msg.SentOn.Value.ToString("f")).Append('\n');
			string to = msg.GetEmailRecipients(RecipientType.To, false, false);
			if (!string.IsNullOrEmpty(to))
				sb.Append("To:\t").Append(to).Append('\n');
			string cc = msg.GetEmailRecipients(RecipientType.Cc, false, false);
			if (!string.IsNullOrEmpty(cc))
				sb.Append("Cc:\t").Append(cc).Append('\n');
			sb.Append("Subject:\t").Append(Subject).Append('\n');
			if (attachments.Count > 0)
			{
				List<string> names = new List<string>();
				foreach (OutlookAttachment a in attachments)
					names.Add(a.FileName);
				sb.Append("Attachments:\t").Append(string.Join("; ", names.ToArray())).Append('\n');
			}
			sb.Append('\n');
			string body = msg.BodyText;
			if (string.IsNullOrEmpty(body))
				body = HtmlToText(Html);
			sb.Append(body);
			Text = sb.ToString();
		}

		static string HtmlToText(string html)
		{
			html = Regex.Replace(html, @"<(head|style|script)[^>]*>.*?</\1>", "", RegexOptions.Singleline | RegexOptions.IgnoreCase);
			html = Regex.Replace(html, @"<(br|/p|/div|/tr|/h\d)[^>]*>", "\n", RegexOptions.IgnoreCase);
			return WebUtility.HtmlDecode(Regex.Replace(html, "<[^>]*>", ""));
		}

		public Attachments Attachments
		{
			get { return this; }
		}

		public int Count
		{
			get { return attachments.Count; }
		}

		public IEnumerator GetEnumerator()
		{
			return attachments.ToArray().GetEnumerator();
		}

		public void Close(OlInspectorClose SaveMode)
		{
		}

		public void PrintOut()
		{
			EDocPort.Spooler.Print(null, Subject, Text);
		}
	}

	class MailMessage : MessageItem, MailItem
	{
		internal MailMessage(Storage.Message msg) : base(msg) { }

		public OlBodyFormat BodyFormat
		{
			get { return HasHtml ? OlBodyFormat.olFormatHTML : OlBodyFormat.olFormatPlain; }
		}

		public string HTMLBody
		{
			get { return Html; }
		}
	}

	class PostMessage : MessageItem, PostItem
	{
		internal PostMessage(Storage.Message msg) : base(msg) { }
	}
}
