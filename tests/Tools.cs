using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;

namespace Tests
{
	/// <summary>
	/// The command-line programs the tests read their results with (poppler-utils).
	/// </summary>
	static class Tools
	{
		/// <summary>
		/// What the program writes to its standard output; what it writes to its error output is
		/// dropped.
		/// </summary>
		public static string Run(string file, string args)
		{
			ProcessStartInfo psi = new ProcessStartInfo(file, args) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
			using (Process p = Process.Start(psi))
			{
				p.StandardError.ReadToEndAsync();
				string output = p.StandardOutput.ReadToEnd();
				p.WaitForExit();
				return output;
			}
		}

		public static string Text(string pdf)
		{
			return Run("pdftotext", "\"" + pdf + "\" -");
		}
	}

	/// <summary>
	/// Posts through a control made on the test thread, as Windows Forms does on its UI thread
	/// (Mono's own context posts to the thread that made the process's first control, in whichever
	/// test, or the virtual printer's thread).
	/// </summary>
	sealed class UIThreadContext : SynchronizationContext
	{
		readonly Control control = new Control();

		public UIThreadContext()
		{
			control.CreateControl();
		}

		public override void Post(SendOrPostCallback d, object state)
		{
			control.BeginInvoke(d, state);
		}

		public override SynchronizationContext CreateCopy()
		{
			return this;
		}
	}
}
