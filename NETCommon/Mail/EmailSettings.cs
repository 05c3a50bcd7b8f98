/*
 * Holds the To, Cc, Bcc, subject, body and HTML flag of an e-mail and saves or loads them as XML
 * through the XmlDataObject overrides. ReadFromXml and WriteToXml both go through an ElementRW and
 * use the same six element names, so renaming a name on one side only would stop saved settings
 * from loading.
 */
using System.Xml;

namespace NETCommon.Mail
{
    public class EmailSettings : XmlDataObject
    {
        /// <summary>
        /// All fields start as empty strings or false, so an instance that was never read from XML
        /// writes empty values, not nulls.
        /// </summary>
        private bool isHtml = false;

        private string to = "";
        private string cc = "";
        private string bcc = "";
        private string subject = "";
        private string body = "";


        public EmailSettings()
        {
        }

        public string To
        {
            get { return to; }
            set { to = value; }
        }

        public string Cc
        {
            get { return cc; }
            set { cc = value; }
        }

        public string Bcc
        {
            get { return bcc; }
            set { bcc = value; }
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

        public bool IsHtml
        {
            get { return isHtml; }
            set { isHtml = value; }
        }

        public override void ReadFromXml(XmlElement el)
        {
            // Each value is read by its element name, so the order of these reads does not have to
            // follow the order of the writes.
            ElementRW erw = new ElementRW(el);

            this.to = erw.GetString("To");
            this.cc = erw.GetString("Cc");
            this.bcc = erw.GetString("Bcc");
            this.subject = erw.GetString("Subject");
            this.body = erw.GetString("Body");
            this.isHtml = erw.GetBool("IsHtml");
        }

        public override void WriteToXml(XmlWriter writer, bool writeElement)
        {
            // The element name is EmailSettings only when writeElement is true; otherwise an empty
            // name is passed. The using block disposes erw once all six values are written.
            using (ElementRW erw = new ElementRW(writer, writeElement ? "EmailSettings" : ""))
            {
                erw.WriteString("To", this.to);
                erw.WriteString("Cc", this.cc);
                erw.WriteString("Bcc", this.bcc);
                erw.WriteString("Subject", this.subject);
                erw.WriteString("Body", this.body);
                erw.WriteBool("IsHtml", this.isHtml);
            }
        }
    }
}
