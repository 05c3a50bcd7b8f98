/*
 * Command-line front end that runs one image file through CuneiformHelper and reports the outcome
 * as the process exit code. Integer options come from /key=value arguments and are cast onto the
 * helper's settings, and the source file must exist before any work starts. Success is judged by
 * whether the destination file exists afterwards, and any exception is shown in a message box and
 * gives exit code 1.
 */
using System;
using System.Windows.Forms;
using System.IO;
using Cuneiform;
using NETCommon.App;

namespace iOCR
{
    class Program
    {
        static int Main(string[] args)
        {
            try
            {
                CommandLine commandLine = new CommandLine(args, '/');

                // Each option falls back to the same value whether it is absent or unparsable,
                // except timeout, which is 0 when absent but 30 when given with a value GetInt32
                // cannot convert.
                int output = commandLine.IsOptionExists("output") ? commandLine.GetInt32("output", 0) : 0;
                int image = commandLine.IsOptionExists("image") ? commandLine.GetInt32("image", 0) : 0;
                int lang = commandLine.IsOptionExists("lang") ? commandLine.GetInt32("lang", 0) : 0;
                int jpeg = commandLine.IsOptionExists("jpeg") ? commandLine.GetInt32("jpeg", 75) : 75;
                int res = commandLine.IsOptionExists("res") ? commandLine.GetInt32("res", 200) : 200;
                int restype = commandLine.IsOptionExists("restype") ? commandLine.GetInt32("restype", 3) : 3;
                int ocr = commandLine.IsOptionExists("ocr") ? commandLine.GetInt32("ocr", 1) : 1;
                int depth = commandLine.IsOptionExists("depth") ? commandLine.GetInt32("depth", 1) : 1;
                int timeout = commandLine.IsOptionExists("timeout") ? commandLine.GetInt32("timeout", 30) : 0;

                string src = commandLine.GetString("src", "");
                if(!File.Exists(src))
                    return 1;

                string dst = commandLine.GetString("dst", "");


                CuneiformHelper reco = new CuneiformHelper();
                reco.Timeout.Timeout = timeout;

                // Plain integer casts, so the numbers on the command line are the enums'
                // underlying values.
                reco.OutputFormat = (CuneiformHelper.OutputType)output;
                reco.ImageOutputFormat = (CuneiformHelper.CustomOutputFormat)image;
                reco.Language = (Cuneiform.Cuneiform.Language)lang;
                reco.JpegQuality = jpeg;

                // restype 0 to 2 and 4 apply res as the DPI, 3 (the default) sets 0, and any other
                // value leaves OutputDpi as the helper set it; for example /restype=1 /res=300
                // gives 300.
                if (restype >= 0 && restype <= 2)
                    reco.OutputDpi = res;
                else if (restype == 3)
                    reco.OutputDpi = 0;
                else if (restype == 4)
                    reco.OutputDpi = res;

                reco.CustomDepth = depth;
                reco.MultiPage = true;
                reco.EnableOcr = ocr > 0;
                // Only the directory part of dst reaches the helper; the full path is used solely
                // for the existence check after processing.
                reco.DestinationDirectory = Path.GetDirectoryName(dst);

                reco.ProcessFile(src);

                // 0 when dst exists after processing, 1 otherwise.
                return File.Exists(dst) ? 0 : 1;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\r\n" + ex.StackTrace);
                return 1;
            }
        }
    }
}
