/*
 * Example caller of the IxbeVo library: converts the file given on the command line to PDF with
 * IxbeVoConverter, then protects the PDF with PdfSecurity: a password to open it and, when a
 * permissions password is given too, printing at low resolution only, no copying and no changes.
 */
using System;
using System.IO;
using IxbeVo;

namespace IxbeVoExample
{
	static class Program
	{
		static int Main(string[] args)
		{
			if (args.Length < 2)
			{
				Console.WriteLine("usage: IxbeVoExample.exe <source file> <password> [<permissions password>]");
				return 2;
			}
			string src = Path.GetFullPath(args[0]);
			string dst = Path.ChangeExtension(src, ".protected.pdf");

			IxbeVoConverter converter = new IxbeVoConverter();
			if (!converter.Convert(src, dst))
			{
				Console.Write(converter.LastError);
				return 1;
			}

			PdfSecurity security = new PdfSecurity();
			security.EnableOpenPassword = true;
			security.OpenPassword = args[1];
			if (args.Length > 2)
			{
				security.EnablePermPassword = true;
				security.PermPassword = args[2];
				security.Printing = PrintingAllowed.LowRes;
				security.Copy = CopyAllowed.None;
				security.Changes = ChangesAllowed.None;
			}
			if (!security.Apply(dst))
			{
				Console.WriteLine("Error: the PDF could not be protected.");
				return 1;
			}
			Console.WriteLine(dst);
			return 0;
		}
	}
}
