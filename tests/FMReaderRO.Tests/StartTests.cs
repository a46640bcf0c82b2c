/*
 * Starts the whole program through its entry point, answers the language dialog, and inspects or
 * changes the main form. The tests check that Romanian translates the captions and that connection
 * settings survive closing and a reload.
 */
using System.Linq;
using System.Windows.Forms;
using FMReaderRO.Properties;
using Xunit;

namespace FMReaderRO.Tests
{
    public class StartTests
    {
        static ToolStripItem Item(FormMain f, string name)
        {
            return Ui.Get<ToolStrip>(f, "ts").Items[name];
        }

        [Fact]
        public void ChoosingRomanianTranslatesTheCaptions()
        {
            string title = null, comm = null, read = null;
            // The steps run on the UI thread in order, language dialog first. Captions are copied
            // out inside the step and asserted after Run returns.
            Ui.Run(() => Ui.Main(),
                Ui.On<FormLanguage>(l => Ui.Click(l, "butRomanian")),
                Ui.On<FormMain>(f =>
                {
                    title = f.Text; comm = Item(f, "lblCommType").Text; read = Item(f, "butReadXML").Text;
                    f.Close();
                }));
            Assert.Equal("Cititor XML RO", title);
            Assert.Equal("Comunicare", comm);
            Assert.Equal("Citesc XML", read);
        }

        [Fact]
        public void ClosingSavesTheConnectionSettingsForTheNextStart()
        {
            Ui.Run(() => Ui.Main(),
                Ui.On<FormLanguage>(l => Ui.Click(l, "butEnglish")),
                Ui.On<FormMain>(f =>
                {
                    // Index 1 of cbBaud shows as 19200 after the restart.
                    Item(f, "tbIp").Text = "127.0.0.9";
                    Item(f, "tbTcpPort").Text = "4999";
                    Item(f, "tbZfpPass").Text = "654321";
                    ((ToolStripComboBox)Item(f, "cbBaud")).SelectedIndex = 1;
                    f.Close();
                }));
            // What is only in memory is lost; what was saved comes back.
            Settings.Default.ip = Settings.Default.tcpport = Settings.Default.zfppass = "";
            // Reload brings back the persisted values and replaces the blanks just written in
            // memory.
            Settings.Default.Reload();
            Ui.Run(() =>
            {
                var f = new FormMain(new string[0]);
                Assert.Equal("127.0.0.9", Item(f, "tbIp").Text);
                Assert.Equal("4999", Item(f, "tbTcpPort").Text);
                Assert.Equal("654321", Item(f, "tbZfpPass").Text);
                Assert.Equal("19200", Item(f, "cbBaud").Text);
            });
        }
    }
}
