namespace FMReaderRO
{
    partial class FormMain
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.ssBot = new System.Windows.Forms.StatusStrip();
            this.btnMode = new System.Windows.Forms.ToolStripDropDownButton();
            this.userModeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.serivceModeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsInfo = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsEmpty = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsVer = new System.Windows.Forms.ToolStripStatusLabel();
            this.split = new System.Windows.Forms.SplitContainer();
            this.ts = new System.Windows.Forms.ToolStrip();
            this.lblCommType = new System.Windows.Forms.ToolStripLabel();
            this.cbCommType = new System.Windows.Forms.ToolStripDropDownButton();
            this.serialPortToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tCPToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lblIp = new System.Windows.Forms.ToolStripLabel();
            this.tbIp = new System.Windows.Forms.ToolStripTextBox();
            this.lblTcpPort = new System.Windows.Forms.ToolStripLabel();
            this.tbTcpPort = new System.Windows.Forms.ToolStripTextBox();
            this.lblZfpPass = new System.Windows.Forms.ToolStripLabel();
            this.tbZfpPass = new System.Windows.Forms.ToolStripTextBox();
            this.lblPort = new System.Windows.Forms.ToolStripLabel();
            this.cbPort = new System.Windows.Forms.ToolStripComboBox();
            this.lblBaud = new System.Windows.Forms.ToolStripLabel();
            this.cbBaud = new System.Windows.Forms.ToolStripComboBox();
            this.butFindFU = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.butReadFM = new System.Windows.Forms.ToolStripButton();
            this.butReadEJ = new System.Windows.Forms.ToolStripButton();
            this.butReadXML = new System.Windows.Forms.ToolStripButton();
            this.butOpenFile = new System.Windows.Forms.ToolStripButton();
            this.tab = new System.Windows.Forms.TabControl();
            this.tp1 = new System.Windows.Forms.TabPage();
            this.tp2 = new System.Windows.Forms.TabPage();
            this.tp3 = new System.Windows.Forms.TabPage();
            this.tpEJ_F = new System.Windows.Forms.TabPage();
            this.tpEJ_NF = new System.Windows.Forms.TabPage();
            this.ssBot.SuspendLayout();
            this.split.Panel1.SuspendLayout();
            this.split.Panel2.SuspendLayout();
            this.split.SuspendLayout();
            this.ts.SuspendLayout();
            this.tab.SuspendLayout();
            this.SuspendLayout();
            // 
            // ssBot
            // 
            this.ssBot.AutoSize = false;
            this.ssBot.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnMode,
            this.tsInfo,
            this.tsEmpty,
            this.toolStripStatusLabel1,
            this.tsVer});
            this.ssBot.Location = new System.Drawing.Point(0, 482);
            this.ssBot.Name = "ssBot";
            this.ssBot.Size = new System.Drawing.Size(884, 30);
            this.ssBot.TabIndex = 5;
            // 
            // btnMode
            // 
            this.btnMode.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnMode.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.userModeToolStripMenuItem,
            this.serivceModeToolStripMenuItem});
            this.btnMode.Image = ((System.Drawing.Image)(resources.GetObject("btnMode.Image")));
            this.btnMode.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnMode.Name = "btnMode";
            this.btnMode.Size = new System.Drawing.Size(77, 28);
            this.btnMode.Text = "User mode";
            // 
            // userModeToolStripMenuItem
            // 
            this.userModeToolStripMenuItem.Name = "userModeToolStripMenuItem";
            this.userModeToolStripMenuItem.Size = new System.Drawing.Size(145, 22);
            this.userModeToolStripMenuItem.Text = "User mode";
            this.userModeToolStripMenuItem.Click += new System.EventHandler(this.userModeToolStripMenuItem_Click);
            // 
            // serivceModeToolStripMenuItem
            // 
            this.serivceModeToolStripMenuItem.Name = "serivceModeToolStripMenuItem";
            this.serivceModeToolStripMenuItem.Size = new System.Drawing.Size(145, 22);
            this.serivceModeToolStripMenuItem.Text = "Service mode";
            this.serivceModeToolStripMenuItem.Click += new System.EventHandler(this.serivceModeToolStripMenuItem_Click);
            // 
            // tsInfo
            // 
            this.tsInfo.Name = "tsInfo";
            this.tsInfo.Size = new System.Drawing.Size(0, 25);
            this.tsInfo.Click += new System.EventHandler(this.tsInfo_Click);
            // 
            // tsEmpty
            // 
            this.tsEmpty.Name = "tsEmpty";
            this.tsEmpty.Size = new System.Drawing.Size(746, 25);
            this.tsEmpty.Spring = true;
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(46, 25);
            this.toolStripStatusLabel1.Text = "Version";
            // 
            // tsVer
            // 
            this.tsVer.Name = "tsVer";
            this.tsVer.Size = new System.Drawing.Size(0, 25);
            // 
            // split
            // 
            this.split.Dock = System.Windows.Forms.DockStyle.Fill;
            this.split.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.split.Location = new System.Drawing.Point(0, 0);
            this.split.Name = "split";
            this.split.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // split.Panel1
            // 
            this.split.Panel1.Controls.Add(this.ts);
            // 
            // split.Panel2
            // 
            this.split.Panel2.Controls.Add(this.tab);
            this.split.Size = new System.Drawing.Size(884, 482);
            this.split.SplitterDistance = 25;
            this.split.TabIndex = 0;
            // 
            // ts
            // 
            this.ts.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblCommType,
            this.cbCommType,
            this.lblIp,
            this.tbIp,
            this.lblTcpPort,
            this.tbTcpPort,
            this.lblZfpPass,
            this.tbZfpPass,
            this.lblPort,
            this.cbPort,
            this.lblBaud,
            this.cbBaud,
            this.butFindFU,
            this.toolStripSeparator1,
            this.butReadFM,
            this.butReadEJ,
            this.butReadXML,
            this.butOpenFile});
            this.ts.Location = new System.Drawing.Point(0, 0);
            this.ts.Name = "ts";
            this.ts.Size = new System.Drawing.Size(884, 25);
            this.ts.TabIndex = 4;
            this.ts.Text = "ts";
            // 
            // lblCommType
            // 
            this.lblCommType.Name = "lblCommType";
            this.lblCommType.Size = new System.Drawing.Size(94, 22);
            this.lblCommType.Text = "Communication";
            this.lblCommType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbCommType
            // 
            this.cbCommType.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.cbCommType.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.serialPortToolStripMenuItem,
            this.tCPToolStripMenuItem});
            this.cbCommType.Image = ((System.Drawing.Image)(resources.GetObject("cbCommType.Image")));
            this.cbCommType.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cbCommType.Name = "cbCommType";
            this.cbCommType.Size = new System.Drawing.Size(48, 22);
            this.cbCommType.Text = "Serial";
            this.cbCommType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cbCommType.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.cbCommType_DropDownItemClicked);
            // 
            // serialPortToolStripMenuItem
            // 
            this.serialPortToolStripMenuItem.Name = "serialPortToolStripMenuItem";
            this.serialPortToolStripMenuItem.Size = new System.Drawing.Size(102, 22);
            this.serialPortToolStripMenuItem.Text = "Serial";
            // 
            // tCPToolStripMenuItem
            // 
            this.tCPToolStripMenuItem.Name = "tCPToolStripMenuItem";
            this.tCPToolStripMenuItem.Size = new System.Drawing.Size(102, 22);
            this.tCPToolStripMenuItem.Text = "TCP";
            // 
            // lblIp
            // 
            this.lblIp.Name = "lblIp";
            this.lblIp.Size = new System.Drawing.Size(62, 22);
            this.lblIp.Text = "IP Address";
            this.lblIp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbIp
            // 
            this.tbIp.Name = "tbIp";
            this.tbIp.Size = new System.Drawing.Size(90, 25);
            this.tbIp.Text = "192.168.88.88";
            // 
            // lblTcpPort
            // 
            this.lblTcpPort.Name = "lblTcpPort";
            this.lblTcpPort.Size = new System.Drawing.Size(54, 22);
            this.lblTcpPort.Text = "TCP Port";
            this.lblTcpPort.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbTcpPort
            // 
            this.tbTcpPort.Name = "tbTcpPort";
            this.tbTcpPort.Size = new System.Drawing.Size(40, 25);
            this.tbTcpPort.Text = "8000";
            // 
            // lblZfpPass
            // 
            this.lblZfpPass.Name = "lblZfpPass";
            this.lblZfpPass.Size = new System.Drawing.Size(57, 22);
            this.lblZfpPass.Text = "Password";
            this.lblZfpPass.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbZfpPass
            // 
            this.tbZfpPass.Name = "tbZfpPass";
            this.tbZfpPass.Size = new System.Drawing.Size(50, 25);
            this.tbZfpPass.Text = "123456";
            // 
            // lblPort
            // 
            this.lblPort.Name = "lblPort";
            this.lblPort.Size = new System.Drawing.Size(29, 22);
            this.lblPort.Text = "Port";
            this.lblPort.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbPort
            // 
            this.cbPort.Name = "cbPort";
            this.cbPort.Size = new System.Drawing.Size(75, 25);
            // 
            // lblBaud
            // 
            this.lblBaud.Name = "lblBaud";
            this.lblBaud.Size = new System.Drawing.Size(34, 22);
            this.lblBaud.Text = "Baud";
            this.lblBaud.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbBaud
            // 
            this.cbBaud.Name = "cbBaud";
            this.cbBaud.Size = new System.Drawing.Size(75, 25);
            // 
            // butFindFU
            // 
            this.butFindFU.Image = global::FMReaderRO.Properties.Resources.view;
            this.butFindFU.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.butFindFU.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butFindFU.Name = "butFindFU";
            this.butFindFU.Size = new System.Drawing.Size(62, 22);
            this.butFindFU.Text = "Search";
            this.butFindFU.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.butFindFU.Click += new System.EventHandler(this.butFindFU_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // butReadFM
            // 
            this.butReadFM.Image = global::FMReaderRO.Properties.Resources.cpu_run;
            this.butReadFM.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.butReadFM.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butReadFM.Name = "butReadFM";
            this.butReadFM.Size = new System.Drawing.Size(73, 20);
            this.butReadFM.Text = "Read FM";
            this.butReadFM.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.butReadFM.ToolTipText = "Read Fiscal Memory from device";
            this.butReadFM.Click += new System.EventHandler(this.butReadFM_Click);
            // 
            // butReadEJ
            // 
            this.butReadEJ.Image = global::FMReaderRO.Properties.Resources.text_align_left;
            this.butReadEJ.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.butReadEJ.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butReadEJ.Name = "butReadEJ";
            this.butReadEJ.Size = new System.Drawing.Size(66, 20);
            this.butReadEJ.Text = "Read EJ";
            this.butReadEJ.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.butReadEJ.ToolTipText = "Read EJ from device";
            this.butReadEJ.Click += new System.EventHandler(this.butReadEJ_Click);
            // 
            // butReadXML
            // 
            this.butReadXML.Image = global::FMReaderRO.Properties.Resources.text_tree;
            this.butReadXML.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.butReadXML.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butReadXML.Name = "butReadXML";
            this.butReadXML.Size = new System.Drawing.Size(80, 20);
            this.butReadXML.Text = "Read XML";
            this.butReadXML.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.butReadXML.ToolTipText = "Read XML from device";
            this.butReadXML.Click += new System.EventHandler(this.butReadXML_Click);
            // 
            // butOpenFile
            // 
            this.butOpenFile.Image = ((System.Drawing.Image)(resources.GetObject("butOpenFile.Image")));
            this.butOpenFile.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.butOpenFile.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butOpenFile.Name = "butOpenFile";
            this.butOpenFile.Size = new System.Drawing.Size(75, 20);
            this.butOpenFile.Text = "Open file";
            this.butOpenFile.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.butOpenFile.Click += new System.EventHandler(this.butOpenFile_Click);
            // 
            // tab
            // 
            this.tab.Controls.Add(this.tp1);
            this.tab.Controls.Add(this.tp2);
            this.tab.Controls.Add(this.tp3);
            this.tab.Controls.Add(this.tpEJ_F);
            this.tab.Controls.Add(this.tpEJ_NF);
            this.tab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tab.Location = new System.Drawing.Point(0, 0);
            this.tab.Name = "tab";
            this.tab.SelectedIndex = 0;
            this.tab.Size = new System.Drawing.Size(884, 453);
            this.tab.TabIndex = 9;
            this.tab.SelectedIndexChanged += new System.EventHandler(this.tab_SelectedIndexChanged);
            // 
            // tp1
            // 
            this.tp1.Location = new System.Drawing.Point(4, 22);
            this.tp1.Name = "tp1";
            this.tp1.Size = new System.Drawing.Size(876, 427);
            this.tp1.TabIndex = 0;
            this.tp1.Text = "FM structure view";
            this.tp1.UseVisualStyleBackColor = true;
            // 
            // tp2
            // 
            this.tp2.Location = new System.Drawing.Point(4, 22);
            this.tp2.Name = "tp2";
            this.tp2.Size = new System.Drawing.Size(876, 427);
            this.tp2.TabIndex = 1;
            this.tp2.Text = "FM view";
            this.tp2.UseVisualStyleBackColor = true;
            // 
            // tp3
            // 
            this.tp3.Location = new System.Drawing.Point(4, 22);
            this.tp3.Name = "tp3";
            this.tp3.Size = new System.Drawing.Size(876, 427);
            this.tp3.TabIndex = 2;
            this.tp3.Text = "FM hex map view";
            this.tp3.UseVisualStyleBackColor = true;
            // 
            // tpEJ_F
            // 
            this.tpEJ_F.Location = new System.Drawing.Point(4, 22);
            this.tpEJ_F.Name = "tpEJ_F";
            this.tpEJ_F.Size = new System.Drawing.Size(876, 427);
            this.tpEJ_F.TabIndex = 3;
            this.tpEJ_F.Text = "EJ view";
            this.tpEJ_F.UseVisualStyleBackColor = true;
            // 
            // tpEJ_NF
            // 
            this.tpEJ_NF.Location = new System.Drawing.Point(4, 22);
            this.tpEJ_NF.Name = "tpEJ_NF";
            this.tpEJ_NF.Padding = new System.Windows.Forms.Padding(3);
            this.tpEJ_NF.Size = new System.Drawing.Size(876, 427);
            this.tpEJ_NF.TabIndex = 4;
            this.tpEJ_NF.Text = "EJ view including Non-Fiscal";
            this.tpEJ_NF.UseVisualStyleBackColor = true;
            // 
            // FormMain
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(884, 512);
            this.Controls.Add(this.split);
            this.Controls.Add(this.ssBot);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Fiscal memory reader RO";
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.FormMain_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.FormMain_DragEnter);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
            this.ssBot.ResumeLayout(false);
            this.ssBot.PerformLayout();
            this.split.Panel1.ResumeLayout(false);
            this.split.Panel1.PerformLayout();
            this.split.Panel2.ResumeLayout(false);
            this.split.ResumeLayout(false);
            this.ts.ResumeLayout(false);
            this.ts.PerformLayout();
            this.tab.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.StatusStrip ssBot;
        private System.Windows.Forms.ToolStripStatusLabel tsEmpty;
        private System.Windows.Forms.ToolStripStatusLabel tsVer;
        private System.Windows.Forms.ToolStripStatusLabel tsInfo;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripDropDownButton btnMode;
        private System.Windows.Forms.ToolStripMenuItem userModeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem serivceModeToolStripMenuItem;
        private System.Windows.Forms.SplitContainer split;
        private System.Windows.Forms.TabControl tab;
        private System.Windows.Forms.TabPage tp1;
        private System.Windows.Forms.TabPage tp2;
        private System.Windows.Forms.TabPage tp3;
        private System.Windows.Forms.TabPage tpEJ_F;
        private System.Windows.Forms.ToolStrip ts;
        private System.Windows.Forms.ToolStripLabel lblCommType;
        private System.Windows.Forms.ToolStripDropDownButton cbCommType;
        private System.Windows.Forms.ToolStripMenuItem serialPortToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tCPToolStripMenuItem;
        private System.Windows.Forms.ToolStripLabel lblIp;
        private System.Windows.Forms.ToolStripTextBox tbIp;
        private System.Windows.Forms.ToolStripLabel lblTcpPort;
        private System.Windows.Forms.ToolStripTextBox tbTcpPort;
        private System.Windows.Forms.ToolStripLabel lblZfpPass;
        private System.Windows.Forms.ToolStripTextBox tbZfpPass;
        private System.Windows.Forms.ToolStripLabel lblPort;
        private System.Windows.Forms.ToolStripComboBox cbPort;
        private System.Windows.Forms.ToolStripLabel lblBaud;
        private System.Windows.Forms.ToolStripComboBox cbBaud;
        private System.Windows.Forms.ToolStripButton butFindFU;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton butReadFM;
        private System.Windows.Forms.ToolStripButton butReadEJ;
        private System.Windows.Forms.ToolStripButton butReadXML;
        private System.Windows.Forms.ToolStripButton butOpenFile;
        private System.Windows.Forms.TabPage tpEJ_NF;
    }
}
