/*
 * Appends lines, each prefixed with the machine name and local time, to debug_log.log in the entry
 * assembly's folder, reopening the file on every call and discarding any exception.
 */
using System;
using System.IO;
using NETCommon.Shell;

public class DebugLog
{
    static string logfile;

    static DebugLog()
    {
        logfile = "";
        try
        {
            logfile = Path.Combine(Folders.GetEntryAssemblyFolder(), "debug_log.log");
        }
        catch { }
    }

    public static void Write(string format, params string[] args)
    {
        try
        {
            using (StreamWriter s = new StreamWriter(logfile, true))
            {
                s.Write("[{0},{1}]:", Environment.MachineName, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                // The string array is passed on as the format arguments, so {0}, {1} in format
                // pick its items.
                s.WriteLine(format, args);
            }
        }
        catch { }
    }
}
