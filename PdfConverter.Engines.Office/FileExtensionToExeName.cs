using System;
using System.Collections.Generic;

namespace PdfConverter.Engines.Office
{
	using NETCommon; 

	class FileExtensionToExeName
	{
		static Dictionary<string, string> dict;
		static FileExtensionToExeName()
		{
			dict = new Dictionary<string, string>();
			dict.Add("doc", "winword");
			dict.Add("docx", "winword");
			dict.Add("xls", "excel");
			dict.Add("xlsx", "excel");
			dict.Add("ppt", "powerpnt");
			dict.Add("pptx", "powerpnt");
			dict.Add("msg", "outlook");
			dict.Add("mpp", "winproj");
			dict.Add("vsd", "visio");
			dict.Add("vdx", "visio");
		}

		// Takes a filename (with or without extension) OR just the extension
		// (with or without leading dot),
		// looks up the Office program that handles it
		// and returns the process name of that program,
		// or an empty string if the extension is unknown.
		public static string GetExeName(string pathOrExt)
		{
			// Unlike IsInputFormatSupported, a leading dot at position 0 is also stripped here.
			int ipos = pathOrExt.LastIndexOf('.');
			if (ipos >= 0)
				pathOrExt = pathOrExt.Substring(ipos + 1);
			pathOrExt = pathOrExt.ToLower();

			if (dict.ContainsKey(pathOrExt))
				return dict[pathOrExt];

			return "";
		}

		/// <summary>
		/// Every failure, including an unknown extension or a failed kill, is swallowed, so a
		/// conversion never fails here.
		/// </summary>
		public static void KillExeByFileExt(string pathOrExt)
		{
			try
			{
				string exe = GetExeName(pathOrExt);
				if (!string.IsNullOrEmpty(exe))
					ProcessHelper.KillProcess(exe);
			}
			catch { }
		}

	}
}
