namespace Galdalia.PublishWF
{
    partial class FilePublishFm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FilePublishFm));
            this.btnReciever = new System.Windows.Forms.Button();
            this.btnSendFile = new System.Windows.Forms.Button();
            this.listBoxFileMsg = new System.Windows.Forms.ListBox();
            this.chklistBox = new System.Windows.Forms.CheckedListBox();
            this.chkallsite = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.labClear = new System.Windows.Forms.Label();
            this.chkBinexcu = new System.Windows.Forms.CheckBox();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.设置ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.数据库传输ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.labProgress = new System.Windows.Forms.Label();
            this.labRefresh = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnReciever
            // 
            this.btnReciever.Location = new System.Drawing.Point(251, 252);
            this.btnReciever.Name = "btnReciever";
            this.btnReciever.Size = new System.Drawing.Size(121, 54);
            this.btnReciever.TabIndex = 0;
            this.btnReciever.Text = "接收器启动";
            this.btnReciever.UseVisualStyleBackColor = true;
            this.btnReciever.Click += new System.EventHandler(this.btnReciever_Click);
            // 
            // btnSendFile
            // 
            this.btnSendFile.Location = new System.Drawing.Point(251, 146);
            this.btnSendFile.Name = "btnSendFile";
            this.btnSendFile.Size = new System.Drawing.Size(121, 54);
            this.btnSendFile.TabIndex = 4;
            this.btnSendFile.Text = "发送文件";
            this.btnSendFile.Click += new System.EventHandler(this.btnSendFile_Click);
            // 
            // listBoxFileMsg
            // 
            this.listBoxFileMsg.FormattingEnabled = true;
            this.listBoxFileMsg.HorizontalScrollbar = true;
            this.listBoxFileMsg.ItemHeight = 12;
            this.listBoxFileMsg.Location = new System.Drawing.Point(378, 40);
            this.listBoxFileMsg.Name = "listBoxFileMsg";
            this.listBoxFileMsg.ScrollAlwaysVisible = true;
            this.listBoxFileMsg.Size = new System.Drawing.Size(739, 460);
            this.listBoxFileMsg.TabIndex = 3;
            // 
            // chklistBox
            // 
            this.chklistBox.FormattingEnabled = true;
            this.chklistBox.Location = new System.Drawing.Point(13, 44);
            this.chklistBox.Name = "chklistBox";
            this.chklistBox.Size = new System.Drawing.Size(232, 436);
            this.chklistBox.TabIndex = 12;
            // 
            // chkallsite
            // 
            this.chkallsite.AutoSize = true;
            this.chkallsite.Location = new System.Drawing.Point(251, 79);
            this.chkallsite.Name = "chkallsite";
            this.chkallsite.Size = new System.Drawing.Size(78, 16);
            this.chkallsite.TabIndex = 14;
            this.chkallsite.Text = "全选/反选";
            this.chkallsite.UseVisualStyleBackColor = true;
            this.chkallsite.CheckedChanged += new System.EventHandler(this.chkallsite_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(376, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 15;
            this.label1.Text = "消息：";
            // 
            // labClear
            // 
            this.labClear.AutoSize = true;
            this.labClear.Location = new System.Drawing.Point(1088, 25);
            this.labClear.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labClear.Name = "labClear";
            this.labClear.Size = new System.Drawing.Size(29, 12);
            this.labClear.TabIndex = 16;
            this.labClear.Text = "清除";
            this.labClear.Click += new System.EventHandler(this.labClear_Click);
            // 
            // chkBinexcu
            // 
            this.chkBinexcu.AutoSize = true;
            this.chkBinexcu.Location = new System.Drawing.Point(251, 114);
            this.chkBinexcu.Margin = new System.Windows.Forms.Padding(2);
            this.chkBinexcu.Name = "chkBinexcu";
            this.chkBinexcu.Size = new System.Drawing.Size(90, 16);
            this.chkBinexcu.TabIndex = 17;
            this.chkBinexcu.Text = "是否排除bin";
            this.chkBinexcu.UseVisualStyleBackColor = true;
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.设置ToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1148, 25);
            this.menuStrip1.TabIndex = 19;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // 设置ToolStripMenuItem
            // 
            this.设置ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.数据库传输ToolStripMenuItem});
            this.设置ToolStripMenuItem.Name = "设置ToolStripMenuItem";
            this.设置ToolStripMenuItem.Size = new System.Drawing.Size(44, 21);
            this.设置ToolStripMenuItem.Text = "设置";
            // 
            // 数据库传输ToolStripMenuItem
            // 
            this.数据库传输ToolStripMenuItem.Name = "数据库传输ToolStripMenuItem";
            this.数据库传输ToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.数据库传输ToolStripMenuItem.Text = "传输配置";
            this.数据库传输ToolStripMenuItem.Click += new System.EventHandler(this.数据库传输ToolStripMenuItem_Click);
            // 
            // labProgress
            // 
            this.labProgress.AutoSize = true;
            this.labProgress.Location = new System.Drawing.Point(12, 490);
            this.labProgress.Name = "labProgress";
            this.labProgress.Size = new System.Drawing.Size(41, 12);
            this.labProgress.TabIndex = 20;
            this.labProgress.Text = "label2";
            // 
            // labRefresh
            // 
            this.labRefresh.AutoSize = true;
            this.labRefresh.Location = new System.Drawing.Point(252, 57);
            this.labRefresh.Name = "labRefresh";
            this.labRefresh.Size = new System.Drawing.Size(29, 12);
            this.labRefresh.TabIndex = 22;
            this.labRefresh.Text = "刷新";
            this.labRefresh.Click += new System.EventHandler(this.labRefresh_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(251, 365);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(121, 45);
            this.button1.TabIndex = 23;
            this.button1.Text = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click_1);
            // 
            // FilePublishFm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1148, 521);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.labRefresh);
            this.Controls.Add(this.labProgress);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.chkBinexcu);
            this.Controls.Add(this.labClear);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.chkallsite);
            this.Controls.Add(this.chklistBox);
            this.Controls.Add(this.listBoxFileMsg);
            this.Controls.Add(this.btnSendFile);
            this.Controls.Add(this.btnReciever);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "FilePublishFm";
            this.Text = "文件发布和接收";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FilePublishFm_FormClosing);
            this.Load += new System.EventHandler(this.FilePublishFm_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button btnReciever;
        private System.Windows.Forms.Button btnSendFile;
        public System.Windows.Forms.ListBox listBoxFileMsg;
        private System.Windows.Forms.CheckedListBox chklistBox;
        private System.Windows.Forms.CheckBox chkallsite;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labClear;
        private System.Windows.Forms.CheckBox chkBinexcu;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 设置ToolStripMenuItem;
        private System.Windows.Forms.Label labProgress;
        private System.Windows.Forms.ToolStripMenuItem 数据库传输ToolStripMenuItem;
        private System.Windows.Forms.Label labRefresh;
        private System.Windows.Forms.Button button1;
    }
}
