/*
 * Both buttons share one click handler, which stores the choice in Settings.Default.Translate and
 * closes the dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using FMReaderRO.Properties;

namespace FMReaderRO
{
    /// <summary>
    /// Asks for the interface language at start. Romanian turns Settings.Default.Translate on,
    /// English turns it off; closing the dialog otherwise keeps the current setting.
    /// </summary>
    public class FormLanguage : Form
    {
        private Button butEnglish;
        private Button butRomanian;

        public FormLanguage()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.butEnglish = new Button();
            this.butRomanian = new Button();
            this.SuspendLayout();
            // 
            // butEnglish
            // 
            this.butEnglish.Location = new Point(12, 12);
            this.butEnglish.Name = "butEnglish";
            this.butEnglish.Size = new Size(120, 30);
            this.butEnglish.TabIndex = 0;
            this.butEnglish.Text = "English";
            this.butEnglish.Click += new EventHandler(this.but_Click);
            // 
            // butRomanian
            // 
            this.butRomanian.Location = new Point(142, 12);
            this.butRomanian.Name = "butRomanian";
            this.butRomanian.Size = new Size(120, 30);
            this.butRomanian.TabIndex = 1;
            this.butRomanian.Text = "Romana";
            this.butRomanian.Click += new EventHandler(this.but_Click);
            // 
            // FormLanguage
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(274, 54);
            this.Controls.Add(this.butEnglish);
            this.Controls.Add(this.butRomanian);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormLanguage";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Language";
            this.ResumeLayout(false);
        }

        private void but_Click(object sender, EventArgs e)
        {
            // Only butRomanian turns translation on, so any other sender, butEnglish here, turns
            // it off.
            Settings.Default.Translate = sender == butRomanian;
            Close();
        }
    }
}
