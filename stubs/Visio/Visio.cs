// Stand-in for Microsoft Visio as its interop assembly shows it (Microsoft.Office.Interop.Visio).
// The code reaches Visio only through Marshal.GetActiveObject("Visio.Application"), which Mono does
// not implement, so these types serve the build; an application made of them opens a drawing and
// prints the readable text it holds to its active printer.
using System.Collections.Generic;
using System.IO;

namespace Microsoft.Office.Interop.Visio
{
	public interface Settings
	{
		bool ShowFileSaveWarnings { get; set; }
		bool ShowStartupDialog { get; set; }
	}

	public interface Documents
	{
		Document Open(string FileName);
	}

	public interface Document
	{
		void Print();
		void Close();
	}

	public interface Application
	{
		Settings Settings { get; }
		bool Visible { get; set; }
		Documents Documents { get; }
		string ActivePrinter { get; set; }
		void Quit();
	}

	public class ApplicationClass : Application, Settings, Documents
	{
		class Drawing : Document
		{
			internal ApplicationClass Application;
			internal string Name;
			internal string Text;

			public void Print()
			{
				EDocPort.Spooler.Print(Application.ActivePrinter, Name, Text);
			}

			public void Close()
			{
				Application.drawings.Remove(this);
			}
		}

		private readonly List<Drawing> drawings = new List<Drawing>();

		public Settings Settings
		{
			get { return this; }
		}

		public bool ShowFileSaveWarnings { get; set; }

		public bool ShowStartupDialog { get; set; }

		public bool Visible { get; set; }

		public Documents Documents
		{
			get { return this; }
		}

		/// <summary>
		/// The printer drawings print to; null for the default printer.
		/// </summary>
		public string ActivePrinter { get; set; }

		public Document Open(string FileName)
		{
			Drawing d = new Drawing() { Application = this, Name = Path.GetFileName(FileName), Text = Microsoft.Office.Core.LegacyDocument.ReadableText(FileName) };
			drawings.Add(d);
			return d;
		}

		public void Quit()
		{
			drawings.Clear();
		}
	}
}
