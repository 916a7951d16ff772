namespace Galdalia.PublishWF
{
    partial class DataTrans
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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnDeleteSite = new System.Windows.Forms.Button();
            this.btnSiteAdd = new System.Windows.Forms.Button();
            this.siteid = new System.Windows.Forms.TextBox();
            this.idlab = new System.Windows.Forms.Label();
            this.btnSaveSite = new System.Windows.Forms.Button();
            this.targetserver2 = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.targetserver = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.targetbackupdir = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.targetdir = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.compressdir = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.compressname = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.sitename = new System.Windows.Forms.TextBox();
            this.treeView2 = new System.Windows.Forms.TreeView();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnDeleteExclude = new System.Windows.Forms.Button();
            this.btnAddExclude = new System.Windows.Forms.Button();
            this.label12 = new System.Windows.Forms.Label();
            this.excludesitename = new System.Windows.Forms.TextBox();
            this.btnexclude = new System.Windows.Forms.Button();
            this.label11 = new System.Windows.Forms.Label();
            this.excludedir = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.excludeid = new System.Windows.Forms.TextBox();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeView1
            // 
            this.treeView1.Location = new System.Drawing.Point(12, 29);
            this.treeView1.Name = "treeView1";
            this.treeView1.Size = new System.Drawing.Size(678, 113);
            this.treeView1.TabIndex = 0;
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            this.treeView1.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeView1_NodeMouseClick);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnDeleteSite);
            this.panel1.Controls.Add(this.btnSiteAdd);
            this.panel1.Controls.Add(this.siteid);
            this.panel1.Controls.Add(this.idlab);
            this.panel1.Controls.Add(this.btnSaveSite);
            this.panel1.Controls.Add(this.targetserver2);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.targetserver);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.targetbackupdir);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.targetdir);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.compressdir);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.compressname);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.sitename);
            this.panel1.Location = new System.Drawing.Point(12, 351);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(347, 348);
            this.panel1.TabIndex = 1;
            // 
            // btnDeleteSite
            // 
            this.btnDeleteSite.Location = new System.Drawing.Point(28, 325);
            this.btnDeleteSite.Name = "btnDeleteSite";
            this.btnDeleteSite.Size = new System.Drawing.Size(75, 23);
            this.btnDeleteSite.TabIndex = 18;
            this.btnDeleteSite.Text = "删除";
            this.btnDeleteSite.UseVisualStyleBackColor = true;
            this.btnDeleteSite.Click += new System.EventHandler(this.btnDeleteSite_Click);
            // 
            // btnSiteAdd
            // 
            this.btnSiteAdd.Location = new System.Drawing.Point(130, 325);
            this.btnSiteAdd.Name = "btnSiteAdd";
            this.btnSiteAdd.Size = new System.Drawing.Size(75, 23);
            this.btnSiteAdd.TabIndex = 17;
            this.btnSiteAdd.Text = "新增";
            this.btnSiteAdd.UseVisualStyleBackColor = true;
            this.btnSiteAdd.Click += new System.EventHandler(this.btnSiteAdd_Click);
            // 
            // siteid
            // 
            this.siteid.Location = new System.Drawing.Point(98, 274);
            this.siteid.Name = "siteid";
            this.siteid.ReadOnly = true;
            this.siteid.Size = new System.Drawing.Size(235, 21);
            this.siteid.TabIndex = 16;
            this.siteid.Text = "0";
            // 
            // idlab
            // 
            this.idlab.AutoSize = true;
            this.idlab.Location = new System.Drawing.Point(15, 277);
            this.idlab.Name = "idlab";
            this.idlab.Size = new System.Drawing.Size(17, 12);
            this.idlab.TabIndex = 15;
            this.idlab.Text = "Id";
            // 
            // btnSaveSite
            // 
            this.btnSaveSite.Location = new System.Drawing.Point(222, 325);
            this.btnSaveSite.Name = "btnSaveSite";
            this.btnSaveSite.Size = new System.Drawing.Size(75, 23);
            this.btnSaveSite.TabIndex = 14;
            this.btnSaveSite.Text = "保存";
            this.btnSaveSite.UseVisualStyleBackColor = true;
            this.btnSaveSite.Click += new System.EventHandler(this.btnSaveSite_Click);
            // 
            // targetserver2
            // 
            this.targetserver2.Location = new System.Drawing.Point(98, 247);
            this.targetserver2.Name = "targetserver2";
            this.targetserver2.Size = new System.Drawing.Size(235, 21);
            this.targetserver2.TabIndex = 13;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(15, 250);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(83, 12);
            this.label7.TabIndex = 12;
            this.label7.Text = "目标服务器IP2";
            // 
            // targetserver
            // 
            this.targetserver.Location = new System.Drawing.Point(98, 209);
            this.targetserver.Name = "targetserver";
            this.targetserver.Size = new System.Drawing.Size(235, 21);
            this.targetserver.TabIndex = 11;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(15, 212);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(77, 12);
            this.label6.TabIndex = 10;
            this.label6.Text = "目标服务器IP";
            // 
            // targetbackupdir
            // 
            this.targetbackupdir.Location = new System.Drawing.Point(98, 168);
            this.targetbackupdir.Name = "targetbackupdir";
            this.targetbackupdir.Size = new System.Drawing.Size(235, 21);
            this.targetbackupdir.TabIndex = 9;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(15, 171);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(77, 12);
            this.label5.TabIndex = 8;
            this.label5.Text = "目标备份目录";
            // 
            // targetdir
            // 
            this.targetdir.Location = new System.Drawing.Point(98, 131);
            this.targetdir.Name = "targetdir";
            this.targetdir.Size = new System.Drawing.Size(235, 21);
            this.targetdir.TabIndex = 7;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(3, 134);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(89, 12);
            this.label4.TabIndex = 6;
            this.label4.Text = "目标服务器目录";
            // 
            // compressdir
            // 
            this.compressdir.Location = new System.Drawing.Point(98, 90);
            this.compressdir.Name = "compressdir";
            this.compressdir.Size = new System.Drawing.Size(235, 21);
            this.compressdir.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(39, 90);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 4;
            this.label3.Text = "压缩目录";
            // 
            // compressname
            // 
            this.compressname.Location = new System.Drawing.Point(98, 55);
            this.compressname.Name = "compressname";
            this.compressname.Size = new System.Drawing.Size(235, 21);
            this.compressname.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(27, 55);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "压缩文件名";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(39, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "站点名称";
            // 
            // sitename
            // 
            this.sitename.Location = new System.Drawing.Point(98, 17);
            this.sitename.Name = "sitename";
            this.sitename.Size = new System.Drawing.Size(235, 21);
            this.sitename.TabIndex = 0;
            // 
            // treeView2
            // 
            this.treeView2.Location = new System.Drawing.Point(12, 165);
            this.treeView2.Name = "treeView2";
            this.treeView2.Size = new System.Drawing.Size(678, 165);
            this.treeView2.TabIndex = 2;
            this.treeView2.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView2_AfterSelect);
            this.treeView2.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeView2_NodeMouseClick);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(13, 11);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(89, 12);
            this.label8.TabIndex = 3;
            this.label8.Text = "传输目录或文件";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(15, 149);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(101, 12);
            this.label9.TabIndex = 4;
            this.label9.Text = "排除目录(或文件)";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnDeleteExclude);
            this.panel2.Controls.Add(this.btnAddExclude);
            this.panel2.Controls.Add(this.label12);
            this.panel2.Controls.Add(this.excludesitename);
            this.panel2.Controls.Add(this.btnexclude);
            this.panel2.Controls.Add(this.label11);
            this.panel2.Controls.Add(this.excludedir);
            this.panel2.Controls.Add(this.label10);
            this.panel2.Controls.Add(this.excludeid);
            this.panel2.Location = new System.Drawing.Point(389, 351);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(301, 189);
            this.panel2.TabIndex = 5;
            // 
            // btnDeleteExclude
            // 
            this.btnDeleteExclude.Location = new System.Drawing.Point(21, 148);
            this.btnDeleteExclude.Name = "btnDeleteExclude";
            this.btnDeleteExclude.Size = new System.Drawing.Size(75, 23);
            this.btnDeleteExclude.TabIndex = 19;
            this.btnDeleteExclude.Text = "删除";
            this.btnDeleteExclude.UseVisualStyleBackColor = true;
            this.btnDeleteExclude.Click += new System.EventHandler(this.btnDeleteExclude_Click);
            // 
            // btnAddExclude
            // 
            this.btnAddExclude.Location = new System.Drawing.Point(112, 148);
            this.btnAddExclude.Name = "btnAddExclude";
            this.btnAddExclude.Size = new System.Drawing.Size(75, 23);
            this.btnAddExclude.TabIndex = 9;
            this.btnAddExclude.Text = "新增";
            this.btnAddExclude.UseVisualStyleBackColor = true;
            this.btnAddExclude.Click += new System.EventHandler(this.btnAddExclude_Click);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(28, 58);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(29, 12);
            this.label12.TabIndex = 8;
            this.label12.Text = "站点";
            // 
            // excludesitename
            // 
            this.excludesitename.Location = new System.Drawing.Point(63, 58);
            this.excludesitename.Name = "excludesitename";
            this.excludesitename.ReadOnly = true;
            this.excludesitename.Size = new System.Drawing.Size(235, 21);
            this.excludesitename.TabIndex = 7;
            // 
            // btnexclude
            // 
            this.btnexclude.Location = new System.Drawing.Point(205, 148);
            this.btnexclude.Name = "btnexclude";
            this.btnexclude.Size = new System.Drawing.Size(75, 23);
            this.btnexclude.TabIndex = 6;
            this.btnexclude.Text = "保存";
            this.btnexclude.UseVisualStyleBackColor = true;
            this.btnexclude.Click += new System.EventHandler(this.btnexclude_Click);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(7, 93);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(53, 12);
            this.label11.TabIndex = 5;
            this.label11.Text = "排除目录";
            // 
            // excludedir
            // 
            this.excludedir.Location = new System.Drawing.Point(66, 90);
            this.excludedir.Name = "excludedir";
            this.excludedir.Size = new System.Drawing.Size(235, 21);
            this.excludedir.TabIndex = 4;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(28, 23);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(17, 12);
            this.label10.TabIndex = 3;
            this.label10.Text = "Id";
            // 
            // excludeid
            // 
            this.excludeid.Location = new System.Drawing.Point(63, 20);
            this.excludeid.Name = "excludeid";
            this.excludeid.ReadOnly = true;
            this.excludeid.Size = new System.Drawing.Size(235, 21);
            this.excludeid.TabIndex = 2;
            this.excludeid.Text = "0";
            // 
            // DataTrans
            // 
            this.ClientSize = new System.Drawing.Size(702, 711);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.treeView2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.treeView1);
            this.Name = "DataTrans";
            this.Load += new System.EventHandler(this.DataTrans_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox targetbackupdir;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox targetdir;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox compressdir;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox compressname;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox sitename;
        private System.Windows.Forms.Button btnSaveSite;
        private System.Windows.Forms.TextBox targetserver2;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox targetserver;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox siteid;
        private System.Windows.Forms.Label idlab;
        private System.Windows.Forms.TreeView treeView2;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox excludesitename;
        private System.Windows.Forms.Button btnexclude;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox excludedir;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox excludeid;
        private System.Windows.Forms.Button btnSiteAdd;
        private System.Windows.Forms.Button btnAddExclude;
        private System.Windows.Forms.Button btnDeleteSite;
        private System.Windows.Forms.Button btnDeleteExclude;
    }
}
