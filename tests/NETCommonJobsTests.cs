using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Xml;
using NETCommon;
using NETCommon.App;
using NETCommon.DataAccess;
using NETCommon.Diag;
using NETCommon.Logging;
using NETCommon.Mail;
using NETCommon.Shell;
using NETCommon.Variables;
using Npgsql;
using Xunit;

namespace Tests
{
    public class NETCommonJobsTests
    {
        static string NewFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "nc" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        static string Run(string file, string args)
        {
            ProcessStartInfo psi = new ProcessStartInfo(file, args) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            using (Process p = Process.Start(psi))
            {
                string output = p.StandardOutput.ReadToEnd() + p.StandardError.ReadToEnd();
                p.WaitForExit();
                if (p.ExitCode != 0)
                {
                    throw new InvalidOperationException(file + " " + args + ": " + output);
                }
                return output;
            }
        }

        static int FreePort()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        [Fact]
        public void FolderPlaceholdersExpand()
        {
            Assert.Equal(Path.GetTempPath() + "in|" + Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "|" + Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName),
                Folders.ReplaceFolderVars("%TEMP_FOLDER%in|%USER_APPDATA_FOLDER%|%PROCESS_FOLDER%"));
        }

        [Fact]
        public void VariableSolverFillsFileNameTemplates()
        {
            VariableSolver vs = new VariableSolver(true, true);
            vs.SetVariable("DOC", "q3/report:v2");
            // values are cleaned for a file name, folder values keep their separators
            Assert.Equal(Environment.UserName + "_q3_report_v2.pdf", vs.Solve("%NTUSER%_%DOC%.pdf", true, "_", true));
            Assert.Equal(Path.Combine(Path.GetTempPath(), "x"), vs.Solve("%TEMP_FOLDER%x", true, "_", true));
            Assert.Equal(DateTime.Now.ToString("yyyy/MM/dd") + " q3/report:v2 %NEW%", vs.Solve("%DATE% %DOC% %NEW%"));
            Assert.Equal("q3/report:v2", vs.Solve("%DOC%", "_", false));
            Assert.Equal("a-b%", VariableSolver.ReplaceMissingVariables("a%NEW%b%", "-"));
        }

        [Fact]
        public void DbxReaderWalksRecordElements()
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml("<engines><engine><name>A</name><pages>3</pages><on>True</on></engine><other/><engine><name>B</name></engine></engines>");
            DbxReader r = new DbxReader(doc.DocumentElement, "engine");
            List<string> seen = new List<string>();
            while (r.Read())
            {
                seen.Add(r.GetString("name") + r.GetInt32("pages", 1) + r.GetBool("on", false));
            }
            Assert.Equal(new[] { "A3True", "B1False" }, seen);
            Assert.False(r.Read());
        }

        [Fact]
        public void ConnectionConfigPersistsAndBuildsServerStrings()
        {
            DbConnectionConfig config = new DbConnectionConfig(ConnectionType.Oracle, "dbhost", "ORCL", false, "scott", "tiger");
            DbConnectionConfig back = new DbConnectionConfig();
            back.FromXml(config.ToXml());
            Assert.Equal(ConnectionType.Oracle, back.ConnectionType);
            using (DbConnectionManager oracle = DbConnectionManager.CreateConnection(back))
            {
                Assert.Equal(back.ToConnectionString(), oracle.GetConnection(false).ConnectionString);
                Assert.Contains("(HOST=dbhost)(PORT=1521)", back.ToConnectionString());
                Assert.Contains("(SERVICE_NAME=ORCL)))\";", back.ToConnectionString());
                Assert.EndsWith("\";User Id=scott;Password=tiger", back.ToConnectionString());
            }
            // a separator in a value stays inside that value
            DbConnectionStringBuilder parsed = new DbConnectionStringBuilder() { ConnectionString = new DbConnectionConfig(ConnectionType.Oracle, "dbhost;Pooling=false", "ORCL", false, "scott", "ti;ger").ToConnectionString() };
            Assert.Equal(3, parsed.Count);
            Assert.Equal("ti;ger", parsed["Password"]);
            using (DbConnectionManager oracle = DbConnectionManager.CreateOracle("dbhost", "ORCL", "scott", "ti;ger"))
            {
                Assert.Equal("ti;ger", new DbConnectionStringBuilder() { ConnectionString = oracle.GetConnection(false).ConnectionString }["Password"]);
            }

            back.ConnectionType = ConnectionType.SQLServer;
            Assert.Equal("Data Source=dbhost;Initial Catalog=ORCL;Integrated Security=False;User ID=scott;Password=tiger", back.ToConnectionString());
            using (DbConnectionManager sql = DbConnectionManager.CreateSQLServer("dbhost", "ORCL"))
            {
                Assert.Equal("Data Source=dbhost;Initial Catalog=ORCL;Integrated Security=True", sql.GetConnection(false).ConnectionString);
            }
        }

        // Starts a private PostgreSQL cluster (Debian's postgresql package) on 127.0.0.1:port, or
        // stops it; the server refuses to run as root, so root runs it as the postgres user.
        const string Postgres = @"set -e; dir=$1; port=$2; bin=$(ls -d /usr/lib/postgresql/*/bin | sort -V | tail -1); as=
if [ $(id -u) = 0 ]; then chown postgres $dir; as='runuser -u postgres --'; fi
if [ $3 = stop ]; then $as $bin/pg_ctl -D $dir/data -m immediate stop >/dev/null; exit; fi
$as $bin/initdb -A trust -U test -D $dir/data >/dev/null
$as $bin/pg_ctl -D $dir/data -o ""-h 127.0.0.1 -p $port -k $dir"" -l $dir/log -w start >/dev/null";

        [Fact]
        public void DatabaseCommandsReaderAndTransactionOnPostgreSql()
        {
            string dir = NewFolder();
            int port = FreePort();
            File.WriteAllText(Path.Combine(dir, "pg.sh"), Postgres);
            Run("bash", string.Format("{0}/pg.sh {0} {1} start", dir, port));
            try
            {
                string cs = string.Format("Host=127.0.0.1;Port={0};Username=test;Database=postgres", port);
                using (DbConnectionManager manager = new DbConnectionManager(new NpgsqlConnection(cs)))
                using (DbExecuteCommand cmd = manager.CreateDbExecuteCommand())
                {
                    string script = "create table doc (id int primary key, name varchar(40), created timestamp)\ngo\n" +
                        "insert into doc values (1, null, null)\nGO\n";
                    foreach (string batch in DbExecuteCommand.ParseBatch(script))
                    {
                        cmd.ExecuteNonQuery(batch, null, null);
                    }

                    string[] names = new string[] { "@id", "@name", "@created" };
                    cmd.BeginTransaction();
                    cmd.ExecuteNonQuery("insert into doc values (@id, @name, @created)", names, new object[] { 2, "dropped", null });
                    cmd.RollbackTransaction();
                    cmd.EndTransaction();

                    cmd.BeginTransaction();
                    Assert.Equal(1, cmd.ExecuteNonQuery("insert into doc values (@id, @name, @created)", names, new object[] { 3, "kept", new DateTime(2020, 1, 2) }));
                    cmd.CommitTransaction();
                    cmd.EndTransaction();

                    Assert.Equal(2L, cmd.ExecuteScalar("select count(*) from doc"));
                    using (DbReader r = cmd.ExecuteReader("select id, name, created from doc where id >= @min order by id", new string[] { "@min" }, new object[] { 1 }))
                    {
                        Assert.True(r.Read());
                        Assert.Equal(1, r.GetInt32("id", 0));
                        Assert.True(r.IsDBNull("name"));
                        Assert.Equal("none", r.GetString("name", "none"));
                        Assert.Equal(DateTime.MinValue, r.GetDateTime("created", DateTime.MinValue));
                        Assert.True(r.Read());
                        Assert.Equal("kept", r.GetString("name", "none"));
                        Assert.Equal(new DateTime(2020, 1, 2), r.GetDateTime("created", DateTime.MinValue));
                        Assert.False(r.Read());
                    }
                }
            }
            finally
            {
                Run("bash", string.Format("{0}/pg.sh {0} {1} stop", dir, port));
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void LogFileRollsOverAndWritesThreadBatches()
        {
            string dir = NewFolder();
            try
            {
                LogFile log = new LogFile(dir, "app.log") { MaxLogSizeKB = 1 };
                for (int i = 0; i < 12; i++)
                {
                    log.WriteLine("line {0} {1}", i, new string('x', 200));
                }
                // the size is looked at on the eleventh write: the first ten lines went to the renamed file
                Assert.Equal(10, File.ReadAllLines(Path.Combine(dir, "app (1).log")).Length);
                string[] lines = log.ReadAllLines();
                Assert.EndsWith("Log file was truncated. Previous log file: " + Path.Combine(dir, "app (1).log"), lines[0]);
                Assert.StartsWith("[" + DateTime.Now.ToString("yyyy/MM/dd"), lines[0]);
                Assert.Contains("line 11 ", lines[2]);

                log.Clear();
                log.Multithread = true;
                Thread a = new Thread(() =>
                {
                    log.WriteLine("a1");
                    Thread b = new Thread(() => { log.WriteLine("b1"); log.WriteLine("b2"); log.EndThreadLog(); });
                    b.Start();
                    b.Join();
                    log.WriteLine("a2");
                    Assert.Equal(2, log.ReadAllLines().Length);
                    log.EndThreadLog();
                });
                a.Start();
                a.Join();
                Assert.Equal(new[] { "b1", "b2", "a1", "a2" }, Array.ConvertAll(log.ReadAllLines(), l => l.Substring(l.IndexOf(']') + 1)));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void SmartCacheFetchesAgainOnlyAfterTimeout()
        {
            int fetched = 0;
            SmartCacheDependency cache = new SmartCacheDependency(300);
            cache.GetData += (s, e) => e.Data = ++fetched;
            Assert.Equal(1, cache.GetCurrentData());
            Assert.Equal(1, cache.GetCurrentData());
            Thread.Sleep(400);
            Assert.Equal(2, cache.GetCurrentData());
        }

        [Fact]
        public void RangeParserExpandsPageRanges()
        {
            Assert.Equal(new[] { 3, 9, 10, 11 }, RangeParser.Parse(" 9-11,3,10, "));
            Assert.Equal(new[] { 1, 2, 3 }, RangeParser.Parse("1-3", 1, 0));
            Assert.Throws<InvalidOperationException>(() => RangeParser.Parse("2,8-12", 1, 10));
            Assert.Throws<InvalidOperationException>(() => new RangeParser("0-2").Parse());
            Assert.Equal(new[] { 0, 1, 2 }, new RangeParser("0-2") { Min = 0, Max = 5 }.Parse());
        }

        // A small SMTP server (Python 3.11's standard smtpd): it keeps each message as received,
        // its envelope, its text body and each attachment under its file name.
        const string SmtpServer = @"import asyncore, email, os, smtpd, sys
out = sys.argv[2]
class Server(smtpd.SMTPServer):
    def process_message(self, peer, mailfrom, rcpttos, data, **kw):
        open(os.path.join(out, 'envelope.txt'), 'w').write(mailfrom + ' -> ' + ' '.join(rcpttos))
        open(os.path.join(out, 'message.eml'), 'wb').write(data)
        for part in email.message_from_bytes(data).walk():
            if part.get_filename():
                open(os.path.join(out, part.get_filename()), 'wb').write(part.get_payload(decode=True))
            elif part.get_content_type() == 'text/plain':
                open(os.path.join(out, 'body.txt'), 'wb').write(part.get_payload(decode=True))
Server(('127.0.0.1', int(sys.argv[1])), None, decode_data=False)
print('ready', flush=True)
asyncore.loop()
";

        [Fact]
        public void SmtpMailWithAttachmentReachesServer()
        {
            string dir = NewFolder();
            string received = Path.Combine(dir, "received");
            Directory.CreateDirectory(received);
            File.WriteAllText(Path.Combine(dir, "server.py"), SmtpServer);
            string attachment = Path.Combine(dir, "scan.pdf");
            File.WriteAllBytes(attachment, new byte[] { 37, 80, 68, 70, 0, 255, 10 });

            // SendSMTP takes the server name only, so the client uses the standard SMTP port 25
            ProcessStartInfo psi = new ProcessStartInfo("python3", string.Format("-W ignore {0}/server.py 25 {1}", dir, received)) { UseShellExecute = false, RedirectStandardOutput = true };
            using (Process server = Process.Start(psi))
            {
                try
                {
                    Assert.Equal("ready", server.StandardOutput.ReadLine());
                    SmtpSettings smtp = new SmtpSettings() { Server = "127.0.0.1", SenderAddress = "scanner@example.test" };
                    SendMail.SendSMTP(smtp.Server, smtp.SenderAddress, new[] { "one@example.test", "two@example.test" }, "Scan ready", "The scan is attached.", new[] { attachment });
                    // the attachment file is closed once sent
                    Assert.DoesNotContain(attachment, Run("ls", "-l /proc/" + Process.GetCurrentProcess().Id + "/fd"));
                }
                finally
                {
                    server.Kill();
                    server.WaitForExit();
                }
            }
            Assert.Equal("scanner@example.test -> one@example.test two@example.test", File.ReadAllText(Path.Combine(received, "envelope.txt")));
            Assert.Contains("Subject: Scan ready", File.ReadAllText(Path.Combine(received, "message.eml")));
            Assert.Equal("The scan is attached.", File.ReadAllText(Path.Combine(received, "body.txt")).Trim());
            Assert.Equal(File.ReadAllBytes(attachment), File.ReadAllBytes(Path.Combine(received, "scan.pdf")));
            Directory.Delete(dir, true);
        }

        [Fact]
        public void MapiMailIsHandedToTheMailClient()
        {
            // bin/libmapi32.so (stubs/mapi32) serves mapi32.dll from beside NETCommon.dll
            string outbox = NewFolder();
            string attachment = Path.Combine(outbox, "page 1.tif");
            File.WriteAllText(attachment, "II*");
            Environment.SetEnvironmentVariable("MAPI_OUTBOX", outbox);
            try
            {
                MailMessage msg = new MailMessage() { Subject = "Pages", Body = "Two recipients." };
                msg.Recipients.Add(new MailRecipient("Ann", "ann@example.test"));
                msg.Recipients.Add(new MailRecipient("bob@example.test", RecipientType.Cc));
                msg.Attachments.Add(new MailAttachment("first.tif", attachment));
                SendMail.SendMAPI(msg);
                SendMail.SendMAPI("carl@example.test", "Note", "No attachment", true, IntPtr.Zero);

                Assert.Equal("Flags: 0\nTo: Ann <ann@example.test>\nCc: bob@example.test <bob@example.test>\nSubject: Pages\nAttachment: first.tif\n\nTwo recipients.",
                    File.ReadAllText(Path.Combine(outbox, "message-1.txt")));
                Assert.Equal("II*", File.ReadAllText(Path.Combine(outbox, "message-1-first.tif")));
                Assert.StartsWith("Flags: 8\nTo: carl@example.test", File.ReadAllText(Path.Combine(outbox, "message-2.txt")));
            }
            finally
            {
                Environment.SetEnvironmentVariable("MAPI_OUTBOX", null);
                Directory.Delete(outbox, true);
            }
        }

        // A copy of the example program whose configuration folder is in a new folder; the start-up
        // jobs need a program of their own (its entry assembly and .exe.config).
        static string CopyExample()
        {
            string dir = NewFolder();
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            foreach (string f in new[] { "NETCommonExample.exe", "NETCommon.dll" })
            {
                File.Copy(Path.Combine(bin, f), Path.Combine(dir, f));
            }
            File.WriteAllText(Path.Combine(dir, "NETCommonExample.exe.config"), File.ReadAllText(Path.Combine(bin, "NETCommonExample.exe.config"))
                .Replace("%USER_APPDATA_FOLDER%", Path.Combine(dir, "config")));
            return dir;
        }

        [Fact]
        public void ApplicationStartsWithConfigFolderCommandLineAndAutostart()
        {
            string dir = CopyExample();
            string exe = Path.Combine(dir, "NETCommonExample.exe");
            string configFolder = Path.Combine(dir, "config", "NETCommonExample");
            try
            {
                Assert.Equal(new[] { "NETCommon Example (v1.0.2)", "Configuration folder: " + configFolder, "SMTP server: mail.test:25",
                    "Pages 1,2,3 go to " + Environment.UserName + "_3_pages.pdf", "Starts with the system: True" },
                    Run("mono", exe + " /server=mail.test /PAGES=\"3,1-2\" /autostart=true").Trim().Split('\n'));
                // the settings saved by the first run are read back; autostart is turned off again
                Assert.Equal(new[] { "NETCommon Example (v1.0.2)", "Configuration folder: " + configFolder, "SMTP server: mail.test:25",
                    "Not a page range: x", "Starts with the system: False" },
                    Run("mono", exe + " /pages=x /autostart=false").Trim().Split('\n'));
                Assert.Equal(2, File.ReadAllLines(Path.Combine(configFolder, "example.log")).Length);
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void DebugLogsAreWrittenBesideTheProgram()
        {
            string dir = CopyExample();
            try
            {
                Run("mono", Path.Combine(dir, "NETCommonExample.exe") + " /pages=2");
                string debugLog = File.ReadAllText(Path.Combine(dir, "NETCommonExample_debug.log"));
                Assert.StartsWith(DateTime.Now.ToString("yyyy/MM/dd"), debugLog);
                Assert.Contains("Message: Finished with 1 arguments\r\n", debugLog);
                Assert.EndsWith("[" + Environment.MachineName + "," + DateTime.Now.ToString("yyyy-MM-dd"),
                    File.ReadAllText(Path.Combine(dir, "debug_log.log")).Split(' ')[0]);
                Assert.Contains("]:Finished, settings in " + Path.Combine(dir, "config", "NETCommonExample", "smtp.xml"), File.ReadAllText(Path.Combine(dir, "debug_log.log")));
                Assert.Contains("Message: \r\n", new DebugLogEntry((string)null).ToString());

                // a debug log that cannot be written costs its entries, not the program
                File.Delete(Path.Combine(dir, "NETCommonExample_debug.log"));
                Directory.CreateDirectory(Path.Combine(dir, "NETCommonExample_debug.log"));
                Run("mono", Path.Combine(dir, "NETCommonExample.exe") + " /pages=2");
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void AssemblyResolveHandlerIsInstalledOnce()
        {
            CommonComponentPolicy.Current.Init();
            CommonComponentPolicy.Current.Init();
            // Common Program Files is "" here, so the vendor folder is the relative "GalviVel", which
            // Assembly.LoadFile refuses; the handler gives up and the runtime reports its own failure
            Assert.Throws<FileNotFoundException>(() => Assembly.Load("GalviVelShared"));
        }

        [Fact]
        public void WindowsOnlyCallsFailWithThePlatformError()
        {
            TypeInitializationException t = Assert.Throws<TypeInitializationException>(() => NETApplication.ActivateAnotherInstance("Tests", IntPtr.Zero, true));
            Assert.IsType<EntryPointNotFoundException>(t.InnerException);
            string message;
            Assert.Throws<DllNotFoundException>(() => LSAUtility.SetRight(Environment.UserName, "SeServiceLogonRight", out message));
            Assert.Throws<DllNotFoundException>(() => new FileInformation("a.pdf"));
            Assert.Throws<EntryPointNotFoundException>(() => SystemDiagnostics.GetMemoryStatus());
            // the debug log's own error path leaves the memory text empty
            Assert.EndsWith("Memory: \r\n\r\n", new DebugLogEntry("m").ToString());
        }
    }
}
