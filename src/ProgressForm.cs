/*
 * A small modal wait dialog whose progress is driven from outside through the static Step counter
 * and the FormMain.loading flag. ShowF sets the labels and an optional maximum, then blocks in
 * ShowDialog. On Load a background thread polls every 50 ms, copies Step into the bar and next to
 * the second label, and closes the form once FormMain.loading is false. Closing the form resets
 * both shared values, so the next use starts from zero.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using FMReaderRO.Properties;

namespace FMReaderRO
{
    public class ProgressForm : Form
    {
        private IContainer components = null;
        private Label label;
        private ProgressBar pb;
        private Label label2;

        /// <summary>
        /// -1 means no known maximum and selects the marquee style. Only a later ShowF with a
        /// non-negative maximum overwrites it, so the value carries over between calls on the same
        /// instance.
        /// </summary>
        private int Max = -1;
        private string Msg { get; set; }
        private string Msg2 { get; set; }

        public ProgressForm()
        {
            // The polling thread writes to controls directly, which this setting permits.
            CheckForIllegalCrossThreadCalls = false;
            Load += ProgressForm_Load;
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label = new Label();
            this.pb = new ProgressBar();
            this.label2 = new Label();
            this.SuspendLayout();
            // 
            // label
            // 
            this.label.AutoSize = true;
            this.label.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.label.Location = new Point(12, 15);
            this.label.Name = "label";
            this.label.Size = new Size(45, 16);
            this.label.TabIndex = 2;
            this.label.Text = "label1";
            // 
            // pb
            // 
            this.pb.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right)));
            this.pb.Location = new Point(12, 44);
            this.pb.MarqueeAnimationSpeed = 1000;
            this.pb.Maximum = 1000;
            this.pb.Name = "pb";
            this.pb.Size = new Size(420, 23);
            this.pb.Step = 1;
            this.pb.Style = ProgressBarStyle.Marquee;
            this.pb.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.label2.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.label2.Location = new Point(150, 15);
            this.label2.Name = "label2";
            this.label2.Size = new Size(282, 16);
            this.label2.TabIndex = 4;
            this.label2.Text = "label2";
            this.label2.TextAlign = ContentAlignment.TopRight;
            // 
            // ProgressForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(444, 79);
            this.Controls.Add(this.pb);
            this.Controls.Add(this.label);
            this.Controls.Add(this.label2);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProgressForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Please wait...";
            this.FormClosing += new FormClosingEventHandler(this.ProgressForm_FormClosing);
            this.Validated += new EventHandler(this.ProgressForm_Validated);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public void ShowF(string text)
        {
            ShowF(text, "", -1);
        }

        public void ShowF(string text, string text2)
        {
            ShowF(text, text2, -1);
        }

        /// <summary>
        /// FormMain.loading must already be true before this is called; otherwise the polling
        /// thread closes the dialog on its first pass.
        /// </summary>
        public void ShowF(string text, string text2, int maximum)
        {
            if (maximum > -1)
            {
                Max = maximum;
                pb.Maximum = maximum;
            }
            Msg = text;
            Msg2 = text2;
            label.Text = Msg;
            label2.Text = Msg2;
            ShowDialog();
        }
        private void ProgressForm_Load(object sender, EventArgs e)
        {
            if (Settings.Default.Translate)
            {
                this.TranslateChildren();
                this.Text = Translator.Tr(this.Text);
            }
            Thread th = new Thread(() =>
            {
                if (Max == -1)
                {
                    pb.Maximum = 1000;
                    pb.Style = ProgressBarStyle.Marquee;
                }
                else
                {
                    pb.Maximum = Max;
                    pb.Style = ProgressBarStyle.Blocks;
                }
                pb.Value = 1; Thread.Sleep(50);
                while (true)
                {
                    Refresh();
                    if (!FormMain.loading) break;
                    // In marquee mode Step wraps to 0 once it reaches 1000, the bar's maximum. In
                    // blocks mode Step must stay within 0 to Max, because ProgressBar.Value
                    // rejects values outside its range.
                    pb.Value = Max == -1 && ProgressForm.Step >= 1000 ? 0 : ProgressForm.Step;
                    if (!string.IsNullOrEmpty(Msg2)) label2.Text = Msg2 + " " + ProgressForm.Step;
                    Thread.Sleep(50);
                }
                Close();
            });
            th.Start();
        }
        #region opsik
        /// <summary>
        /// Shared progress counter written by the work being tracked. It is volatile so the polling
        /// thread sees each new value.
        /// </summary>
        public static volatile int Step;
        private void ProgressForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Clearing loading here also stops the polling thread when the user closes the dialog.
            FormMain.loading = false;
            Step = 0;
        }

        private void ProgressForm_Validated(object sender, EventArgs e)
        {
            this.Invalidate();
        }
        #endregion
    }
}
