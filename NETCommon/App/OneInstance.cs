using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Diagnostics;
using System.Security.Permissions;
using System.IO;

namespace NETCommon.App
{
    /// <summary>
    /// Provides functionality for managging single instances of applications
    /// </summary>
    public static class OneInstance
    {
        /// <summary>
        /// Use FindWindow to get a handle to the window (not the process) with the speicifed name e.g the form or dialog's caption.
        /// Returns a handle to the window or the IntPtr.Zero
        /// </summary>
        [DllImport("User32.dll", EntryPoint = "FindWindow")]
        extern static IntPtr FindWindow(string className, string windowName);

        /// <summary>
        /// Use SendMessage to signal another application.
        /// Returns an int specified by the target application in response to the message
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        extern static int SendMessage(IntPtr hwnd, uint msg, int wparam, int lparam);

        /// <summary>
        /// Manipulate a window and set it active, passing its handle.
        /// </summary>
        /// <param name="hwnd">Window handle</param>
        [DllImport("User32.dll", EntryPoint = "SetActiveWindow")]
        extern static int SetActiveWindow(IntPtr hwnd);

        /// <summary>
        /// Manipulate a window and bring it to the front, passing its handle.
        /// </summary>
        /// <param name="hwnd">Window handle</param>
        [DllImport("User32.dll", EntryPoint = "SetForegroundWindow")]
        extern static int SetForegroundWindow(IntPtr hwnd);

        /// <summary>
        /// Enumerate all active windows
        /// </summary>
        /// <param name="proc">Property-supplied EnumWindows() callback function.</param>
        /// <param name="lParam">Required user parameter. To be used within EnumProc.</param>
        /// <remarks>The enumeration continues until the last top-level window is enumerated or the callback function returns FALSE.</remarks>
        [DllImport("User32.dll", EntryPoint = "EnumWindows")]
        private static extern int EnumWindows(EnumProc proc, int lParam);

        /// <summary>
        /// Gets the process ID of the given window handle.
        /// </summary>
        /// <param name="hwnd">The window handle</param>
        /// <param name="processId">Required. The processId passed to EnumProcCallback. Assigns the value of pid parameter</param>
        [DllImport("User32.dll", EntryPoint = "GetWindowThreadProcessId")]
        private static extern int GetWindowThreadProcessId(IntPtr hwnd, ref int processId);

        /// <summary>
        /// Show, as specified by the value of show
        /// </summary>
        [DllImport("User32.dll", EntryPoint = "ShowWindow")]
        static extern int ShowWindow(IntPtr hwnd, int show);

        /// <summary>
        /// Get the specified window's text.
        /// </summary>
        [DllImport("User32.dll", EntryPoint = "GetWindowText")]
        static extern int GetWindowText(IntPtr hWnd, StringBuilder lpString, int nMaxCount);

        /// <summary>
        /// Length, in characters, of given window's title text.
        /// </summary>
        [DllImport("User32.dll", EntryPoint = "GetWindowTextLength")]
        static extern int GetWindowTextLength(IntPtr hWnd);

        /// <summary>
        /// Creates a named event; an instance that finds one under the same name treats another
        /// instance as running.
        /// </summary>
        [DllImport("Kernel32.dll", EntryPoint = "CreateEvent", SetLastError = true)]
        static extern IntPtr CreateEvent(IntPtr lpEventAttributes, int bManualReset, int bIntialState, string lpName);

        [DllImport("Kernel32.dll", EntryPoint = "CloseHandle")]
        static extern bool CloseHandle(IntPtr hObject);

        /// <summary>
        /// SetLastError keeps the Win32 error code readable through Marshal.GetLastWin32Error when
        /// OpenEvent returns a zero handle.
        /// </summary>
        [DllImport("Kernel32.dll", EntryPoint = "OpenEvent", SetLastError = true)]
        static extern IntPtr OpenEvent(uint dwDesiredAccess, bool bInheritHandle, string lpName);

        /// <summary>
        /// Callback for EnumWindows
        /// </summary>
        delegate int EnumProc(IntPtr hwnd, int lParam);

        /// <summary>
        /// Window of the other instance, set by the static constructor's enumeration or by
        /// SetAnotherWindowHandle; stays zero when none was found.
        /// </summary>
        private static IntPtr anotherWindowHandle = IntPtr.Zero;
        /// <summary>
        /// Id of another process with the same executable name in the same session, or 0 when none
        /// was found.
        /// </summary>
        private static int anotherProcessId = 0;

        /// <summary>
        /// Runs once, on first use of the class, so the other instance is looked up only once;
        /// windows it opens later are not seen unless SetAnotherWindowHandle is called.
        /// </summary>
        static OneInstance()
        {
            //check for it only once (in the initialization of the class)

            Process[] prcs = Process.GetProcessesByName(GetProcessName());
            Process curPrc = Process.GetCurrentProcess();
            foreach (Process prc in prcs)
            {
                //different process but with the same executable in the same session?
                if (prc.Id != curPrc.Id && prc.SessionId == curPrc.SessionId)
                {
                    anotherProcessId = prc.Id;
                    break;
                }
            }

            // Also runs when no other process was found, passing 0; a window is then recorded only
            // if its owner id reads back as 0.
            EnumWindows(new EnumProc(EnumProcCallback), anotherProcessId);
        }

        /// <summary>
        /// Replaces whatever window the enumeration found with the first top-level window whose
        /// caption matches the title exactly, or zero if none does.
        /// </summary>
        public static void SetAnotherWindowHandle(string title)
        {
            anotherWindowHandle = FindWindow(null, title);
        }

        private static string GetProcessName() 
        {
            return Path.GetFileNameWithoutExtension(Process.GetCurrentProcess().MainModule.FileName);
        }

        private static int GetSessionID()
        {
            try
            {
                using (Process p = Process.GetCurrentProcess())
                {
                    return p.SessionId;
                }
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Appends the session id, so "MyApp" in session 2 becomes "MyApp_2"; instances in
        /// different sessions never see each other's event.
        /// </summary>
        private static string FormatEventName(string eventName)
        {
            return eventName + "_" + GetSessionID();
        }

        /// <summary>
        /// Returns true when another instance is running and false otherwise. With an event name, a
        /// first call that finds no event creates it and returns false. With no event name, only
        /// the process found by the static constructor counts. The window is brought forward only
        /// when showWindow is true.
        /// </summary>
        public static bool ActivateAnotherInstance(string eventName, IntPtr windowHandle, bool showWindow)
        {
            //1st try with event
            if (!String.IsNullOrEmpty(eventName))
            {
                eventName = FormatEventName(eventName);

                //if event with this name exists - the other instance is running
                const UInt32 EVENT_ALL_ACCESS = 0x1F0003;
                // 0x1F0003 is EVENT_ALL_ACCESS, the full access mask for event objects.
                IntPtr eventHandle = OpenEvent(EVENT_ALL_ACCESS, false, eventName);
                if (eventHandle != IntPtr.Zero)
                {
                    // Only the existence of the event matters, so this handle is closed at once.
                    CloseHandle(eventHandle);

                    // A window handle passed by the caller takes priority over the one found by
                    // enumeration.
                    if (windowHandle != IntPtr.Zero && showWindow != false)
                    {
                        // 1 is SW_SHOWNORMAL, which restores a minimized window before it is
                        // brought to the front.
                        ShowWindow(windowHandle, 1);
                        SetForegroundWindow(windowHandle);
                        SetActiveWindow(windowHandle);
                    }
                    else if (anotherWindowHandle != IntPtr.Zero)
                    {
                        if (showWindow != false)
                        {
                            //restore another window
                            ShowWindow(anotherWindowHandle, 1);

                            SetForegroundWindow(anotherWindowHandle);
                            SetActiveWindow(anotherWindowHandle);
                        }
                    }

                    return true;
                }
                else
                {
                    //create it; 183 is ERROR_ALREADY_EXISTS: another instance created it meanwhile
                    CreateEvent(IntPtr.Zero, 0, 0, eventName);
                    if (Marshal.GetLastWin32Error() == 183)
                        return true;
                }
            }
            //2nd - try with process name
            else if (anotherProcessId != 0)
            {
                // A matching process may have no top-level window yet; it still counts as running.
                if (anotherWindowHandle != IntPtr.Zero)
                {
                    if (showWindow != false)
                    {
                        //restore another window
                        ShowWindow(anotherWindowHandle, 1);

                        SetForegroundWindow(anotherWindowHandle);
                        SetActiveWindow(anotherWindowHandle);
                    }
                }

                return true;
            }

            return false;
        }

        //The enumeration continues until the last top-level window is enumerated or the callback function returns FALSE.
        private static int EnumProcCallback(IntPtr hwnd, int lParam)
        {
            // Zero is the fallback if the window's owner cannot be read.
            int processId = 0;

            GetWindowThreadProcessId(hwnd, ref processId);

            // lParam carries the process id given to EnumWindows, so the first top-level window of
            // that process is kept.
            if (processId == lParam)
            {
                anotherWindowHandle = hwnd;

                // Returning 0 (FALSE) stops EnumWindows at the first match.
                return 0; //end the enum
            }

            return 1;//continue enumeration (return TRUE)
        }
    }
}
