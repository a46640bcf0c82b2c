/*
 * Modal dialog that builds a request for reading XML archives, either by calendar month or by a
 * range of Z report numbers. The constructor fills year and month from today, selects the month
 * option and runs init, so only the chosen option's inputs are enabled. Both radio buttons call
 * init again when they change. ShowF blocks in ShowDialog and then returns res, which only the
 * Read button sets, so closing the window any other way gives null.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using FMReaderRO.Properties;

namespace FMReaderRO
{
    /// <summary>
    /// Asks which XML archives to read: a month, or a range of Z report numbers.
    /// </summary>
    public class FormXML : Form
    {
        private RadioButton rbMonth;
        private Label lblYear;
        private NumericUpDown nudYear;
        private Label lblMonth;
        private NumericUpDown nudMonth;
        private RadioButton rbZ;
        private Label lblFrom;
        private NumericUpDown nudZfrom;
        private Label lblTo;
        private NumericUpDown nudZto;
        private Button butRead;
        private object[] res = null;

        public FormXML()
        {
            InitializeComponent();
            // NumericUpDown throws ArgumentOutOfRangeException for a value outside its limits, so
            // this needs the current year to lie within 2000 to 2099.
            nudYear.Value = DateTime.Now.Year;
            nudMonth.Value = DateTime.Now.Month;
            rbMonth.Checked = true;
            init();
        }

        private void InitializeComponent()
        {
            this.rbMonth = new RadioButton();
            this.lblYear = new Label();
            this.nudYear = new NumericUpDown();
            this.lblMonth = new Label();
            this.nudMonth = new NumericUpDown();
            this.rbZ = new RadioButton();
            this.lblFrom = new Label();
            this.nudZfrom = new NumericUpDown();
            this.lblTo = new Label();
            this.nudZto = new NumericUpDown();
            this.butRead = new Button();
            this.SuspendLayout();
            // 
            // rbMonth
            // 
            this.rbMonth.AutoSize = true;
            this.rbMonth.Location = new Point(12, 12);
            this.rbMonth.Name = "rbMonth";
            this.rbMonth.Text = "For Month";
            this.rbMonth.CheckedChanged += new EventHandler(this.rb_CheckedChanged);
            // 
            // lblYear, nudYear, lblMonth, nudMonth
            // 
            this.lblYear.Location = new Point(30, 40);
            this.lblYear.Size = new Size(60, 20);
            this.lblYear.Text = "Year";
            this.nudYear.Location = new Point(90, 38);
            this.nudYear.Maximum = 2099;
            this.nudYear.Minimum = 2000;
            this.nudYear.Name = "nudYear";
            this.nudYear.Size = new Size(70, 20);
            this.lblMonth.Location = new Point(170, 40);
            this.lblMonth.Size = new Size(60, 20);
            this.lblMonth.Text = "Month";
            this.nudMonth.Location = new Point(230, 38);
            this.nudMonth.Maximum = 12;
            this.nudMonth.Minimum = 1;
            this.nudMonth.Name = "nudMonth";
            this.nudMonth.Size = new Size(50, 20);
            // 
            // rbZ
            // 
            this.rbZ.AutoSize = true;
            this.rbZ.Location = new Point(12, 72);
            this.rbZ.Name = "rbZ";
            this.rbZ.Text = "By Z number";
            this.rbZ.CheckedChanged += new EventHandler(this.rb_CheckedChanged);
            // 
            // lblFrom, nudZfrom, lblTo, nudZto
            // 
            this.lblFrom.Location = new Point(30, 100);
            this.lblFrom.Size = new Size(60, 20);
            this.lblFrom.Text = "From";
            this.nudZfrom.Location = new Point(90, 98);
            this.nudZfrom.Maximum = 9999;
            this.nudZfrom.Minimum = 1;
            this.nudZfrom.Name = "nudZfrom";
            this.nudZfrom.Size = new Size(70, 20);
            this.lblTo.Location = new Point(170, 100);
            this.lblTo.Size = new Size(60, 20);
            this.lblTo.Text = "To";
            this.nudZto.Location = new Point(230, 98);
            this.nudZto.Maximum = 9999;
            this.nudZto.Minimum = 1;
            this.nudZto.Name = "nudZto";
            this.nudZto.Size = new Size(70, 20);
            // 
            // butRead
            // 
            this.butRead.Location = new Point(200, 132);
            this.butRead.Name = "butRead";
            this.butRead.Size = new Size(100, 28);
            this.butRead.Text = "Read XML";
            this.butRead.Click += new EventHandler(this.butRead_Click);
            // 
            // FormXML
            // 
            this.AcceptButton = this.butRead;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(312, 172);
            this.Controls.AddRange(new Control[] { this.rbMonth, this.lblYear, this.nudYear, this.lblMonth, this.nudMonth,
                this.rbZ, this.lblFrom, this.nudZfrom, this.lblTo, this.nudZto, this.butRead });
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormXML";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Read XML";
            this.Load += new EventHandler(this.FormXML_Load);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Returns two DateTimes for a month or two ints for Z numbers, or null when the dialog
        /// closes without Read.
        /// </summary>
        public object[] ShowF()
        {
            ShowDialog();
            return res;
        }

        private void init()
        {
            // Each pair of inputs follows its own radio button, so only the selected option's
            // inputs accept edits.
            nudYear.Enabled = nudMonth.Enabled = rbMonth.Checked;
            nudZfrom.Enabled = nudZto.Enabled = rbZ.Checked;
        }

        private void rb_CheckedChanged(object sender, EventArgs e)
        {
            init();
        }

        /// <summary>
        /// A month runs from its first day at 00:00:00 to one second before the next month, as the
        /// -month option computes it.
        /// </summary>
        private void butRead_Click(object sender, EventArgs e)
        {
            if (rbMonth.Checked)
            {
                var from = new DateTime((int)nudYear.Value, (int)nudMonth.Value, 1, 0, 0, 0);
                // AddMonths moves to the first day of the next month, and one second back gives
                // its last second, so month 12 ends at 23:59:59 on the 31st, even though the next
                // month falls in the following year.
                res = new object[] { from, from.AddMonths(1).AddSeconds(-1) };
            }
            else
                res = new object[] { (int)nudZfrom.Value, (int)nudZto.Value };
            Close();
        }

        private void FormXML_Load(object sender, EventArgs e)
        {
            // Tr returns the title unchanged when the table has no entry for it, and records it
            // for SaveToTranslate.
            if (Settings.Default.Translate)
            {
                this.TranslateChildren();
                Text = Translator.Tr(Text);
            }
        }
    }
}
