using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;

namespace NETCommon
{
    public delegate void AsyncOpFunctionDelegate(object data);

    public delegate void AsyncOpFinishedDelegate(object data, Exception error);

    public delegate void SimpleAsyncTaskDelegate(object data);

    public enum FileFolderBrowserExtensionType
    {
        BrowseFolder,
        OpenFile,
        SaveFile
    }

    /// <summary>
    /// Process-wide named values shared between the parts of an application.
    /// </summary>
    public static class GlobalProperties
    {
        private static Dictionary<string, object> values = new Dictionary<string, object>();

        public static object Get(string key)
        {
            lock (values)
            {
                object value;
                return values.TryGetValue(key, out value) ? value : null;
            }
        }

        public static bool GetBool(string key, bool defaultValue)
        {
            object value = Get(key);
            return value == null ? defaultValue : System.Convert.ToBoolean(value);
        }

        public static void Set(string key, object value)
        {
            lock (values)
            {
                values[key] = value;
            }
        }
    }

    public static class ProcessHelper
    {
        /// <summary>
        /// Kills every process with that name (no ".exe").
        /// </summary>
        public static void KillProcess(string processName)
        {
            foreach (Process p in Process.GetProcessesByName(processName))
            {
                try
                {
                    p.Kill();
                    p.WaitForExit(5000);
                }
                catch
                {
                }
            }
        }
    }

    public static class StringUtil
    {
        public static bool IsEmpty(string s)
        {
            return string.IsNullOrEmpty(s);
        }
    }

    public static class Utils
    {
        /// <summary>
        /// The message of the exception followed by those of its inner exceptions.
        /// </summary>
        public static string GetExceptionMessage(Exception ex)
        {
            StringBuilder sb = new StringBuilder();
            for (Exception e = ex; e != null; e = e.InnerException)
            {
                if (sb.Length > 0)
                {
                    sb.AppendLine();
                }
                sb.Append(e.Message);
            }
            return sb.ToString();
        }

        public static GraphicsPath CreateRoundPath(Rectangle rect)
        {
            int d = Math.Max(2, Math.Min(rect.Width, rect.Height) / 4);
            GraphicsPath path = new GraphicsPath();
            path.AddArc(rect.X, rect.Y, d, d, 180, 90);
            path.AddArc(rect.Right - d - 1, rect.Y, d, d, 270, 90);
            path.AddArc(rect.Right - d - 1, rect.Bottom - d - 1, d, d, 0, 90);
            path.AddArc(rect.X, rect.Bottom - d - 1, d, d, 90, 90);
            path.CloseFigure();
            return path;
        }

        public static Region CreateRoundRect(Rectangle rect)
        {
            using (GraphicsPath path = CreateRoundPath(rect))
            {
                return new Region(path);
            }
        }
    }
}

namespace NETCommon.DataAccess
{
    public enum ConnectionType
    {
        SQLServer,
        Oracle
    }
}

namespace NETCommon.Diag
{
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
    public struct MEMORYSTATUSEX
    {
        public uint dwLength;
        public uint dwMemoryLoad;
        public ulong ullTotalPhys;
        public ulong ullAvailPhys;
        public ulong ullTotalPageFile;
        public ulong ullAvailPageFile;
        public ulong ullTotalVirtual;
        public ulong ullAvailVirtual;
        public ulong ullAvailExtendedVirtual;
    }
}

namespace NETCommon.UI.Controls
{
    public enum ImageAlignEnum
    {
        Left,
        Right
    }
}

namespace NETCommon.UI
{
    public static class MQ
    {
        /// <summary>
        /// Handles the messages waiting in the current thread's queue and returns.
        /// </summary>
        public static void PeekMessage()
        {
            System.Windows.Forms.Application.DoEvents();
        }
    }
}
