/*
 * Pairs a file path with the name shown for it in a message. The single-path constructor takes the
 * display name from the path's file name, so C:\tmp\report.pdf is shown as report.pdf.
 */
using System.IO;

namespace NETCommon.Mail
{
    public class MailAttachment
    {
        private string displayName = "";
        private string filePath = "";

        public MailAttachment()
        {
        }

        public MailAttachment(string displayName, string filePath)
        {
            this.displayName = displayName;
            this.filePath = filePath;
        }

        public MailAttachment(string filePath)
            : this(Path.GetFileName(filePath), filePath)
        {
        }

        public string DisplayName
        {
            get { return displayName; }
            set { displayName = value; }
        }

        public string FilePath
        {
            get { return filePath; }
            set { filePath = value; }
        }
    }
}
