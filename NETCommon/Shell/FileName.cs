using System;
using System.IO;
using NETCommon.Properties;

namespace NETCommon.Shell
{
    /// <summary>
    /// File name helpers. The Safe* members never throw: a failure gives false (or -1 / nothing).
    /// </summary>
    public static class FileName
    {
        public static bool SafeFileExists(string path)
        {
            try
            {
                return !string.IsNullOrEmpty(path) && File.Exists(path);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// A new name in the temp folder ending in ".ext"; the file itself is not created.
        /// </summary>
        public static string GetTempFile(string extWithoutDot)
        {
            string path;
            do
            {
                path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + "." + extWithoutDot);
            }
            while (File.Exists(path));
            return path;
        }

        public static bool SafeCopyFile(string src, string dst, bool overwrite)
        {
            try
            {
                File.Copy(src, dst, overwrite);
                return true;
            }
            catch
            {
                return false;
            }
        }

        public static bool SafeDeleteFile(string path)
        {
            try
            {
                if (File.Exists(path))
                {
                    File.Delete(path);
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        public static void SafeDeleteFiles(string[] paths)
        {
            foreach (string path in paths)
            {
                SafeDeleteFile(path);
            }
        }

        /// <summary>
        /// Deletes the files and subfolders of a folder and keeps the folder.
        /// </summary>
        public static bool SafeClearFolder(string folder)
        {
            bool ok = true;
            try
            {
                foreach (string file in Directory.GetFiles(folder))
                {
                    ok &= SafeDeleteFile(file);
                }
                foreach (string dir in Directory.GetDirectories(folder))
                {
                    ok &= SafeDeleteFolder(dir, true);
                }
                return ok;
            }
            catch
            {
                return false;
            }
        }

        public static bool SafeDeleteFolder(string folder, bool recursive)
        {
            try
            {
                if (Directory.Exists(folder))
                {
                    Directory.Delete(folder, recursive);
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// The size in bytes, or -1 when the file cannot be read.
        /// </summary>
        public static long SafeGetFileSize(string path)
        {
            try
            {
                return new FileInfo(path).Length;
            }
            catch
            {
                return -1;
            }
        }

        public static bool SafeRenameFile(string src, string dst)
        {
            try
            {
                File.Move(src, dst);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// The path itself when nothing exists there, else "name (n).ext" with the first free n.
        /// </summary>
        public static string GetUniquePath(string path)
        {
            if (!File.Exists(path) && !Directory.Exists(path))
            {
                return path;
            }

            string folder = Path.GetDirectoryName(path);
            string name = Path.GetFileNameWithoutExtension(path);
            string ext = Path.GetExtension(path);
            for (int i = 1; i < int.MaxValue; i++)
            {
                string candidate = Path.Combine(folder, string.Format("{0} ({1}){2}", name, i, ext));
                if (!File.Exists(candidate) && !Directory.Exists(candidate))
                {
                    return candidate;
                }
            }
            throw new IOException(Resources.strErrUniquePath);
        }

        /// <summary>
        /// Replaces the characters not allowed in a file name (isFileName) or in a path, where the
        /// folder separators stay.
        /// </summary>
        public static string ReplaceNotAllowed(string value, string replacement, bool isFileName)
        {
            char[] invalid = isFileName ? Path.GetInvalidFileNameChars() : Path.GetInvalidPathChars();
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            foreach (char c in value)
            {
                if (Array.IndexOf(invalid, c) >= 0 || (isFileName && (c == '\\' || c == '/' || c == ':' || c == '*' || c == '?' || c == '"' || c == '<' || c == '>' || c == '|')))
                {
                    sb.Append(replacement);
                }
                else
                {
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }
    }
}
