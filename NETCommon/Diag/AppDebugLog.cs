/*
 * Collects debug messages and exceptions into entries and writes them to a log file beside the
 * program's executable. Each entry is stamped with the time and a memory snapshot taken when it is
 * created. Append calls only queue entries while logging is enabled. A single background thread,
 * started by Enable, drains the shared queue every half second and appends each entry's text to
 * the file. Disable stops that thread and makes later Append calls drop their entries; Enable can
 * start a fresh thread again. The queue is the only state shared between callers and the writer,
 * and both sides reach it under its own lock.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Reflection;
using System.IO;
using System.Globalization;

namespace NETCommon.Diag
{
    /// <summary>
    /// Represents a log entry in the debug log
    /// </summary>
    public class DebugLogEntry
    {
        Exception ex = null;
        /// <summary>
        /// Time and memory are captured at construction, so they reflect the moment of Append, not
        /// the moment of writing.
        /// </summary>
        DateTime time = DateTime.Now;
        string message = string.Empty;
        string memStatus = string.Empty;

        /// <summary>
        /// Creates a new, empty entry with latest time and information about memory.
        /// </summary>
        public DebugLogEntry()
        {
            try
            {
                MEMORYSTATUSEX status = SystemDiagnostics.GetMemoryStatus();
                // Byte counts are divided by 1024 to show KB: 8,589,934,592 bytes of total memory
                // shows as 8388608 KB. If reading the status fails, the memory text stays empty.
                memStatus = string.Format("Usage: {0}%.\r\nWorking set: {1} KB.\r\n" +
                    "Avail: {2} KB.\r\nTotal: {3} KB",
                    status.dwMemoryLoad,
                    Environment.WorkingSet / 1024,
                    status.ullAvailPhys / 1024,
                    status.ullTotalPhys / 1024);
            }
            catch { }
        }

        /// <summary>
        /// Creates a new entry.
        /// </summary>
        /// <param name="message">A message.</param>
        /// <param name="ex">An Exception instance.</param>
        public DebugLogEntry(string message, Exception ex)
            : this()
        {
            this.message = message;
            this.ex = ex;
        }

        /// <summary>
        /// Cretes a new entry with message.
        /// </summary>
        /// <param name="message">Message.</param>
        public DebugLogEntry(string message)
            : this(message, null)
        {
        }

        /// <summary>
        /// Cretes a new entry with exception.
        /// </summary>
        /// <param name="ex">Exception.</param>
        public DebugLogEntry(Exception ex)
            : this("", ex)
        {
        }


        /// <summary>
        /// Gets the creation time of this entry.
        /// </summary>
        public DateTime Time
        {
            get { return time; }
        }

        /// <summary>
        /// Gets or sets the message in this entry.
        /// </summary>
        public string Message
        {
            get { return message; }
            set { message = value; }
        }

        /// <summary>
        /// Gets or sets the Exception of this error log.
        /// </summary>
        public Exception Exception
        {
            get { return ex; }
            set { ex = value; }
        }

        /// <summary>
        /// Gets the description of this entry's state, ex.
        /// </summary>
        /// <returns>String representation.</returns>
        public override string ToString()
        {
            string output = time.ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture);

            // The dash rule follows the timestamp without a line break, so both share the first
            // line of the entry.
            output += "".PadRight(80, '-') + "\r\n";
            output += "Message: " + (message ?? "").Trim().Trim('\r', '\n') + "\r\n";

            if (ex != null)
            {
                output += "Exception: ";
                // Walks the InnerException chain and writes one message per line, outermost first.
                // Only the outermost exception's stack trace is written.
                for (Exception e = ex; e != null; e = e.InnerException)
                {
                    output += e.Message + "\r\n";
                }

                output += "Stack trace: " + ex.StackTrace + "\r\n";
            }

            output += "Memory: " + memStatus + "\r\n";

            output += "\r\n";

            return output;
        }
    }

    /// <summary>
    /// Logs various errors, exceptions and debug infos to the application's _debug.log file
    /// </summary>
    public class AppDebugLog
    {
        static string logFilePath = null;
        static Queue<DebugLogEntry> queue = null;
        static Thread th = null;
        static bool enabled = false;

        static AppDebugLog()
        {
            // The log goes next to the entry executable and is named after it: for Tool.exe the
            // file is Tool_debug.log in the same folder (a host with no managed entry assembly,
            // such as a COM client, logs next to this library). CodeBase is a URI, so LocalPath
            // turns it into a file path.
            Assembly a = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();
            AssemblyName an = a.GetName();
            Uri uri = new Uri(an.CodeBase);
            string path = uri.LocalPath;
            string appName = Path.GetFileNameWithoutExtension(path);
            path = Path.GetDirectoryName(path);
            logFilePath = Path.Combine(path, appName + "_debug.log");

            queue = new Queue<DebugLogEntry>();
            // The thread is only created here and starts on the first Enable. As a background
            // thread, it does not keep the process alive at exit.
            th = new Thread(LogWriter);
            th.IsBackground = true;
        }

        public static void Enable()
        {
            if (enabled)
            {
                return;
            }
            enabled = true;
            // A Thread can be started only once. A new thread with IsBackground set reports
            // Background plus Unstarted (4 + 8 = 12), so either unstarted state lets the existing
            // thread be used. After Disable has aborted it, a new thread is created instead.
            if (th.ThreadState != ThreadState.Unstarted && th.ThreadState != (ThreadState.Background | ThreadState.Unstarted))
            {
                th = new Thread(LogWriter);
                th.IsBackground = true;
            }
            th.Start();
        }

        public static void Disable()
        {
            if (!enabled)
            {
                return;
            }

            // Clearing the flag first makes Enqueue stop accepting entries. Entries still in the
            // queue are not removed and are written once Enable starts a new writer.
            enabled = false;

            try
            {
                th.Abort();
            }
            catch
            {
                // Do nothing
            }
        }

        public static bool Enabled
        {
            get
            {
                return enabled;
            }
        }

        private static void LogWriter()
        {
            while (true)
            {
                try
                {
                    // Because the lock is held while writing, Append callers wait for the file
                    // writes to finish. Each entry is appended with its own AppendAllText call and
                    // leaves the queue only once written, so a file that cannot be written now
                    // keeps the entries for the next pass.
                    lock (queue)
                    {
                        while (queue.Count > 0)
                        {
                            DebugLogEntry dle = queue.Peek();
                            File.AppendAllText(logFilePath, dle.ToString());
                            queue.Dequeue();
                        }
                    }
                }
                catch (IOException)
                {
                }
                catch (UnauthorizedAccessException)
                {
                }
                finally
                {
                    // The pause sets the batch interval: entries queued within half a second are
                    // written together on the next pass.
                    Thread.Sleep(500);
                }
            }
        }

        private static void Enqueue(DebugLogEntry dle)
        {
            // Entries appended while logging is disabled, including before the first Enable, are
            // discarded rather than buffered.
            if (!enabled)
            {
                return;
            }

            lock (queue)
            {
                queue.Enqueue(dle);
            }
        }

        public static void Append(string message, Exception ex)
        {
            Enqueue(new DebugLogEntry(message, ex));
        }

        /// <summary>
        /// A single string argument binds to this overload rather than to the params one, so braces
        /// in a plain message are not treated as format items.
        /// </summary>
        public static void Append(string message)
        {
            Enqueue(new DebugLogEntry(message));
        }

        public static void Append(Exception ex)
        {
            Enqueue(new DebugLogEntry(ex));
        }

        /// <summary>
        /// string.Format throws FormatException for a malformed format or missing arguments, and it
        /// does so in the caller before anything is queued.
        /// </summary>
        public static void Append(string format, params object[] args)
        {
            Enqueue(new DebugLogEntry(string.Format(format, args)));
        }

        public static void Append(Exception ex, string format, params object[] args)
        {
            Enqueue(new DebugLogEntry(string.Format(format, args), ex));
        }

        public static void Append(DebugLogEntry dle)
        {
            Enqueue(dle);
        }
    }
}
