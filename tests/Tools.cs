using System.Diagnostics;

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
}
