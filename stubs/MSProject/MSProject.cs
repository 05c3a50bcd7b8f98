// Stand-in for Microsoft Project as its interop assembly shows it (Microsoft.Office.Interop.MSProject):
// the application opens a project file (mpp) and prints the active project, the readable text the
// file holds, to the default printer.
using System;
using System.Collections.Generic;
using System.IO;

namespace Microsoft.Office.Interop.MSProject
{
	public enum PjPoolOpen
	{
		pjPromptPool = 0,
		pjPoolReadOnly = 1,
		pjPoolReadWrite = 2,
		pjPoolAndSharers = 3,
		pjDoNotOpenPool = 4
	}

	public enum PjSaveType
	{
		pjDoNotSave = 0,
		pjSave = 1,
		pjPromptSave = 2
	}

	public interface Project
	{
	}

	public class ApplicationClass
	{
		class OpenProject : Project
		{
			internal string Name;
			internal string Text;
		}

		private readonly List<OpenProject> projects = new List<OpenProject>();

		public bool DisplayAlerts { get; set; }

		public bool Visible { get; set; }

		/// <summary>
		/// Opens the file as the active project; false when it cannot be read.
		/// </summary>
		public bool FileOpen(object Name, object ReadOnly, object Merge, object TaskInformation, object Table, object Sheet,
			object NoAuto, object UserID, object DatabasePassWord, object FormatID, object Map, PjPoolOpen openPool,
			object Password, object WriteResPassword, object IgnoreReadOnlyRecommended, object XMLName)
		{
			string path = Name as string;
			if (string.IsNullOrEmpty(path) || !File.Exists(path))
				return false;
			projects.Add(new OpenProject() { Name = System.IO.Path.GetFileName(path), Text = Microsoft.Office.Core.LegacyDocument.ReadableText(path) });
			return true;
		}

		/// <summary>
		/// Prints the active project to the default printer.
		/// </summary>
		public bool FilePrint(object FromPage, object ToPage, object PageBreaks, object Draft, object Copies, object FromDate,
			object ToDate, object OnePageWide, object Preview, object Color, object ShowIEPrintDialog)
		{
			if (projects.Count == 0)
				throw new InvalidOperationException("No project is open");
			OpenProject active = projects[projects.Count - 1];
			EDocPort.Spooler.Print(null, active.Name, active.Text);
			return true;
		}

		public bool FileClose(PjSaveType Save, object NoAuto)
		{
			if (projects.Count == 0)
				return false;
			projects.RemoveAt(projects.Count - 1);
			return true;
		}

		public void Quit(PjSaveType SaveChanges)
		{
			projects.Clear();
		}
	}
}
