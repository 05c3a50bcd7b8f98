using System;
using System.IO;
using System.Xml;
using NETCommon;
using NETCommon.Mail;
using NETCommon.Shell;
using Xunit;

namespace Tests
{
    public class NETCommonTests
    {
        [Fact]
        public void SettingsRoundTripThroughXml()
        {
            SmtpSettings s = new SmtpSettings() { Server = "mail.local", Port = 2525, User = "u", Password = "p", SenderAddress = "a@b.c" };
            string xml = s.ToXml(ConformanceLevel.Document, false);

            SmtpSettings back = new SmtpSettings();
            back.FromXml(xml);
            Assert.Equal(new object[] { "mail.local", 2525, "u", "p", "a@b.c" }, new object[] { back.Server, back.Port, back.User, back.Password, back.SenderAddress });

            // missing elements give the reader's defaults
            back.FromXml("<SmtpSettings/>");
            Assert.Equal(25, back.Port);
            Assert.Equal("", back.Server);
        }

        [Fact]
        public void ElementReaderDefaultsAndBoolForms()
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml("<r><a>1</a><b>False</b><n>x</n></r>");
            ElementRW rw = new ElementRW(doc.DocumentElement);
            Assert.True(rw.GetBool("a"));
            Assert.False(rw.GetBool("b", true));
            Assert.True(rw.GetBool("missing", true));
            Assert.Equal(7, rw.GetInt32("n", 7));
            Assert.Equal("d", new ElementRW((XmlElement)null).GetString("a", "d"));
        }

        [Fact]
        public void SafeFileOperationsNeverThrow()
        {
            string tmp = FileName.GetTempFile("pdf");
            Assert.EndsWith(".pdf", tmp);
            Assert.False(File.Exists(tmp));
            Assert.NotEqual(tmp, FileName.GetTempFile("pdf"));

            File.WriteAllText(tmp, "abc");
            Assert.Equal(3, FileName.SafeGetFileSize(tmp));
            Assert.Equal(Path.Combine(Path.GetDirectoryName(tmp), Path.GetFileNameWithoutExtension(tmp) + " (1).pdf"), FileName.GetUniquePath(tmp));
            string copy = tmp + ".copy";
            Assert.True(FileName.SafeCopyFile(tmp, copy, false));
            Assert.False(FileName.SafeCopyFile(tmp, copy, false));
            Assert.True(FileName.SafeDeleteFile(copy));
            Assert.True(FileName.SafeDeleteFile(copy));
            Assert.False(FileName.SafeCopyFile(copy, tmp, true));
            Assert.Equal(-1, FileName.SafeGetFileSize(copy));
            Assert.False(FileName.SafeFileExists(null));
            FileName.SafeDeleteFile(tmp);
            Assert.Equal("a_b_c", FileName.ReplaceNotAllowed("a/b\0c", "_", true));
        }

        [Fact]
        public void GlobalPropertiesAreSharedByName()
        {
            Assert.Null(GlobalProperties.Get("Tests.Unset"));
            Assert.True(GlobalProperties.GetBool("Tests.Unset", true));
            GlobalProperties.Set("Tests.Flag", false);
            Assert.False(GlobalProperties.GetBool("Tests.Flag", true));
        }
    }
}
