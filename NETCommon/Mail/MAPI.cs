using System;
using System.Runtime.InteropServices;

namespace NETCommon.Mail
{
    /// <summary>
    /// MAPI recipient classes (MAPI_ORIG, MAPI_TO, MAPI_CC, MAPI_BCC).
    /// </summary>
    public enum RecipientType
    {
        Orig = 0,
        To = 1,
        Cc = 2,
        Bcc = 3
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    internal struct MapiMessage
    {
        public uint ulReserved;
        public string lpszSubject;
        public string lpszNoteText;
        public string lpszMessageType;
        public string lpszDateReceived;
        public string lpszConversationID;
        public uint flFlags;
        public IntPtr lpOriginator;
        public uint nRecipCount;
        public IntPtr lpRecips;
        public uint nFileCount;
        public IntPtr lpFileDesc;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    internal struct MapiRecipient
    {
        public uint ulReserved;
        public uint ulRecipClass;
        public string lpszName;
        public string lpszAddress;
        public uint ulEIDSize;
        public IntPtr lpEntryID;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    internal struct MapiFileDesc
    {
        public uint ulReserved;
        public uint flFlags;
        public uint nPosition;
        public string lpszPathName;
        public string lpszFileName;
        public IntPtr lpFileType;
    }

    internal static class MAPI
    {
        [DllImport("mapi32.dll", CharSet = CharSet.Ansi)]
        public static extern uint MAPISendMail(IntPtr lhSession, uint ulUIParam, ref MapiMessage msg, uint flFlags, uint ulReserved);
    }
}
