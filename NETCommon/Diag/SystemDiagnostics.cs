/*
 * Reads the system memory status from Windows through GlobalMemoryStatusEx and returns it as a
 * MEMORYSTATUSEX value.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace NETCommon.Diag
{
    public class SystemDiagnostics
    {
        [DllImport("kernel32.dll", EntryPoint = "GlobalMemoryStatusEx")]
        extern static int GlobalMemoryStatusEx(out MEMORYSTATUSEX mex);

        /// <summary>
        /// Returns a WINDOWS.H MEMORYSTATUSEX structure that contains
        /// information about the current state of both physical and
        /// virtual memory, including extended memory.
        /// </summary>
        /// <returns>The MEMORYSTATUSEX structure.</returns>
        public static MEMORYSTATUSEX GetMemoryStatus()
        {

            MEMORYSTATUSEX memStatus = new MEMORYSTATUSEX();
            // GlobalMemoryStatusEx requires dwLength to hold the structure's size before the call;
            // Marshal.SizeOf gives that unmanaged size.
            memStatus.dwLength = (UInt32)Marshal.SizeOf(memStatus);

            GlobalMemoryStatusEx(out memStatus);

            return memStatus;
        }
    }
}
