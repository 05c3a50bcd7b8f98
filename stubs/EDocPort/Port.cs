// Stand-in for the port library of the virtual PDF printer (COM type library EDocPort): the port
// object with its per-printer settings pages, the add-on list, the settings as an XML string and
// the start- and end-of-document events that the printer device raises for every job.
using System;
using System.Collections.Generic;
using System.Xml;

namespace EDocPort
{
	public delegate void _IPortEvents_OnStartDocPortEventHandler();
	public delegate void _IPortEvents_OnEndDocPortEventHandler();

	public enum savingIfFileExists
	{
		siReplaceFile
	}

	public enum savingMode
	{
		smSingleFile
	}

	public enum pdfAutoRotate
	{
		arAuto
	}

	public class PortClass
	{
		public event _IPortEvents_OnStartDocPortEventHandler OnStartDocPort;
		public event _IPortEvents_OnEndDocPortEventHandler OnEndDocPort;

		public PortClass()
		{
			Spooler.Attach(this);
		}

		/// <summary>
		/// The printers that print through this port.
		/// </summary>
		public string[] GetPrinterNames()
		{
			return Spooler.GetPrinterNames();
		}

		public ActionPage GetActionPage(string printerName)
		{
			return new ActionPage(Spooler.CheckPrinter(printerName));
		}

		public DestinationPage GetDestinationPage(string printerName)
		{
			return new DestinationPage(Spooler.CheckPrinter(printerName));
		}

		public PdfPage GetPdfPage(string printerName)
		{
			return new PdfPage(Spooler.CheckPrinter(printerName));
		}

		public AddonsManager GetAddonsManager(string printerName)
		{
			return new AddonsManager(Spooler.CheckPrinter(printerName));
		}

		/// <summary>
		/// All settings of the printer as one XML string, for ApplyXmlString.
		/// </summary>
		public string SettingsToXmlString(string printerName)
		{
			return PortSettings.Load(Spooler.CheckPrinter(printerName)).OuterXml;
		}

		/// <summary>
		/// Stores settings given by SettingsToXmlString for the printer they name.
		/// </summary>
		public bool ApplyXmlString(string xml)
		{
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(xml);
			if (doc.DocumentElement.Name != "Printer")
				throw new ArgumentException("Not printer settings", "xml");
			Spooler.CheckPrinter(doc.DocumentElement.GetAttribute("name"));
			PortSettings.Save(doc);
			return true;
		}

		internal void RaiseStartDoc()
		{
			_IPortEvents_OnStartDocPortEventHandler handler = OnStartDocPort;
			if (handler != null)
				handler();
		}

		internal void RaiseEndDoc()
		{
			_IPortEvents_OnEndDocPortEventHandler handler = OnEndDocPort;
			if (handler != null)
				handler();
		}
	}

	/// <summary>
	/// One page of a printer's settings: ReadSettings loads the stored values, the properties
	/// change them, WriteSettings stores them.
	/// </summary>
	public abstract class SettingsPage
	{
		private readonly string printerName;
		private readonly string section;
		private readonly Dictionary<string, string> values = new Dictionary<string, string>();

		internal SettingsPage(string printerName, string section)
		{
			this.printerName = printerName;
			this.section = section;
			ReadSettings();
		}

		public void ReadSettings()
		{
			XmlElement el = PortSettings.Section(PortSettings.Load(printerName), section);
			values.Clear();
			foreach (XmlAttribute a in el.Attributes)
				values[a.Name] = a.Value;
		}

		public void WriteSettings()
		{
			lock (PortSettings.Sync)
			{
				XmlDocument doc = PortSettings.Load(printerName);
				XmlElement el = PortSettings.Section(doc, section);
				foreach (KeyValuePair<string, string> v in values)
					el.SetAttribute(v.Key, v.Value);
				PortSettings.Save(doc);
			}
		}

		internal string Get(string name)
		{
			string value;
			return values.TryGetValue(name, out value) ? value : "";
		}

		internal void Set(string name, object value)
		{
			values[name] = Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
		}
	}

	public class ActionPage : SettingsPage
	{
		internal ActionPage(string printerName) : base(printerName, "Action") { }

		/// <summary>
		/// Run the post-printing action (not done by this stand-in; the value is only kept).
		/// </summary>
		public bool actionEnabled
		{
			get { return Get("actionEnabled") == "True"; }
			set { Set("actionEnabled", value); }
		}

		/// <summary>
		/// Raise the start- and end-of-document events of the port objects.
		/// </summary>
		public bool fireEvents
		{
			get { return Get("fireEvents") == "True"; }
			set { Set("fireEvents", value); }
		}
	}

	public class DestinationPage : SettingsPage
	{
		internal DestinationPage(string printerName) : base(printerName, "Destination") { }

		/// <summary>
		/// Output file name without extension; empty takes the printed document's name.
		/// </summary>
		public string fileName
		{
			get { return Get("fileName"); }
			set { Set("fileName", value); }
		}

		/// <summary>
		/// Output folder; empty is the user's documents folder.
		/// </summary>
		public string destinationFolder
		{
			get { return Get("destinationFolder"); }
			set { Set("destinationFolder", value); }
		}

		public savingIfFileExists fileExists
		{
			get { return (savingIfFileExists)Enum.Parse(typeof(savingIfFileExists), Get("fileExists")); }
			set { Set("fileExists", value); }
		}

		public savingMode savingMode
		{
			get { return (savingMode)Enum.Parse(typeof(savingMode), Get("savingMode")); }
			set { Set("savingMode", value); }
		}

		/// <summary>
		/// Text output beside the PDF (kept only; this stand-in writes the PDF alone).
		/// </summary>
		public int asciiOutput
		{
			get { return int.Parse(Get("asciiOutput")); }
			set { Set("asciiOutput", value); }
		}

		/// <summary>
		/// "PDF" or "PDF/A-1b".
		/// </summary>
		public string fileType
		{
			get { return Get("fileType"); }
			set { Set("fileType", value); }
		}
	}

	public class PdfPage : SettingsPage
	{
		internal PdfPage(string printerName) : base(printerName, "Pdf") { }

		public pdfAutoRotate autoRotate
		{
			get { return (pdfAutoRotate)Enum.Parse(typeof(pdfAutoRotate), Get("autoRotate")); }
			set { Set("autoRotate", value); }
		}
	}

	/// <summary>
	/// The add-ons of a printer, each an "Addon" element of its settings whose attributes
	/// other than "name" are its properties.
	/// </summary>
	public class AddonsManager
	{
		private readonly string printerName;

		internal AddonsManager(string printerName)
		{
			this.printerName = printerName;
		}

		List<XmlElement> Addons()
		{
			List<XmlElement> list = new List<XmlElement>();
			foreach (XmlNode n in PortSettings.Load(printerName).DocumentElement.ChildNodes)
				if (n.Name == "Addon")
					list.Add((XmlElement)n);
			return list;
		}

		public short GetAddonCount()
		{
			return (short)Addons().Count;
		}

		public AddonItem GetAddon(short index)
		{
			return new AddonItem(printerName, Addons()[index].GetAttribute("name"));
		}
	}

	public class AddonItem
	{
		private readonly string printerName;
		private readonly string name;

		internal AddonItem(string printerName, string name)
		{
			this.printerName = printerName;
			this.name = name;
		}

		public string GetName()
		{
			return name;
		}

		List<string> PropertyNames(XmlElement addon)
		{
			List<string> list = new List<string>();
			foreach (XmlAttribute a in addon.Attributes)
				if (a.Name != "name")
					list.Add(a.Name);
			return list;
		}

		XmlElement Find(XmlDocument doc)
		{
			foreach (XmlNode n in doc.DocumentElement.ChildNodes)
				if (n.Name == "Addon" && ((XmlElement)n).GetAttribute("name") == name)
					return (XmlElement)n;
			throw new InvalidOperationException("Add-on not installed: " + name);
		}

		public short GetPropertyCount()
		{
			return (short)PropertyNames(Find(PortSettings.Load(printerName))).Count;
		}

		public string GetPropertyName(short index)
		{
			return PropertyNames(Find(PortSettings.Load(printerName)))[index];
		}

		public void SetPropertyValue(short index, string value, string printerName)
		{
			lock (PortSettings.Sync)
			{
				XmlDocument doc = PortSettings.Load(Spooler.CheckPrinter(printerName));
				XmlElement addon = Find(doc);
				addon.SetAttribute(PropertyNames(addon)[index], value);
				PortSettings.Save(doc);
			}
		}
	}
}
