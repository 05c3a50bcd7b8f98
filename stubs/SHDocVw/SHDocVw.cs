// Stand-in for Internet Explorer as its automation interface shows it (interop assembly
// Interop.SHDocVw, namespace SHDocVw): the browser loads a local page (a path or a file: URL) and
// prints it to the default printer, as the browser's print command without a prompt does. What
// is printed is the page's text: for HTML the text of the body with the tags stripped, block
// elements on their own lines and the entities decoded (parsed with HtmlAgilityPack); for XML the
// text of its elements, one line each. The job goes to the print queue of the virtual printer
// stand-in (EDocPort.Spooler), named after the page's title.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using HtmlAgilityPack;

namespace SHDocVw
{
	public enum tagREADYSTATE
	{
		READYSTATE_UNINITIALIZED = 0,
		READYSTATE_LOADING = 1,
		READYSTATE_LOADED = 2,
		READYSTATE_INTERACTIVE = 3,
		READYSTATE_COMPLETE = 4
	}

	public enum OLECMDID
	{
		OLECMDID_PRINT = 6
	}

	public enum OLECMDEXECOPT
	{
		OLECMDEXECOPT_DODEFAULT = 0,
		OLECMDEXECOPT_PROMPTUSER = 1,
		OLECMDEXECOPT_DONTPROMPTUSER = 2,
		OLECMDEXECOPT_SHOWHELP = 3
	}

	public interface InternetExplorer
	{
		bool Visible { get; set; }
		bool Silent { get; set; }
		bool Busy { get; }
		tagREADYSTATE ReadyState { get; }
		void Navigate(string URL, ref object Flags, ref object TargetFrameName, ref object PostData, ref object Headers);
		void ExecWB(OLECMDID cmdID, OLECMDEXECOPT cmdexecopt, ref object pvaIn, ref object pvaOut);
		void Quit();
	}

	public class InternetExplorerClass : InternetExplorer
	{
		private tagREADYSTATE readyState = tagREADYSTATE.READYSTATE_UNINITIALIZED;
		private string title;
		private string text;

		public bool Visible { get; set; }

		public bool Silent { get; set; }

		public bool Busy
		{
			get { return readyState != tagREADYSTATE.READYSTATE_UNINITIALIZED && readyState != tagREADYSTATE.READYSTATE_COMPLETE; }
		}

		public tagREADYSTATE ReadyState
		{
			get { return readyState; }
		}

		public void Navigate(string URL, ref object Flags, ref object TargetFrameName, ref object PostData, ref object Headers)
		{
			readyState = tagREADYSTATE.READYSTATE_LOADING;
			title = null;
			text = null;

			Uri uri;
			string path = URL;
			if (Uri.TryCreate(URL, UriKind.Absolute, out uri))
			{
				if (!uri.IsFile)
					throw new NotSupportedException("Only local pages can be loaded: " + URL);
				path = uri.LocalPath;
			}
			if (!File.Exists(path))
				throw new FileNotFoundException("The page cannot be found", path);

			if (Path.GetExtension(path).Equals(".xml", StringComparison.OrdinalIgnoreCase))
				LoadXml(path);
			else
				LoadHtml(path);
			if (string.IsNullOrEmpty(title))
				title = Path.GetFileName(path);
			readyState = tagREADYSTATE.READYSTATE_COMPLETE;
		}

		public void ExecWB(OLECMDID cmdID, OLECMDEXECOPT cmdexecopt, ref object pvaIn, ref object pvaOut)
		{
			if (cmdID != OLECMDID.OLECMDID_PRINT)
				throw new NotSupportedException("Command " + cmdID + " is not supported");
			if (readyState != tagREADYSTATE.READYSTATE_COMPLETE)
				throw new InvalidOperationException("No page is loaded");
			EDocPort.Spooler.Print(null, title, text);
		}

		public void Quit()
		{
			readyState = tagREADYSTATE.READYSTATE_UNINITIALIZED;
			title = null;
			text = null;
		}

		#region HTML

		static readonly HashSet<string> skipped = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
		{
			"head", "script", "style", "noscript", "template"
		};

		static readonly HashSet<string> blocks = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
		{
			"address", "article", "aside", "blockquote", "dd", "div", "dl", "dt", "fieldset", "figure", "footer",
			"form", "h1", "h2", "h3", "h4", "h5", "h6", "header", "hr", "li", "main", "nav", "ol", "p", "pre",
			"section", "table", "tr", "ul", "caption"
		};

		private void LoadHtml(string path)
		{
			HtmlDocument doc = new HtmlDocument();
			doc.Load(path, true);

			HtmlNode titleNode = doc.DocumentNode.SelectSingleNode("//title");
			if (titleNode != null)
				title = Collapse(HtmlEntity.DeEntitize(titleNode.InnerText)).Trim();

			HtmlNode body = doc.DocumentNode.SelectSingleNode("//body") ?? doc.DocumentNode;
			StringBuilder sb = new StringBuilder();
			AppendHtml(body, sb, false);
			text = Lines(sb.ToString());
		}

		private static void AppendHtml(HtmlNode node, StringBuilder sb, bool pre)
		{
			foreach (HtmlNode child in node.ChildNodes)
			{
				switch (child.NodeType)
				{
					case HtmlNodeType.Text:
						string s = HtmlEntity.DeEntitize(((HtmlTextNode)child).Text);
						sb.Append(pre ? s : Collapse(s));
						break;
					case HtmlNodeType.Element:
						string name = child.Name;
						if (skipped.Contains(name))
							break;
						if (name.Equals("br", StringComparison.OrdinalIgnoreCase))
						{
							sb.Append('\n');
							break;
						}
						bool block = blocks.Contains(name);
						if (block)
							sb.Append('\n');
						else if (name.Equals("td", StringComparison.OrdinalIgnoreCase) || name.Equals("th", StringComparison.OrdinalIgnoreCase))
							sb.Append(' ');
						AppendHtml(child, sb, pre || name.Equals("pre", StringComparison.OrdinalIgnoreCase));
						if (block)
							sb.Append('\n');
						break;
				}
			}
		}

		private static string Collapse(string s)
		{
			return Regex.Replace(s, @"[ \t\r\n\f]+", " ");
		}

		/// <summary>
		/// Trims the lines and keeps at most one empty line between two with text.
		/// </summary>
		private static string Lines(string s)
		{
			List<string> lines = new List<string>();
			foreach (string line in s.Replace("\r\n", "\n").Split('\n'))
			{
				string t = line.Replace('\u00a0', ' ').Trim();
				if (t.Length > 0 || (lines.Count > 0 && lines[lines.Count - 1].Length > 0))
					lines.Add(t);
			}
			while (lines.Count > 0 && lines[lines.Count - 1].Length == 0)
				lines.RemoveAt(lines.Count - 1);
			return string.Join("\n", lines.ToArray());
		}

		#endregion

		#region XML

		private void LoadXml(string path)
		{
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			doc.Load(path);
			List<string> lines = new List<string>();
			AppendXml(doc.DocumentElement, lines);
			text = string.Join("\n", lines.ToArray());
		}

		private static void AppendXml(XmlNode node, List<string> lines)
		{
			foreach (XmlNode child in node.ChildNodes)
			{
				if (child.NodeType == XmlNodeType.Text || child.NodeType == XmlNodeType.CDATA)
				{
					string t = child.Value.Trim();
					if (t.Length > 0)
						lines.Add(t);
				}
				else if (child.NodeType == XmlNodeType.Element)
					AppendXml(child, lines);
			}
		}

		#endregion
	}
}
