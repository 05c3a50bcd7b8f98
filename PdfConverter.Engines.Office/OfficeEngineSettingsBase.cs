/*
 * Stores the shared Office engine options only inside an OfficeEngineSettingsControl, so the
 * settings page and the engine read one set of values. The constructor seeds defaults, ReadFromXml
 * loads each value by XML key with the same defaults, WriteToXml saves them under the subclass's
 * ElementName, and the typed properties pass straight through to the control.
 */
using System.Text;

namespace PdfConverter.Engines.Office
{
	using PdfConverter.Engines.Office.UI;
	using System.Xml;
	using NETCommon;

	abstract class OfficeEngineSettingsBase : PdfConverterEngineSettings
	{
		private OfficeEngineSettingsControl ctrl;
        public abstract string ElementName { get; }
		public OfficeEngineSettingsBase()
		{
			ctrl = new OfficeEngineSettingsControl();
			ctrl.eDocPrinter = "eDocPrintPro";
			ctrl.PrintingTimeout = 5 * 60;
			ctrl.QuitAfter = true;
			ctrl.QuitBefore = false;
			ctrl.OutlReplaceAtt = true;
			ctrl.WordPrintDoc = 0;
			ctrl.DoNotConvertAttachments = false;
		}

		public override void ReadFromXml(XmlElement el)
		{
			ElementRW iel = new ElementRW(el);

			ctrl.eDocPrinter = iel.GetString("eDocPrinter", "eDocPrintPro");
			// The value goes into the up-down control, whose range is 0 to 216000 seconds, so a
			// stored value outside it raises rather than being clamped.
			ctrl.PrintingTimeout = iel.GetInt32("PrintingTimeout", 5 * 60);
			ctrl.QuitAfter = iel.GetBool("QuitAfter", true);
			ctrl.QuitBefore = iel.GetBool("QuitBefore", false);
			// The XML key OutlReplaceErrorPage feeds OutlReplaceAtt, which is exposed as
			// OutlReplaceErrPage; renaming either side stops saved files from loading this option.
			ctrl.OutlReplaceAtt = iel.GetBool("OutlReplaceErrorPage", true);
			ctrl.WordPrintDoc = iel.GetInt32("WordPrintDoc", 0);
			ctrl.DoNotConvertAttachments = iel.GetBool("DoNotConvertAttachments", false);
		}

		public override void WriteToXml(XmlWriter writer, bool writeElement)
		{
			using (ElementRW iel = new ElementRW(writer, writeElement ? ElementName : ""))
			{
				iel.WriteString("eDocPrinter", ctrl.eDocPrinter);
				iel.WriteInt32("PrintingTimeout", ctrl.PrintingTimeout);
				iel.WriteBool("QuitAfter", ctrl.QuitAfter);
				iel.WriteBool("QuitBefore", ctrl.QuitBefore);
				iel.WriteBool("OutlReplaceErrorPage", ctrl.OutlReplaceAtt);
				iel.WriteInt32("WordPrintDoc", ctrl.WordPrintDoc);
				iel.WriteBool("DoNotConvertAttachments", ctrl.DoNotConvertAttachments);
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

		/// <summary>
		/// The setter only selects a printer that the control already lists, comparing
		/// case-insensitively. An unlisted name leaves the current selection unchanged, so the
		/// getter can return a different name.
		/// </summary>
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

		public bool QuitBefore
		{
			get { return ctrl.QuitBefore; }
			set { ctrl.QuitBefore = value; }
		}

		public bool QuitAfter
		{
			get { return ctrl.QuitAfter; }
			set { ctrl.QuitAfter = value; }
		}

		public int WordPrintDoc
		{
			get { return ctrl.WordPrintDoc; }
			set { ctrl.WordPrintDoc = value; }
		}

		public bool DoNotConvertAttachments
		{
			get { return ctrl.DoNotConvertAttachments; }
			set { ctrl.DoNotConvertAttachments = value; }
		}

		public bool OutlReplaceErrPage
		{
			get { return ctrl.OutlReplaceAtt; }
			set { ctrl.OutlReplaceAtt = value; }
		}
	}
}
