/*
 * Uses a few NETCommon jobs the way an application does: start-up with its configuration folder
 * and command line, SMTP settings kept as XML in that folder, a log file, a page range and an
 * output file name made from a template, the debug logs, and autostart when asked for.
 *
 *   mono NETCommonExample.exe [/server=NAME] [/pages=1,3-5] [/name=TEMPLATE] [/autostart=true|false]
 */
using System;
using System.IO;
using System.Threading;
using System.Xml;
using NETCommon;
using NETCommon.App;
using NETCommon.Diag;
using NETCommon.Logging;
using NETCommon.Mail;
using NETCommon.Variables;

namespace NETCommonExample
{
    static class Program
    {
        static int Main(string[] args)
        {
            CommonComponentPolicy.Current.Init();
            if (!NETApplication.Init(args, "NETCommon Example", "NETCommonExample"))
            {
                return 1;
            }
            AppDebugLog.Enable();
            Console.WriteLine(NETApplication.GetAppTitleWithVersion());

            string folder = NETApplication.GetConfigFolder(true, true);
            Console.WriteLine("Configuration folder: " + folder);
            CommandLine cl = NETApplication.CommandLine;

            // settings kept from the last run, changed by the command line, saved again
            SmtpSettings smtp = new SmtpSettings();
            string settingsFile = Path.Combine(folder, "smtp.xml");
            if (File.Exists(settingsFile))
            {
                smtp.FromXml(File.ReadAllText(settingsFile));
            }
            smtp.Server = cl.GetString("server", smtp.Server);
            File.WriteAllText(settingsFile, smtp.ToXml(ConformanceLevel.Document, true));
            Console.WriteLine("SMTP server: {0}:{1}", smtp.Server, smtp.Port);

            LogFile log = new LogFile(folder, "example.log");
            try
            {
                int[] pages = RangeParser.Parse(cl.GetString("pages", "1"));
                VariableSolver solver = new VariableSolver(true, true);
                solver.SetVariable("PAGES", pages.Length.ToString());
                string name = solver.Solve(cl.GetString("name", "%NTUSER%_%PAGES%_pages.pdf"), true, "_", true);
                Console.WriteLine("Pages {0} go to {1}", string.Join(",", pages), name);
                log.WriteLine("{0} pages to {1}", pages.Length, name);
            }
            catch (InvalidOperationException)
            {
                Console.WriteLine("Not a page range: " + cl.GetString("pages", ""));
                log.WriteLine("Bad page range");
            }

            if (cl.IsOptionExists("autostart"))
            {
                bool autoStart;
                NETApplication.SetAutoStart(cl.GetBool("autostart", false), "/server=" + smtp.Server);
                NETApplication.GetAutoStart(out autoStart);
                Console.WriteLine("Starts with the system: " + autoStart);
            }

            AppDebugLog.Append("Finished with {0} arguments", args.Length);
            DebugLog.Write("Finished, settings in {0}", settingsFile);
            // the debug log is written by a background thread every half second
            Thread.Sleep(700);
            AppDebugLog.Disable();
            return 0;
        }
    }
}
