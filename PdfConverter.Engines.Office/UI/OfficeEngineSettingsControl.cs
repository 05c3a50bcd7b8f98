using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace PdfConverter.Engines.Office.UI
{
	public partial class OfficeEngineSettingsControl : UserControl
	{
		public OfficeEngineSettingsControl()
		{
			InitializeComponent();

			// Get the printers names
			cmbPrinters.Items.AddRange(
				eDocNET.Printer.GetPrinterNames()
					);
			// Select the first one
			if (cmbPrinters.Items.Count > 0)
				cmbPrinters.SelectedIndex = 0;

			// Reset runs after the printer list is filled, so the default printer name can be
			// matched against it.
			Reset();

			// The handler is only wired to CheckedChanged, so it is called once here to set the
			// initial enabled state of the error page option.
			chkDoNotConvertAttachments_CheckedChanged(null, null);
		}

		/// <summary>
		/// Gets/Sets the eDocPrint printer name
		/// </summary>
		public string eDocPrinter
		{
			get { return this.cmbPrinters.Text; }
			set
			{
				// Matching ignores case. If no item matches, the current selection stays as it is
				// and no error is raised.
				string val = value.ToLower();
				for (int i = 0; i < this.cmbPrinters.Items.Count; i++)
					if (this.cmbPrinters.Items[i].ToString().ToLower() == val)
					{
						this.cmbPrinters.SelectedIndex = i;
						return;
					}
			}
		}

		/// <summary>
		/// Gets/Sets the spool timeout
		/// </summary>
		public int PrintingTimeout
		{
			get { return (int)this.updTimeOut.Value; }
			// NumericUpDown throws ArgumentOutOfRangeException outside its range, which the
			// designer sets to 0 through 216000 seconds.
			set { this.updTimeOut.Value = value; }
		}

		/// <summary>
		/// Quit the Office application after converting the document
		/// </summary>
		public bool QuitAfter
		{
			get { return this.chkExitAfter.Checked; }
			set { this.chkExitAfter.Checked = value; }
		}

		/// <summary>
		/// Quit the Office application before converting the document
		/// </summary>
		public bool QuitBefore
		{
			get { return this.chkExitBefore.Checked; }
			set { this.chkExitBefore.Checked = value; }
		}

		/// <summary>
		/// Specifies whether to replace Outlook attachments that could not be converted with an
		/// error page
		/// </summary>
		public bool OutlReplaceAtt
		{
			get { return this.chkReplaceNotConverted.Checked; }
			set { this.chkReplaceNotConverted.Checked = value; }
		}

		/// <summary>
		/// Specifies whether to print with or without document markup
		/// </summary>
		public int WordPrintDoc
		{
			get { return this.cmbWordPrintDoc.SelectedIndex; }
			// The index follows the designer item order: 0 is content only, 1 is content with
			// markup. Any other value makes the ComboBox throw.
			set { this.cmbWordPrintDoc.SelectedIndex = value; }
		}

		/// <summary>
		/// Do not convert Outlook attachments
		/// </summary>
		public bool DoNotConvertAttachments
		{
			get { return this.chkDoNotConvertAttachments.Checked; }
			set { this.chkDoNotConvertAttachments.Checked = value; }
		}

		public void Reset()
		{
			QuitAfter = true;
			QuitBefore = false;
			// 5 * 60 = 300 seconds, the same as the designer default.
			PrintingTimeout = 5 * 60;
			eDocPrinter = "eDocPrintPro";
			OutlReplaceAtt = false;
			WordPrintDoc = 0;
			DoNotConvertAttachments = false;
		}

		private void chkDoNotConvertAttachments_CheckedChanged(object sender, EventArgs e)
		{
			this.chkReplaceNotConverted.Enabled = !this.chkDoNotConvertAttachments.Checked;
		}

	}
}
