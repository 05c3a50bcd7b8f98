using System;
using System.Drawing;
using System.Windows.Forms;
using OCR;

namespace PdfConverter.Engines.OCREng
{
	/// <summary>
	/// Settings page of an OCR converter engine: names the recognition engine and opens the engine's
	/// own settings dialog, which edits the settings the converter reads and writes. The engine is
	/// null when it is not listed in OCR.Engines.xml or could not be loaded.
	/// </summary>
	internal class OCREngineSettingsControl : UserControl
	{
		private Label lblEngine;
		private Button btnSettings;
		private OCREngine engine;

		public OCREngineSettingsControl(OCREngine engine)
		{
			this.engine = engine;

			lblEngine = new Label();
			lblEngine.AutoSize = true;
			lblEngine.Location = new Point(3, 8);
			lblEngine.Text = engine != null ? engine.ToString() : "The OCR engine is not installed.";

			btnSettings = new Button();
			btnSettings.Location = new Point(3, 30);
			btnSettings.Size = new Size(100, 23);
			btnSettings.Text = "Settings...";
			btnSettings.Enabled = engine != null;
			btnSettings.Click += new EventHandler(btnSettings_Click);

			Controls.Add(lblEngine);
			Controls.Add(btnSettings);
			Size = new Size(300, 60);
		}

		private void btnSettings_Click(object sender, EventArgs e)
		{
			engine.Settings.ShowDialog(FindForm());
		}
	}
}
