/*
 * Drives Microsoft Project through COM to print one project file to PDF. Startup creates a hidden
 * instance with alerts off, and OpenDocument opens the file read-only and records whether that
 * succeeded. PrintDocument sends the active project to the eDoc printer and waits for the job.
 * Shutdown closes the project only if it was opened, quits without saving and resets the flag
 * before the base cleanup.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using eDocNET;
using PdfConverter.Engines.Office;
using NETCommon.Shell;
using MSProject = Microsoft.Office.Interop.MSProject;

namespace PdfConverter.Engines.Office
{
	internal class ProjectApp : OfficeHelperApp<MSProject.ApplicationClass, MSProject.Project>
	{
		#region Private members
		#endregion


		/// <summary>
		/// True only after FileOpen reports success, so Shutdown does not call FileClose when no
		/// project is open.
		/// </summary>
		private bool opened = false;

		public ProjectApp(PdfConverterEngineManager engineManager, IPdfConverterEngine engine):
			base(engineManager, engine)
		{
			this.ProcessName = "winproj";
		}

		#region Abstract overrides

		protected override MSProject.ApplicationClass ApplicationCOMObject{get;set;}
		protected override MSProject.Project DocumentCOMObject{get;set;}
		protected override string ProcessName { get; set; }

		public override void Startup()
		{
			try
			{
				ApplicationCOMObject = new MSProject.ApplicationClass();
				ApplicationCOMObject.DisplayAlerts = false;
				ApplicationCOMObject.Visible = false;
			}
			catch
			{
				throw new COMException("Failed to initialize the Office Application");
			}
		}
		public override void OpenDocument(string filePath)
		{
			object filename = filePath;
			object missing = Type.Missing;
			object readOnly = true;
			// The file opens read-only, its resource pool too; the result decides whether
			// Shutdown closes it.
			this.opened = ApplicationCOMObject.FileOpen(filename, 
				readOnly, missing, missing, missing, missing, missing, missing, missing, missing, missing, 
				MSProject.PjPoolOpen.pjPoolReadOnly, missing, missing, missing, missing);
		}
		public override void PrintDocument(string outputFilePath, bool pdfa)
		{
			object missing = Type.Missing;
			object off = false;
			using (Printer printer = new Printer(Settings.eDocPrinter))
			{
				printer.Initialize(outputFilePath, pdfa);

				// FilePrint acts on the active project, the one OpenDocument opened. The printer
				// is initialized with the output path first so the job is written there.
				ApplicationCOMObject.FilePrint(missing, missing,
					missing, missing, missing, missing, missing, off, off, missing, off);
				printer.WaitForEnd(Settings.PrintingTimeout * 1000);
			}

		}
		public override void Shutdown(bool force)
		{
			if(this.opened)
			{
				if(ApplicationCOMObject != null)
				{
					try
					{
						ApplicationCOMObject.FileClose(MSProject.PjSaveType.pjDoNotSave, Type.Missing);
					}
					catch{}
				}
			}
			if(ApplicationCOMObject != null)
			{
				try
				{
					ApplicationCOMObject.Quit(MSProject.PjSaveType.pjDoNotSave);
				}
				catch{}
			}
			this.opened = false;
			base.Shutdown(force);
		}
		#endregion
	}
}
