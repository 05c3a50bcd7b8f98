/*
 * Asks the shell, through SHGetFileInfoA, for a file's type name and its small and large icons,
 * and wraps the returned icon handles in Icon objects. SHGFI_USEFILEATTRIBUTES is passed with
 * FILE_ATTRIBUTE_NORMAL, so the lookup works from the name and its extension, and the file does
 * not need to exist. Dispose destroys both native icon handles, so dispose the object once the
 * icons are no longer needed.
 */
using System;
using System.Runtime.InteropServices;

using System.Drawing;

namespace NETCommon.Shell
{
    public class FileInformation : IDisposable
    {
        private string typeName;
        private Icon smallIcon;
        private Icon largeIcon;

        private const uint SHGFI_TYPENAME = 0x000000400;
        private const uint SHGFI_ICON = 0x000000100;
        private const uint SHGFI_LARGEICON = 0x000000000;
        private const uint SHGFI_SMALLICON = 0x000000001;
        private const uint SHGFI_USEFILEATTRIBUTES = 0x000000010;
        private const uint FILE_ATTRIBUTE_NORMAL = 0x000000080;

        [DllImport("shell32.dll")]
        private static extern int SHGetFileInfoA(
            string path,
            uint attributes,
            ref SHFILEINFO shfi,
            uint fileInfoSize,
            uint flags
            );

        [DllImport("user32.dll")]
        private static extern int DestroyIcon(IntPtr iconHandle);

        /// <summary>
        /// Mirrors the shell's SHFILEINFO layout, with fixed buffers of 260 and 80 characters.
        /// These are marshalled as ANSI strings to match the A entry point.
        /// </summary>
        internal struct SHFILEINFO
        {
            public IntPtr hIcon;
            public int iIcon;
            public int dwAttributes;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szDisplayName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
            public string szTypeName;
        }

        private void Init(string fileName)
        {
            SHFILEINFO shfi = new SHFILEINFO();

            // The first call gets the type name and the small icon together.
            SHGetFileInfoA(fileName, FILE_ATTRIBUTE_NORMAL, ref shfi, (UInt32)Marshal.SizeOf(shfi), SHGFI_TYPENAME |
                SHGFI_ICON | SHGFI_USEFILEATTRIBUTES | SHGFI_SMALLICON);
            // Icon.FromHandle does not take ownership of the handle, which is why Dispose calls
            // DestroyIcon itself.
            smallIcon = Icon.FromHandle(shfi.hIcon);
            typeName = shfi.szTypeName;

            // This call reuses shfi and asks only for the large icon. The type name was already
            // saved from the first call.
            SHGetFileInfoA(fileName, FILE_ATTRIBUTE_NORMAL, ref shfi, (UInt32)Marshal.SizeOf(shfi),
                SHGFI_ICON | SHGFI_USEFILEATTRIBUTES | SHGFI_LARGEICON);
            largeIcon = Icon.FromHandle(shfi.hIcon);
        }

        public FileInformation(string fileName)
        {
            Init(fileName);
        }

        public Icon SmallIcon
        {
            get { return smallIcon; }
        }

        public Icon LargeIcon
        {
            get { return largeIcon; }
        }

        public string FileTypeName
        {
            get { return typeName; }
        }

        public void Dispose()
        {
            if (largeIcon != null)
            {
                // Each native handle is destroyed before its managed wrapper is disposed, while
                // the Handle property can still be read.
                DestroyIcon(largeIcon.Handle);
                largeIcon.Dispose();
            }
            if (smallIcon != null)
            {
                DestroyIcon(smallIcon.Handle);
                smallIcon.Dispose();
            }

        }
    }
}
