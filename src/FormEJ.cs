/*
 * Dialog that builds a command string for reading an electronic journal; ShowF shows it modally
 * and returns the string. One pair of radio buttons picks the receipt scope, which sets the
 * command prefix. Another set picks the range mode: date, Z report, receipt number or full
 * content. init stores that mode in n and enables the matching inputs. Checkbox handlers add or
 * subtract bit values in b0 and b1, which butRead_Click appends as characters when the fiscal
 * scope is not selected.
 */
#region

using System;
using System.Windows.Forms;

#endregion

namespace FMReaderRO
{
    public partial class FormEJ : Form
    {
        /// <summary>
        /// Both masks start at 0x40. Checked options add fiscal receipts 1 and invoices 2 to b0,
        /// and duplicates 1, daily Z 2 and non-fiscal 8 to b1. For example, invoices plus
        /// duplicates give b0 0x42 ('B') and b1 0x41 ('A').
        /// </summary>
        private byte b0 = 0x40;
        private byte b1 = 0x40;
        /// <summary>
        /// Range mode set by init. It stays 0 until a range radio button fires, and in that case
        /// butRead_Click leaves res unchanged.
        /// </summary>
        private int n;
        /// <summary>
        /// Stays empty unless Read is pressed, so ShowF returns "" when the dialog is closed any
        /// other way.
        /// </summary>
        private string res = "";
        private string cmd = "|J0";

        public FormEJ()
        {
            InitializeComponent();
            // Handlers are already wired, so these assignments fire CheckedChanged and run init(4)
            // and initRecType before the form is shown.
            rbAll.Checked = true;
            rbFiscal.Checked = true;
            ReceiptType = RecType.Fiscal;
            FromDate = null;
            ToDate = null;
            FromZ = null;
            ToZ = null;
        }

        public RecType ReceiptType { get; private set; }

        public int? FromZ { get; private set; }

        public int? ToZ { get; private set; }

        public DateTime? FromDate { get; private set; }
        public DateTime? ToDate { get; private set; }

        private void initRecType()
        {
            // Both scope radio buttons call this on each toggle. Re-running it gives the same
            // result, and the type checkboxes are enabled only while rbByOptions is checked.
            if (rbFiscal.Checked)
            {
                ReceiptType = RecType.Fiscal;
                cmd = "|J0";
            }
            else
            {
                ReceiptType = RecType.Other;
                cmd = @"|j0;X;";
            }
            chDailyZ.Enabled = rbByOptions.Checked;
            chFiscalReceipts.Enabled = rbByOptions.Checked;
            chInvoice.Enabled = rbByOptions.Checked;
            chDuplicates.Enabled = rbByOptions.Checked;
            chNonFiscalRecetips.Enabled = rbByOptions.Checked;
        }

        private void init(int m)
        {
            n = m;
            // Mode 4 disables every range input, since full content needs no bounds.
            dtpFrom.Enabled = n == 1;
            dtpTo.Enabled = n == 1;
            nudZfrom.Enabled = n == 2;
            nudZto.Enabled = n == 2;
            nudRecFrom.Enabled = n == 3;
            nudRecTo.Enabled = n == 3;
        }

        private void rbDate_CheckedChanged(object sender, EventArgs e)
        {
            init(1);
        }

        private void rbZ_CheckedChanged(object sender, EventArgs e)
        {
            init(2);
        }

        private void rbRec_CheckedChanged(object sender, EventArgs e)
        {
            init(3);
        }

        private void rbAll_CheckedChanged(object sender, EventArgs e)
        {
            init(4);
        }

        public string ShowF(bool userMode)
        {
            // userMode hides the per-type choices and shrinks the form so the hidden area is cut
            // off.
            if (userMode)
            {
                rbByOptions.Visible = false;
                chInvoice.Visible = false;
                chNonFiscalRecetips.Visible = false;
                chFiscalReceipts.Visible = false;
                chDuplicates.Visible = false;
                chDailyZ.Visible = false;
                Size = new System.Drawing.Size(487, 260);
            }
            ShowDialog();
            return res;
        }

        private void butRead_Click(object sender, EventArgs e)
        {
            // Produces, for example, "|j0;X;B;A" before the range part is added.
            if (!rbFiscal.Checked) cmd += (char)b0 + ";" + (char)b1;
            switch (n)
            {
                case 1:
                    res = cmd + ";D;" + dtpFrom.Value.ToString("ddMMyy") + ";" + dtpTo.Value.ToString("ddMMyy") + ";";
                    FromDate = dtpFrom.Value;
                    ToDate = dtpTo.Value;
                    break;
                case 2:
                    // Z range 5 to 12 with the fiscal scope gives "|J0;Z;0005;0012;".
                    res = cmd + ";Z;" + nudZfrom.Value.ToString("0000") + ";" + nudZto.Value.ToString("0000") + ";";
                    FromZ = (int)nudZfrom.Value;
                    ToZ = (int)nudZto.Value;
                    break;
                case 3:
                    // The receipt range is not saved into any property.
                    res = cmd + ";N;" + nudRecFrom.Value.ToString("000000") + ";" + nudRecTo.Value.ToString("000000") + ";";
                    break;
                case 4:
                    res = cmd + ";*;";
                    break;
                default:
                    break;
            }
            Close();
        }

        private void FormEJ_Load(object sender, EventArgs e)
        {
            if (Properties.Settings.Default.Translate)
            {
                this.TranslateChildren();
                Text = Translator.Tr(Text);
            }
        }

        private void rbFiscal_CheckedChanged(object sender, EventArgs e)
        {
            initRecType();
        }

        private void rbByOptions_CheckedChanged(object sender, EventArgs e)
        {
            initRecType();
        }

        private void chFiscalReceipts_CheckedChanged(object sender, EventArgs e)
        {
            // Each toggle flips Checked, so the add and subtract steps stay paired and the mask
            // returns to 0x40 when all boxes are cleared.
            if (chFiscalReceipts.Checked) b0 += 1; else b0 -= 1;
        }

        private void chInvoice_CheckedChanged(object sender, EventArgs e)
        {
            if (chInvoice.Checked) b0 += 2; else b0 -= 2;
        }

        private void chNonFiscalRecetips_CheckedChanged(object sender, EventArgs e)
        {
            if (chNonFiscalRecetips.Checked) b1 += 8; else b1 -= 8;
        }

        private void chDailyZ_CheckedChanged(object sender, EventArgs e)
        {
            if (chDailyZ.Checked) b1 += 2; else b1 -= 2;
        }

        private void chDuplicates_CheckedChanged(object sender, EventArgs e)
        {
            if (chDuplicates.Checked) b1 += 1; else b1 -= 1;
        }

        public enum RecType
        {
            Fiscal,
            Other
        }
    }
}
