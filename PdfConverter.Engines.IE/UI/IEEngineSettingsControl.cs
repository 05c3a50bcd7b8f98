using System;
using System.Windows.Forms;

namespace PdfConverter.Engines.IE.UI
{
	public partial class IEEngineSettingsControl : UserControl
	{
		public IEEngineSettingsControl()
		{
			InitializeComponent();

			// Get the printers names
			cmbPrinters.Items.AddRange(
				eDocNET.Printer.GetPrinterNames()
					);
			// Select the first one
			if (cmbPrinters.Items.Count > 0)
				cmbPrinters.SelectedIndex = 0;

			Reset();
		}

		/// <summary>
		/// Gets/Sets the eDocPrint printer name
		/// </summary>
		public string eDocPrinter
		{
			get { return this.cmbPrinters.Text; }
			set
			{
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
			set { this.updTimeOut.Value = value; }
		}

		public void Reset()
		{
			PrintingTimeout = 5 * 60;
			eDocPrinter = "eDocPrintPro";
		}
	}
}
