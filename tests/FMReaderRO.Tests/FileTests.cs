/*
 * Feeds files to FormMain through its drag-and-drop handler and checks the status text, the text
 * tabs and the parsed grid. Binary images are assembled here byte by byte: 16 lead bytes, then a
 * header record and Z records, sometimes with filler between them. Journals get a SHA-256 line
 * pair after each receipt. Dump.SymbolsPerRow is static and loading can change it, so tests set it
 * first and restore it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Threading;
using System.Windows.Forms;
using FMReaderRO.Properties;
using Xunit;

namespace FMReaderRO.Tests
{
    public class FileTests
    {
        /// <summary>
        /// Day, month, two-digit year, hour, minute, second; the grid reads these bytes as
        /// 15.03.2024 10:30:00.
        /// </summary>
        static readonly byte[] Date = { 15, 3, 24, 10, 30, 0 };

        static void Drop(string name, byte[] content, Action<FormMain> check)
        {
            // Each drop gets its own temporary folder. The drops below show that the extension
            // decides the handling: the same altered journal fails as .JE and loads as .txt.
            Settings.Default.Translate = false;
            var path = Path.Combine(Ui.TempDir(), name);
            File.WriteAllBytes(path, content);
            Ui.Run(() =>
            {
                var f = new FormMain(new string[0]);
                // Calls the private drop handler with a file-drop list holding only this path.
                Ui.Call(f, "FormMain_DragDrop", f, new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { path }), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
                // Loading runs while a progress window is up. Joining progressThread waits for it
                // to end before the check runs, and fails after 10 s.
                Assert.True(Ui.Get<Thread>(f, "progressThread").Join(10000), "The progress window did not close.");
                check(f);
            });
        }

        /// <summary>
        /// Encodes with the program's own encoding, so Â is written in the form the program reads
        /// back.
        /// </summary>
        static byte[] Text(string s) { return Program.Windows1250Encoding.GetBytes(s); }

        static RichTextBox Box(FormMain f, string page) { return (RichTextBox)Ui.Get<TabPage>(f, page).Controls[0]; }

        static List<DumpItem> Grid(FormMain f)
        {
            // The grid's BindingSource wraps the List<DumpItem> that the form filled.
            return (List<DumpItem>)((BindingSource)((DataGridView)Ui.Get<TabPage>(f, "tp1").Controls[0]).DataSource).DataSource;
        }

        static object[] Values(FormMain f, string item)
        {
            return Grid(f).Where(i => i.ItemName == item).Select(i => i.ConvertedValue).ToArray();
        }

        static string Block(string body)
        {
            // Uppercase hex of the body's SHA-256 is 64 digits. It is written as one line of the
            // first 32 and one line of the last 32.
            var h = BitConverter.ToString(SHA256.Create().ComputeHash(Text(body))).Replace("-", "");
            return body + h.Substring(0, 32) + "\r\n" + h.Substring(32) + "\r\n";
        }

        /// <summary>
        /// A lead line and two receipts. Changing 7.50 alters only the second body, so only receipt
        /// 2's hash fails.
        /// </summary>
        static readonly string Journal = "JE Z RAP NR. 0001\r\n" + Block("BON FISCAL 1\r\nPÂINE 2.50\r\n") + Block("BON FISCAL 2\r\nTOTAL 7.50\r\n");

        static byte[] Header(int width)
        {
            // An id byte, the date, then three lines of width characters: 1+6+144 = 151 bytes for
            // width 48, and 112 for width 35.
            var r = new byte[1 + 6 + 3 * width];
            r[0] = 0x03;
            Date.CopyTo(r, 1);
            for (int i = 0; i < 3; i++) Text(("SHOP LINE " + (i + 1)).PadRight(width)).CopyTo(r, 7 + i * width);
            return r;
        }

        static byte[] Z(int number, byte decimalPoint, uint turnoverA)
        {
            // A 104-byte Z record: id 4, the number as two little-endian bytes at 1, the decimal
            // byte at 5, the date at 6, and turnover A as four bytes at 12 in machine byte order.
            var r = new byte[104];
            r[0] = 0x04; r[1] = (byte)number; r[2] = (byte)(number >> 8); r[5] = decimalPoint;
            Date.CopyTo(r, 6);
            BitConverter.GetBytes(turnoverA).CopyTo(r, 12);
            r[68] = 7;
            return r;
        }

        /// <summary>
        /// 16 zero bytes precede the records, so addresses and error positions start at 16.
        /// </summary>
        static byte[] Image(params byte[][] records) { return new byte[16].Concat(records.SelectMany(r => r)).ToArray(); }

        [Fact]
        public void JournalPassesItsHashCheckAndOneChangedByteFailsIt()
        {
            Drop("ej.JE", Text(Journal), f =>
            {
                Assert.Equal("Successful check. Number of successful processed receipts: 2.", Ui.Status(f));
                Assert.Contains("PÂINE 2.50", Box(f, "tpEJ_F").Lines);
            });
            Drop("bad.JE", Text(Journal.Replace("7.50", "7.60")), f => Assert.StartsWith("Wrong hash on receipt 2!", Ui.Status(f)));
        }

        [Fact]
        public void TextFileIsShownWithoutHashCheck()
        {
            // The same altered journal as bad.JE, but as .txt it is shown in tpEJ_NF with no hash
            // check.
            Drop("notes.txt", Text(Journal.Replace("7.50", "7.60")), f =>
            {
                Assert.Equal("Text file loaded successful.", Ui.Status(f));
                Assert.Contains("TOTAL 7.60", Box(f, "tpEJ_NF").Lines);
            });
        }

        [Fact]
        public void ImageRecordsAreParsedIntoTheGridSkippingFiller()
        {
            Dump.SymbolsPerRow = 48;
            // Five 0xFF bytes between the header and the first Z must be skipped rather than read
            // as a record.
            var filler = Enumerable.Repeat((byte)0xFF, 5).ToArray();
            Drop("fm.bin", Image(Header(48), filler, Z(1, 0, 12345), Z(2, 85, 12345)), f =>
            {
                Assert.Equal("File loaded successful.", Ui.Status(f));
                Assert.Equal(new object[] { "SHOP LINE 2".PadRight(48) }, Values(f, "Header 2"));
                Assert.Equal(new object[] { 1UL, 2UL }, Values(f, "Z-report or event Number"));
                // Decimal byte 0 reads turnover 12345 as 123.45, and byte 85 reads it as 12345.0.
                Assert.Equal(new object[] { 123.45, 12345.0 }, Values(f, "Daily turnover VAT group A"));
                // One date from the header and one from each Z record.
                Assert.Equal(Enumerable.Repeat((object)new DateTime(2024, 3, 15, 10, 30, 0), 3), Values(f, "Date"));
                // The first Z starts after 16 lead bytes, the 151-byte header and 5 filler bytes:
                // 172.
                Assert.Equal(16 + 151 + 5, Grid(f).First(i => i.StructureName == "Z report").Address);
            });
        }

        [Fact]
        public void ImageWithNarrowHeaderLinesLoadsOnTheRetryWithTheOtherWidth()
        {
            Dump.SymbolsPerRow = 48;
            try
            {
                // The header lines are 35 wide while SymbolsPerRow says 48. The load still
                // succeeds and leaves SymbolsPerRow at 35, which finally puts back.
                Drop("narrow.bin", Image(Header(35), Z(3, 0, 250)), f =>
                {
                    Assert.Equal("File loaded successful.", Ui.Status(f));
                    Assert.Equal(new object[] { "SHOP LINE 3".PadRight(35) }, Values(f, "Header 3"));
                    Assert.Equal(new object[] { 3UL }, Values(f, "Z-report or event Number"));
                });
                Assert.Equal(35, Dump.SymbolsPerRow);
            }
            finally { Dump.SymbolsPerRow = 48; }
        }

        [Fact]
        public void BrokenImagesReportTheFaultAndKeepWhatWasRead()
        {
            Dump.SymbolsPerRow = 48;
            // Only 50 of the Z record's 104 bytes are present. The header read before the cut
            // stays in the grid, and SymbolsPerRow is not changed.
            Drop("cut.bin", Image(Header(48), Z(1, 0, 100).Take(50).ToArray()), f =>
            {
                Assert.Equal("Error while loading file cut.bin!  File is not complete!", Ui.Status(f));
                Assert.Equal(new object[] { "SHOP LINE 1".PadRight(48) }, Values(f, "Header 1"));
            });
            Assert.Equal(48, Dump.SymbolsPerRow);
            // 0x0F at offset 16 is not a record id the loader accepts, so loading stops at that
            // position.
            Drop("odd.bin", Image(new byte[] { 0x0F }, Z(1, 0, 100)), f =>
                Assert.Equal("Error while loading file odd.bin!  Invalid identificator code on possition 16: 0x0F", Ui.Status(f)));
        }

        [Fact]
        public void FiscalMemoryTextGetsTheLogoAndRegistrationNumberAsLastLine()
        {
            Dump.SymbolsPerRow = 48;
            // The Nr.Inreg. line becomes the last line: only the number, with 17 spaces on each
            // side and at most one character before it where the logo goes.
            Drop("fm.MF", Text("RAPORT MF\r\nZ 0001 TOTAL 10.00\r\nNr.Inreg. 1234567890\r\n"), f =>
            {
                Assert.Equal("File loaded successful.", Ui.Status(f));
                var box = Box(f, "tp2");
                var lines = box.Text.TrimEnd('\n', '\r').Split('\n');
                Assert.Equal(new[] { "RAPORT MF", "Z 0001 TOTAL 10.00" }, lines.Take(2));
                // The logo itself is not checked: Mono's RichTextBox ignores a DataFormats.Bitmap paste.
                Assert.Matches("^ {17}.? 1234567890 {17}$", lines[2]);
                Assert.Equal(3, lines.Length);
            });
        }
    }
}
