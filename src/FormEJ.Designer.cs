namespace FMReaderRO
{
    partial class FormEJ
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormEJ));
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.dtpFrom = new System.Windows.Forms.DateTimePicker();
            this.dtpTo = new System.Windows.Forms.DateTimePicker();
            this.nudZfrom = new System.Windows.Forms.NumericUpDown();
            this.nudZto = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.nudRecTo = new System.Windows.Forms.NumericUpDown();
            this.nudRecFrom = new System.Windows.Forms.NumericUpDown();
            this.rbDate = new System.Windows.Forms.RadioButton();
            this.rbZ = new System.Windows.Forms.RadioButton();
            this.rbRec = new System.Windows.Forms.RadioButton();
            this.butRead = new System.Windows.Forms.Button();
            this.rbAll = new System.Windows.Forms.RadioButton();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.lblZto = new System.Windows.Forms.Label();
            this.gbRecType = new System.Windows.Forms.GroupBox();
            this.chDuplicates = new System.Windows.Forms.CheckBox();
            this.chDailyZ = new System.Windows.Forms.CheckBox();
            this.chNonFiscalRecetips = new System.Windows.Forms.CheckBox();
            this.chFiscalReceipts = new System.Windows.Forms.CheckBox();
            this.chInvoice = new System.Windows.Forms.CheckBox();
            this.rbFiscal = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rbByOptions = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.nudZfrom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudZto)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRecTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRecFrom)).BeginInit();
            this.flowLayoutPanel1.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            this.gbRecType.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(3, 0);
            this.label9.Name = "label9";
            this.label9.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.label9.Size = new System.Drawing.Size(30, 18);
            this.label9.TabIndex = 39;
            this.label9.Text = "From";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(126, 0);
            this.label8.Name = "label8";
            this.label8.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.label8.Size = new System.Drawing.Size(20, 18);
            this.label8.TabIndex = 40;
            this.label8.Text = "To";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dtpFrom
            // 
            this.dtpFrom.CustomFormat = "dd.MM.yyyy";
            this.dtpFrom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpFrom.Location = new System.Drawing.Point(39, 3);
            this.dtpFrom.Name = "dtpFrom";
            this.dtpFrom.Size = new System.Drawing.Size(81, 20);
            this.dtpFrom.TabIndex = 41;
            // 
            // dtpTo
            // 
            this.dtpTo.CustomFormat = "dd.MM.yyyy";
            this.dtpTo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpTo.Location = new System.Drawing.Point(152, 3);
            this.dtpTo.Name = "dtpTo";
            this.dtpTo.Size = new System.Drawing.Size(81, 20);
            this.dtpTo.TabIndex = 42;
            // 
            // nudZfrom
            // 
            this.nudZfrom.Location = new System.Drawing.Point(39, 3);
            this.nudZfrom.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.nudZfrom.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudZfrom.Name = "nudZfrom";
            this.nudZfrom.Size = new System.Drawing.Size(81, 20);
            this.nudZfrom.TabIndex = 44;
            this.nudZfrom.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // nudZto
            // 
            this.nudZto.Location = new System.Drawing.Point(152, 3);
            this.nudZto.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.nudZto.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudZto.Name = "nudZto";
            this.nudZto.Size = new System.Drawing.Size(81, 20);
            this.nudZto.TabIndex = 45;
            this.nudZto.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(215, 83);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(20, 13);
            this.label3.TabIndex = 52;
            this.label3.Text = "To";
            this.label3.Visible = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(94, 81);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(30, 13);
            this.label4.TabIndex = 51;
            this.label4.Text = "From";
            this.label4.Visible = false;
            // 
            // nudRecTo
            // 
            this.nudRecTo.Location = new System.Drawing.Point(237, 81);
            this.nudRecTo.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.nudRecTo.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudRecTo.Name = "nudRecTo";
            this.nudRecTo.Size = new System.Drawing.Size(81, 20);
            this.nudRecTo.TabIndex = 50;
            this.nudRecTo.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudRecTo.Visible = false;
            // 
            // nudRecFrom
            // 
            this.nudRecFrom.Location = new System.Drawing.Point(127, 79);
            this.nudRecFrom.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.nudRecFrom.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudRecFrom.Name = "nudRecFrom";
            this.nudRecFrom.Size = new System.Drawing.Size(81, 20);
            this.nudRecFrom.TabIndex = 49;
            this.nudRecFrom.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudRecFrom.Visible = false;
            // 
            // rbDate
            // 
            this.rbDate.AutoSize = true;
            this.rbDate.Location = new System.Drawing.Point(9, 19);
            this.rbDate.Name = "rbDate";
            this.rbDate.Size = new System.Drawing.Size(63, 17);
            this.rbDate.TabIndex = 53;
            this.rbDate.TabStop = true;
            this.rbDate.Text = "By Date";
            this.rbDate.UseVisualStyleBackColor = true;
            this.rbDate.CheckedChanged += new System.EventHandler(this.rbDate_CheckedChanged);
            // 
            // rbZ
            // 
            this.rbZ.AutoSize = true;
            this.rbZ.Location = new System.Drawing.Point(9, 49);
            this.rbZ.Name = "rbZ";
            this.rbZ.Size = new System.Drawing.Size(77, 17);
            this.rbZ.TabIndex = 54;
            this.rbZ.TabStop = true;
            this.rbZ.Text = "By Z report";
            this.rbZ.UseVisualStyleBackColor = true;
            this.rbZ.CheckedChanged += new System.EventHandler(this.rbZ_CheckedChanged);
            // 
            // rbRec
            // 
            this.rbRec.AutoSize = true;
            this.rbRec.Location = new System.Drawing.Point(9, 79);
            this.rbRec.Name = "rbRec";
            this.rbRec.Size = new System.Drawing.Size(72, 17);
            this.rbRec.TabIndex = 55;
            this.rbRec.TabStop = true;
            this.rbRec.Text = "By receipt";
            this.rbRec.UseVisualStyleBackColor = true;
            this.rbRec.Visible = false;
            this.rbRec.CheckedChanged += new System.EventHandler(this.rbRec_CheckedChanged);
            // 
            // butRead
            // 
            this.butRead.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butRead.Location = new System.Drawing.Point(310, 277);
            this.butRead.Name = "butRead";
            this.butRead.Size = new System.Drawing.Size(142, 23);
            this.butRead.TabIndex = 56;
            this.butRead.Text = "Read EJ";
            this.butRead.UseVisualStyleBackColor = true;
            this.butRead.Click += new System.EventHandler(this.butRead_Click);
            // 
            // rbAll
            // 
            this.rbAll.AutoSize = true;
            this.rbAll.Location = new System.Drawing.Point(9, 79);
            this.rbAll.Name = "rbAll";
            this.rbAll.Size = new System.Drawing.Size(95, 17);
            this.rbAll.TabIndex = 57;
            this.rbAll.TabStop = true;
            this.rbAll.Text = "Full EJ content";
            this.rbAll.UseVisualStyleBackColor = true;
            this.rbAll.CheckedChanged += new System.EventHandler(this.rbAll_CheckedChanged);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.label9);
            this.flowLayoutPanel1.Controls.Add(this.dtpFrom);
            this.flowLayoutPanel1.Controls.Add(this.label8);
            this.flowLayoutPanel1.Controls.Add(this.dtpTo);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(107, 17);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(288, 25);
            this.flowLayoutPanel1.TabIndex = 58;
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.Controls.Add(this.label1);
            this.flowLayoutPanel2.Controls.Add(this.nudZfrom);
            this.flowLayoutPanel2.Controls.Add(this.lblZto);
            this.flowLayoutPanel2.Controls.Add(this.nudZto);
            this.flowLayoutPanel2.Location = new System.Drawing.Point(107, 46);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Size = new System.Drawing.Size(325, 27);
            this.flowLayoutPanel2.TabIndex = 59;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 0);
            this.label1.Name = "label1";
            this.label1.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.label1.Size = new System.Drawing.Size(30, 18);
            this.label1.TabIndex = 41;
            this.label1.Text = "From";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblZto
            // 
            this.lblZto.AutoSize = true;
            this.lblZto.Location = new System.Drawing.Point(126, 0);
            this.lblZto.Name = "lblZto";
            this.lblZto.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.lblZto.Size = new System.Drawing.Size(20, 18);
            this.lblZto.TabIndex = 42;
            this.lblZto.Text = "To";
            this.lblZto.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // gbRecType
            // 
            this.gbRecType.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbRecType.Controls.Add(this.rbByOptions);
            this.gbRecType.Controls.Add(this.chDuplicates);
            this.gbRecType.Controls.Add(this.chDailyZ);
            this.gbRecType.Controls.Add(this.chNonFiscalRecetips);
            this.gbRecType.Controls.Add(this.chFiscalReceipts);
            this.gbRecType.Controls.Add(this.chInvoice);
            this.gbRecType.Controls.Add(this.rbFiscal);
            this.gbRecType.Location = new System.Drawing.Point(16, 12);
            this.gbRecType.Name = "gbRecType";
            this.gbRecType.Size = new System.Drawing.Size(438, 139);
            this.gbRecType.TabIndex = 60;
            this.gbRecType.TabStop = false;
            this.gbRecType.Text = "Receipt type";
            // 
            // chDuplicates
            // 
            this.chDuplicates.AutoSize = true;
            this.chDuplicates.Location = new System.Drawing.Point(299, 112);
            this.chDuplicates.Name = "chDuplicates";
            this.chDuplicates.Size = new System.Drawing.Size(76, 17);
            this.chDuplicates.TabIndex = 67;
            this.chDuplicates.Text = "Duplicates";
            this.chDuplicates.UseVisualStyleBackColor = true;
            this.chDuplicates.CheckedChanged += new System.EventHandler(this.chDuplicates_CheckedChanged);
            // 
            // chDailyZ
            // 
            this.chDailyZ.AutoSize = true;
            this.chDailyZ.Location = new System.Drawing.Point(299, 89);
            this.chDailyZ.Name = "chDailyZ";
            this.chDailyZ.Size = new System.Drawing.Size(94, 17);
            this.chDailyZ.TabIndex = 66;
            this.chDailyZ.Text = "Daily Z reports";
            this.chDailyZ.UseVisualStyleBackColor = true;
            this.chDailyZ.CheckedChanged += new System.EventHandler(this.chDailyZ_CheckedChanged);
            // 
            // chNonFiscalRecetips
            // 
            this.chNonFiscalRecetips.AutoSize = true;
            this.chNonFiscalRecetips.Location = new System.Drawing.Point(299, 66);
            this.chNonFiscalRecetips.Name = "chNonFiscalRecetips";
            this.chNonFiscalRecetips.Size = new System.Drawing.Size(113, 17);
            this.chNonFiscalRecetips.TabIndex = 65;
            this.chNonFiscalRecetips.Text = "Non-fiscal receipts";
            this.chNonFiscalRecetips.UseVisualStyleBackColor = true;
            this.chNonFiscalRecetips.CheckedChanged += new System.EventHandler(this.chNonFiscalRecetips_CheckedChanged);
            // 
            // chFiscalReceipts
            // 
            this.chFiscalReceipts.AutoSize = true;
            this.chFiscalReceipts.Location = new System.Drawing.Point(299, 20);
            this.chFiscalReceipts.Name = "chFiscalReceipts";
            this.chFiscalReceipts.Size = new System.Drawing.Size(93, 17);
            this.chFiscalReceipts.TabIndex = 64;
            this.chFiscalReceipts.Text = "Fiscal receipts";
            this.chFiscalReceipts.UseVisualStyleBackColor = true;
            this.chFiscalReceipts.CheckedChanged += new System.EventHandler(this.chFiscalReceipts_CheckedChanged);
            // 
            // chInvoice
            // 
            this.chInvoice.AutoSize = true;
            this.chInvoice.Location = new System.Drawing.Point(299, 43);
            this.chInvoice.Name = "chInvoice";
            this.chInvoice.Size = new System.Drawing.Size(66, 17);
            this.chInvoice.TabIndex = 63;
            this.chInvoice.Text = "Invoices";
            this.chInvoice.UseVisualStyleBackColor = true;
            this.chInvoice.CheckedChanged += new System.EventHandler(this.chInvoice_CheckedChanged);
            // 
            // rbFiscal
            // 
            this.rbFiscal.AutoSize = true;
            this.rbFiscal.Location = new System.Drawing.Point(9, 19);
            this.rbFiscal.Name = "rbFiscal";
            this.rbFiscal.Size = new System.Drawing.Size(92, 17);
            this.rbFiscal.TabIndex = 61;
            this.rbFiscal.TabStop = true;
            this.rbFiscal.Text = "Fiscal receipts";
            this.rbFiscal.UseVisualStyleBackColor = true;
            this.rbFiscal.CheckedChanged += new System.EventHandler(this.rbFiscal_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.rbDate);
            this.groupBox1.Controls.Add(this.nudRecFrom);
            this.groupBox1.Controls.Add(this.nudRecTo);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.rbAll);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.rbZ);
            this.groupBox1.Controls.Add(this.rbRec);
            this.groupBox1.Controls.Add(this.flowLayoutPanel1);
            this.groupBox1.Controls.Add(this.flowLayoutPanel2);
            this.groupBox1.Location = new System.Drawing.Point(16, 153);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(438, 115);
            this.groupBox1.TabIndex = 61;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Report type";
            // 
            // rbByOptions
            // 
            this.rbByOptions.AutoSize = true;
            this.rbByOptions.Location = new System.Drawing.Point(155, 19);
            this.rbByOptions.Name = "rbByOptions";
            this.rbByOptions.Size = new System.Drawing.Size(116, 17);
            this.rbByOptions.TabIndex = 68;
            this.rbByOptions.TabStop = true;
            this.rbByOptions.Text = "Receipts by choice";
            this.rbByOptions.UseVisualStyleBackColor = true;
            this.rbByOptions.CheckedChanged += new System.EventHandler(this.rbByOptions_CheckedChanged);
            // 
            // FormEJ
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(471, 310);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.gbRecType);
            this.Controls.Add(this.butRead);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormEJ";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Read EJ";
            this.Load += new System.EventHandler(this.FormEJ_Load);
            ((System.ComponentModel.ISupportInitialize)(this.nudZfrom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudZto)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRecTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRecFrom)).EndInit();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel2.PerformLayout();
            this.gbRecType.ResumeLayout(false);
            this.gbRecType.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.DateTimePicker dtpFrom;
        private System.Windows.Forms.DateTimePicker dtpTo;
        private System.Windows.Forms.NumericUpDown nudZfrom;
        private System.Windows.Forms.NumericUpDown nudZto;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown nudRecTo;
        private System.Windows.Forms.NumericUpDown nudRecFrom;
        private System.Windows.Forms.RadioButton rbDate;
        private System.Windows.Forms.RadioButton rbZ;
        private System.Windows.Forms.RadioButton rbRec;
        private System.Windows.Forms.Button butRead;
        private System.Windows.Forms.RadioButton rbAll;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblZto;
        private System.Windows.Forms.GroupBox gbRecType;
        private System.Windows.Forms.RadioButton rbFiscal;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox chFiscalReceipts;
        private System.Windows.Forms.CheckBox chInvoice;
        private System.Windows.Forms.CheckBox chDuplicates;
        private System.Windows.Forms.CheckBox chDailyZ;
        private System.Windows.Forms.CheckBox chNonFiscalRecetips;
        private System.Windows.Forms.RadioButton rbByOptions;
    }
}
