/*
 * Sends a MailMessage in one of two ways: through Simple MAPI, which passes it to the system mail
 * client, or over SMTP with System.Net.Mail. Each way has one core overload that does the work,
 * and the other overloads build a MailMessage from plain strings or fill in defaults before
 * forwarding to it. The MAPI path copies recipients and attachments into unmanaged arrays that
 * must live until MAPISendMail returns, and a finally block releases them. The SMTP path maps each
 * RecipientType to To, CC, Bcc or From, and disposes the attachments, the message and the client
 * after the send.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace NETCommon.Mail
{
    public static class SendMail
    {
        public static void SendMAPI(MailMessage message, bool withDialog, IntPtr parentWindow)
        {
            // Each record written with StructureToPtr is added here, so the finally block can
            // release the strings it marshalled even if a later step throws.
            List<IntPtr> recipientPointers = new List<IntPtr>();
            List<IntPtr> filePointers = new List<IntPtr>();

            MapiMessage msg = new MapiMessage();

            msg.lpszNoteText = message.Body;
            msg.lpszSubject = message.Subject;

            try
            {
                // The count is set before any allocation. With no recipients no array is
                // allocated, and the finally block frees lpRecips only when it is non-zero.
                msg.nRecipCount = (uint)message.Recipients.Count;
                if (msg.nRecipCount > 0)
                {
                    // Create array of recipients
                    int size = Marshal.SizeOf(typeof(MapiRecipient));

                    // This is one contiguous block of size × count bytes. For three recipients it
                    // holds three MapiRecipient records back to back, and p moves forward by size
                    // after each record.
                    msg.lpRecips = Marshal.AllocHGlobal(size * message.Recipients.Count);
                    IntPtr p = msg.lpRecips;
                    for (int i = 0; i < message.Recipients.Count; i++)
                    {
                        MapiRecipient recipient = new MapiRecipient();
                        recipient.lpszAddress = message.Recipients[i].EmailAddress;
                        recipient.lpszName = message.Recipients[i].DisplayName;
                        recipient.ulRecipClass = (uint)message.Recipients[i].Type;

                        // fDeleteOld is false because fresh AllocHGlobal memory holds no earlier
                        // structure that would need freeing.
                        Marshal.StructureToPtr(recipient, p, false);
                        recipientPointers.Add(p);
                        p += size;
                    }
                }

                msg.nFileCount = (uint)message.Attachments.Count;
                if (msg.nFileCount > 0)
                {
                    // Create array of file attachments
                    int size = Marshal.SizeOf(typeof(MapiFileDesc));

                    // This block uses the same layout as the recipient array: one MapiFileDesc per
                    // attachment, placed one after another by moving p forward by size.
                    msg.lpFileDesc = Marshal.AllocHGlobal(size * message.Attachments.Count);
                    IntPtr p = msg.lpFileDesc;
                    for (int i = 0; i < message.Attachments.Count; i++)
                    {
                        MapiFileDesc file = new MapiFileDesc();
                        file.lpszFileName = message.Attachments[i].DisplayName;
                        file.lpszPathName = message.Attachments[i].FilePath;
                        file.nPosition = 0xFFFFFFFF;

                        Marshal.StructureToPtr(file, p, false);
                        filePointers.Add(p);
                        p += size;
                    }
                }

                // The parent window handle is narrowed to uint. Flag 0x8 is passed only when
                // withDialog is true, and 0 otherwise. Whatever MAPISendMail returns is discarded,
                // so a failed send does not show up as an exception here.
                MAPI.MAPISendMail(IntPtr.Zero, (uint)parentWindow.ToInt64(), ref msg, withDialog ? (uint)0x00000008 : 0, 0);
            }
            finally
            {
                // clean
                foreach (IntPtr p in recipientPointers)
                {
                    // DestroyStructure frees the strings marshalled into each record. It must run
                    // before FreeHGlobal below releases the arrays that hold those records.
                    Marshal.DestroyStructure(p, typeof(MapiRecipient));
                }

                foreach (IntPtr p in filePointers)
                {
                    Marshal.DestroyStructure(p, typeof(MapiFileDesc));
                }

                if (msg.lpRecips != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(msg.lpRecips);
                }

                if (msg.lpFileDesc != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(msg.lpFileDesc);
                }
            }
        }

        /// <summary>
        /// Sends with no dialog and no parent window.
        /// </summary>
        public static void SendMAPI(MailMessage message)
        {
            SendMAPI(message, false, IntPtr.Zero);
        }

        /// <summary>
        /// Passes withDialog as true, with parentWindow as the owner.
        /// </summary>
        public static void SendMAPI(MailMessage message, IntPtr parentWindow)
        {
            SendMAPI(message, true, parentWindow);
        }

        /// <summary>
        /// Each address becomes a To recipient whose display name is the address, and each path
        /// becomes an attachment named after its file. Neither array may be null, since foreach
        /// runs over both.
        /// </summary>
        public static void SendMAPI(string[] to, string subject, string body, string[] attachments, bool withDialog, IntPtr parentWindow)
        {
            MailMessage msg = new MailMessage();

            foreach (string s in to)
            {
                msg.Recipients.Add(new MailRecipient(s));
            }

            foreach (string s in attachments)
            {
                msg.Attachments.Add(new MailAttachment(s));
            }

            msg.Subject = subject;
            msg.Body = body;

            SendMAPI(msg, withDialog, parentWindow);
        }

        public static void SendMAPI(string to, string subject, string body, bool withDialog, IntPtr parentWindow)
        {
            // Passes an empty array, so the message has no attachments.
            SendMAPI(new string[] { to }, subject, body, new string[] { }, withDialog, parentWindow);
        }

        public static void SendMAPI(string[] to, string subject, string body, string[] attachments)
        {
            SendMAPI(to, subject, body, attachments, false, IntPtr.Zero);
        }

        public static void SendMAPI(string to, string subject, string body)
        {
            SendMAPI(to, subject, body, false, IntPtr.Zero);
        }

        public static void SendSMTP(MailMessage message, string server, System.Net.NetworkCredential credential)
        {
            // The port is left at SmtpClient's default. The credential may be null, which is what
            // the two-argument overload passes.
            System.Net.Mail.SmtpClient client = new System.Net.Mail.SmtpClient(server);
            client.Credentials = credential;

            System.Net.Mail.MailMessage msg = new System.Net.Mail.MailMessage();

            msg.Subject = message.Subject;
            msg.Body = message.Body;

            System.Net.Mail.MailAddress address;
            foreach (MailRecipient mr in message.Recipients)
            {
                // MailAddress throws FormatException for an address it cannot parse, and this
                // happens before anything is sent.
                address = new System.Net.Mail.MailAddress(mr.EmailAddress, mr.DisplayName);
                switch (mr.Type)
                {
                    case RecipientType.To:
                        msg.To.Add(address);
                        break;
                    case RecipientType.Cc:
                        msg.CC.Add(address);
                        break;
                    case RecipientType.Bcc:
                        msg.Bcc.Add(address);
                        break;
                    // Orig sets the sender. A later Orig recipient replaces an earlier one, and
                    // with no Orig recipient From is never set here.
                    case RecipientType.Orig:
                        msg.From = address;
                        break;
                }
            }

            System.Net.Mail.Attachment att;
            foreach (MailAttachment ma in message.Attachments)
            {
                // Each Attachment opens its file by path when it is built, which is why the
                // finally block disposes them.
                att = new System.Net.Mail.Attachment(ma.FilePath);
                msg.Attachments.Add(att);
            }

            // The attachment files are closed, whether or not the send succeeds.
            try
            {
                client.Send(msg);
            }
            finally
            {
                foreach (System.Net.Mail.Attachment a in msg.Attachments)
                {
                    a.Dispose();
                }
                msg.Dispose();
                client.Dispose();
            }
        }

        public static void SendSMTP(MailMessage message, string server)
        {
            SendSMTP(message, server, null);
        }

        public static void SendSMTP(string server, string from, string[] to, string subject, string body, string[] attachments)
        {
            MailMessage msg = new MailMessage();

            // The sender is added as an Orig recipient, which the core SendSMTP turns into From.
            msg.Recipients.Add(new MailRecipient(from, RecipientType.Orig));
            foreach (string s in to)
            {
                msg.Recipients.Add(new MailRecipient(s));
            }

            foreach (string s in attachments)
            {
                msg.Attachments.Add(new MailAttachment(s));
            }

            msg.Subject = subject;
            msg.Body = body;

            SendSMTP(msg, server);
        }

        public static void SendSMTP(string server, string from, string[] to, string subject, string body)
        {
            SendSMTP(server, from, to, subject, body, new string[] { });
        }

        public static void SendSMTP(string server, string from, string to, string subject, string body)
        {
            SendSMTP(server, from, new string[] { to }, subject, body);
        }

        /// <summary>
        /// Unlike the overloads above, this one takes a credential and sends no attachments.
        /// </summary>
        public static void SendSMTP(string server, string from, string[] to, string subject, string body, System.Net.NetworkCredential credential)
        {
            MailMessage msg = new MailMessage();

            msg.Recipients.Add(new MailRecipient(from, RecipientType.Orig));
            foreach (string s in to)
            {
                msg.Recipients.Add(new MailRecipient(s));
            }

            msg.Subject = subject;
            msg.Body = body;

            SendSMTP(msg, server, credential);
        }
    }
}
