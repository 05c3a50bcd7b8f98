/*
 * Drives Visio through COM to print one drawing to PDF. Startup launches visio.exe with /nologo
 * and a hidden window style, then polls for the running Visio application object instead of
 * creating one. OpenDocument opens the file, and PrintDocument points Visio's active printer at
 * the eDoc printer before printing and waiting for the job. Shutdown closes the document and quits
 * Visio, ignoring errors, before the base cleanup.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics;
using Microsoft.Win32;
using eDocNET;
using PdfConverter.Engines.Office;
using NETCommon.Shell;
using Visio = Microsoft.Office.Interop.Visio;

namespace PdfConverter.Engines.Office
{
	internal class VisioApp: OfficeHelperApp<Visio.Application, Visio.Document>
	{
		#region Private members
		#endregion

		public VisioApp(PdfConverterEngineManager engineManager, IPdfConverterEngine engine) :
			base(engineManager, engine)
		{
			this.ProcessName = "visio";
		}


		#region Abstract overrides

		protected override Visio.Application ApplicationCOMObject{get;set;}
		protected override Visio.Document DocumentCOMObject{get;set;}
		protected override string ProcessName { get; set; }


		/// <summary>
		/// Polls every 80 ms for a registered "Visio.Application" object. retries counts from 1000
		/// down to -1, giving 1001 attempts, roughly 80 seconds in all. Errors from GetActiveObject
		/// while Visio is still starting are swallowed, and null is returned if the process does
		/// not start or no object appears. Disposing the Process object only releases its handle,
		/// so Visio keeps running.
		/// </summary>
		public object StartApp()
		{
			using(Process proc = new Process())
			{
				
				ProcessStartInfo info = new ProcessStartInfo("visio.exe", "/nologo");
				info.WindowStyle = ProcessWindowStyle.Hidden;
				info.CreateNoWindow = false;
				proc.StartInfo = info;
				if(proc.Start())
				{
					int retries = 1000;
					while(retries-- >= 0)
					{
						System.Threading.Thread.Sleep(80);
						try
						{
							object application = Marshal.GetActiveObject("Visio.Application");
							if(application != null)
								return application;
						}
						catch
						{}
					}
				}
			}
			return null;
		}

		public override void Startup()
		{
			try
			{
				object application = StartApp();
				// A null result is turned into an exception so every failure ends as the same
				// COMException. The running object is a plain COM object, which casts to the
				// application's interface and not to its class.
				ApplicationCOMObject = (Visio.Application)application;
				if(ApplicationCOMObject == null)
					throw new Exception();

				try
				{
					// A failure setting these dialog options is ignored so it does not abort
					// Startup.
					ApplicationCOMObject.Settings.ShowFileSaveWarnings = false;
					ApplicationCOMObject.Settings.ShowStartupDialog = false;
				}
				catch{}
				ApplicationCOMObject.Visible = false;
			}
			catch
			{
				throw new COMException("Failed to initialize the Office Application");
			}
		}
		public override void OpenDocument(string filePath)
		{
			DocumentCOMObject = ApplicationCOMObject.Documents.Open(filePath);
		}
		public override void PrintDocument(string outputFilePath, bool pdfa)
		{
			using (Printer printer = new Printer(Settings.eDocPrinter))
			{
				printer.Initialize(outputFilePath, pdfa);

				try
				{
					// If setting ActivePrinter throws, the error is ignored and Print goes to
					// whatever printer Visio already uses.
					ApplicationCOMObject.ActivePrinter = printer.PrinterName;
				}
				catch{} 
				DocumentCOMObject.Print();
				printer.WaitForEnd(Settings.PrintingTimeout * 1000);
			}

		}
		public override void Shutdown(bool force)
		{
			if(this.DocumentCOMObject != null)
			{
				try
				{
					DocumentCOMObject.Close();
				}
				catch{}
			}
			if(ApplicationCOMObject != null)
			{
				try
				{
					ApplicationCOMObject.Quit();
				}
				catch{}
			}
			base.Shutdown(force);
		}
		#endregion
	}
}
