using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Threading;
using System.Globalization;
using NETCommon.Shell;

namespace NETCommon.Logging
{
    /// <summary>
    /// Logging utility class
    /// </summary>
    public class LogFile
    {
        /// <summary>
        /// Attempt multithread log. Any writeline before any EndThreadLog cannot be guaranteed as flushed to disk.
        /// </summary>
        public bool Multithread { get; set; }

        /// <summary>If true, logging is performed, else not
        /// </summary>
        private bool enabled = true;

        /// <summary>
        /// A deferred log line, held until EndThreadLog writes the thread's batch.
        /// </summary>
        private class LogRecord
        {
            public string Format { get; set; }
            public object[] Args { get; set; }
            public DateTime Timestamp { get; set; }
            public string TimestampStr { get; set; }
            public bool WriteTimeStamp { get; set; }
            
            public LogRecord()
            {
                Timestamp = DateTime.Now;
                TimestampStr = this.Timestamp.ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture);
            }
        }

        //max log size in kilobytes
        private int maxLogSizeKB;
        //full path to logfile
        private string logFilePath;

        //main separator char & width (eg. ---------... )
        private static char mainSeparatorChar = '-';
        //secondary separator char & width (eg. ---------... )
        private static char secondarySeparatorChar = '-';
        //separator width
        private static int separatorCount = 100;

        /// <summary>
        /// Static, so every LogFile shares the same separators and the timestamp setting.
        /// </summary>
        private static string mainSeparator;
        private static string secondarySeparator;

        private static bool writeTimeStamp = true;
        /// <summary>
        /// Held while WriteLine() turns the timestamp off and while lines read the setting.
        /// </summary>
        private static readonly object timeStampLock = new object();

        static LogFile()
        {
            BuildSeparators();
        }

        //constructor
        public LogFile(string logFolder, string logFileName)
            : this(Path.Combine(logFolder, logFileName))
        {
        }
        
        /// <summary>
        /// Lets only one thread at a time write its batch to the file.
        /// </summary>
        private Semaphore semafor = new Semaphore(1, 1);
        /// <summary>
        /// Per-thread buffers keyed by ManagedThreadId; access is guarded by locking the dictionary
        /// itself.
        /// </summary>
        private Dictionary<int, List<LogRecord>> threadRecords = new Dictionary<int, List<LogRecord>>();
        private void AddThreadRecord(LogRecord lr)
        {
            try
            {
                int thid = System.Threading.Thread.CurrentThread.ManagedThreadId;
                List<LogRecord> lrs;

                lock (threadRecords)
                {
                    if (!threadRecords.TryGetValue(thid, out lrs))
                    {
                        lrs = new List<LogRecord>();
                        threadRecords.Add(thid, lrs);
                    }
                    lrs.Add(lr);
                }
            }
            catch { }
        }

        //constructor
        public LogFile(string logFilePath)
        {
            this.logFilePath = logFilePath;

            BuildSeparators();

            Multithread = false;
        }

        private static void BuildSeparators()
        {
            StringBuilder bMain = new StringBuilder();
            StringBuilder bSec = new StringBuilder();
            for (int i = 0; i < separatorCount; i++)
            {
                bMain.Append(mainSeparatorChar);
                bSec.Append(secondarySeparatorChar);
            }
            mainSeparator = bMain.ToString();
            secondarySeparator = bSec.ToString();
        }

        private static string LogTimeStamp()
        {
            return string.Format("[{0} {1}]", DateTime.Now.ToString("yyyy/MM/dd"), DateTime.Now.ToString("HH:mm:ss"));
        }

        public void WriteLine(string format, params object[] args)
        {
            // Output is dropped when logging is off.
            if (!Enabled) return;

            //write the string to the file
            if (Multithread)
            {
                // TimestampStr is taken when the record is created, so batched lines keep their
                // logging time rather than the flush time.
                LogRecord lr;
                lock (timeStampLock) lr = new LogRecord() { WriteTimeStamp = writeTimeStamp, Format = format, Args = args, TimestampStr = LogTimeStamp() };

                AddThreadRecord(lr);
            }
            else
            {
                // This runs outside the semaphore, so synchronous writes do not exclude batch
                // writes from other threads.
                TruncateRename();

                FileStream fs = null;
                StreamWriter sw = null;

                try
                {
                    //Pass the filepath and filename to the StreamWriter Constructor
                    fs = new FileStream(logFilePath, FileMode.Append, FileAccess.Write);
                    sw = new StreamWriter(fs);

                    // The timestamp is added to the format string itself, so braces in the
                    // timestamp would break the formatting.
                    string fmt;
                    lock (timeStampLock) fmt = writeTimeStamp ? LogTimeStamp() + format : format;

                    // Without args the text is written literally, so braces in plain messages are
                    // safe.
                    if (args == null || args.Length == 0)
                    {
                        sw.WriteLine(fmt);
                    }
                    else
                    {
                        sw.WriteLine(fmt, args);
                    }
                }
                catch { }
                finally
                {
                    if (sw != null) sw.Close();
                    if (fs != null) fs.Close();
                }
            }
        }

        public void WriteLine(string format)
        {
            this.WriteLine(format, null);
        }

        public void WriteLine()
        {
            if (!Enabled) return;

            if (Multithread)
            {
                LogRecord lr = new LogRecord() { WriteTimeStamp = false, Format = "", Args =  null, TimestampStr = "" };

                AddThreadRecord(lr);
            }
            else
            {
                // The static flag is toggled under its lock, so lines written meanwhile by other
                // threads or instances wait and keep their timestamp.
                lock (timeStampLock)
                {
                    bool bak = writeTimeStamp;
                    writeTimeStamp = false;
                    this.WriteLine("");
                    writeTimeStamp = bak;
                }
            }
        }

        public void WriteMainSeparator()
        {
            this.WriteLine(mainSeparator);
        }
        
        public void WriteSecondarySeparator()
        {
            this.WriteLine(secondarySeparator);
        }

        private void WriteThreadLogRecords(List<LogRecord> lrs)
        {
            TruncateRename();

            FileStream fs = null;
            StreamWriter sw = null;

            try
            {
                fs = new FileStream(logFilePath, FileMode.Append, FileAccess.Write);
                sw = new StreamWriter(fs);

                string fmt;
                foreach (var lr in lrs)
                {
                    fmt = lr.WriteTimeStamp ? lr.TimestampStr + lr.Format : lr.Format;
                    if (lr.Args == null || lr.Args.Length == 0)
                    {
                        sw.WriteLine(fmt);
                    }
                    else
                    {
                        sw.WriteLine(fmt, lr.Args);
                    }
                }
            }
            catch { }
            finally
            {
                if (sw != null) sw.Close();
                if (fs != null) fs.Close();
            }
        }

        public void EndThreadLog()
        {
            int thid = System.Threading.Thread.CurrentThread.ManagedThreadId;

            List<LogRecord> lrs;

            lock (threadRecords)
            {
                if (!threadRecords.TryGetValue(thid, out lrs))
                {
                    return;
                }

                // The buffer is removed under the lock before writing, so new lines from this
                // thread start a fresh batch.
                threadRecords.Remove(thid);
            }
            
            // Up to 500 tries with a 10 ms wait each, about 5 s in total; when all of them time
            // out the batch is dropped silently.
            int tryCount = 500;
            while (tryCount-- > 0)
            {
                try
                {
                    if (semafor.WaitOne(10))
                    {
                        try
                        {
                            WriteThreadLogRecords(lrs);
                            break;
                        }
                        finally
                        {
                            semafor.Release();
                        }
                    }
                }
                catch { }
            }
        }

        /// <summary>Emptys the file. Destroys the Writer, creates a fresh new empty file.
        /// </summary>
        public void Clear()
        {
            // Destroy the old one
            FileStream fs = null;
            try
            {
                // FileMode.Truncate throws when the file does not exist, and that case is ignored
                // here.
                fs = new FileStream(logFilePath, FileMode.Truncate); // should automatically truncate the old file...
            }
            catch { }
            finally
            {
                if (fs != null) fs.Close();
            }
        }


        /// <summary>
        /// File size of log file
        /// </summary>
        public long FileSize
        {
            get
            {
                try
                {
                    FileInfo fi = new FileInfo(logFilePath);
                    return fi.Length;
                }
                catch { return 0; }
            }
        }

        /// <summary>
        /// Reads all lines of the logfile, returns empty array if not accessible
        /// </summary>
        public string[] ReadAllLines()
        {
            try
            {
                return File.ReadAllLines(logFilePath);
            }
            catch { return new string[] { }; }
        }

        public string ReadAllText()
        {
            try
            {
                return File.ReadAllText(logFilePath);
            }
            catch { return ""; }
        }

        /// <summary>
        /// Readonly path to log file
        /// </summary>
        public string LogFilePath
        {
            get { return logFilePath; }
        }

        /// <summary>
        /// Maximum log size in Kilobytes. Truncates (renames) the old log file when occasion appears. Set to 0 to disable
        /// </summary>
        public int MaxLogSizeKB
        {
            get { return maxLogSizeKB; }
            set { maxLogSizeKB = value; }
        }

        /// <summary>
        /// Checks, truncates and renames the log file if appropriate
        /// </summary>
        public void TruncateRename()
        {
            int truncateFrequency = 10;

            try
            {
                if (!Enabled) return;

                // The size is checked only on every eleventh call, to limit file system queries.
                if (truncateCounter++ < truncateFrequency) return;
                truncateCounter = 0;

                //value 0 means turned off
                if (maxLogSizeKB <= 0) return;

                if (String.IsNullOrEmpty(this.logFilePath)) return;

                //force int cast here, we can't probably work with such large files
                int fileSize = (int)FileName.SafeGetFileSize(logFilePath);
                // Example: 1024 KB gives 1048576 bytes. Large values can overflow the int.
                int maxSizeBytes = maxLogSizeKB * 1024;

                if (fileSize < maxSizeBytes) return; //continue if sizes are fine


                //Rename (throwables blocked inside)
                string newFilename = FileName.GetUniquePath(logFilePath);

                FileName.SafeRenameFile(this.logFilePath, newFilename);
                                
                //Announce the situation
                this.WriteLine("Log file was truncated. Previous log file: {0}", newFilename);
            }
            catch { }
        }

        /// <summary>If true, logging is performed, else not
        /// </summary>
        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }

        private int truncateCounter;
    }
}
