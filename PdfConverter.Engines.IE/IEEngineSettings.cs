namespace PdfConverter.Engines.IE
{
	using PdfConverter.Engines.IE.UI;
	using System.Xml;
	using NETCommon;

	/// <summary>
	/// Settings are kept in the control itself, so the UI and the stored values can never differ.
	/// </summary>
	class IEEngineSettings : PdfConverterEngineSettings
	{
		private IEEngineSettingsControl ctrl;

		public IEEngineSettings()
		{
			ctrl = new IEEngineSettingsControl();
			ctrl.eDocPrinter = "eDocPrintPro";
			ctrl.PrintingTimeout = 5 * 60;
		}

		public string ElementName
		{
			get { return "EngineSettings"; }
		}

		public override void ReadFromXml(XmlElement el)
		{
			ElementRW iel = new ElementRW(el);

			ctrl.eDocPrinter = iel.GetString("eDocPrinter", "eDocPrintPro");
			ctrl.PrintingTimeout = iel.GetInt32("PrintingTimeout", 5 * 60);
		}

		public override void WriteToXml(XmlWriter writer, bool writeElement)
		{
			using (ElementRW iel = new ElementRW(writer, writeElement ? ElementName : ""))
			{
				iel.WriteString("eDocPrinter", ctrl.eDocPrinter);
				iel.WriteInt32("PrintingTimeout", ctrl.PrintingTimeout);
			}
		}

		public override System.Windows.Forms.Control Control
		{
			get
			{
				return ctrl;
			}
		}

		public override void Reset()
		{
			ctrl.Reset();
		}

		public string eDocPrinter
		{
			get { return ctrl.eDocPrinter; }
			set { ctrl.eDocPrinter = value; }
		}

		public int PrintingTimeout
		{
			get { return ctrl.PrintingTimeout; }
			set { ctrl.PrintingTimeout = value; }
		}
	}
}
