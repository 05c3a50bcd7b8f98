/*
 * A message that is not tied to either send method: a recipient list, an attachment list, a
 * subject and a body, which SendMail reads for both MAPI and SMTP. The lists are created with the
 * object and have only getters, so callers add to them in place.
 */
using System.Collections.Generic;

namespace NETCommon.Mail
{
    public class MailMessage
    {
        private List<MailRecipient> recipients = new List<MailRecipient>();
        private List<MailAttachment> attachments = new List<MailAttachment>();

        private string subject = "";
        private string body = "";

        public MailMessage()
        {
        }

        public IList<MailRecipient> Recipients
        {
            get { return recipients; }
        }

        public IList<MailAttachment> Attachments
        {
            get { return attachments; }
        }

        public string Subject
        {
            get { return subject; }
            set { subject = value; }
        }

        public string Body
        {
            get { return body; }
            set { body = value; }
        }
    }
}
