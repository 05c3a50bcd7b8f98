// Stand-in for the virtual PDF printer's stored settings (kept per printer by the real product):
// one XML file a printer under ~/.config/EDocPort, read by the port library and by the printer
// device when it writes a job.
using System;
using System.IO;
using System.Xml;

namespace EDocPort
{
	internal static class PortSettings
	{
		internal static readonly object Sync = new object();

		internal static string Folder
		{
			get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "EDocPort"); }
		}

		static string FilePath(string printerName)
		{
			string name = printerName;
			foreach (char c in Path.GetInvalidFileNameChars())
				name = name.Replace(c, '_');
			return Path.Combine(Folder, name + ".xml");
		}

		/// <summary>
		/// The settings of a printer as a document whose root element is "Printer" (attribute
		/// name) with one child element a page; a printer never configured gets the defaults.
		/// </summary>
		internal static XmlDocument Load(string printerName)
		{
			lock (Sync)
			{
				XmlDocument doc = new XmlDocument();
				string path = FilePath(printerName);
				if (File.Exists(path))
					doc.Load(path);
				else
					doc.LoadXml(
						"<Printer name=\"\">" +
						"<Action actionEnabled=\"False\" fireEvents=\"False\" />" +
						"<Destination fileName=\"\" destinationFolder=\"\" fileExists=\"siReplaceFile\" savingMode=\"smSingleFile\" asciiOutput=\"0\" fileType=\"PDF\" />" +
						"<Pdf autoRotate=\"arAuto\" />" +
						"<Addon name=\"PDF/A\" show=\"1\" edit=\"1\" />" +
						"</Printer>");
				doc.DocumentElement.SetAttribute("name", printerName);
				return doc;
			}
		}

		internal static void Save(XmlDocument doc)
		{
			lock (Sync)
			{
				Directory.CreateDirectory(Folder);
				doc.Save(FilePath(doc.DocumentElement.GetAttribute("name")));
			}
		}

		internal static XmlElement Section(XmlDocument doc, string name)
		{
			XmlElement el = doc.DocumentElement[name];
			if (el == null)
				el = (XmlElement)doc.DocumentElement.AppendChild(doc.CreateElement(name));
			return el;
		}
	}
}
