/*
 * Hosts the main window that converts a single file on demand, and can also run the same
 * conversion repeatedly as a load test. Both the Convert button and the repeat test reach
 * DoConversion on a BackgroundWorker thread. That thread calls the shared converter and sends
 * messages back to the UI thread through ReportErrors. The repeat test runs one conversion at a
 * time: each worker's completion handler starts the next run, until the counter reaches zero or
 * the stopped flag is set. Engine settings are loaded from a file in the constructor and saved
 * there when the form closes.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Diagnostics;

using System.ComponentModel;

using PdfConverter.Engines;
using IxbeVo;

namespace Sample
{
	public partial class MainForm : Form
	{
		/// <summary>
		/// Shared by single conversions, test runs and the configuration dialog, so changes made in
		/// the dialog affect later conversions and are the ones saved on close.
		/// </summary>
		Office2PdfConverter office2Pdf;
		private delegate void SyncReportErrorsDelegate(string message);

		/// <summary>
		/// Set by the Stop button and read only at the start of each MakeTest call, so a conversion
		/// that is already running always finishes first.
		/// </summary>
		bool stopped = false;

		public MainForm()
		{
			InitializeComponent();

			bool errorHandling = true; //let the log be gathered and the files that leaded to time out errors to be stored
			office2Pdf = new Office2PdfConverter(errorHandling);
			// ErrorFolder is only non-empty when error handling is on, and then the label shows
			// where failed source files are moved.
			if (!string.IsNullOrEmpty(office2Pdf.ErrorFolder))
				this.labelErrors.Text += " " + office2Pdf.ErrorFolder;
			// This runs after the converter has built its engines and associations, so the file is
			// read into that same manager.
			LoadSettings();
		}

		/// <summary>
		/// Get the path to the file where the engine manager's settings are saved.
		/// </summary>
		/// <returns>Path to the file containing the engine manager's settings.</returns>
		private string GetSettingsFilePath()
		{
			//One of the best locations where to store the settings file is 
			//under the Application Data folder, as this folder is guaranteed 
			//to be writable.
			string path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
			//Under Application Data, there should be a folder per Application/Publisher
			//Since this is a sample application, we'll create a folder called 
			//IxbeVo.NET Sample under Application Data and store the shared settings there.
			path = Path.Combine(path, "IxbeVo.NET Sample");
			Directory.CreateDirectory(path); //ensure the directory exists
			return Path.Combine(path, "EngineManagerSettings.xml");
		}

		private void SaveSettings()
		{
			// OnClosed calls this, so edits made in ConfigForm are written out only when the main
			// window closes.
			office2Pdf.EngineManager.ToFile(GetSettingsFilePath());
		}

		private void LoadSettings()
		{
			office2Pdf.EngineManager.FromFile(GetSettingsFilePath());
		}

		private void btnConvert_Click(object sender, EventArgs e)
		{
			// The log is cleared only here and in buttonStart_Click, so warnings from one test run
			// stay visible alongside those of later runs.
			txtErrors.Text = "";

			DoConversionAsync();
		}
		protected override void OnClosed(EventArgs e)
		{
			base.OnClosed(e);
			SaveSettings();
		}

		void DoConversionAsync()
		{
			// The values are read here on the UI thread and captured by the lambda, so the worker
			// never touches the text boxes for them.
			string sourceFile = this.txtSourceFile.Text.Trim();
			string destinationFile = this.txtDestinationFile.Text.Trim();

			if (string.IsNullOrEmpty(sourceFile) || !File.Exists(sourceFile))
			{
				// A null list makes ReportErrors log only the message line.
				ReportErrors(null, "The source file does not exists or it was not specified.");
				return;
			}
			if (string.IsNullOrEmpty(destinationFile))
			{
				ReportErrors(null, "Please specify the destination file.");
				return;
			}

			// The button stays disabled until worker_RunWorkerCompleted re-enables it, which stops
			// a second overlapping conversion from this button.
			this.btnConvert.Enabled = false;

			BackgroundWorker worker = new BackgroundWorker();
			worker.DoWork += (object sender, DoWorkEventArgs e) =>
			{
				DoConversion(sourceFile, destinationFile);
			};
			worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
			worker.RunWorkerAsync();


		}
		/// <summary>
		/// The worker was created on the UI thread, so this handler runs there and may touch
		/// controls directly.
		/// </summary>
		void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			(sender as BackgroundWorker).Dispose();
			this.btnConvert.Enabled = true;
		}
		void DoConversion(string sourceFile, string destinationFile)
		{
			List<string> errorsAndWarnings = new List<string>();
			string title = string.Format("('{0}'->'{1}')", sourceFile, destinationFile);
			// Convert appends its messages to errorsAndWarnings, so the list can be non-empty even
			// when it returns true.
			bool succeeded = office2Pdf.Convert(sourceFile, destinationFile, errorsAndWarnings);
			if (!succeeded)
			{
				ReportErrors(errorsAndWarnings, "Conversion failed: " + title);
				return;
			}
			if (errorsAndWarnings.Count > 0)
				ReportErrors(errorsAndWarnings, "Conversion succeeded with warnings: " + title);

			if (this.chkOpenFile.Checked)
				OpenFile(destinationFile);
		}
		void OpenFile(string filePath)
		{
			try
			{
				using (Process p = Process.Start(filePath))
				{
				}


			}
			catch (Exception ex)
			{
				ReportError(ex);
			}
		}

		/// <summary>
		/// Safe to call from either thread. For example, a failure logs "Conversion failed:
		/// ('a.doc'-&gt;'a.pdf')", a blank line, then one line per entry such as "Error: ...".
		/// </summary>
		void ReportErrors(List<string> errorsAndWarnings, string additionalMessage)
		{
			string msg = "";
			if (!string.IsNullOrEmpty(additionalMessage))
				msg += additionalMessage + "\r\n\r\n";
			if (errorsAndWarnings != null)
			{
				foreach (string s in errorsAndWarnings)
					msg += s + "\r\n";
			}
			// DoConversion runs on a worker thread, so the text box update is marshalled with
			// Invoke, which waits until the UI thread has appended the text.
			if (this.InvokeRequired)
			{
				this.Invoke(new SyncReportErrorsDelegate(SyncReportErrors), msg);
			}
			else
			{
				SyncReportErrors(msg);
			}
		}
		void SyncReportErrors(string message)
		{
			txtErrors.AppendText(message + "\r\n");
		}
		void ReportError(Exception ex)
		{
			string errStr = "";
			while (ex != null)
			{
				errStr += ex.Message + "\r\n";
				ex = ex.InnerException;
			}
			ReportErrors(null, errStr);
		}

		string GetOpenFileName()
		{
			OpenFileDialog dlg = new OpenFileDialog();
			dlg.Multiselect = false;

			//Different formats from the available engines
			dlg.Filter = "All supported formats|";
			List<string> formats = new List<string>();
			// Formats are merged across all engines with duplicates dropped, e.g. "doc" and "pdf"
			// give the filter "All supported formats|*.doc;*.pdf;".
			foreach (IPdfConverterEngine engine in office2Pdf.EngineManager.Engines)
				foreach (string format in engine.SupportedInputFormats)
					if (!formats.Contains(format))
						formats.Add(format);
			foreach (string format in formats)
				dlg.Filter += "*." + format + ";";
			// An empty string means the dialog was cancelled, and callers test for it with
			// IsNullOrEmpty.
			if (dlg.ShowDialog() != DialogResult.OK)
				return "";
			return dlg.FileNames[0];
		}
		string GetSaveFileName()
		{
			SaveFileDialog dlg = new SaveFileDialog();
			dlg.Filter = "PDF Documents|*.pdf";
			if (dlg.ShowDialog() != DialogResult.OK)
				return "";
			return dlg.FileNames[0];
		}
		private void btnSourceFile_Click(object sender, EventArgs e)
		{
			string file = GetOpenFileName();
			if (!string.IsNullOrEmpty(file))
			{
				this.txtSourceFile.Text = file;
				// The destination defaults to the source path with a .pdf extension, e.g.
				// C:\in\a.docx becomes C:\in\a.pdf.
				this.txtDestinationFile.Text = Path.ChangeExtension(file, ".pdf");
			}
		}
		private void btnDestinationFile_Click(object sender, EventArgs e)
		{
			string file = GetSaveFileName();
			if (!string.IsNullOrEmpty(file))
			{
				this.txtDestinationFile.Text = file;
			}
		}

		private void btnConfig_Click(object sender, EventArgs e)
		{
			ConfigForm form = new ConfigForm(office2Pdf.EngineManager);
			form.ShowDialog();
		}

		private void EnableControls(bool enable)
		{
			this.txtSourceFile.Enabled = enable;
			this.btnSourceFile.Enabled = enable;

			this.txtDestinationFile.Enabled = enable;
			this.btnDestinationFile.Enabled = enable;

			this.chkOpenFile.Enabled = enable;
			this.btnConvert.Enabled = enable;
			this.labelRep.Enabled = enable;
			this.numericUpDownTest.Enabled = enable;
			this.btnConfig.Enabled = enable;
			this.buttonStart.Enabled = enable;

			// Stop is always the inverse of every other control, so while a test runs it is the
			// only active button.
			this.buttonStop.Enabled = !enable;
		}

		private void buttonStart_Click(object sender, EventArgs e)
		{
			txtErrors.Text = "";
			stopped = false;

			// Unchecked so that repeated runs do not open every result file.
			chkOpenFile.Checked = false;
			this.EnableControls(false);

			MakeTest();

		}

		private void MakeTest()
		{
			// Each call converts one numbered copy and schedules the next from its completion
			// handler, so runs are strictly sequential.
			if (stopped == false && numericUpDownTest.Value > 0)
			{

				// The counter is zero-padded into both names: with value 7, C:\out\r.pdf becomes
				// C:\out\r00007.pdf and C:\in\r.docx becomes C:\in\r00007.docx.
				string destPath = Path.Combine(Path.GetDirectoryName(txtDestinationFile.Text), Path.GetFileNameWithoutExtension(txtDestinationFile.Text) + numericUpDownTest.Value.ToString("00000") + Path.GetExtension(txtDestinationFile.Text));
				string srcPath = Path.Combine(Path.GetDirectoryName(txtSourceFile.Text), Path.GetFileNameWithoutExtension(txtSourceFile.Text) + numericUpDownTest.Value.ToString("00000") + Path.GetExtension(txtSourceFile.Text));


				// Decremented before the worker starts. With 3 the files are numbered 00003, 00002
				// and 00001, and then value 0 re-enables the controls.
				numericUpDownTest.Value--;

				try
				{
					// The previous output of that number is removed first, and any exception is
					// ignored.
					File.Delete(destPath);
				}
				catch
				{ }

				try 
				{ 
					// Copy does not overwrite, so if the numbered copy already exists the
					// exception is ignored and the existing file is converted.
					File.Copy(txtSourceFile.Text, srcPath); 
				}
				catch
				{ }

				BackgroundWorker worker = new BackgroundWorker();
				worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunTestWorkerCompleted);
				worker.DoWork += (object sender, DoWorkEventArgs e) =>
				{
					DoConversion(srcPath, destPath);
				};
				worker.RunWorkerAsync();

			}
			else
			{
				this.EnableControls(true);
			}
		}

		void worker_RunTestWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			(sender as BackgroundWorker).Dispose();
			// Runs on the UI thread, so MakeTest can read and change the counter and controls
			// here.
			if (numericUpDownTest.Value >= 0)
			{
				MakeTest();
			}
		}

		private void buttonStop_Click(object sender, EventArgs e)
		{
			// The flag is cleared again by buttonStart_Click.
			stopped = true;
		}

		private void MainForm_Load(object sender, EventArgs e)
		{

		}

	}
}
