namespace Galdalia.PublishWF
{
    partial class ServerFm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ServerFm));
            this.btnReciever = new System.Windows.Forms.Button();
            this.listBoxFileMsg = new System.Windows.Forms.ListBox();
            this.labClear = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.labProgress = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnReciever
            // 
            this.btnReciever.Location = new System.Drawing.Point(53, 21);
            this.btnReciever.Name = "btnReciever";
            this.btnReciever.Size = new System.Drawing.Size(110, 52);
            this.btnReciever.TabIndex = 0;
            this.btnReciever.Text = "接收器启动";
            this.btnReciever.UseVisualStyleBackColor = true;
            this.btnReciever.Click += new System.EventHandler(this.btnReciever_Click);
            // 
            // listBoxFileMsg
            // 
            this.listBoxFileMsg.FormattingEnabled = true;
            this.listBoxFileMsg.HorizontalScrollbar = true;
            this.listBoxFileMsg.ItemHeight = 12;
            this.listBoxFileMsg.Location = new System.Drawing.Point(1, 90);
            this.listBoxFileMsg.Name = "listBoxFileMsg";
            this.listBoxFileMsg.ScrollAlwaysVisible = true;
            this.listBoxFileMsg.Size = new System.Drawing.Size(739, 460);
            this.listBoxFileMsg.TabIndex = 4;
            // 
            // labClear
            // 
            this.labClear.AutoSize = true;
            this.labClear.Location = new System.Drawing.Point(711, 75);
            this.labClear.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labClear.Name = "labClear";
            this.labClear.Size = new System.Drawing.Size(29, 12);
            this.labClear.TabIndex = 18;
            this.labClear.Text = "清除";
            this.labClear.Click += new System.EventHandler(this.labClear_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(-1, 75);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 17;
            this.label1.Text = "消息：";
            // 
            // labProgress
            // 
            this.labProgress.AutoSize = true;
            this.labProgress.Location = new System.Drawing.Point(12, 553);
            this.labProgress.Name = "labProgress";
            this.labProgress.Size = new System.Drawing.Size(41, 12);
            this.labProgress.TabIndex = 21;
            this.labProgress.Text = "label2";
            // 
            // ServerFm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(748, 570);
            this.Controls.Add(this.labProgress);
            this.Controls.Add(this.labClear);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.listBoxFileMsg);
            this.Controls.Add(this.btnReciever);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ServerFm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "文件接收器服务端";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ServerFm_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button btnReciever;
        public System.Windows.Forms.ListBox listBoxFileMsg;
        private System.Windows.Forms.Label labClear;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labProgress;
    }
}
