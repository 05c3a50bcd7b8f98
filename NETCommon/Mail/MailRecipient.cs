/*
 * Describes one recipient: an address, a display name and a RecipientType that defaults to To.
 * SendMail casts the type to uint for MAPI and switches on it for SMTP, where Orig becomes the
 * sender.
 */
using System;

namespace NETCommon.Mail
{
    public class MailRecipient
    {
        /// <summary>
        /// Both strings stay null when the parameterless constructor is used and no property is
        /// set.
        /// </summary>
        private string displayName;
        private string emailAddress;
        private RecipientType type = RecipientType.To;

        public MailRecipient()
        {
        }

        public MailRecipient(string emailAddress)
        {
            this.emailAddress = emailAddress;
            // With no display name given, the address itself is used as the name.
            this.displayName = this.emailAddress;
        }

        public MailRecipient(string displayName, string emailAddress)
        {
            this.emailAddress = emailAddress;
            this.displayName = displayName;
        }

        public MailRecipient(string displayName, string emailAddress, RecipientType type)
        {
            this.displayName = displayName;
            this.type = type;
            this.emailAddress = emailAddress;
        }
        /// <summary>
        /// Chains to the single-address constructor, so the display name still equals the address,
        /// and then replaces the default type.
        /// </summary>
        public MailRecipient(string emailAddress, RecipientType type)
            : this(emailAddress)
        {
            this.type = type;
        }

        public RecipientType Type
        {
            get { return type; }
            set { type = value; }
        }

        public string DisplayName
        {
            get { return displayName; }
            set { displayName = value; }
        }

        public string EmailAddress
        {
            get { return emailAddress; }
            set { emailAddress = value; }
        }
    }
}
