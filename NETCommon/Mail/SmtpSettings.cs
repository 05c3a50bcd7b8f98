/*
 * Holds the SMTP server, port, login and sender address, and saves or loads them as XML through
 * ElementRW with the same element names on both sides. The port defaults to 25, both for a new
 * instance and when it is read.
 */
using System.Xml;

namespace NETCommon.Mail
{
    public class SmtpSettings : XmlDataObject
    {
        private string server = "";
        /// <summary>
        /// 25 is the default here and is also the fallback passed to GetInt32 in ReadFromXml, so
        /// change both together.
        /// </summary>
        private int port = 25;
        private string user = "";
        private string password = "";
        private string senderAddress = "";

        public SmtpSettings()
        {
        }

        public string Server
        {
            get { return server; }
            set { server = value; }
        }

        public int Port
        {
            get { return port; }
            set { port = value; }
        }

        public string User
        {
            get { return user; }
            set { user = value; }
        }

        public string Password
        {
            get { return password; }
            set { password = value; }
        }

        public string SenderAddress
        {
            get { return senderAddress; }
            set { senderAddress = value; }
        }

        public override void ReadFromXml(XmlElement el)
        {
            ElementRW erw = new ElementRW(el);

            this.server = erw.GetString("Server");
            // The second argument is the fallback that GetInt32 uses, and it matches the field's
            // initial value.
            this.port = erw.GetInt32("Port", 25);
            this.user = erw.GetString("User");
            this.password = erw.GetString("Password");
            this.senderAddress = erw.GetString("SenderAddress");
        }

        public override void WriteToXml(XmlWriter writer, bool writeElement)
        {
            // When writeElement is false, an empty name is passed to ElementRW instead of
            // SmtpSettings.
            using (ElementRW erw = new ElementRW(writer, writeElement ? "SmtpSettings" : ""))
            {
                erw.WriteString("Server", this.server);
                erw.WriteInt32("Port", this.port);
                erw.WriteString("User", this.user);
                erw.WriteString("Password", this.password);
                erw.WriteString("SenderAddress", this.senderAddress);
            }
        }
    }
}
