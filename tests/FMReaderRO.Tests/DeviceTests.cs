/*
 * Drives FormMain and Program.Main against a fiscal device process started for each test, over TCP
 * or over a serial name linked to it. It checks the status text, exit codes, console output and
 * the files written. Each test builds its form inside Ui.Run, so window code runs on its own
 * thread. Settings.Default and the static Program.ErrorCode carry over between runs in one
 * process, so tests set them before each start and put back what they change.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using FMReaderRO.Properties;
using Xunit;

namespace FMReaderRO.Tests
{
    public class DeviceTests
    {
        /// <summary>
        /// Z report lines for the device description: number; date and time; then amounts. Z1 falls
        /// in October 2026, Z2 and Z3 in November, Z9 in December, and Z3 and Z4 share one date and
        /// time.
        /// </summary>
        const string Z1 = "1;28.10.2026 21:05;1250.50;310.00;0.00;0.00;12.00",
            Z2 = "2;02.11.2026 20:40;980.00;120.25;45.00;0.00;0.00",
            Z3 = "3;20.11.2026 21:10;1430.75;0.00;60.00;5.00;0.00",
            Z4 = "4;20.11.2026 21:10;100.00;0.00;0.00;0.00;0.00",
            Z9 = "9;04.12.2026 21:00;1104.00;200.00;15.00;0.00;0.00";

        /// <summary>
        /// Finds a tool strip item by its name among the items of the form's private ts field.
        /// </summary>
        static ToolStripItem Item(FormMain f, string name)
        {
            return Ui.Get<ToolStrip>(f, "ts").Items[name];
        }

        static FormMain Open(bool serial, int port = 0)
        {
            // Settings are written before FormMain is constructed because the form fills its
            // connection fields from them then. zfppass equals the password that
            // Device.Description gives the device.
            Settings.Default.Translate = false;
            Settings.Default.isWorkingOnSerial = serial;
            Settings.Default.ip = "127.0.0.1";
            Settings.Default.tcpport = port.ToString();
            Settings.Default.zfppass = "123456";
            return new FormMain(new string[0]);
        }

        static string[] Files(string dir)
        {
            // Bare names, sorted, so the asserts don't depend on the order in which the file
            // system lists them.
            return Directory.GetFiles(dir).Select(Path.GetFileName).OrderBy(n => n).ToArray();
        }

        [Fact]
        public void CommunicationSwitchesTheFieldsAndRejectsABadAddress()
        {
            Ui.Run(() =>
            {
                var f = Open(true);
                Assert.True(Item(f, "cbPort").Available);
                // Calls the private handler directly with the TCP menu item, as a click on that
                // item would.
                Ui.Call(f, "cbCommType_DropDownItemClicked", f, new ToolStripItemClickedEventArgs(Ui.Get<ToolStripMenuItem>(f, "tCPToolStripMenuItem")));
                Assert.Equal("TCP", Item(f, "cbCommType").Text);
                Assert.True(Item(f, "tbIp").Available);
                Assert.False(Item(f, "cbPort").Available);
                // 300 is outside 0..255, so getNewPort rejects the address; Ui.Call passes on the
                // method's own exception and message.
                Item(f, "tbIp").Text = "127.0.0.300";
                Assert.Equal("Invalid IP Address or TCP port!", Assert.ThrowsAny<Exception>(() => Ui.Call(f, "getNewPort")).Message);
            });
        }

        [Fact]
        public void SearchFindsTheDeviceOnTheSerialLine()
        {
            using (new Device(Device.Description("1", Z1), true))
                Ui.Run(() =>
                {
                    // With serial true the device is also reachable under Device.Serial; selecting
                    // that name makes the search try that line.
                    var f = Open(true);
                    ((ToolStripComboBox)Item(f, "cbPort")).SelectedItem = Device.Serial;
                    // The status names the factory number that Device.Description gave the device.
                    Assert.True((bool)Ui.Call(f, "FindFU"));
                    Assert.Equal("Fiscal device found:  DT517985", Ui.Status(f));
                });
        }

        [Fact]
        public void SearchReportsNoDeviceOnAnyPort()
        {
            Ui.Run(() =>
            {
                var f = Open(true);
                var cb = (ToolStripComboBox)Item(f, "cbPort");
                // The list holds only a name with no device behind it, so every port the search
                // tries fails.
                cb.Items.Clear();
                cb.Items.Add("/dev/ttyNONE");
                Assert.False((bool)Ui.Call(f, "FindFU"));
                Assert.Equal("Fiscal device NOT found!", Ui.Status(f));
            });
        }

        [Fact]
        public void ReadXmlFromTheWindowOverTcp()
        {
            var dir = Ui.TempDir();
            using (var d = new Device(Device.Description("1", Z1, Z2, Z3)))
                Ui.Run(() =>
                {
                    // Set on the UI thread before the form is built; the files asserted below are
                    // written to this folder.
                    Settings.Default.folder = dir;
                    var f = Open(false, d.Port);
                    // Opens FormXML. The second step asks for Z reports 2 to 3 and reads them. The
                    // third step presses OK on the first form that offers one and stays queued
                    // until such a form appears.
                    Ui.Call(f, "butReadXML_Click", f, EventArgs.Empty);
                    Assert.Equal("XML Files loaded successful.", Ui.Status(f));
                },
                Ui.On<FormXML>(x =>
                {
                    Ui.Get<RadioButton>(x, "rbZ").Checked = true;
                    Ui.Get<NumericUpDown>(x, "nudZfrom").Value = 2;
                    Ui.Get<NumericUpDown>(x, "nudZto").Value = 3;
                    Ui.Click(x, "butRead");
                }),
                f =>
                {
                    var ok = f.ListAllChildren().OfType<Button>().FirstOrDefault(b => b.Text == "OK");
                    if (ok != null) ok.PerformClick();
                    return ok != null;
                });
            // One range file for reports 2..3 and one file per report, named from the fiscal
            // number 4000123456 and zero-padded report numbers.
            Assert.Equal(new[] { "A4200_4000123456_0002_0003.p7b", "A4203_4000123456_0002.p7b", "A4203_4000123456_0003.p7b" }, Files(dir));
            Assert.StartsWith("<?xml", File.ReadAllText(Path.Combine(dir, "A4203_4000123456_0003.p7b")));
        }

        [Fact]
        public void SilentDownloadOfAMonthOverTheSerialLine()
        {
            var dir = Ui.TempDir();
            int code = -1;
            using (new Device(Device.Description("1", Z1, Z2, Z3, Z9), true))
                Ui.Run(() => code = Ui.Main("-month=11.2026", "-folder=" + dir, "-com=" + Device.Serial, "-baud=115200", "-noui"));
            Assert.Equal(0, code);
            Assert.Equal(new[] { "A4200_4000123456_0002_0003.p7b", "A4203_4000123456_0002.p7b", "A4203_4000123456_0003.p7b" }, Files(dir));
        }

        /// <summary>
        /// Each row gives the fiscalized flag, reports joined by '|', month, password, expected
        /// exit code, text that must appear in the console, and expected file names. An empty
        /// message always matches, so those rows check only the code and the files.
        /// </summary>
        [Theory]
        [InlineData("0", Z1 + "|" + Z2, "11.2026", "123456", 1, "The device is not fiscalized!", "")]
        [InlineData("1", "", "11.2026", "123456", 3, "", "")]
        [InlineData("1", Z1 + "|" + Z2, "11.2026", "000000", 3, "Wrong password!", "")]
        [InlineData("1", Z1 + "|" + Z9, "11.2026", "123456", 4, "Invalid range", "")]
        [InlineData("1", Z1 + "|" + Z2, "01.2027", "123456", 2, "No Z report for 010127!", "")]
        [InlineData("1", Z2 + "|" + Z4, "11.2026", "123456", 0, "", "A4200_4000123456_0002_0004.p7b A4203_4000123456_0002.p7b A4203_4000123456_0004.p7b")]
        public void SilentDownloadExitCodes(string fiscalized, string reports, string month, string pass, int expected, string message, string files)
        {
            var dir = Ui.TempDir();
            var output = new StringWriter();
            var console = Console.Out;
            int code = -1;
            using (var d = new Device(Device.Description(fiscalized, reports.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries))))
            {
                Console.SetOut(output);
                // ErrorCode is static, so a value left by an earlier run would otherwise carry
                // into this one.
                Program.ErrorCode = Program.ExitCode.UnknownError;
                // With no reports the run is pointed 1000 ports past the device, so it cannot
                // reach it; that row expects code 3, the same as the wrong password.
                int port = reports == "" ? d.Port + 1000 : d.Port;
                // Console output is captured for the message check and restored in finally, even
                // when Main throws.
                try { Ui.Run(() => code = Ui.Main("-month=" + month, "-folder=" + dir, "-ip=127.0.0.1", "-port=" + port, "-pass=" + pass, "-noui")); }
                finally { Console.SetOut(console); }
            }
            Assert.Equal(expected, code);
            Assert.Contains(message, output.ToString());
            Assert.Equal(files, string.Join(" ", Files(dir)));
        }

        [Fact]
        public void SilentDownloadGivesUpWhenTheDeviceStopsInTheMiddleOfAnArchive()
        {
            var dir = Ui.TempDir();
            var output = new StringWriter();
            var console = Console.Out;
            // Port 0 lets the system pick a free port, which is read back from LocalEndpoint when
            // Main is started.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            // A device that announces a 100-byte archive for report 1 and sends only its first bytes.
            new Thread(() =>
            {
                using (var client = listener.AcceptTcpClient())
                {
                    var stream = client.GetStream();
                    var reader = new StreamReader(stream, Encoding.ASCII);
                    string command;
                    while ((command = reader.ReadLine()) != null)
                    {
                        var c = command.Split(';')[0];
                        // Answers by the command's first ';' field. The library ends the |JY frame
                        // at its first LF, after 100, so only the 5 bytes of <?xml and the closing
                        // LF, 6 bytes, follow on the line.
                        var answer = c == "S" ? "1" : c == "F" ? "4000123456" : c.StartsWith("Z") ? c + ";0001" : c == "|JY" ? "J;0001;100\n<?xml" : "OK";
                        // Each answer is framed as ACK, text and LF, the frame shape FP reads.
                        var bytes = Encoding.ASCII.GetBytes("\x06" + answer + "\n");
                        stream.Write(bytes, 0, bytes.Length);
                    }
                }
            }) { IsBackground = true }.Start();
            // A one-second timeout makes the stalled read give up quickly. The old value is put
            // back in finally because Settings.Default is shared by all tests.
            int code = -1, timeout = Settings.Default.timeout;
            Settings.Default.timeout = 1;
            Console.SetOut(output);
            Program.ErrorCode = Program.ExitCode.UnknownError;
            try { Ui.Run(() => code = Ui.Main("-month=11.2026", "-folder=" + dir, "-ip=127.0.0.1", "-port=" + ((IPEndPoint)listener.LocalEndpoint).Port, "-pass=123456", "-noui")); }
            finally { Console.SetOut(console); listener.Stop(); Settings.Default.timeout = timeout; }
            Assert.Equal(99, code);
            Assert.Contains("No answer from the fiscal device!", output.ToString());
            // A cut archive must leave no partial file behind.
            Assert.Empty(Files(dir));
        }
    }
}
