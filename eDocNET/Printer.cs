/*
 * Prints to a file through the named port printer. Printer.Initialize sends the printer name,
 * output path and PDF/A flag to PortContext.Current, then makes that printer the Windows default
 * if it is not already. PortContext runs a background STA thread whose message loop belongs to a
 * hidden form. A caller stores a static method code, signals beginMethod and pumps messages until
 * endMethod is set. timer_Tick runs the matching save, configure or restore on the port thread.
 * The expected order is Initialize (which saves, then configures), print, WaitForEnd, then Restore
 * or Dispose.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.Collections.Generic;
using System.Globalization;

namespace eDocNET
{
	public class Printer : IDisposable
	{
		/// <summary>
		/// Static, so one value is shared by every Printer in the process.
		/// </summary>
		private static bool isPdfaAvailable;

		/// <summary>
		/// Used unless the constructor that takes a printer name replaces it.
		/// </summary>
		private string printerName = "eDocPrintPro";		

		// the default printer that Initialize replaced, for Restore
		private string previousDefaultPrinter;

		[System.Runtime.InteropServices.DllImport("winspool.drv", EntryPoint = "SetDefaultPrinter")]
		private static extern int SetDefaultPrinter(string printerName);

		[System.Runtime.InteropServices.DllImport("winspool.drv", EntryPoint = "GetDefaultPrinter")]
		private static extern int GetDefaultPrinter(StringBuilder printerName, ref int bufferSize);
				
		private void port_OnEndDocPort()
		{
		}

		private void port_OnStartDocPort()
		{
		}

		public Printer()
		{

		}

		public Printer(string printerName)
			: this()
		{
			this.printerName = printerName;			
		}

		public static bool IsPdfaAvailable
		{
			get
			{
				return isPdfaAvailable;
			}
			set
			{
				isPdfaAvailable = value;
			}
		}

		public static string[] GetPrinterNames()
		{
			return PortContext.Current.PrinterNames;
		}

		/// <summary>
		/// Compares with ToLower on both sides, so the match ignores case. A null printerName
		/// throws NullReferenceException once the list has any entry.
		/// </summary>
		public static bool IsPrinterNameExists(string printerName)
		{
			string[] names=GetPrinterNames();
			foreach (string name in names)
			{
				if (name.ToLower()==printerName.ToLower()) return true;
			}
			return false;
		}

		/// <summary>
		/// Passes pdfa as false, so the output is plain PDF.
		/// </summary>
		[System.Obsolete("Use the override of this function")]
		public void Initialize(string destinationFilePath)
		{
			Initialize(destinationFilePath, false);
		}


		/// <summary>
		/// Configure blocks until the port thread has saved this printer's current settings and
		/// written the new ones. Only after that is the default printer checked.
		/// previousDefaultPrinter is set only when a switch happens.
		/// </summary>
		public void Initialize(string destinationFilePath, bool pdfa)
		{
			PortContext.Current.Configure(this.PrinterName, destinationFilePath, pdfa);

			string defaultPrinter = GetDefaultPrinter();
			// The default printer is compared without regard to case. It is switched only when it
			// differs, and Restore puts the earlier one back.
			if (printerName != null && defaultPrinter.ToLower() != printerName.ToLower())
			{
				previousDefaultPrinter = defaultPrinter;
				SetDefaultPrinter(printerName);
			}
		}

		/// <summary>
		/// The buffer holds 256 characters. The result is whatever text the builder holds after the
		/// call.
		/// </summary>
		private static string GetDefaultPrinter()
		{
			int bfrSize = 256;
			StringBuilder sb = new StringBuilder(bfrSize);
			Printer.GetDefaultPrinter(sb, ref bfrSize);
			return sb.ToString();
		}
		
		/// <summary>
		/// Reapplies the settings snapshot on the port thread, then restores the old default
		/// printer. Clearing previousDefaultPrinter stops a second call, such as Dispose after
		/// Restore, from switching the default again.
		/// </summary>
		public void Restore()
		{

			PortContext.Current.Restore();
			if (!string.IsNullOrEmpty(previousDefaultPrinter))
			{
				SetDefaultPrinter(previousDefaultPrinter);
				previousDefaultPrinter = null;
			}
		}

		/// <summary>
		/// timeout is in milliseconds. Throws when the end-of-document signal does not arrive in
		/// time, whereas WaitForEndEx returns false.
		/// </summary>
		public void WaitForEnd(int timeout)
		{
			if (!PortContext.Current.WaitForEnd(timeout))
			{
				throw new TimeoutException("Operation timeout(wait port)");
			}
		}

		public string PrinterName
		{
			get { return printerName; }
		}

		public bool WaitForEndEx(int timeout)
		{
			return PortContext.Current.WaitForEnd(timeout);
		} 

		#region IDisposable Members

		/// <summary>
		/// Disposing the Printer undoes what Initialize did.
		/// </summary>
		public void Dispose()
		{
			Restore();
		}

		#endregion
	}

	partial class PortContext : ApplicationContext
	{
		private Form frm;
		private EDocPort.PortClass port;
		private static AutoResetEvent eventCreated = new AutoResetEvent(false);

		/// <summary>
		/// Per-printer caches of the port's page objects, keyed by the static printerName.
		/// </summary>
		private Dictionary<string, EDocPort.ActionPage> actionPages = new Dictionary<string, EDocPort.ActionPage>();
		private Dictionary<string, EDocPort.DestinationPage> destinationPages = new Dictionary<string, EDocPort.DestinationPage>();
		private Dictionary<string, EDocPort.AddonsManager> addonManagers = new Dictionary<string, EDocPort.AddonsManager>();
		private Dictionary<string, EDocPort.PdfPage> pdfPages = new Dictionary<string, EDocPort.PdfPage>();

		/// <summary>
		/// Asks the port for a printer's object only the first time. Returning to a printer used
		/// before reuses the cached object, and the same holds for the three getters below.
		/// </summary>
		private EDocPort.PdfPage GetPdfPage()
		{
			if (!pdfPages.ContainsKey(printerName))
			{
				EDocPort.PdfPage pdfPage = port.GetPdfPage(printerName);
				pdfPages[printerName] = pdfPage;
			}
			return pdfPages[printerName];
		}

		private EDocPort.DestinationPage GetDestinationPage()
		{
			if (!destinationPages.ContainsKey(printerName))
			{
				EDocPort.DestinationPage destinationPage = port.GetDestinationPage(printerName);
				destinationPages[printerName] = destinationPage;
			}
			return destinationPages[printerName];
		}

		private EDocPort.ActionPage GetActionPage()
		{
			if (!actionPages.ContainsKey(printerName))
			{
				EDocPort.ActionPage actionPage = port.GetActionPage(printerName);
				actionPages[printerName] = actionPage;
			}
			return actionPages[printerName];
		}

		private EDocPort.AddonsManager GetAddOnManager()
		{
			if (!addonManagers.ContainsKey(printerName))
			{
				EDocPort.AddonsManager manager = port.GetAddonsManager(printerName);
				addonManagers[printerName] = manager;
			}
			return addonManagers[printerName];
		}

		static Thread portThread;
		static PortContext current;

		/// <summary>
		/// The form has no size, border, taskbar entry or opacity, so it never shows. It is set as
		/// MainForm so that Application.Run on the port thread loads it and raises Load.
		/// </summary>
		public PortContext()
		{
			frm = new Form();
			frm.ShowInTaskbar = false;
			frm.FormBorderStyle = FormBorderStyle.None;
			frm.Width = frm.Height = 0;
			frm.Opacity = 0;
			frm.Load += new EventHandler(frm_Load);
			MainForm = frm;
			frm.Size = new System.Drawing.Size(0, 0);

		}

		static string logPath = "";

		/// <summary>
		/// SaveSettings resets this flag, so it reports only on the current job.
		/// </summary>
		private void port_OnStartDocPort()
		{
			printingStarted = true;
			WriteLog("StartDocPort");
		}

		/// <summary>
		/// Releases one wait in WaitForEnd. Exceptions are swallowed because this runs inside the
		/// port's event.
		/// </summary>
		private void port_OnEndDocPort()
		{
			try
			{
				WriteLog("EndDocPort(before set)");
				bool res=endDocPort.Set();
				WriteLog("EndDocPort(after set){0}",res);

			}
			catch
			{
			}
		}

		/// <summary>
		/// Runs on the STA thread. Run blocks in the message loop for the life of that thread.
		/// </summary>
		static void RunPortThread()
		{
			current = new PortContext();
			current.Run();
		}

		/// <summary>
		/// Looks for an add-on named "pdf/a" (any case) and sets its "show" and "edit" properties
		/// to "0" for the current printer, then returns true. The finally block frees each add-on
		/// COM object, even on the early return. Any failure, including getting the manager,
		/// returns false.
		/// </summary>
		internal bool internalIsPdfaAddOnInstalled(bool configureIfExists)
		{
			try
			{
				EDocPort.AddonsManager manager = GetAddOnManager();

				short count = manager.GetAddonCount();
				for (short index = 0; index < count; index++)
				{
					EDocPort.AddonItem item = manager.GetAddon(index);
					try
					{
						string itemName = item.GetName();
						if (itemName.ToLower() == "pdf/a")
						{
							for (short propertyIndex = 0; propertyIndex < item.GetPropertyCount(); propertyIndex++)
							{
								if (item.GetPropertyName(propertyIndex).ToLower() == "show")
									item.SetPropertyValue(propertyIndex, "0",printerName);
								else if (item.GetPropertyName(propertyIndex).ToLower() == "edit")
									item.SetPropertyValue(propertyIndex, "0",printerName);
							}
							return true;
						}
					}
					finally
					{
						try
						{
							System.Runtime.InteropServices.Marshal.FinalReleaseComObject(item);
						}
						catch { }
					}

				}
				return false;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Stops the timer first so the handler cannot start again while it waits. It polls
		/// beginMethod every 10 ms and pumps messages meanwhile. Method 0 saves, 1 saves and then
		/// configures, and 2 restores. It then releases the waiting caller and restarts the timer.
		/// </summary>
		private void timer_Tick(object sender, EventArgs e)
		{
			System.Windows.Forms.Timer t = sender as System.Windows.Forms.Timer;
			t.Stop();
			try
			{

				while (!beginMethod.WaitOne(10, true))
				{
					NETCommon.UI.MQ.PeekMessage();
				}
				switch (Method)
				{
					case 0:
						internalSave();
						break;
					case 1:
						internalSave();
						internalConfigure();
						break;
					case 2:
						internalRestore();
						break;
				}
				try
				{
					endMethod.Set();

				}
				catch
				{
				}
			}
			finally
			{
				t.Start();
			}
		}
		
		static int method;

		/// <summary>
		/// Closes the static eventCreated and nulls it, so this affects the whole class, not just
		/// this instance.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
			if (eventCreated!=null)
			{
				eventCreated.Close();
				eventCreated = null;
			}

			if (frm != null)
			{
				frm.Dispose();
			}
		}

		/// <summary>
		/// Handshake between CallMethod and timer_Tick. These are auto-reset events, so each Set
		/// releases exactly one wait.
		/// </summary>
		static AutoResetEvent endMethod = new AutoResetEvent(false);
		static AutoResetEvent beginMethod = new AutoResetEvent(false);
		
		
		static AutoResetEvent endDocPort = new AutoResetEvent(false);

		private void Run()
		{
			Application.Run(this);
		}



		static int Method
		{
            get { return method; }
            set { method = value; }
		}

		/// <summary>
		/// The first access starts the port thread and waits until it is ready. Later accesses
		/// return the same instance.
		/// </summary>
		public static PortContext Current
		{
			get {
				if (portThread == null)
				{

					portThread = new Thread(new ThreadStart(RunPortThread));
					portThread.SetApartmentState(ApartmentState.STA);
					portThread.IsBackground = true;
					portThread.Start();
					// Spins with 1 ms waits until the STA thread signals eventCreated, which
					// frm_Load does once the port is created there.
					while (!eventCreated.WaitOne(1, true))
					{

					}
				}
				return current;
			}
		}

		/// <summary>
		/// Method is a single static slot, so each call must wait for endMethod before the next
		/// begins. Messages are pumped in 10 ms slices while it waits, and pump errors are ignored.
		/// </summary>
		void CallMethod(int method)
		{
			Method = method;
			beginMethod.Set();
			while (!endMethod.WaitOne(10, true))
			{
				try
				{
					NETCommon.UI.MQ.PeekMessage();
				}
				catch
				{
				}
			}
		}
		/// <summary>
		/// Shared by the page caches and internalSave, so each operation acts on the printer named
		/// by the last SaveSettings or Configure.
		/// </summary>
		static string printerName = "eDocPrintPro";
		static string savedSettings = "";
		/// <summary>
		/// Clears the end signal and the started flag before taking the snapshot, so a new job
		/// starts from an unsignalled state.
		/// </summary>
		public void SaveSettings(string printer)
		{
			try
			{
				endDocPort.Reset();
			}
			catch
			{
			}
			printingStarted = false;
			printerName = printer;
			CallMethod(0);
		}

		private void internalSave()
		{
			try
			{
				WriteLog("save-begin");
				// Snapshot for internalRestore to reapply later.
				savedSettings= port.SettingsToXmlString(printerName);
			}
			catch
			{
				// no snapshot of this printer: Restore leaves it as it is
				savedSettings = "";
			}
			finally
			{
				WriteLog("save-end");
			}
		}



		static string destinationFilePath = "";
		static bool pdfa = false;
		public void Configure(string printer, string destFile, bool ispdfa)
		{
			WriteLog("----------------------");
			WriteLog("Configure '{0}','{1}','{2}'",printer,destFile,ispdfa);
			printerName = printer;
			destinationFilePath = destFile;
			pdfa = ispdfa;
			// the late end of an earlier job must not end the wait for this one
			endDocPort.Reset();
			CallMethod(1);
		}

		static bool printingStarted = false;


		/// <summary>
		/// Each page reads its stored settings before it changes fields, so the fields left
		/// untouched keep their values when it writes. Any exception is logged and stops the
		/// remaining steps, so earlier pages may already be written.
		/// </summary>
		private void internalConfigure()
		{
			try
			{
				WriteLog("Configure-begin");
				EDocPort.ActionPage actionPage = GetActionPage();


				actionPage.ReadSettings();
				actionPage.actionEnabled = false;
				actionPage.fireEvents = true;
				actionPage.WriteSettings();


				EDocPort.DestinationPage destinationPage = GetDestinationPage();
				destinationPage.ReadSettings();
				// For example, C:\out\report.pdf gives file name "report" and folder C:\out.
				destinationPage.fileName = System.IO.Path.GetFileNameWithoutExtension(destinationFilePath);
				destinationPage.destinationFolder = System.IO.Path.GetDirectoryName(destinationFilePath);
				destinationPage.fileExists = EDocPort.savingIfFileExists.siReplaceFile;
				destinationPage.savingMode = EDocPort.savingMode.smSingleFile;
				destinationPage.asciiOutput = 0;
				EDocPort.PdfPage pdfPage = GetPdfPage();
				pdfPage.ReadSettings();

				pdfPage.autoRotate = EDocPort.pdfAutoRotate.arAuto;
				pdfPage.WriteSettings();


				// Runs only when pdfa is true, and then the add-on's show and edit properties are
				// set to "0".
				bool isADDON = (pdfa && internalIsPdfaAddOnInstalled(pdfa)) ;
				destinationPage.fileType = (pdfa ? "PDF/A-1b" : "PDF");
				destinationPage.WriteSettings();

			}
			catch (Exception ex)
			{
				WriteLog("Configure: "+ex.Message);
			}
			finally
			{
				WriteLog("Configure-end");
			}
		}


		/// <summary>
		/// Returns at once while logPath is empty. With no args, format is written literally, so
		/// braces in a plain message cannot make string.Format throw. Write errors are ignored.
		/// </summary>
		private static void WriteLog(string format, params object[] args)
		{

			if (string.IsNullOrEmpty(logPath))
				return;
			try
			{
				string text = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture);				
				text += " ";
				if (args == null || args.Length == 0)
				{
					text += format;
				}
				else
				{
					text += string.Format(format, args);
				}
				text += Environment.NewLine;
				File.AppendAllText(logPath, text);
			}
			catch { }
		}

		public void Restore()
		{
			CallMethod(2);
		}

		/// <summary>
		/// An empty snapshot, meaning the save failed or never ran, leaves the printer as it is.
		/// Apply errors are swallowed.
		/// </summary>
		private void internalRestore()
		{
			try
			{
				if (!String.IsNullOrEmpty(savedSettings))
				{
					port.ApplyXmlString(savedSettings);
				}
			}
			catch
			{
			}
		}
			
		/// <summary>
		/// Waits up to timeout milliseconds for the end-of-document signal. The event resets
		/// automatically, so a signal satisfies only one wait. Any exception returns false.
		/// </summary>
		public bool WaitForEnd(int timeout)
		{
			try
			{
				WriteLog("Begin wait for end '{0}','{1}','{2}'",printerName,destinationFilePath,pdfa);
				bool ret=endDocPort.WaitOne(timeout, true);
				WriteLog("End wait for end '{0}','{1}','{2}','{3}','{4}'", printerName, destinationFilePath, pdfa,ret,printingStarted);
				return ret;
			}
			catch
			{
				return false;
			}
		}

		static List<string> printerNames = new List<string>();
	
		
		public string[] PrinterNames
		{
			get
			{
				// Returns a copy, so callers cannot change the shared list.
				return printerNames.ToArray();
			}
		}

		/// <summary>
		/// True once the port has reported the start of a document since the last SaveSettings.
		/// </summary>
		public static bool IsPrintingStarted
		{
			get {
				return printingStarted;
			}
		}
	}
}
