// Stand-in for the Office shared library (office.dll): the tri-state type the applications take,
// and the reading of legacy binary documents (doc, xls, ppt, mpp, vsd) shared by the Office
// application stand-ins, which print the readable text such a file holds.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Microsoft.Office.Core
{
	public enum MsoTriState
	{
		msoTrue = -1,
		msoFalse = 0,
		msoCTrue = 1,
		msoTriStateToggle = -3,
		msoTriStateMixed = -2
	}

	public static class LegacyDocument
	{
		const int MinRun = 4;

		/// <summary>
		/// The readable text of a binary file, in file order: each run of at least four
		/// printable characters stored as UTF-16LE or as single bytes (Windows-1252) that holds a
		/// letter or digit, one a line.
		/// </summary>
		public static string ReadableText(string path)
		{
			byte[] data = File.ReadAllBytes(path);
			char[] ansi = Encoding.GetEncoding(1252).GetChars(Bytes256());
			// start offset -> (text, length in bytes)
			SortedDictionary<int, KeyValuePair<string, int>> runs = new SortedDictionary<int, KeyValuePair<string, int>>();

			// UTF-16LE runs (Latin, Greek, Cyrillic and general punctuation), at even and odd offsets
			for (int phase = 0; phase < 2; phase++)
			{
				StringBuilder sb = new StringBuilder();
				int start = phase;
				for (int i = phase; i + 1 < data.Length; i += 2)
				{
					char c = (char)(data[i] | (data[i + 1] << 8));
					if (c < 0x0530 || (c >= 0x2000 && c < 0x2070) || c == '\u20AC')
					{
						if (IsText(c))
						{
							if (sb.Length == 0)
								start = i;
							sb.Append(c);
							continue;
						}
					}
					Add(runs, start, sb, 2);
				}
				Add(runs, start, sb, 2);
			}

			// single-byte runs
			StringBuilder run = new StringBuilder();
			int runStart = 0;
			for (int i = 0; i < data.Length; i++)
			{
				char c = ansi[data[i]];
				// 0xFF is the container's filler (free sectors, chain ends), not a letter
				if (data[i] != 0 && data[i] != 0xFF && IsText(c))
				{
					if (run.Length == 0)
						runStart = i;
					run.Append(c);
				}
				else
				{
					Add(runs, runStart, run, 1);
				}
			}
			Add(runs, runStart, run, 1);

			StringBuilder text = new StringBuilder();
			int end = 0;
			foreach (KeyValuePair<int, KeyValuePair<string, int>> r in runs)
			{
				if (r.Key < end)
					continue;
				text.Append(r.Value.Key).Append('\n');
				end = r.Key + r.Value.Value;
			}
			return text.ToString();
		}

		static byte[] Bytes256()
		{
			byte[] b = new byte[256];
			for (int i = 0; i < 256; i++)
				b[i] = (byte)i;
			return b;
		}

		static bool IsText(char c)
		{
			if (c == ' ' || c == '\t')
				return true;
			if (char.IsControl(c) || char.IsSurrogate(c))
				return false;
			return char.IsLetterOrDigit(c) || char.IsPunctuation(c) || char.IsSymbol(c);
		}

		static void Add(SortedDictionary<int, KeyValuePair<string, int>> runs, int start, StringBuilder sb, int charSize)
		{
			string s = sb.ToString();
			sb.Length = 0;
			if (s.Trim().Length < MinRun)
				return;
			foreach (char c in s)
			{
				if (char.IsLetterOrDigit(c))
				{
					if (!runs.ContainsKey(start))
						runs.Add(start, new KeyValuePair<string, int>(s.Trim(), s.Length * charSize));
					return;
				}
			}
		}
	}
}
