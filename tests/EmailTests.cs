/*
 * Checks WireScan's e-mail sending against SmtpSink, a loopback SMTP server on a free port that
 * queues the DATA of each message it receives. PointAt aims the static AppHandler e-mail settings
 * at that port, then EmailHandler.SendMailMessage is called directly, or the program is started
 * from a ProgramCopy. Each mail is taken from the sink's queue with a timeout. Because the
 * settings are static and shared, the "email" collection keeps these tests from running in
 * parallel with each other.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

namespace WireScan.Tests
{
    /// <summary>A loopback SMTP server that accepts every message and keeps its DATA.</summary>
    public sealed class SmtpSink : IDisposable
    {
        /// <summary>
        /// Port 0 lets the system pick a free port; Port reads the chosen one after Start.
        /// </summary>
        readonly TcpListener _listener = new TcpListener(IPAddress.Loopback, 0);
        /// <summary>
        /// The serving thread adds one string per finished DATA section; TryTake with a timeout
        /// blocks until a mail arrives or the time runs out.
        /// </summary>
        public readonly BlockingCollection<string> Mails = new BlockingCollection<string>();

        public SmtpSink()
        {
            _listener.Start();
            // A background thread, so the endless accept loop cannot keep the test process alive;
            // clients are served one at a time.
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public int Port { get { return ((IPEndPoint)_listener.LocalEndpoint).Port; } }

        void Serve()
        {
            try
            {
                while (true)
                    using (TcpClient c = _listener.AcceptTcpClient())
                    {
                        var r = new StreamReader(c.GetStream());
                        var w = new StreamWriter(c.GetStream()) { AutoFlush = true, NewLine = "\r\n" };
                        var data = new StringBuilder();
                        bool inData = false;
                        w.WriteLine("220 sink");
                        // Outside DATA each line gets 250, or 354 for DATA; inside DATA each line
                        // is appended until a lone "." stores the mail. For example, DATA, two
                        // body lines and "." queue one mail holding those two lines. The loop ends
                        // on QUIT or when the client closes the stream.
                        for (string line; (line = r.ReadLine()) != null && !line.StartsWith("QUIT");)
                            if (inData && line == ".") { inData = false; Mails.Add(data.ToString()); w.WriteLine("250 kept"); }
                            else if (inData) data.AppendLine(line);
                            else { inData = line.StartsWith("DATA"); w.WriteLine(inData ? "354 go on" : "250 ok"); }
                        w.WriteLine("221 bye");
                    }
            }
            catch (SocketException) { } // stopped
            catch (IOException) { }
            catch (InvalidOperationException) { }
        }

        public void Dispose()
        {
            // Stopping the listener makes the blocked AcceptTcpClient throw, which ends Serve;
            // after that the port refuses connections.
            _listener.Stop();
        }
    }

    [Collection("email")]
    public class EmailTests
    {
        /// <summary>
        /// The recipient setting holds two addresses separated by a space; the first test checks
        /// that the second one appears in the mail.
        /// </summary>
        static void PointAt(int port)
        {
            AppHandler.EmailRecipient = "shift.lead@plant.test quality@plant.test";
            AppHandler.EmailSender = "wirescan@plant.test";
            AppHandler.EmailDisplayName = "WireScan M7";
            AppHandler.EmailSMTP = "127.0.0.1";
            AppHandler.EmailSMTPport = port;
        }

        [Fact]
        public void ProfileAlertArrivesWithItsSubject()
        {
            using (var smtp = new SmtpSink())
            {
                PointAt(smtp.Port);
                // The error text is the assertion message, so a failed send shows why.
                Assert.True(EmailHandler.SendMailMessage("M7 A profile 'CrimpX' was loaded", "M7 A profile 'CrimpX' was loaded by user 'admin'", false), AppHandler.EmailError);
                string mail;
                Assert.True(smtp.Mails.TryTake(out mail, 10000));
                Assert.Contains("Subject: M7 A profile 'CrimpX' was loaded", mail);
                Assert.Contains("quality@plant.test", mail);
                Assert.Equal("", AppHandler.EmailError);
            }
        }

        [Fact]
        public void ServerThatIsDownLeavesTheErrorToShow()
        {
            int port;
            // Disposing the sink at once leaves a port with nothing listening, so the send cannot
            // connect.
            using (var smtp = new SmtpSink())
                port = smtp.Port;
            PointAt(port);
            Assert.False(EmailHandler.SendMailMessage("s", "b", false));
            Assert.NotEqual("", AppHandler.EmailError);
        }

        [Fact]
        public void ShiftEndMailsTheProfileReport()
        {
            using (var smtp = new SmtpSink())
            using (var program = new ProgramCopy())
            {
                Directory.CreateDirectory(program["Profiles"]);
                File.WriteAllText(program["Profiles/ProfileReport.csv"], "Machine,Side,Profile\r\nM7,A,CrimpX\r\n");
                File.WriteAllText(program["UPG45292-H.ini"], "");
                // The shift ended before now and its report is still to be sent.
                program.Settings("app.config", "WireScanSettings", "<EmailRecipient>shift.lead@plant.test</EmailRecipient>" +
                    "<EmailSender>wirescan@plant.test</EmailSender><EmailSMTP>127.0.0.1</EmailSMTP><EmailSMTPPort>" + smtp.Port +
                    "</EmailSMTPPort><IsReportInitialised>true</IsReportInitialised><ShiftStartTime>" + DateTime.Now.AddHours(1).ToString("HH:mm") +
                    "</ShiftStartTime><ShiftEndTime>" + DateTime.Now.AddHours(2).ToString("HH:mm") + "</ShiftEndTime>");
                program.Start();
                string mail;
                // Up to 90 seconds for the program to start up and send the report.
                Assert.True(smtp.Mails.TryTake(out mail, 90000));
                Assert.Contains("Subject: Profile Load Report", mail);
                Assert.Contains("ProfileReport.csv", mail);
                // Fifteen more seconds with no second mail shows the report went out only once in
                // that time.
                Assert.False(smtp.Mails.TryTake(out mail, 15000));
            }
        }
    }
}
