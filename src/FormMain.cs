/*
 * Drives a fiscal device over serial or TCP through the Tremol FP class. It saves XML reports as
 * .p7b files, the electronic journal (EJ) and the fiscal memory (FM), and displays such files. The
 * constructor turns command-line options into Settings and, given -folder or -month, downloads at
 * once, after which FormMain_Load exits. StartLoading sets the static loading flag that the read
 * loops poll, and each status helper clears it through EndLoading. LoadFile routes files by
 * extension to LoadEJ and checkEJ, to LoadFM and SaveFMText, or to a text view, while
 * Dump.SymbolsPerRow fixes the width of every built line.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.IO.Ports;
using System.Globalization;
using System.Threading;
using System.Drawing.Imaging;
using System.ComponentModel;
using Tremol;
using System.Security.Cryptography;
using System.Net;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Diagnostics;
using System.Drawing.Drawing2D;
using FMReaderRO.Properties;

namespace FMReaderRO
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Prefixes that mark a registration-number line at the end of a fiscal memory text;
        /// AppendLogo removes such a last line and reprints its number beside the logo.
        /// </summary>
        public const string RL = "RL";
        public const string NR_INREG = "Nr.Inreg.";
        /// <summary>
        /// Fill characters for report lines: SP pads plain text, and DASH fills the gap between a
        /// label and its amount in addLR.
        /// </summary>
        const char SP = ' ', DASH = '_';
        /// <summary>
        /// Sets the rounding precision used by Vat and the format used by d2s together, so amounts
        /// are computed and printed with the same number of decimals; SaveFMText calls it for each
        /// Z report.
        /// </summary>
        private void setDoubleFormat(int desc, string frmt) { decimals = desc; doubleFormat = frmt; }

        /// <summary>
        /// userMode selects the reduced file and tab set. silentMode is set by -folder or -month;
        /// it makes the constructor download and FormMain_Load exit. ui false comes from -noui and
        /// sends messages to the console instead of the status bar and message boxes.
        /// </summary>
        bool userMode = true, silentMode = false, ui = true;
        /// <summary>
        /// Directory of the entry executable; ReadXML offers it as the folder when no folder is
        /// stored in Settings.
        /// </summary>
        public string path = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
        /// <summary>
        /// Number of decimals Math.Round keeps in Vat; it stays at the field default of zero until
        /// setDoubleFormat runs.
        /// </summary>
        int decimals;
        string doubleFormat = "#0.00";
        string nl = Environment.NewLine;
        /// <summary>
        /// Shared by every long operation: StartLoading sets it, EndLoading clears it, and the EJ,
        /// FM, XML and EJ-check loops stop once they see it false. Because it is static and
        /// volatile, each read sees the latest write made on any thread.
        /// </summary>
        public static volatile bool loading = false;
        /// <summary>
        /// Thread hosting the ProgressForm; StartLoading aborts a still-running one before it
        /// starts the next.
        /// </summary>
        Thread progressThread;
        /// <summary>
        /// Line prefixes, compared case-insensitively, after which checkEJ begins hashing a journal
        /// block.
        /// </summary>
        List<string> patterns = new List<string> { "JE de la Z rap N", "JE Z RAP NR." };
        /// <summary>
        /// One SHA-256 instance reused for every hash computed in this class, both for XML
        /// downloads and for EJ checks.
        /// </summary>
        SHA256Managed Sha = new SHA256Managed();

        /// <summary>
        /// Command-line options have the form "-name=value"; -noui takes no value. An argument with
        /// a bad value is skipped by the inner catch. Settings changed here last for the session
        /// and are saved on close.
        /// </summary>
        public FormMain(string[] args)
        {
            InitializeComponent();
            // The status bar shows the version of the executing assembly.
            tsVer.Text = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            // State records the window state here and again on each StartLoading call.
            State = this.WindowState;

           
            // Ports are listed once at start-up; after that only COM names typed into the box are
            // added, by getNewPort and FindFU.
            cbPort.Items.AddRange(SerialPort.GetPortNames());

            // The order of this list matters: the stored baudIdx is an index into it, and FindFU
            // tries the entries from the last one down.
            string[] bauds = new string[] { "9600", "19200", "38400", "57600", "115200" };
            cbBaud.Items.AddRange(bauds);

            // Start and end of the period for an XML download. Only -month fills them, and
            // StartReadXml treats DateTime entries as a date range.
            object[] dat = new object[2];
            if (args.Length > 0)
            {
                try
                {
                    // Any command line turns translation on; FormMain_FormClosing uses this flag
                    // to decide whether untranslated strings are written out.
                    Settings.Default.Translate = true;
                    for (int i = 0; i < args.Length; i++)
                    {
                        try
                        {
                            // Splits at the first '=' only, so a value may itself contain '='. An
                            // option without '=' gets an empty value, as -noui does.
                            string[] s = args[i].Split(new char[] { '=' }, 2);
                            string str = s[0], data = s.Length > 1 ? s[1] : "";

                            // Option names are matched exactly and case-sensitively, and unknown
                            // options fall through the switch without effect.
                            switch (str)
                            {
                                // Serial options set isWorkingOnSerial and TCP options clear it,
                                // so whichever of them comes last on the command line decides the
                                // connection type.
                                case "-com":
                                    Settings.Default.port = data;
                                    Settings.Default.isWorkingOnSerial = true;
                                    break;
                                case "-baud":
                                    // A baud rate not in bauds stores -1. It, like an index the
                                    // combo box rejects, falls back to the highest baud rate below.
                                    Settings.Default.baudIdx = Array.IndexOf(bauds, data);
                                    Settings.Default.isWorkingOnSerial = true;
                                    break;
                                case "-ip":
                                    Settings.Default.ip = data;
                                    Settings.Default.isWorkingOnSerial = false;
                                    break;
                                case "-port":
                                    Settings.Default.tcpport = data;
                                    Settings.Default.isWorkingOnSerial = false;
                                    break;
                                case "-pass":
                                    Settings.Default.zfppass = data;
                                    break;
                                // Surrounding quotes are removed from the folder; StartReadXml
                                // writes its .p7b files there.
                                case "-folder":
                                    silentMode = true;
                                    Settings.Default.folder = data.Trim('"');
                                    break;
                                // The timeout is in seconds and is clamped to 60..300. For
                                // example, -timeout=20 becomes 60 and -timeout=900 becomes 300.
                                // StartReadXml multiplies it by 1000 for the port's ReadTimeout,
                                // and a non-number makes int.Parse throw so the option is skipped.
                                case "-timeout":
                                    Settings.Default.timeout = int.Parse(data);
                                    if (Settings.Default.timeout < 60) Settings.Default.timeout = 60;
                                    if (Settings.Default.timeout > 300) Settings.Default.timeout = 300;
                                    break;
                                // -month=M.YYYY selects one whole calendar month. dat[0] is
                                // midnight on its first day and dat[1] is one second before the
                                // next month begins, so the last second of the month is included.
                                case "-month":
                                    silentMode = true;
                                    string[] a = data.Split('.');
                                    int month = int.Parse(a[0]), year = int.Parse(a[1]);
                                    dat[0] = new DateTime(year, month, 1, 0, 0, 0);
                                    dat[1] = ((DateTime)dat[0]).AddMonths(1).AddSeconds(-1);
                                    break;
                                // With -noui, Error, Success and Warn print to the console, and
                                // the other status helpers stay silent.
                                case "-noui":
                                    ui = false;
                                    Console.WriteLine("User interface disabled");
                                    break;
                            }
                        }
                        catch { }
                    }
                }
                catch (Exception ex)
                {
                    // Reached only for failures outside the per-argument try, such as setting
                    // Translate.
                    string s = Translator.Tr(ex.Message.Replace(Program.NewLine, "  "));
                    Error(s);
                }
            }

            // Each stored value is applied in its own try, so one rejected value does not stop the
            // rest from being applied.
            try { cbPort.Text = Settings.Default.port; } catch { }
            try { cbBaud.SelectedIndex = Settings.Default.baudIdx; } catch { }
            // bauds.Length - 1 is 4, the index of 115200.
            if (cbBaud.SelectedIndex < 0) cbBaud.SelectedIndex = bauds.Length - 1;
            tbIp.Text = Settings.Default.ip;
            tbTcpPort.Text = Settings.Default.tcpport;
            tbZfpPass.Text = Settings.Default.zfppass;
            // Overwrites the designer title with the translated XML reader title.
            this.Text = Translator.Tr("XML reader RO");
            // The form is fixed to the XML layout. Because userMode is false before SwitchMode,
            // SwitchMode sees no mode change and inserts no pages; it only sets the mode text,
            // shows Read XML and lays out the connection controls.
            userMode = false;
            butReadEJ.Visible = false;
            butReadFM.Visible = false;
            butOpenFile.Visible = false;
            // Together with the removals after SwitchMode, every page is taken out of the tab
            // control, leaving the connection controls, Search and Read XML as the visible tools.
            tab.TabPages.Remove(tpEJ_F);
            tab.TabPages.Remove(tp2);
            btnMode.Visible = false;
            SwitchMode(userMode);
            tab.TabPages.Remove(tp1);
            tab.TabPages.Remove(tp3);
            tab.TabPages.Remove(tpEJ_NF);

            // In silent mode the download runs here, before the form is shown. Its outcome reaches
            // the user through Error or Success and is recorded in Program.ErrorCode, and
            // FormMain_Load then exits the application.
            if (silentMode)
            {
                try { StartReadXml(dat); }
                catch{}
            }
        }

        /// <summary>
        /// Window state captured when the form was built and at each StartLoading call.
        /// </summary>
        public FormWindowState State { get; set; }



        /// <summary>
        /// Empties the status message; this runs on a tab change and when the message itself is
        /// clicked.
        /// </summary>
        private void ClearInfo()
        {
            tsInfo.Text = string.Empty;
            tsInfo.BackColor = Color.Transparent;
            // Invalidate plus Refresh repaints the strip at once, so the change shows even while
            // the UI thread is busy in a long synchronous read.
            ssBot.Invalidate();
            ssBot.Refresh();
        }

        /// <summary>
        /// Reports a failure. It stops any loading loop, shows at most 140 characters in the status
        /// bar and the full text in a message box, or prints to the console when ui is off.
        /// </summary>
        private void Error(string message)
        {
            EndLoading();
            if (ui)
            {
                var m = message.Replace("\r", " ").Replace("\n", " ");
                // A 200-character message shows as its first 140 characters followed by three
                // dots; shorter messages are shown whole.
                if (m.Length > 140) m = m.Substring(0, 140) + "...";
                tsInfo.Text = m;
                tsInfo.BackColor = System.Drawing.Color.Pink;
                ssBot.Invalidate();
                ssBot.Refresh();
                MessageBox.Show(message.Replace("\r", " ").Replace("\n", " "), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else Console.WriteLine(message.Replace("\r", " ").Replace("\n", " "));
        }
        /// <summary>
        /// Neutral status on white; unlike Success and Error, it prints nothing when ui is off.
        /// </summary>
        private void Info(string message)
        {
            EndLoading();
            if (ui)
            {
                tsInfo.Text = message.Replace("\r", " ").Replace("\n", " ");
                tsInfo.BackColor = System.Drawing.Color.White;
                ssBot.Invalidate();
                ssBot.Refresh();
            }
        }
        /// <summary>
        /// Success on green; it is the only success helper that also writes to the console, so
        /// silent runs report completion.
        /// </summary>
        private void Success(string message)
        {
            EndLoading();
            if (ui)
            {
                tsInfo.Text = message.Replace("\r", " ").Replace("\n", " ");
                tsInfo.BackColor = System.Drawing.Color.LightGreen;
                ssBot.Invalidate();
                ssBot.Refresh();
            }
            else Console.WriteLine(message.Replace("\r", " ").Replace("\n", " "));
        }
        /// <summary>
        /// Light-blue success for lesser results such as a loaded text file; it produces no console
        /// output.
        /// </summary>
        private void SuccessNotImportant(string message)
        {
            EndLoading();
            if (ui)
            {
                tsInfo.Text = message.Replace("\r", " ").Replace("\n", " ");
                tsInfo.BackColor = System.Drawing.Color.LightBlue;
                ssBot.Invalidate();
                ssBot.Refresh();
            }
        }
        /// <summary>
        /// Orange status for a partial result; it produces no console output.
        /// </summary>
        private void SuccessHalf(string message)
        {
            EndLoading();
            if (ui)
            {
                tsInfo.Text = message.Replace("\r", " ").Replace("\n", " ");
                tsInfo.BackColor = System.Drawing.Color.Orange;
                ssBot.Invalidate();
                ssBot.Refresh();
            }
        }
        /// <summary>
        /// Warnings keep their line breaks in the message box; only the console copy is flattened
        /// to one line.
        /// </summary>
        private void Warn(string message)
        {
            EndLoading();
            if (ui) MessageBox.Show(message, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            else Console.WriteLine(message.Replace("\r", " ").Replace("\n", " "));
        }

        /// <summary>
        /// The overloads default the second message line to empty and the progress maximum to -1.
        /// </summary>
        public void StartLoading(string msg) { StartLoading(msg,""); }
        public void StartLoading(string msg, string msg2) { StartLoading(msg,msg2,-1); }
        /// <summary>
        /// Marks an operation as running and opens a ProgressForm on a separate thread, so the
        /// progress window is not tied to the UI thread, which runs the blocking device reads.
        /// loading is set before the thread starts, so a loop that tests it right after this call
        /// does run.
        /// </summary>
        public void StartLoading(string msg, string msg2, int pfmaximum)
        {
            State = this.WindowState;
            loading = true;
            if (ui)
            {
                try
                {
                    // Only one progress thread is kept: a previous one that is still alive is
                    // aborted first.
                    if (progressThread!=null && progressThread.IsAlive) progressThread.Abort();

                    // Any exception inside the progress thread is swallowed here, so it does not
                    // end the process.
                    progressThread = new Thread(new ThreadStart(()=> 
                    { 
                        try 
                        {
                            ProgressForm f = new ProgressForm(); 
                            f.ShowF(msg, msg2, pfmaximum); 
                        } 
                        catch 
                        { 
                        } 
                    })); 
                    progressThread.Start();
                   
                }
                catch
                {}
            }
        }

        /// <summary>
        /// Clears loading, which ends any read loop that polls it, then waits 100 ms before
        /// bringing the main form to the front. Every status helper calls this first, so showing
        /// any message also ends a running operation's loop.
        /// </summary>
        public void EndLoading()
        {
            loading = false;
            Thread.Sleep(100);
            if (ui) this.BringToFront();
        }




        /// <summary>
        /// Opens the logo of a structure-grid row. When the current DumpItem is the 'Logo Bytes'
        /// field, its raw bytes are turned into a bitmap and shown modally. Any failure, such as a
        /// grid not bound through a BindingSource, is ignored.
        /// </summary>
        private void dgv1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridView dgv1 = (DataGridView)sender;
                BindingSource bs = (BindingSource)dgv1.DataSource;
                DumpItem di = (DumpItem)bs.Current;
                if (di.ItemName == "Logo Bytes")
                {
                    FormBmp f = new FormBmp();
                    Bitmap logo = DumpItem.ConvertToBitmap(di.Value as byte[]);
                    f.SetBmp(logo);
                    f.ShowDialog();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Parses a raw fiscal memory image into DumpRecords. Each record starts with an
        /// identificator byte that picks a field template from Dump, and the fields are then filled
        /// from consecutive bytes, so a record's size is the sum of its field lengths. The
        /// structure grid and hex map are filled in finally, so whatever was parsed before a
        /// failure is still shown. The exception is rethrown with a translated message.
        /// </summary>
        List<DumpRecord> LoadFM(TabPage tp1, TabPage tp2, TabPage tp3, byte[] bytez)
        {
            DataGridView dgv1 = null, dgv3 = null;

            // The hex page is built first and the structure page last, so tp1 ends up selected
            // when both pages are given.
            if (tp3 != null)
            {
                tp3.Controls.Clear();
                dgv3 = BuildHexDGV(tp3);
                this.tab.SelectedTab = tp3;
            }
            if (tp1 != null)
            {
                tp1.Controls.Clear();
                dgv1 = BuildDGV(tp1);
                this.tab.SelectedTab = tp1;
            }

            // The first 16 bytes of the image are never parsed as records.
            int currentPos = 16;
            Dump d = new Dump();
            List<DumpRecord> list = new List<DumpRecord>();
            bool end = false;
            bool hasError = false;
            string customErrorMessage = "";
            try
            {
                while (currentPos < bytez.Length && !end)
                {
                    // Offsets from 0x1E2480 up to 0x1EE000 are not parsed; scanning resumes at
                    // 0x1EE000.
                    if (currentPos >= 0x1E2480 && currentPos < 0x1EE000)
                    {
                        currentPos = 0x1EE000;
                        continue;
                    }

                    DumpRecord dr = null;
                    bool noDec = false;
                    ulong zNumber = 0;

                    // The identificator byte also becomes part of the record's first field,
                    // because the field copy below starts at currentPos.
                    byte identificator = bytez[currentPos];
                    var idCode = (FMrecordCode)identificator;
                    // Each Dump getter returns the field template for its record type, with the
                    // fields listed in the order they are read from the image.
                    switch (idCode)
                    {
                        case FMrecordCode.Production:
                            dr = d.GetManifList2018();
                            break;
                        case FMrecordCode.Fiscalization:
                            dr = d.GetFiscList2018();
                            break;
                        case FMrecordCode.FiscalizationHeader:
                            dr = d.GetFiscHeaders2018();
                            break;
                        case FMrecordCode.Zreport:
                            dr = d.GetZRepList2018();
                            break;
                        case FMrecordCode.VatRates:
                            dr = d.GetVatRatesList2018();
                            break;
                        case FMrecordCode.OwnerVatNumberChange:
                            dr = d.GetOwnerVatNumberChange2018();
                            break;
                        case FMrecordCode.SDChange:
                            dr = d.GetSDChangeEventList2018();
                            break;
                        case FMrecordCode.SDInit:
                            dr = d.GetSDInitEventList2018();
                            break;
                        case FMrecordCode.DecimalPointChange:
                            dr = d.GetDecimalChangeEventList2018();
                            break;
                        case FMrecordCode.RamReset:
                            dr = d.GetRamResetList2018();
                            break;
                        case FMrecordCode.BatteryReset:
                            dr = d.GetBatteryResetList2018();
                            break;
                        case FMrecordCode.SoftwareReset:
                            dr = d.GetSoftResetList2018();
                            break;
                        case FMrecordCode.HeaderChange:
                            dr = d.GetHeaderChange2018();
                            break;
                        case FMrecordCode.Logo:
                            dr = d.GetLogo2018();
                            break;
                        // An EMPTY byte counts as padding, and scanning moves on one byte at a
                        // time.
                        case FMrecordCode.EMPTY:
                            currentPos++;
                            continue;
                        // Any other byte stops the whole parse, and the message names the offset
                        // and the byte in hex.
                        default:
                            throw new Exception(Translator.Tr("Invalid identificator code on possition ") + currentPos + ": 0x" + bytez[currentPos].ToString("X2"));
                    }

                    if (end) continue;

                    // The byte five places into the record is read only if it lies inside the
                    // image; otherwise it counts as 0.
                    byte noDecCode = 0;
                    if (currentPos + 5 < bytez.Length)
                        noDecCode = bytez[currentPos + 5];

                    // For a Z report, that byte equal to 85 marks the whole record as having no
                    // decimal point, and every field gets the flag before it is converted.
                    if ((idCode == FMrecordCode.Zreport && noDecCode == 85)) noDec = true;

                    for (int j = 0; j < dr.List.Count; j++)
                    {
                        int len = dr.List[j].Lenght;
                        byte[] res = new byte[len];
                        // A field that runs past the end of the image makes Array.Copy throw,
                        // which is reported as an incomplete file.
                        try { Array.Copy(bytez, currentPos, res, 0, len); }
                        catch (Exception) { throw new Exception(Translator.Tr("File is not complete!")); }

                        // Address holds the field's absolute offset and feeds the structure grid's
                        // Address column.
                        dr.List[j].NoDecimalPoint = noDec;
                        dr.List[j].Address = currentPos;
                        dr.List[j].Value = res;
                        try
                        {
                            // A conversion failure does not stop the record. Parsing continues,
                            // and the error is raised only after the record has been added to the
                            // list.
                            dr.List[j].ConvertedValue = dr.List[j].ConvertToObject(res);
                        }
                        catch (Exception ex)
                        {
                            hasError = true;
                            customErrorMessage = Translator.Tr("Error on address") + " " + currentPos + nl + ex.Message;
                        }

                        // The record's Date comes from its last DATE, DATE2 or DATE3 field that
                        // converts; a failed cast leaves the previous value in place.
                        if (dr.List[j].Type == ContType.DATE || dr.List[j].Type == ContType.DATE2 || dr.List[j].Type == ContType.DATE3)
                        {
                            try
                            {
                                var dt = (DateTime)dr.List[j].ConvertedValue;
                                dr.Date = dt;
                            }
                            catch { /* no date for this record */}
                        }
                        else if (dr.List[j].Type == ContType.ZReportOrEventNumber)
                        {
                            try
                            {
                                // ZNumber is taken from the ZReportOrEventNumber field, and
                                // records without one keep 0.
                                var num = (ulong)dr.List[j].ConvertedValue;
                                zNumber = num;
                            }
                            catch { /* no Z or Event number  for this record */}
                        }

                        // Example: a record at offset 100 whose fields are 1, 4 and 3 bytes long
                        // is read from 100, 101 and 105, which leaves currentPos at 108 for the
                        // next identificator.
                        currentPos += len;
                    }
                    dr.ZNumber = zNumber;
                    list.Add(dr);
                    // The record with the bad field is already in list, so the grid filled in
                    // finally still shows it.
                    if (hasError) throw new Exception(customErrorMessage);
                    // Counts parsed records for the progress window.
                    ProgressForm.Step++;
                }
                // Success calls EndLoading, so loading is false when LoadFM returns normally.
                Success(Translator.Tr("File loaded successful."));
            }
            catch (Exception ex)
            {
                string m = Translator.Tr(ex.Message);
                throw new Exception(m);
            }
            finally
            {
                // The structure grid gets every field of every record as one flat list, in parse
                // order.
                if (dgv1 != null)
                {
                    List<DumpItem> list2 = new List<DumpItem>();
                    foreach (var item in list)
                    {
                        list2.AddRange(item.List);
                    }
                    BindingSource sbs = new BindingSource();
                    sbs.DataSource = list2;
                    dgv1.DataSource = sbs;
                }

                // The hex map always shows the whole image, including the regions that were not
                // parsed as records.
                if (dgv3 != null)
                {
                    HexMap map = new HexMap();
                    map.Fill(bytez);
                    BindingSource bs = new BindingSource();
                    bs.DataSource = map.List;
                    dgv3.DataSource = bs;
                }
            }
            return list;
        }

        /// <summary>
        /// Renders the parsed records as the detailed fiscal report in tp2, followed by the logo
        /// and registration number. With non-empty content, that text is shown as it is. Otherwise
        /// the report is built line by line, each line exactly Dump.SymbolsPerRow wide. list is
        /// read in order: the first and last records give the period, and VAT rates and decimal
        /// mode apply to the records after them.
        /// </summary>
        void SaveFMText(string fileName, List<DumpRecord> list, string content)
        {
            RichTextBox rtb2 = null;

            if (tp2 != null)
            {
                tp2.Controls.Clear();
                rtb2 = BuildRTB(tp2);
                this.tab.SelectedTab = tp2;
            }

            if (rtb2 != null)
            {
                string s = null;
                Bitmap Logo = null;
                string FM = "";
                const string dtf = @"dd-MM-yyyy", tf = @"HH:mm";

                // The latest header record and the latest fiscalization or VAT-number record
                // supply the heading; the first fiscalization supplies the registration number
                // printed beside the logo.
                DumpRecord drh = list.Where(d => d.Type == FMrecordCode.HeaderChange || d.Type == FMrecordCode.FiscalizationHeader).LastOrDefault();
                DumpRecord drv = list.Where(d => d.Type == FMrecordCode.Fiscalization || d.Type == FMrecordCode.OwnerVatNumberChange).LastOrDefault();
                DumpRecord drf = list.Where(d => d.Type == FMrecordCode.Fiscalization).FirstOrDefault();

                // Trim removes surrounding white space and Replace removes every NUL character
                // from the number.
                if (drf != null)
                    FM = drf.GetFirst("RL number").ConvertedValue.ToString().Trim().Replace("\0", string.Empty);

                if (!string.IsNullOrEmpty(content)) s = content;
                else
                {
                    var sb = new StringBuilder();
                    var drvat = list.Where(d => d.Type == FMrecordCode.VatRates).LastOrDefault();


                    // Heading lines come from the latest HeaderChange or FiscalizationHeader
                    // record, and the CIF line from the latest Fiscalization or
                    // OwnerVatNumberChange record.
                    add(sb, drh.GetFirst("Header 1").ConvertedValue.ToString());
                    add(sb, drh.GetFirst("Header 2").ConvertedValue.ToString());
                    add(sb, drh.GetFirst("Header 3").ConvertedValue.ToString());
                    add(sb, " CIF " + drv.GetFirst("Owner VAT Number (CIF)").ConvertedValue.ToString().PadLeft(30));
                    add(sb, center("RAPORT FISCAL"));
                    add(sb, center("DETALIAT"));
                    // The period bounds are the dates of the first and last records in list.
                    addLR(sb, "DE LA", list.FirstOrDefault().Date.ToString(dtf));
                    addLR(sb, "PANA LA", list.LastOrDefault().Date.ToString(dtf));
                    if (drf != null)
                    {
                        add(sb, "DATA FISCALIZARII:");
                        addLR(sb, drf.Date.ToString(tf), drf.Date.ToString(dtf));
                    }

                    // Running totals per VAT group A to F, per group for customer receipts, and
                    // receipt counters. A DecimalPointChange prints and resets them, so each block
                    // of totals covers one decimal-point period.
                    double totalA = 0, totalB = 0, totalC = 0, totalD = 0, totalE = 0, totalF = 0;
                    double totalVatA = 0, totalVatB = 0, totalVatC = 0, totalVatD = 0, totalVatE = 0, totalVatF = 0;
                    double TotalClientA = 0, TotalClientB = 0, TotalClientC = 0, TotalClientD = 0, TotalClientE = 0, TotalClientF = 0;
                    // Current VAT rates in percent; each Fiscalization or VatRates record replaces
                    // them, and the Z reports after it use them.
                    double percA = 0, percB = 0, percC = 0, percD = 0;
                    double totalVatClientsA = 0;
                    ulong totalRecs = 0, totalRecsClient = 0;

                    // Events are printed only when their ZNumber is not above the last Z report's
                    // number. For example, with the last Z report at 120, an event with ZNumber
                    // 121 is left out. With no Z report at all, no events are printed.
                    var lastZrep = list.Where(ll => ll.Type == FMrecordCode.Zreport).LastOrDefault();


                    for (int i = 0; i < list.Count; i++)
                    {
                        DumpRecord e = list[i];
                        bool f = (lastZrep != null && !(lastZrep.ZNumber < e.ZNumber));

                        switch (e.Type)
                        {
                            // The serial-number prefix of the production record sets
                            // RomanianLabels.CashRegister, a static value that later cases read;
                            // an unknown prefix leaves it unchanged.
                            case FMrecordCode.Production:
                                string prefix = e.GetFirst("Serial number prefix").ConvertedValue.ToString();
                                switch (prefix)
                                {
                                    case "VF":
                                        RomanianLabels.CashRegister = RomanianLabels.EcrType.VALMED;
                                        break;
                                    case "AC":
                                        RomanianLabels.CashRegister = RomanianLabels.EcrType.GIPTRONIC;
                                        break;
                                    case "DP":
                                        RomanianLabels.CashRegister = RomanianLabels.EcrType.ADPOS;
                                        break;
                                    case "EC":
                                        RomanianLabels.CashRegister = RomanianLabels.EcrType.EXCEL;
                                        break;
                                    case "EL":
                                        RomanianLabels.CashRegister = RomanianLabels.EcrType.ELCOM;
                                        break;
                                }
                                break;
                            case FMrecordCode.HeaderChange:
                                if (f)
                                {
                                    add(sb, "Antet schimbat:", SP);
                                    addLR(sb, e.Date.ToString(tf), e.Date.ToString(dtf));
                                }
                                break;
                            // Reset events print the reset counter padded to four digits, so 7
                            // becomes 0007, followed by a letter R, S or B for RAM, software and
                            // battery resets.
                            case FMrecordCode.RamReset:
                                if (f)
                                {
                                    addLR(sb, RomanianLabels.strRamReset + " R", e.GetFirst("Last number of Reset event").ConvertedValue.ToString().PadLeft(4, '0'));
                                    addLR(sb, e.Date.ToString(tf), e.Date.ToString(dtf));
                                }
                                break;
                            case FMrecordCode.SoftwareReset:
                                if (f)
                                {
                                    addLR(sb, RomanianLabels.strRamReset + " S", e.GetFirst("Last number of Reset event").ConvertedValue.ToString().PadLeft(4, '0'));
                                    addLR(sb, e.Date.ToString(tf), e.Date.ToString(dtf));
                                }
                                break;
                            case FMrecordCode.BatteryReset:
                                if (f)
                                {
                                    addLR(sb, RomanianLabels.strRamReset + " B", e.GetFirst("Last number of Reset event").ConvertedValue.ToString().PadLeft(4, '0'));
                                    addLR(sb, e.Date.ToString(tf), e.Date.ToString(dtf));
                                }
                                break;
                            // A storage change prints the EJ number padded to two digits, then the
                            // time of the change.
                            case FMrecordCode.SDChange:
                                if (f)
                                {
                                    add(sb, "JE N    " + e.GetFirst("Last number of EJ").ConvertedValue.ToString().PadLeft(2, '0'));
                                    addLR(sb, e.Date.ToString(tf), e.Date.ToString(dtf));
                                }
                                break;
                            // Fiscalization and VAT-rate records print their rates and hand them
                            // to the Z reports that follow; these lines ignore the f filter.
                            case FMrecordCode.Fiscalization:
                            case FMrecordCode.VatRates:
                                addLR(sb, "TVA", e.Date.ToString(dtf));
                                percA = (double)e.GetFirst("VAT rate A").ConvertedValue;
                                percB = (double)e.GetFirst("VAT rate B").ConvertedValue;
                                percC = (double)e.GetFirst("VAT rate C").ConvertedValue;
                                percD = (double)e.GetFirst("VAT rate D").ConvertedValue;

                                // With CashRegister set to EcrType.EXCHANGE, only VatRates records
                                // print the four rate lines; in every other case they are printed.
                                if (RomanianLabels.CashRegister == RomanianLabels.EcrType.EXCHANGE && e.Type != FMrecordCode.VatRates) { } 
                                else
                                {
                                    add(sb, "A=" + percA.ToString().PadLeft(3) + "%    B=" + percB.ToString().PadLeft(3) + "%");
                                    add(sb, "C=" + percC.ToString().PadLeft(3) + "%    D=" + percD.ToString().PadLeft(3) + "%");

                                }

                                add(sb, "E = " + RomanianLabels.strFaraTva);
                                add(sb, "F = ALTE TAXE");

                                if (e.Type == FMrecordCode.Fiscalization)
                                {
                                    // A Decimal point byte of 170 heads the period as decimal, and
                                    // any other value heads it as whole numbers.
                                    if (e.GetFirst("Decimal point").Value[0] == 170)
                                        add(sb, center(RomanianLabels.strReportFiscalDec));
                                    else
                                        add(sb, center("NUMERE INTREGI"));

                                    addLR(sb, e.Date.ToString(dtf), e.Date.ToString(tf));
                                }
                                break;
                            // Closes the current decimal-point period: it prints the period and
                            // customer totals, zeroes every accumulator, and then heads the new
                            // period with its decimal mode.
                            case FMrecordCode.DecimalPointChange:
                                addTotals(sb, totalA, totalB, totalC, totalD, totalE, totalF, totalVatA, totalVatB, totalVatC, totalVatD, totalVatE, totalVatF, totalRecs);
                                addLR(sb, "TL", d2s(totalA + totalB + totalC + totalD + totalE + totalF), DASH);
                                addLR(sb, "TVA", d2s(totalVatA + totalVatB + totalVatC + totalVatD), DASH);
                                addLR(sb, "TL ALTE TAXE", d2s(totalF), DASH);
                                addLR(sb, RomanianLabels.strReportClients, totalRecs.ToString(), SP);
                                addSep(sb);

                                @add(sb, "BONURI CUI:");
                                addLR(sb, "TL", d2s(TotalClientA + TotalClientB + TotalClientC + TotalClientD + TotalClientE + TotalClientF), DASH);
                                addLR(sb, "TVA", d2s(totalVatClientsA), DASH);
                                addLR(sb, "TL ALTE TAXE", d2s(TotalClientF), DASH);
                                addLR(sb, RomanianLabels.strReportClients, totalRecsClient.ToString().PadLeft(4, SP), SP);
                                addSep(sb);

                                totalF = totalE = totalD = totalC = totalB = totalA = 0;
                                totalVatF = totalVatE = totalVatD = totalVatC = totalVatB = totalVatA = 0;
                                TotalClientF = TotalClientE = TotalClientD = TotalClientC = TotalClientB = TotalClientA = 0;
                                totalVatClientsA = 0;
                                totalRecsClient = totalRecs = 0;




                                if (e.GetFirst("Decimal point").Value[0] == 170)
                                    add(sb, center(RomanianLabels.strReportFiscalDec));
                                else
                                    add(sb, center("NUMERE INTREGI"));

                                addLR(sb, e.Date.ToString(dtf), e.Date.ToString(tf));
                                break;
                            // Each Z report prints its number, time, receipt count, turnover and
                            // VAT per group, the customer-receipt figures and the two-line daily
                            // signature, and adds its figures to the period totals.
                            case FMrecordCode.Zreport:

                                // A Decimal point byte of 85 means whole numbers, so amounts round
                                // to 0 decimals and print as '#0'. Any other value gives 2
                                // decimals and '#0.00'.
                                if (e.GetFirst("Decimal point").Value[0] == 85)
                                    setDoubleFormat(0, "#0");
                                else
                                    setDoubleFormat(2, "#0.00");

                                string zn = e.GetFirst("Z-report or event Number").ConvertedValue.ToString();
                                // Amounts pass through ToString and double.Parse, so
                                // ConvertedValue only needs text that parses as a number.
                                double vatA = double.Parse(e.GetFirst("Daily turnover VAT group A").ConvertedValue.ToString());
                                double vatB = double.Parse(e.GetFirst("Daily turnover VAT group B").ConvertedValue.ToString());
                                double vatC = double.Parse(e.GetFirst("Daily turnover VAT group C").ConvertedValue.ToString());
                                double vatD = double.Parse(e.GetFirst("Daily turnover VAT group D").ConvertedValue.ToString());
                                double vatE = double.Parse(e.GetFirst("Daily turnover VAT group E").ConvertedValue.ToString());
                                double vatF = double.Parse(e.GetFirst("Daily turnover Alte tax").ConvertedValue.ToString());

                                double vatClientA = double.Parse(e.GetFirst("Daily customer turnover VAT group A").ConvertedValue.ToString());
                                double vatClientB = double.Parse(e.GetFirst("Daily customer turnover VAT group B").ConvertedValue.ToString());
                                double vatClientC = double.Parse(e.GetFirst("Daily customer turnover VAT group C").ConvertedValue.ToString());
                                double vatClientD = double.Parse(e.GetFirst("Daily customer turnover VAT group D").ConvertedValue.ToString());
                                double vatClientE = double.Parse(e.GetFirst("Daily customer turnover VAT group E").ConvertedValue.ToString());
                                double vatClientF = double.Parse(e.GetFirst("Daily customer turnover Alte tax").ConvertedValue.ToString());

                                // VAT for groups A to D is derived from turnover and the current
                                // rate by Vat; groups E and F use the VAT amounts stored in the
                                // record.
                                var A = Vat(vatA, percA);
                                var B = Vat(vatB, percB);
                                var C = Vat(vatC, percC);
                                var D = Vat(vatD, percD);
                                var E = double.Parse(e.GetFirst("Daily VAT amount VAT group E").ConvertedValue.ToString());
                                var F = double.Parse(e.GetFirst("Daily VAT amount Alte tax").ConvertedValue.ToString());

                                // Customer VAT is derived in the same way, from the customer
                                // turnovers of groups A to D.
                                var cvatClients = Vat(vatClientA, percA) + Vat(vatClientB, percB) + Vat(vatClientC, percC) + Vat(vatClientD, percD);
                                totalVatClientsA += cvatClients;

                                totalA += vatA;
                                totalB += vatB;
                                totalC += vatC;
                                totalD += vatD;
                                totalE += vatE;
                                totalF += vatF;

                                totalVatA += A;
                                totalVatB += B;
                                totalVatC += C;
                                totalVatD += D;

                                TotalClientA += vatClientA;
                                TotalClientB += vatClientB;
                                TotalClientC += vatClientC;
                                TotalClientD += vatClientD;
                                TotalClientE += vatClientE;
                                TotalClientF += vatClientF;

                                // Receipt counters must be boxed ulong values, because the
                                // unboxing cast throws for any other type.
                                ulong receiptCount = (ulong)e.GetFirst("Daily receipts count").ConvertedValue;
                                ulong vatReceiptCount = (ulong)e.GetFirst("Daily customer receipt counter").ConvertedValue;

                                totalRecs += receiptCount;
                                totalRecsClient += vatReceiptCount;



                                // Report numbers print padded to four digits, so 45 becomes 0045.
                                addLR(sb, RomanianLabels.strRapFiscalRecord, zn.PadLeft(4, '0'));
                                addLR(sb, e.Date.ToString(tf), e.Date.ToString(dtf));
                                addLR(sb, RomanianLabels.strReportClients, receiptCount.ToString().PadLeft(4, SP));
                                add(sb, "TOTAL");
                                addLR(sb, "TL A", d2s(vatA), DASH);
                                addLR(sb, "TVA___" + percA.ToString().PadLeft(3, DASH) + "%", d2s(A), DASH);
                                addLR(sb, "TL B", d2s(vatB), DASH);
                                addLR(sb, "TVA___" + percB.ToString().PadLeft(3, DASH) + "%", d2s(B), DASH);
                                addLR(sb, "TL C", d2s(vatC), DASH);
                                addLR(sb, "TVA___" + percC.ToString().PadLeft(3, DASH) + "%", d2s(C), DASH);
                                addLR(sb, "TL D", d2s(vatD), DASH);
                                addLR(sb, "TVA___" + percD.ToString().PadLeft(3, DASH) + "%", d2s(D), DASH);
                                addLR(sb, RomanianLabels.strFaraTva, d2s(vatE), DASH);
                                addLR(sb, "ALTE TAXE", d2s(vatF), DASH);
                                addLR(sb, "TL", d2s(vatA + vatB + vatC + vatD + vatE + vatF), DASH);
                                addLR(sb, "TVA", d2s(A + B + C + D + E + F), DASH);
                                add(sb, "BONURI CUI:");
                                addLR(sb, RomanianLabels.strReportClients, vatReceiptCount.ToString().PadLeft(4, SP));
                                addLR(sb, "TL", d2s(vatClientA + vatClientB + vatClientC + vatClientD + vatClientE + vatClientF), DASH);
                                addLR(sb, "TVA", d2s(cvatClients), DASH);
                                addLR(sb, "TL ALTE TAXE", d2s(vatClientF), DASH);
                                // The signature bytes become upper-case hex without dashes and
                                // print as two centred 32-character lines, so the field must hold
                                // at least 32 bytes.
                                var str = System.BitConverter.ToString(e.GetFirst("Daily signature").Value).Replace("-", "");
                                var sq1 = center(str.Substring(0, 32));
                                var sq2 = center(str.Substring(32, 32));
                                add(sb, sq1);
                                add(sb, sq2);
                                addSep(sb);
                                break;

                            // The logo is shown at half its size. If the field does not convert to
                            // a bitmap, the built-in logo is used later.
                            case FMrecordCode.Logo:
                                try
                                {
                                    Logo = (Bitmap)e.GetFirst("Logo Bytes").ConvertedValue;
                                    Logo = Logo.Resize(Logo.Width / 2, Logo.Height / 2);
                                }
                                catch { }
                                break;
                        }
                    }

                    // Final block: the totals since the last decimal-point change, or since the
                    // start if there was none.
                    addTotals(sb, totalA, totalB, totalC, totalD, totalE, totalF, totalVatA, totalVatB, totalVatC, totalVatD, totalVatE, totalVatF, totalRecs);
                    addLR(sb, RomanianLabels.strReportClients, totalRecs.ToString());
                    addLR(sb, "TL", d2s(totalA + totalB + totalC + totalD + totalE + totalF), DASH);
                    addLR(sb, "TVA", d2s(totalVatA + totalVatB + totalVatC + totalVatD), DASH);
                    addLR(sb, "TL ALTE TAXE", d2s(totalF), DASH);
                    addSep(sb);

                    @add(sb, "BONURI CUI:");
                    addLR(sb, RomanianLabels.strReportClients, totalRecsClient.ToString().PadLeft(4, SP));
                    addLR(sb, "TL", d2s(TotalClientA + TotalClientB + TotalClientC + TotalClientD + TotalClientE + TotalClientF), DASH);
                    addLR(sb, "TVA", d2s(totalVatClientsA), DASH);
                    addLR(sb, "TL ALTE TAXE", d2s(TotalClientF), DASH);
                    addSep(sb);


                    // The report ends with the current local date and time.
                    addLR(sb, DateTime.Now.ToString(dtf), DateTime.Now.ToString(tf));
                    s = sb.ToString();
                    rtb2.AppendText(s);

                    try
                    {
                        // The width of the rendered first line becomes the row width; an empty box
                        // throws and the step is skipped.
                        int checkLineLength = rtb2.Lines[0].Length;
                        if (checkLineLength != Dump.SymbolsPerRow)
                            Dump.SymbolsPerRow = checkLineLength;
                    }
                    catch { }
                }

                // With content given, s holds that content; in the built case the text was already
                // appended above.
                if (!string.IsNullOrEmpty(content)) rtb2.AppendText(s);
                // Without a logo record, the built-in RomanianLabels.LOGO bytes are used.
                if (Logo == null)
                    Logo = DumpItem.ConvertToBitmap(RomanianLabels.LOGO);
                AppendLogo(rtb2, Logo, FM);
            }
        }

        /// <summary>
        /// Prints the TOTAL PERIOADA block, with turnover and VAT for groups A to D and turnover
        /// for E and F, then a dashed line.
        /// </summary>
        void addTotals(StringBuilder s, double totalA, double totalB, double totalC,
            double totalD, double totalE, double totalF,
            double totalVatA, double totalVatB, double totalVatC,
            double totalVatD, double totalVatE, double totalVatF, double totalRecs)
        {
            add(s, "TOTAL PERIOADA");
            addLR(s, "TL A", d2s(totalA), DASH);
            addLR(s, "TVA", d2s(totalVatA), DASH);
            addLR(s, "TL B", d2s(totalB), DASH);
            addLR(s, "TVA", d2s(totalVatB), DASH);
            addLR(s, "TL C", d2s(totalC), DASH);
            addLR(s, "TVA", d2s(totalVatC), DASH);
            addLR(s, "TL D", d2s(totalD), DASH);
            addLR(s, "TVA", d2s(totalVatD), DASH);
            addLR(s, RomanianLabels.strFaraTva, d2s(totalE), DASH);
            addLR(s, "ALTE TAXE", d2s(totalF), DASH);
            addDashes(s);
        }

        /// <summary>
        /// Separator line of spaced stars, padded with spaces or cut to the row width.
        /// </summary>
        void addSep(StringBuilder sb)
        {
            add(sb, "   *   *   *   *   *   *   *   *   *   *   *   ", SP);
        }

        void addDashes(StringBuilder sb)
        {
            add(sb, " - - - - - - - - - - - - - - - - - - - - - - - -", SP);
        }

        /// <summary>
        /// Centres text in a row of SymbolsPerRow by padding on the left only, while add pads the
        /// right. Example: width 48 and an 8-letter word give pad 8 + 20 = 28, so 20 spaces precede
        /// the word. Text wider than the row comes back unchanged.
        /// </summary>
        string center(string text)
        {
            var pad = text.Length + (Dump.SymbolsPerRow - text.Length) / 2;
            return text.PadLeft(pad, SP);
        }

        void add(StringBuilder sb, string text) { add(sb, text, SP); }
        void addLR(StringBuilder sb, string textLeft, string textRight) { addLR(sb, textLeft, textRight, SP); }
        /// <summary>
        /// Puts textLeft at the left edge and textRight at the right edge, filling the gap with ch.
        /// Example: width 35, 'TL A' and '12.50' give 'TL A', then 26 underscores, then '12.50'. A
        /// textLeft longer than the row makes PadLeft throw, and a pair longer than the row is cut
        /// from the right by add.
        /// </summary>
        void addLR(StringBuilder sb, string textLeft, string textRight, char ch)
        {
            var row = textLeft + textRight.PadLeft(Dump.SymbolsPerRow - textLeft.Length, ch);
            add(sb, row, ch);
        }

        /// <summary>
        /// Every report line passes through here: NULs are trimmed from both ends, then the text is
        /// padded with ch and cut to exactly SymbolsPerRow characters.
        /// </summary>
        void add(StringBuilder sb, string text, char ch)
        {
            sb.AppendLine(text.Trim('\0').PadRight(Dump.SymbolsPerRow, ch).Substring(0, Dump.SymbolsPerRow));
        }

        /// <summary>
        /// Returns the VAT contained in a VAT-inclusive amount. v becomes the net amount times
        /// 100000 and is truncated, then rounded half up at the next digit and scaled to net times
        /// 10000; the VAT is value minus net, rounded to decimals. Example: value 121 and perc 21
        /// give v = 121*10^9/12100 = 10000000. Adding 5 and dividing by 10 gives 1000000.5, so net
        /// is 100.00005, the VAT is 20.99995, and it rounds to 21.00.
        /// </summary>
        double Vat(double value, double perc)
        {
            double v = value * 10000;
            double p = perc * 100;

            v *= 100000;
            v /= 10000 + p;
            v = Math.Truncate(v);
            v += 5;
            v /= 10;

            var b = value - v / 10000;
            return Math.Round(b, decimals);
        }

        /// <summary>
        /// Returns value * perc / 100 rounded half up to cents. Example: value 50 and perc 9 give
        /// 500000*9 = 4500000. Adding 5000 and dividing by 10000 gives 450.5, which truncates to
        /// 450, and dividing by 100 gives 4.50.
        /// </summary>
        double PercExchange(double value, double perc)
        {
            double v = value * 10000;
            v *= perc;
            v += 5000;
            v /= 10000;
            v = Math.Truncate(v);
            v /= 100;
            return Math.Round(v, decimals);
        }

        /// <summary>
        /// Formats with the current doubleFormat and turns a comma into a dot, so a culture with a
        /// decimal comma still prints 12.50.
        /// </summary>
        string d2s(double d) { return d.ToString(doubleFormat).Replace(",", "."); }

        /// <summary>
        /// Asks for a file and loads it. User mode offers only .MF and .JE, while service mode also
        /// offers .bin and .txt.
        /// </summary>
        void OpenFile()
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Title = Translator.Tr("Select FM or EJ file");
            if (userMode) ofd.Filter = Translator.Tr("FM or EJ file") + "|*.MF;*.JE" + "|" + Translator.Tr("FM file") + "|*.MF" + "|" + Translator.Tr("EJ file") + "|*.JE";
            else ofd.Filter = Translator.Tr("FM, EJ, text file") + "|*.JE;*.txt;*.MF;*.bin" + "|" + Translator.Tr("FM file") + "| *.MF" + "|" + Translator.Tr("Bin File") + "| *.bin" + "|" + Translator.Tr("EJ file") + "| *.JE" + "|" + Translator.Tr("Text file") + "|*.txt";

            if (ofd.ShowDialog() == DialogResult.OK)
            {
                LoadFile(ofd.FileName, null);
            }
        }

        /// <summary>
        /// Writes the structure grid of the selected tab as text. Each record's structure name
        /// opens a block, and each field prints as 'name:  value'. The tab's first control must be
        /// a DataGridView bound through a BindingSource to a List&lt;DumpItem&gt;, as LoadFM builds
        /// it; otherwise the cast throws and the error is shown.
        /// </summary>
        void Save()
        {
            if (tab.SelectedTab != null)
            {
                SaveFileDialog save = new SaveFileDialog();
                save.Title = "Enter file name";
                // The default file name is the tab page's Name with .bin replaced by .txt.
                save.FileName = tab.SelectedTab.Name.Replace(".bin", ".txt");
                save.Filter = "Txt File | *.txt";
                if (save.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        using (StreamWriter sw = new StreamWriter(save.FileName, false, Program.Windows1250Encoding))
                        {
                            var c = (List<DumpItem>)((BindingSource)((DataGridView)tab.SelectedTab.Controls[0]).DataSource).DataSource;
                            for (int i = 0; i < c.Count; i++)
                            {
                                var item = c[i];
                                if (item.StructureName != "")
                                {
                                    // WriteLine(nl) writes two line breaks, which puts an empty
                                    // line before every block except the first.
                                    if (i != 0) sw.WriteLine(nl);
                                    sw.WriteLine(item.StructureName);
                                }
                                // Fields of type NULL and the Identificator field are left out.
                                if (item.Type != ContType.NULL && item.ItemName != "Identificator")
                                    sw.WriteLine(item.ItemName + ":  " + item.ConvertedValue);
                            }
                            sw.Close();
                            sw.Dispose();
                        }
                        Info(Translator.Tr("Save successful."));
                    }
                    catch (Exception ex)
                    {
                        Error(Translator.Tr("Error while saving file!\r\n") + ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Loads a file according to its extension, matched case-sensitively. .JE is shown on the
        /// EJ page and its hashes are checked, .txt is shown on the non-fiscal EJ page, .bin is
        /// parsed by LoadFM, and .MF is shown as text with the logo line. fileName2Full, given with
        /// a .bin, names the .MF whose text SaveFMText displays. Any other name does nothing beyond
        /// the loading message, and failures end in Error.
        /// </summary>
        void LoadFile(string fileNameFull, string fileName2Full)
        {
            // A previous operation's loop is stopped before the new file is read.
            EndLoading();
            Info(Translator.Tr("Loading file ") + fileNameFull + "...");
            string fileName = "";
            try
            {
                fileName = new FileInfo(fileNameFull).Name;

                if (fileNameFull.EndsWith(".JE") || fileNameFull.EndsWith(".txt"))  // ej file
                {
                    var bytez = File.ReadAllBytes(fileNameFull);
                    StartLoading(Translator.Tr("Loading EJ file..."));

                    if (fileNameFull.EndsWith(".JE"))
                    {
                        var richTextBox = LoadEJ(tpEJ_F, bytez);    // fiscal EJ show
                        EndLoading();
                        Success(Translator.Tr("EJ file loaded successful."));

                        // checkEJ reads the file from disk again and marks each verified hash in
                        // the box that was just filled.
                        StartLoading(Translator.Tr("Checking EJ file..."), Translator.Tr("Report Number"));
                        checkEJ(fileNameFull, richTextBox);   // check readed EJ.JE
                        EndLoading();
                    }
                    else
                    {
                        LoadEJ(tpEJ_NF, bytez);    // view readed Non-Fiscal text
                        EndLoading();
                        SuccessNotImportant(Translator.Tr("Text file loaded successful."));
                    }

                }
                else if (fileNameFull.EndsWith(".bin"))  // read FM file
                {
                    var bytez = File.ReadAllBytes(fileNameFull);
                    StartLoading(Translator.Tr("Loading bin file..."), Translator.Tr("Number of successful processed reports: "));
                    List<DumpRecord> list = null;
                    try
                    {
                        list = LoadFM(tp1, tp2, tp3, bytez);
                    }
                    catch (Exception)
                    {
                        // On failure, the row width toggles between 35 and 48 and the same bytes
                        // are parsed again, up to three attempts in all; any other width is left
                        // as it is. A third failure goes to the outer catch.
                        if (Dump.SymbolsPerRow == 35) Dump.SymbolsPerRow = 48;
                        else if (Dump.SymbolsPerRow == 48) Dump.SymbolsPerRow = 35;

                        try { list = LoadFM(tp1, tp2, tp3, bytez); }    // second try load same bytez with other row length
                        catch (Exception)
                        {
                            if (Dump.SymbolsPerRow == 35) Dump.SymbolsPerRow = 48;
                            else if (Dump.SymbolsPerRow == 48) Dump.SymbolsPerRow = 35;
                            list = LoadFM(tp1, tp2, tp3, bytez);                        // third try load same bytez with other row length       
                        }
                    }
                    // Records are sorted by date, then ZNumber, and then with Z reports after the
                    // other records of the same date and number, because false sorts before true.
                    if (!String.IsNullOrEmpty(fileName2Full))
                        SaveFMText(fileName2Full, list.OrderBy(f => f.Date).ThenBy(f => f.ZNumber).ThenBy(f => f.Type == FMrecordCode.Zreport).ToList(), File.ReadAllText(fileName2Full, Program.Windows1250Encoding));
                    EndLoading();
                    Success(Translator.Tr("File loaded successful."));
                }
                else if (fileNameFull.EndsWith(".MF"))  // txt read FM file
                {
                    // An .MF file is text, and each line has NULs trimmed from both ends before it
                    // is displayed.
                    var s = File.ReadAllLines(fileNameFull, Program.Windows1250Encoding);
                    StartLoading(Translator.Tr("Loading Fiscal memory file..."));
                    if (tp2 != null)
                    {
                        this.tab.SelectedTab = tp2;
                        tp2.Controls.Clear();
                        var rtb2 = BuildRTB(tp2);
                        for (int i = 0; i < s.Length; i++) s[i] = s[i].Trim('\0');
                        rtb2.Lines = s;

                        var FM = "";
                        Bitmap Logo = null;

                        // No logo is read for an .MF, so the built-in one is used; FM is empty, so
                        // AppendLogo takes the number from the last line.
                        if (Logo == null)
                            Logo = DumpItem.ConvertToBitmap(RomanianLabels.LOGO);
                        AppendLogo(rtb2, Logo, FM);
                    }
                    EndLoading();
                    Success(Translator.Tr("File loaded successful."));
                }
            }
            catch (Exception ex)
            {
                Error(Translator.Tr("Error while loading file ") + fileName + "!\r\n" + ex.Message);
            }
        }

        /// <summary>
        /// Replaces the final registration-number line with one holding the logo image and the
        /// number, centred in SymbolsPerRow columns. The bitmap is pasted through the clipboard,
        /// and the clipboard's earlier content is put back afterwards.
        /// </summary>
        void AppendLogo(RichTextBox rtb2, Bitmap Logo, string FM)
        {
            // Trailing blank text is removed so that Lines.Last() is the real last line.
            rtb2.Text = rtb2.Text.TrimEnd('\r', '\n', '\t', ' ');

            var lastOne = rtb2.Lines.Last().Trim();
            // A last line starting with RL or Nr.Inreg. is removed, and its remaining text becomes
            // FM unless a number was passed in.
            if (lastOne.StartsWith(RL) || lastOne.StartsWith(NR_INREG))
            {
                if (string.IsNullOrEmpty(FM))
                    FM = rtb2.Lines[rtb2.Lines.Length - 1].Replace(RL, "").Replace(NR_INREG, "").Trim();
                string[] t = new string[rtb2.Lines.Length - 1];
                Array.Copy(rtb2.Lines, t, t.Length);
                rtb2.Lines = t;
            }

            // Makes sure the logo starts on a line of its own.
            if (!rtb2.Text.EndsWith(nl)) rtb2.AppendText(nl);

            // The pasted logo counts as three character cells. Example: width 48 and a
            // 10-character FM give 17 spaces, the logo, one space, the FM, then 48-3-17-10-1 = 17
            // spaces.
            int LogoWidth = 3;
            int p = (Dump.SymbolsPerRow - LogoWidth - FM.Length - 1) / 2;

            for (int i = 0; i < p; i++)
                rtb2.AppendText(" ");

            IDataObject idataobj = null;
            try { idataobj = Clipboard.GetDataObject(); } catch { }
            // SetDataObject replaces the clipboard for the paste, and the copy taken just above is
            // restored at the end.
            Clipboard.SetDataObject(Logo);
            DataFormats.Format dformats = DataFormats.GetFormat(DataFormats.Bitmap);
            // The box is made writable only for the paste, then locked again.
            rtb2.ReadOnly = false;
            rtb2.Paste(dformats);
            rtb2.ReadOnly = true;
            rtb2.AppendText(" ");
            rtb2.AppendText(FM);

            int cnt = Dump.SymbolsPerRow - LogoWidth - p - FM.Length - 1;
            for (int i = 0; i < cnt; i++)
                rtb2.AppendText(" ");

            rtb2.AppendText(nl);
            // Restoring a null data object throws, and the error is ignored.
            try { Clipboard.SetDataObject(idataobj); } catch { }
        }

        /// <summary>
        /// Builds the read-only structure grid with its columns bound to DumpItem properties.
        /// Columns are added as c1, c2, c4, c3, c5, c6, c7, so index 2 is the value column and
        /// index 3 the length column; the DataPropertyName lines below rely on that order. Index 6,
        /// Relative Address, is hidden and unbound.
        /// </summary>
        DataGridView BuildDGV(TabPage tp)
        {
            DataGridView dgv = new DataGridView();
            dgv.Font = new System.Drawing.Font("Courier new", 9f);
            dgv.AutoGenerateColumns = false;
            dgv.Name = tp.Name;
            dgv.Dock = System.Windows.Forms.DockStyle.Fill;
            tp.Controls.Add(dgv);

            DataGridViewTextBoxColumn c1 = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn c2 = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn c3 = new DataGridViewTextBoxColumn();
            TextAndImageColumn c4 = new TextAndImageColumn();
            DataGridViewTextBoxColumn c5 = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn c6 = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn c7 = new DataGridViewTextBoxColumn();
            c1.DefaultCellStyle.Font = new Font(dgv.Font, FontStyle.Bold);
            c1.Width = 120;
            c2.Width = 240;
            c4.Width = 280;
            c3.Width = 60;
            c5.Width = 120;
            c6.Width = 60;
            c7.Width = 60;
            dgv.Columns.Add(c1);
            dgv.Columns.Add(c2);
            dgv.Columns.Add(c4);
            dgv.Columns.Add(c3);
            dgv.Columns.Add(c5);
            dgv.Columns.Add(c6);
            dgv.Columns.Add(c7);

            c1.HeaderCell.Value = Translator.Tr("Record type");
            c2.HeaderCell.Value = Translator.Tr("Field");
            c3.HeaderCell.Value = Translator.Tr("Length");
            c4.HeaderCell.Value = Translator.Tr("Value");
            c5.HeaderCell.Value = Translator.Tr("Hex value");
            c6.HeaderCell.Value = Translator.Tr("Address");
            c7.HeaderCell.Value = Translator.Tr("Relative Address");
            dgv.Columns[0].DataPropertyName = "StructureName";
            dgv.Columns[1].DataPropertyName = "ItemName";
            dgv.Columns[2].DataPropertyName = "ConvertedValue";
            dgv.Columns[3].DataPropertyName = "Lenght";
            dgv.Columns[4].DataPropertyName = "ValueToHexString";
            dgv.Columns[5].DataPropertyName = "Address";
            dgv.Columns[6].Visible = false;
            foreach (DataGridViewColumn col in dgv.Columns)
            {
                col.SortMode = DataGridViewColumnSortMode.NotSortable;
                col.ReadOnly = true;
                col.HeaderCell.Value = Translator.Tr(col.HeaderCell.Value.ToString());
            }
            dgv.AllowUserToAddRows = false;
            dgv.AllowUserToDeleteRows = false;
            return dgv;
        }

        /// <summary>
        /// Builds the hex map grid: an Address column plus 16 byte columns headed 00 to 0F, bound
        /// to properties B_00 to B_0F of the HexMap rows. A status strip below shows the absolute
        /// offset of the current cell.
        /// </summary>
        DataGridView BuildHexDGV(TabPage tp)
        {
            DataGridView dgv = new DataGridView();
            dgv.Font = new System.Drawing.Font("Courier new", 9f);
            dgv.AutoGenerateColumns = false;
            dgv.Dock = System.Windows.Forms.DockStyle.Fill;
            dgv.DefaultCellStyle.DataSourceNullValue = "0x00";
            tp.Controls.Add(dgv);

            var statsrip = new StatusStrip();
            var lbl = new ToolStripStatusLabel();
            statsrip.Items.Add(lbl);
            tp.Controls.Add(statsrip);

            for (int i = 0; i < 17; i++)
            {
                var column = new DataGridViewTextBoxColumn();
                dgv.Columns.Add(column);
                column.ReadOnly = true;
                column.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                if (i == 0)
                {
                    dgv.Columns[i].HeaderText = "Address";
                    dgv.Columns[i].DataPropertyName = "Address";
                }
                else
                {
                    dgv.Columns[i].HeaderText = (i - 1).ToString("X2");
                    dgv.Columns[i].DataPropertyName = "B_" + dgv.Columns[i].HeaderText;
                }
            }

            dgv.CurrentCellChanged += (send, ee) =>
           {
               if (dgv.CurrentCell != null && dgv.CurrentCell.RowIndex > -1 && dgv.CurrentCell.ColumnIndex > -1)
               {
                   if (dgv.CurrentCell.ColumnIndex == 0)
                   {
                       // In the Address column the offset is the row start, so row 3 gives 48,
                       // shown as 0x000030 / 48.
                       int addr = dgv.CurrentCell.RowIndex * 16 + dgv.CurrentCell.ColumnIndex;
                       lbl.Text = "Address: 0x" + addr.ToString("X6") + " / " + addr.ToString();
                   }
                   else
                   {
                       // For a byte cell, column 1 holds byte 0 of the row. Row 3 in the column
                       // headed 0A gives 3*16 + 10 = 58, shown as 0x00003A / 58.
                       int addr = dgv.CurrentCell.RowIndex * 16 + dgv.CurrentCell.ColumnIndex - 1;
                       lbl.Text = "Address: 0x" + addr.ToString("X6") + " / " + addr.ToString();
                   }
               }
           };

            return dgv;
        }

        /// <summary>
        /// A monospaced, read-only text box, so fixed-width report lines stay aligned.
        /// </summary>
        RichTextBox BuildRTB(TabPage tp)
        {
            RichTextBox rtb = new RichTextBox();
            rtb.Font = new System.Drawing.Font("Courier new", 9f);
            rtb.ReadOnly = true;
            rtb.Dock = System.Windows.Forms.DockStyle.Fill;
            rtb.BackColor = System.Drawing.Color.White;
            tp.Controls.Add(rtb);
            return rtb;
        }

        /// <summary>
        /// Shows the bytes as Windows-1250 text in a fresh box on the given page, selects the page,
        /// and returns the box so checkEJ can mark it.
        /// </summary>
        RichTextBox LoadEJ(TabPage myTp, byte[] bytez)
        {
            myTp.Controls.Clear();
            var res = BuildRTB(myTp);
            var s = Program.Windows1250Encoding.GetString(bytez);
            res.Text = s;
            this.tab.SelectedTab = myTp;
            return res;
        }

        /// <summary>
        /// Creates the connection from the toolbar: either a serial port from the port text and
        /// selected baud rate, or a TCP endpoint with its password. An IP address or port that does
        /// not parse is reported with one message covering both.
        /// </summary>
        FPPort getNewPort()
        {
            FPPort port = null;
            if (Settings.Default.isWorkingOnSerial)
            {
                string portName = cbPort.Text;
                // A COM name typed into the box is added to the list and selected, so it stays
                // available.
                if (portName.StartsWith("COM") && !cbPort.Items.Contains(portName))
                {
                    cbPort.Items.Add(portName);
                    cbPort.SelectedItem = portName;
                }
                port = new FPPort(cbPort.Text, Convert.ToInt32(cbBaud.SelectedItem.ToString()));
            }
            else
            {
                try
                {
                    port = new FPPort(IPAddress.Parse(tbIp.Text), int.Parse(tbTcpPort.Text), tbZfpPass.Text);
                }
                catch
                {
                    throw new Exception("Invalid IP Address or TCP port!");
                }
            }

            return port;
        }

        /// <summary>
        /// Looks for a device on the serial ports. Starting at the selected port and wrapping
        /// around the list, it tries every baud rate from the last entry down and asks for the
        /// factory number. The first answer is shown and returns true, leaving that port and baud
        /// rate selected; if none answers, an error is shown and false is returned.
        /// </summary>
        bool FindFU()
        {
            Cursor.Current = Cursors.WaitCursor;

            string portName = cbPort.Text;

            if (portName.StartsWith("COM") && !cbPort.Items.Contains(portName))
            {
                cbPort.Items.Add(portName);
                cbPort.SelectedItem = portName;
            }

            // With no port selected, the search starts at the last port in the list.
            try { if (cbPort.SelectedIndex == -1) cbPort.SelectedIndex = cbPort.Items.Count - 1; } catch { }
            int currIndex = cbPort.SelectedIndex, maxIndex = cbPort.Items.Count;
            if (maxIndex > 0 && currIndex != -1)
            {
                // The loop runs Count + 1 times, so the starting port is tried again at the end:
                // with three ports and a start of 1, j takes the values 1, 2, 0, 1.
                for (int i = 0; i <= cbPort.Items.Count; i++)
                {
                    int j = 0;
                    if (currIndex + i < maxIndex) j = currIndex + i;
                    else j = currIndex + i - maxIndex;
                    cbPort.SelectedItem = cbPort.Items[j];

                    for (int k = cbBaud.Items.Count - 1; k >= 0; k--)
                    {
                        cbBaud.SelectedIndex = k;
                        try
                        {
                            using (var ecr = new FP() { Country = "ro" })
                            {
                                string serial = "";
                                try
                                {
                                    // Each attempt uses a new FP and port; a failed open or query
                                    // closes the port and moves on to the next baud rate.
                                    ecr.OpenPort(new FPPort(cbPort.Items[j].ToString(), Convert.ToInt32(cbBaud.SelectedItem.ToString())), 1);
                                    serial = ecr.GetFactoryNumber();
                                }
                                catch
                                {
                                    ecr.ClosePort();
                                    continue;
                                }

                                var s = Translator.Tr("Fiscal device found: ") + nl + serial;
                                Success(s);
                                MessageBox.Show(s);
                                Cursor.Current = Cursors.Default;
                                return true;
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }

            Error(Translator.Tr("Fiscal device NOT found!"));

            Cursor.Current = Cursors.Default;
            return false;
        }

        /// <summary>
        /// Downloads the electronic journal. FormEJ supplies the device command and receipt type,
        /// and the serial number becomes the default file name. Each response line is saved without
        /// its first byte and with CR LF appended. A successful download is then opened with
        /// LoadFile, which also checks the hashes of a .JE.
        /// </summary>
        void ReadEJ()
        {

            var f = new FormEJ();
            // An empty command means the dialog was cancelled.
            string cmd = f.ShowF(userMode);
            if (cmd == "") return;
            using (var e = new FP() { Country = "ro" })
            {
                string serial = "";
                List<byte> bytez = new List<byte>();
                string fileName = "";
                bool hasError = false;

                int prevport_timeout = 30 * 1000;
                try
                {
                    StartLoading(Translator.Tr("Reading Device information..."));
                    // The port's read timeout is saved, so the finally block can restore it after
                    // the download has used 30 seconds.
                    e.OpenPort(getNewPort(), 5);
                    prevport_timeout = e.port.ReadTimeout;
                    if (!e.GetStatus().Fiscalized)
                        throw new Exception(Translator.Tr("The device is not fiscalized!"));

                    serial = e.GetFiscalNumber();
                    EndLoading();

                    var sf = new SaveFileDialog();
                    if (f.ReceiptType == FormEJ.RecType.Fiscal)
                    {
                        sf.Title = Translator.Tr("EJ file name (.JE)");
                        sf.Filter = "JE | *.JE";
                        sf.FileName = serial;
                    }
                    else
                    {
                        sf.Title = Translator.Tr("EJ text file name (.txt)");
                        sf.Filter = "txt | *.txt";
                        sf.FileName = serial;
                    }
                    if (sf.ShowDialog() == DialogResult.OK)
                    {
                        StartLoading(Translator.Tr("Reading Device EJ..."), Translator.Tr("Row Number"));
                        // begin read
                        e.GSEndByte = 0x0A;
                        // The reply to command I, read up to an LF end byte, carries the printer's
                        // row width as its first ';' field once its first character is dropped. It
                        // sets Dump.SymbolsPerRow for the later display.
                        string szres = e.GSSendCommandGetString("I").Substring(1);
                        Dump.SymbolsPerRow = int.Parse(szres.Split(new char[] { ';' })[0]);

                        e.port.ReadTimeout = 30 * 1000;
                        fileName = sf.FileName;
                        e.SendCommand(true, cmd);

                        // The response read before the loop is not stored; the file starts with
                        // the next one.
                        byte[] resp = e.GetResponse();
                        // The loop also stops when any status helper clears loading.
                        while (loading)
                        {
                            resp = e.GetResponse();

                            // The line marked with '@' is not written to the file.
                            if (resp != null && resp.Length > 1 && resp[1] == '@') break; // end of file

                            ProgressForm.Step++;
                            // The first byte of each line is dropped, and the line break is
                            // written as CR LF.
                            byte[] t = new byte[resp.Length - 1];
                            Array.Copy(resp, 1, t, 0, t.Length);
                            bytez.AddRange(t);
                            bytez.Add(0x0D);
                            bytez.Add(0x0A);
                        }
                        using (FileStream fs = new FileStream(sf.FileName, FileMode.Create, FileAccess.Write))
                        {
                            fs.Write(bytez.ToArray(), 0, bytez.Count);
                            fs.Close();
                        }
                        EndLoading();
                        Success(Translator.Tr("File loaded successful."));
                    }
                    else Info(Translator.Tr("Operation canceled by user."));
                }
                catch (Exception ex)
                {
                    hasError = true;
                    string s = Translator.Tr(ex.Message.Replace(Program.NewLine, "  "));
                    Error(s);
                }
                finally
                {
                    try { e.port.ReadTimeout = prevport_timeout; } catch { }
                }
                try
                {
                    e.ClosePort();
                }
                catch
                {
                }
                // Only a download that was saved, finished without error and is non-empty gets
                // opened.
                if (!String.IsNullOrEmpty(fileName) && !hasError && bytez.Count > 0)
                {
                    LoadFile(fileName, null);
                }
            }
        }

        /// <summary>
        /// Lets the user choose a report range in FormXML and a target folder, starting from the
        /// last used folder or the program folder. It stores the folder in Settings, then
        /// downloads.
        /// </summary>
        void ReadXML()
        {
            var f = new FormXML();
            var data = f.ShowF();
            if (data == null) return;
            FolderBrowserDialog fbd = new FolderBrowserDialog();
            if (string.IsNullOrEmpty(Settings.Default.folder))
                fbd.SelectedPath = path;
            else
                fbd.SelectedPath = Settings.Default.folder;
            if (fbd.ShowDialog() != DialogResult.OK)
            {
                Info(Translator.Tr("Operation canceled by user."));
                return;
            }
            Settings.Default.folder = fbd.SelectedPath;
            StartReadXml(data);
        }

        /// <summary>
        /// Downloads Z reports as .p7b files into Settings.Default.folder: one A4203 file per
        /// report, then one A4200 file for the whole range. Each transfer is a byte count from the
        /// device, the body, then a 32-byte SHA-256 that must match the body. datesOrNumbers holds
        /// either two DateTime bounds, which the device turns into report numbers, or two int
        /// report numbers. Program.ErrorCode records the outcome as a Program.ExitCode value.
        /// </summary>
        void StartReadXml(object[] datesOrNumbers)
        {
            using (var ecr = new FP() { Country = "ro" })
            {
                string sernum = "";
                byte[] recBytez = null;
                // Receives the 32 hash bytes that follow each body.
                byte[] BSHA = new byte[32];
                string dir = Settings.Default.folder;

                int prevport_timeout = 30 * 1000;
                try
                {
                    StartLoading(Translator.Tr("Reading Device information..."));
                    try
                    {
                        ecr.OpenPort(getNewPort(), 5);
                    }
                    catch
                    {
                        // A port that cannot be opened counts as a missing device.
                        Program.ErrorCode = Program.ExitCode.DeviceMissing;
                        throw;
                    }

                    prevport_timeout = ecr.port.ReadTimeout;
                    if (!ecr.GetStatus().Fiscalized)
                    { 
                        Program.ErrorCode = Program.ExitCode.DeviceNotFiscalized;
                        throw new Exception(Translator.Tr("The device is not fiscalized!"));
                    }

                    sernum = ecr.GetFiscalNumber();
                    EndLoading();

                    // The download uses the configured timeout, which is 60 to 300 seconds when
                    // set by -timeout.
                    ecr.port.ReadTimeout = Settings.Default.timeout * 1000;
                    StartLoading(Translator.Tr("Reading Device XML..."), Translator.Tr("Report Number"));

                    string[] startArray, endArray;
                    int start, end;
                    if (datesOrNumbers[0] is DateTime)
                    {
                        try
                        {
                            // Z1 and Z2 with a ddMMyy date return arrays whose second element is
                            // the first and the last report number of the date range.
                            startArray = ecr.SendCommandGetArray("Z1;" + ((DateTime)datesOrNumbers[0]).ToString("ddMMyy"));
                            endArray = ecr.SendCommandGetArray("Z2;" + ((DateTime)datesOrNumbers[1]).ToString("ddMMyy"));
                            start = int.Parse(startArray[1]);
                            end = int.Parse(endArray[1]);
                        }
                        catch (FPException ex)
                        {
                            // Error code 258 maps to DeviceMissing, and every other device error
                            // to CommandIllegalOrCertMissing.
                            if (ex.ErrorCode == 258)
                                Program.ErrorCode = Program.ExitCode.DeviceMissing;
                            else
                                Program.ErrorCode = Program.ExitCode.CommandIllegalOrCertMissing;

                            throw;
                        }
                    }
                    else
                    {
                        start = (int)datesOrNumbers[0];
                        end = (int)datesOrNumbers[1];
                    }

                    // Step starts one below start, so the first increment shows the first report
                    // number.
                    ProgressForm.Step = start - 1;
                    for (int i = start; i <= end; i++)
                    {
                        // Cancelling stops the per-report files, but the combined download below
                        // still runs.
                        if (!loading) break;
                        ProgressForm.Step++;
                        try
                        {
                            string id = i.ToString("0000");
                            string[] info;
                            try
                            {
                                // Report numbers are sent as four digits, so 7 is sent as 0007.
                                info = ecr.SendCommandGetArray("|JY;Z;" + id);
                            }
                            catch (FPException ex)
                            {
                                if (ex.ErrorCode == 258)
                                    Program.ErrorCode = Program.ExitCode.DeviceMissing;
                                else
                                    Program.ErrorCode = Program.ExitCode.CommandIllegalOrCertMissing;

                                throw;
                            }
                            // info[2] is the total transfer size including the trailing hash. With
                            // 1056, the body is 1024 bytes and 32 hash bytes follow.
                            int totalBytes = int.Parse(info[2]);
                            recBytez = new byte[totalBytes - BSHA.Length];
                            int readTotalBytes = 0;
                            // The loop polls Available and asks each Read only for what has
                            // arrived, capped at what is still missing. It ends when the body is
                            // complete, and fails with a timeout when nothing arrives for
                            // ReadTimeout milliseconds.
                            DateTime lastRead = DateTime.Now;
                            while (readTotalBytes < recBytez.Length)
                            {
                                if (ecr.port.Available > 0)
                                {
                                    int readBytes = ecr.port.Available;
                                    if (readBytes > recBytez.Length - readTotalBytes) readBytes = recBytez.Length - readTotalBytes;
                                    readTotalBytes += ecr.port.Read(recBytez, readTotalBytes, readBytes);
                                    lastRead = DateTime.Now;
                                }
                                else if ((DateTime.Now - lastRead).TotalMilliseconds > ecr.port.ReadTimeout)
                                    throw new FPException(FPLibError.Timeout);
                                else Thread.Sleep(10);
                            }
                            // The hash bytes are read one by one after the body and compared by
                            // checkSha; a mismatch throws and ends the whole download.
                            for (int j = 0; j < BSHA.Length; j++) BSHA[j] = (byte)ecr.port.ReadByte();
                            checkSha(BSHA, Sha.ComputeHash(recBytez));
                            // The file name is A4203_, then the fiscal number, then the four-digit
                            // report number.
                            string file = "A4203_" + sernum + "_" + id + ".p7b";
                            using (FileStream fs = new FileStream(Path.Combine(dir, file), FileMode.Create, FileAccess.Write))
                            {
                                fs.Write(recBytez, 0, recBytez.Length);
                                fs.Close();
                            }
                        }
                        catch (FPException ex)
                        {
                            // Device error code 4 skips this report; a report missing at the start
                            // of the range moves the start of the combined range up by one. Every
                            // other device error aborts the whole download.
                            if (ex.ErrorCode == 4)
                            {
                                if (i == start) start++;
                            }
                            else 
                                throw;
                        }
                    }
                    // Example: a range of 5 to 5 in which report 5 answers code 4 moves start to
                    // 6, which is past end.
                    if (start > end)
                    {
                        Program.ErrorCode = Program.ExitCode.InvalidZreportRange;
                        throw new Exception(Translator.Tr("Invalid range"));
                    }

                    // The combined request uses the possibly raised start and the original end.
                    string[] info2 = ecr.SendCommandGetArray("|Jy;Z;" + start.ToString("0000") + ";" + end.ToString("0000") + ";");
                    try
                    {
                        int totalBytes2 = int.Parse(info2[2]);
                        recBytez = new byte[totalBytes2 - BSHA.Length];
                        int readTotalBytes2 = 0;
                        DateTime lastRead2 = DateTime.Now;
                        while (readTotalBytes2 < recBytez.Length)
                        {
                            if (ecr.port.Available > 0)
                            {
                                int readBytes = ecr.port.Available;
                                if (readBytes > recBytez.Length - readTotalBytes2) readBytes = recBytez.Length - readTotalBytes2;
                                readTotalBytes2 += ecr.port.Read(recBytez, readTotalBytes2, readBytes);
                                lastRead2 = DateTime.Now;
                            }
                            else if ((DateTime.Now - lastRead2).TotalMilliseconds > ecr.port.ReadTimeout)
                                throw new FPException(FPLibError.Timeout);
                            else Thread.Sleep(10);
                        }
                        for (int j = 0; j < BSHA.Length; j++) BSHA[j] = (byte)ecr.port.ReadByte();
                    }
                    catch (FPException ex)
                    {
                        if (ex.ErrorCode == 258)
                            Program.ErrorCode = Program.ExitCode.DeviceMissing;
                        else
                            Program.ErrorCode = Program.ExitCode.CommandIllegalOrCertMissing;

                        throw;
                    }
                    
                    checkSha(BSHA, Sha.ComputeHash(recBytez));
                    // The file name is A4200_, then the fiscal number, then the first and last
                    // report numbers.
                    string file2 = "A4200_" + sernum + "_" + start.ToString("0000") + "_" + end.ToString("0000") + ".p7b";
                    using (FileStream fs = new FileStream(Path.Combine(dir, file2), FileMode.Create, FileAccess.Write))
                    {
                        fs.Write(recBytez, 0, recBytez.Length);
                        fs.Close();
                    }
                    Success(Translator.Tr("XML Files loaded successful."));
                    // With ui on, Explorer opens with the combined file selected.
                    if (ui) try
                        {
                            Process.Start("explorer.exe", @"/select," + Path.Combine(dir, file2));
                        }
                        catch { }
                    // ErrorCode becomes Success only after every file has been written.
                    Program.ErrorCode = Program.ExitCode.Success;
                }
                catch (Exception ex)
                {
                    string s = Translator.Tr(ex.Message.Replace(Program.NewLine, "  "));
                    Error(s);
                }
                finally
                {
                    // The timeout is restored before the port closes, even after a failure.
                    try { ecr.port.ReadTimeout = prevport_timeout; } catch { }
                    try
                    {
                        ecr.ClosePort();
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Reads the fiscal memory. First it saves a text report, for the period from a fixed early
        /// date to the date the s command returns, as .MF. Outside user mode it also saves the raw
        /// memory image as .bin beside it. The result is then opened with LoadFile: the .MF in user
        /// mode, or the .bin with the .MF as its display text otherwise.
        /// </summary>
        void ReadFM()
        {
            using (var ecr = new FP() { Country = "ro" })
            {
                string serial = "";
                List<byte> bytez = new List<byte>();
                string fileNameFull = "";
                try
                {
                    StartLoading(Translator.Tr("Reading Device information..."));
                    ecr.OpenPort(getNewPort(), 5);

                    ecr.GSEndByte = 0x0A;
                    string szres = ecr.GSSendCommandGetString("I").Substring(1);
                    Dump.SymbolsPerRow = int.Parse(szres.Split(new char[] { ';' })[0]);

                    if (!ecr.GetStatus().Fiscalized)
                        throw new Exception(Translator.Tr("The device is not fiscalized!"));

                    serial = ecr.GetFiscalNumber();
                    EndLoading();
                    SaveFileDialog sf = new SaveFileDialog();
                    sf.Title = Translator.Tr("FM file (.MF)");
                    sf.Filter = Translator.Tr("FM file") + "|*.MF";
                    sf.FileName = serial;
                    if (sf.ShowDialog() == DialogResult.OK)
                    {

                        fileNameFull = sf.FileName;
                        Info(Translator.Tr("Reading Device's Fiscal memory..."));
                        // The first element of the s command's reply is parsed as a dd-MM-yyyy
                        // date and becomes the end of the z period.
                        DateTime first = DateTime.ParseExact(ecr.SendCommandGetArray("s")[0], "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        DateTime last = new DateTime(2000, 01, 01);
                        // The z request sends both dates as ddMMyy, followed by ';8;'.
                        ecr.SendCommand(true, "z" + last.ToString("ddMMyy") + ";" + first.ToString("ddMMyy") + ";8;");

                        StartLoading(Translator.Tr("Reading Device Fiscal memory..."));
                        ProgressForm.Step = bytez.Count;

                        loading = true;
                        while (loading)
                        {
                            // Lines are collected as in ReadEJ until one whose second byte is '@',
                            // and Step grows by each line's length.
                            var chunk = ecr.GetResponse();
                            if (chunk != null && chunk.Length > 1 && chunk[1] == '@') break; // end of file

                            ProgressForm.Step += chunk.Length;
                            byte[] t = new byte[chunk.Length - 1];
                            Array.Copy(chunk, 1, t, 0, t.Length);
                            bytez.AddRange(t);
                            bytez.Add(0x0D);
                            bytez.Add(0x0A);
                        }
                        // The .MF text is written, then the buffer is emptied, so the raw read
                        // starts from zero bytes.
                        File.WriteAllBytes(fileNameFull, bytez.ToArray());
                        bytez.Clear();

                        // The raw image is read only outside user mode.
                        if (!userMode)
                        {
                            ecr.SendCommand(true, "UF;4etene");     // receive FM length and SHA1 in ASCII

                            // readind command and answer is ascii type, response must be read in ascii
                            int read;
                            List<byte> bytez2 = new List<byte>();
                            // The answer line is collected byte by byte up to LF; its first ';'
                            // field is the image length in bytes.
                            while ((read = ecr.port.ReadByte()) != 10) { bytez2.Add((byte)read); }
                            // Each OK line tells the device to send the next raw record.
                            ecr.port.Write("OK\r\n");    // OK to read remaining records in raw bytes !!!
                            string[] res = Encoding.ASCII.GetString(bytez2.ToArray()).Split(';');
                            int FMlenght = int.Parse(res[0]);           // FM memory length
                            int FMSha1bytes = int.Parse(res[1].Trim()); // total SHA1 bytes received in raw
                            // The progress window counts bytes up to the image length.
                            StartLoading(Translator.Tr("Reading Device Fiscal memory..."), Translator.Tr("Bytes read:"), FMlenght);
                            ProgressForm.Step = bytez.Count;

                            loading = true;
                            Crc16 crc16 = new Crc16();
                            DateTime rainbow = DateTime.Now;
                            // Each raw record is a two-byte little-endian length, the record
                            // bytes, and a two-byte CRC16. The loop ends when the collected bytes
                            // reach the announced length or when loading is cleared.
                            while (loading && bytez.Count < FMlenght)
                            {
                                // read 2 bytes of lenght of one record raw
                                int b1 = ecr.port.ReadByte();
                                int b2 = ecr.port.ReadByte();
                                // The low byte comes first, so b1 = 0x10 and b2 = 0x01 give l =
                                // 272.
                                int l = (b2 << 8) + b1;

                                // Waits, up to ReadTimeout since the last accepted record, for the
                                // full record plus CRC. It polls every 50 ms and pumps window
                                // messages in the meantime.
                                while ((DateTime.Now - rainbow).TotalMilliseconds < ecr.port.ReadTimeout)
                                {
                                    if (ecr.port.Available >= l + 2)    // read FM record bytes + 2 bytes CRC16-CCITT All RAW
                                    {
                                        var d = new byte[l];
                                        int g = ecr.port.Read(d, 0, d.Length);      // read readRecord lenght of bytes
                                        int c = ecr.port.ReadByte();
                                        int e = ecr.port.ReadByte();
                                        var crc = crc16.ComputeHash(d);
                                        // The two received CRC bytes must equal the first two
                                        // bytes of the computed CRC16, in that order; a mismatch
                                        // aborts the read.
                                        if (c != crc[0] || e != crc[1])             // read 2 bytes of CRC
                                            throw new FPException((FPLibError.CRC));

                                        bytez.AddRange(d);
                                        ecr.port.Write("OK\r\n");    // OK to read remaining records in raw bytes !!!
                                        rainbow = DateTime.Now;
                                        ProgressForm.Step += g;
                                        break;
                                    }
                                    Thread.Sleep(50);
                                    Application.DoEvents();
                                }
                            }
                            // The .bin file takes the .MF path with its extension replaced.
                            string fileName2 = new FileInfo(fileNameFull).FullName.Replace(".MF", ".bin");
                            File.WriteAllBytes(fileName2, bytez.ToArray());
                        }
                        EndLoading();
                        // User mode shows the text file; otherwise the .bin is parsed and the .MF
                        // text is shown through SaveFMText.
                        if (userMode) LoadFile(fileNameFull, null);
                        else LoadFile(new FileInfo(fileNameFull).FullName.Replace(".MF", ".bin"), fileNameFull);
                    }
                    else
                        Info("Operation canceled by user.");
                }
                catch (Exception ex)
                {
                    var s = Translator.Tr(ex.Message.Replace(Program.NewLine, "  "));
                    Error(s);
                }
                try
                {
                    ecr.ClosePort();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Compares two hashes as upper-case hex strings and throws with both values when they
        /// differ.
        /// </summary>
        void checkSha(byte[] read_hash, byte[] calc_hash)
        {
            string calc = System.BitConverter.ToString(calc_hash).Replace("-", "");
            string read = System.BitConverter.ToString(read_hash).Replace("-", "");
            if (calc != read)
            {
                throw new Exception(Translator.Tr("Wrong hash on receipt") + "!\n\n" + Translator.Tr("Calculated hash") + ":\n" + calc + "\n" + Translator.Tr("Receipt hash") + ":\n" + read);
            }
        }

        /// <summary>
        /// Verifies each receipt block of a saved EJ. A block runs from the line after the last
        /// pattern line, or after the previous hash, to a pair of consecutive 32-character hex
        /// lines; together those lines must equal the SHA-256 of the block's bytes. Verified pairs
        /// are highlighted green and a mismatch pink, and the first mismatch stops the check with
        /// an error.
        /// </summary>
        void checkEJ(string fileNameFull, RichTextBox rtb)
        {
            string delim = Program.NewLine;
            try
            {
                string rep = Translator.Tr("Number of successful processed receipts: ");
                string file = fileNameFull;
                int calls = 0, verifs = 0;
                int lastpatternPos = 0, lastHashPos = 0;
                // Offsets found in the decoded text t are used directly as offsets into bytez.
                // This relies on the encoding turning each byte into one character, as a
                // single-byte code page such as Windows-1250 does.
                var bytez = File.ReadAllBytes(file);
                string t = Program.Windows1250Encoding.GetString(bytez);
                var orig = rtb.Text;
                // Lines are split on Program.NewLine exactly, and delim.Length is added when a
                // block start is placed after a pattern line.
                var s = t.Split(new string[] { delim }, StringSplitOptions.None);
                // calls counts the receipt blocks opened, starting with the first one.
                calls++;

                for (int i = 0; i < s.Length - 1; i++)
                {
                    string test1 = s[i].Trim(SP);
                    string test2 = s[i + 1].Trim(SP);

                    // A pattern line moves the block start to just after that line and its line
                    // break.
                    if (patterns.Any(p => test1.ToLower().StartsWith(p.ToLower())))
                    {
                        var idx = s[i];
                        System.Console.WriteLine("pattern");
                        System.Console.WriteLine(idx);
                        lastpatternPos = t.IndexOf(idx) + idx.Length + delim.Length;
                    }

                    // Two neighbouring lines of exactly 32 hex digits each, after trimming spaces,
                    // make up a hash.
                    if (test1.Length == 32 && test2.Length == 32 &&
                        OnlyHexInString(test1) && OnlyHexInString(test2))
                    {
                        verifs++;

                        // Sha is in two strings: s[i] and s[i+1]
                        var idx = s[i] + delim + s[i + 1];
                        lastHashPos = t.IndexOf(idx);
                        string sh2 = (test1 + test2);

                        // count from last patern string pos to first string of hash s[i]
                        var hash = System.BitConverter.ToString(Sha.ComputeHash(bytez, lastpatternPos, lastHashPos - lastpatternPos)).Replace("-", "");

                        // BitConverter yields upper-case hex, so the hash in the file must be
                        // upper case to match.
                        if (sh2 != hash)
                        {
                            //marking pink
                            rtb.SelectionStart = orig.IndexOf(s[i]);
                            rtb.SelectionLength = idx.Length;
                            rtb.SelectionBackColor = Color.Pink;
                            rtb.SelectionLength = 0;

                            throw new Exception(Translator.Tr("Wrong hash on receipt ") + calls + "!\n\n" + Translator.Tr("Calculated hash") + ":\n" + hash + "\n" + Translator.Tr("Receipt hash") + ":\n" + sh2);
                        }
                        else
                        {
                            // Marking Green
                            rtb.SelectionStart = orig.IndexOf(s[i]);
                            rtb.SelectionLength = idx.Length;
                            rtb.SelectionBackColor = Color.LightGreen;
                            rtb.SelectionLength = 0;

                            // Another block is counted only when a non-empty line follows the hash
                            // pair.
                            if (i + 2 < s.Length && s[i + 2].Length > 0)
                            {
                                lastpatternPos = t.IndexOf(idx) + idx.Length + 2; // skip the line break after the hash
                                calls++;
                                ProgressForm.Step++;
                                Application.DoEvents();
                            }
                        }
                    }

                    // A cleared loading flag, for example after cancelling, ends the check and
                    // reports how many blocks were verified so far.
                    if (!loading)
                    {
                        Info(Translator.Tr("Operation canceled by user.") + delim + rep + verifs + ".");
                        return;
                    }

                }
                // calls may equal verifs or exceed it by one, when text follows the last hash.
                // Example: three hashes with text after the last give calls 4 and verifs 3, which
                // passes. No hashes give calls 1 and verifs 0, which passes this test and fails
                // the next.
                if (calls != verifs && calls - 1 != verifs)
                    throw new Exception(Translator.Tr("Invalid content of EJ!"));
                else if (verifs == 0)
                    throw new Exception(Translator.Tr("No hash found in file content!"));

                Success(Translator.Tr("Successful check.") + "\n" + rep + verifs + ".");
            }
            catch (Exception ex)
            {
                Error(ex.Message);
            }
        }

        /// <summary>
        /// True only when the whole string consists of one or more hex digits, in either case.
        /// </summary>
        bool OnlyHexInString(string test)
        {
            return Regex.IsMatch(test, @"\A\b[0-9a-fA-F]+\b\Z");
        }

        /// <summary>
        /// Only the first dropped file is loaded.
        /// </summary>
        private void FormMain_DragDrop(object sender, DragEventArgs e)
        {
            string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
            LoadFile(files[0], null);
        }

        /// <summary>
        /// File drops are accepted as copies; any other data leaves the effect as it was.
        /// </summary>
        private void FormMain_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop)) e.Effect = DragDropEffects.Copy;
        }

        /// <summary>
        /// Switches between user and service mode. The mode-only pages, the structure view and the
        /// non-fiscal EJ page, are inserted or removed only when the mode actually changes. The
        /// mode text, Read XML visibility and connection controls are refreshed on every call.
        /// </summary>
        void SwitchMode(bool mode)
        {
            if (mode)
            {
                btnMode.Text = Translator.Tr("User mode");
                if (mode != userMode)
                {
                    tab.TabPages.Remove(this.tp1);
                    tab.TabPages.Remove(tpEJ_NF);
                }

            }
            else
            {
                btnMode.Text = Translator.Tr("Service mode");
                if (mode != userMode)
                {
                    // The structure view goes first and the non-fiscal EJ page last, and each is
                    // translated as it is shown.
                    tab.TabPages.Insert(0, tp1);
                    tp1.TranslateChildren();
                    tab.TabPages.Insert(tab.TabCount, tpEJ_NF);
                    tpEJ_NF.TranslateChildren();

                }
            }
            userMode = mode;
            butReadXML.Visible = !userMode;
            initCommControls();
        }

        /// <summary>
        /// Shows either the serial controls (port, baud, Search) or the TCP controls (IP, port,
        /// password), following Settings.Default.isWorkingOnSerial, and names the choice on the
        /// drop-down.
        /// </summary>
        void initCommControls()
        {
            lblPort.Visible = Settings.Default.isWorkingOnSerial;
            lblBaud.Visible = Settings.Default.isWorkingOnSerial;
            cbBaud.Visible = Settings.Default.isWorkingOnSerial;
            cbPort.Visible = Settings.Default.isWorkingOnSerial;
            butFindFU.Visible = Settings.Default.isWorkingOnSerial;


            lblIp.Visible = !Settings.Default.isWorkingOnSerial;
            lblTcpPort.Visible = !Settings.Default.isWorkingOnSerial;
            lblZfpPass.Visible = !Settings.Default.isWorkingOnSerial;
            tbIp.Visible = !Settings.Default.isWorkingOnSerial;
            tbTcpPort.Visible = !Settings.Default.isWorkingOnSerial;
            tbZfpPass.Visible = !Settings.Default.isWorkingOnSerial;
            if (Settings.Default.isWorkingOnSerial)
                cbCommType.Text = Translator.Tr("Serial");
            else
                cbCommType.Text = Translator.Tr("TCP");

        }

        private void userModeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SwitchMode(true);
        }

        private void serivceModeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SwitchMode(false);
        }

        private void tab_SelectedIndexChanged(object sender, EventArgs e)
        {
            ClearInfo();
        }

        /// <summary>
        /// Any item other than Serial selects TCP, and the choice is stored in Settings for the
        /// session.
        /// </summary>
        private void cbCommType_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (e.ClickedItem == this.serialPortToolStripMenuItem)
                Settings.Default.isWorkingOnSerial = true;
            else
                Settings.Default.isWorkingOnSerial = false;
            initCommControls();
        }

        private void butOpenFile_Click(object sender, EventArgs e)
        {
            OpenFile();
        }

        private void butSave_Click(object sender, EventArgs e)
        {
            Save();
        }

        private void butReadEJ_Click(object sender, EventArgs e)
        {
            ReadEJ();
        }

        private void butReadXML_Click(object sender, EventArgs e)
        {
            ReadXML();
        }

        private void butReadFM_Click(object sender, EventArgs e)
        {
            ReadFM();
        }

        private void butFindFU_Click(object sender, EventArgs e)
        {
            FindFU();
        }

        private void tsInfo_Click(object sender, EventArgs e)
        {
            ClearInfo();
        }

        /// <summary>
        /// Fits the top panel to the toolbar's height. In silent mode the download already ran in
        /// the constructor, so the application exits. Otherwise BeginInvoke queues the language
        /// dialog, so it opens only after Load has finished.
        /// </summary>
        private void FormMain_Load(object sender, EventArgs e)
        {
            split.Orientation = Orientation.Horizontal;
            split.SplitterDistance = ts.Height;
            ts.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
            tab.Appearance = TabAppearance.Normal;

           
            if (silentMode) Application.Exit();
            else this.BeginInvoke(new MethodInvoker(() => { new FormLanguage().ShowDialog(); if (Settings.Default.Translate) this.TranslateChildren(); }));
        }

        /// <summary>
        /// Stores the connection fields and saves Settings; any error is ignored so that closing
        /// goes on.
        /// </summary>
        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Translate is kept in a local because it is stored as false below, while its value
            // for this session still decides whether untranslated strings are written.
            bool translate = Settings.Default.Translate;
            try
            {
                Settings.Default.port = cbPort.Text;
                Settings.Default.baudIdx = cbBaud.SelectedIndex;
                Settings.Default.ip = tbIp.Text;
                Settings.Default.tcpport = tbTcpPort.Text;
                Settings.Default.zfppass = tbZfpPass.Text;
                Settings.Default.Translate = false;
                Settings.Default.Save();
            }
            catch { }

            try
            {
                // Translator writes its to_translate.txt file in the Windows-1250 encoding, and
                // only when translation was on for this session.
                if (translate) Translator.SaveToTranslate("to_translate.txt", Program.Windows1250Encoding);
            }
            catch { }
        }
    }

}
