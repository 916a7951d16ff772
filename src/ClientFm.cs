/*
 * Publishes web sites from a Windows Forms window. On load, it fetches the site list from a remote
 * service into a checked list. When Publish is clicked, each checked site goes through these
 * steps: its publish details are requested, excluded paths and config files are deleted from the
 * site folder, the folder is compressed into a staging directory, and the archive is sent to each
 * target server and then deleted. SendFile finds each site by position in the item text, so it
 * depends on the colon-separated format built by InitSiteByProjectControl. AddMsg logs every step
 * to a list box and can be called from any thread.
 */
using Galdalia.PublishWF.Biz;
using Galdalia.PublishWF.Common;
using Microsoft.Web.Administration;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Galdalia.PublishWF
{
    public class ClientFm : Form
    {
        private Button button1;
        private Label labClear;
        private CheckedListBox chklistBox;
        private ListBox listBoxFileMsg;
        /// <summary>
        /// Passed to FileClient.SendFile together with the log list box during each transfer; the
        /// form only sets its initial text.
        /// </summary>
        private Label labProgress;
        private CheckBox chkallsite;
        /// <summary>
        /// Stays null unless something fills it, and Dispose only disposes it when it is not null.
        /// </summary>
        private IContainer components = null;

        public ClientFm()
        {
            // Must run before AddMsg, which writes into listBoxFileMsg.
            InitializeComponent();
            // 添加消息
            this.AddMsg("发送器已启动");
        }
        private void button1_Click(object sender, EventArgs e)
        {
            SendFile();
        }
        /// <summary>
        /// 初始化项目站点数据
        /// </summary>
        private void InitSiteByProjectControl()
        {
            // Clearing first makes a reload replace the list; a blank reply leaves it empty.
            this.chklistBox.Items.Clear();
            string strResult = HttpSiteHelper.DoGet("site/GetPublicInfoList", "", 500000);
            if (!string.IsNullOrWhiteSpace(strResult))
            {
                // Expects an object whose "data" member is an array of site objects; a missing
                // field interpolates as an empty string.
                JObject jo = JObject.Parse(strResult);
                JToken jt = jo["data"];
                foreach (JToken jtitem in jt)
                {
                    // SendFile splits this text on ':' and takes index 1 as the site name, so for
                    // id 7 and siteName shop the text starts "7:shop:" and yields "shop"; a name
                    // containing a colon would shift the fields.
                    this.chklistBox.Items.Add($"{jtitem["id"]?.ToString()}:{ jtitem["siteName"]?.ToString() }:======>{ jtitem["path"]?.ToString()}:压缩文件名{ jtitem["compressName"]?.ToString()}");
                }
            }
        }

        /// <summary>
        /// The staging directory is the verbatim content of a resources text file, read on each
        /// click. The archive name is appended by plain concatenation, so that text should end with
        /// a directory separator.
        /// </summary>
        private void SendFile()
        {
            //文件公共路径
            string pulbicfiledir = File.ReadAllText(AppDomain.CurrentDomain.BaseDirectory + $"{ Path.DirectorySeparatorChar}Resources{Path.DirectorySeparatorChar}filetranstemprar.txt");
            //文件公共路径不存在时创建
            if (!Directory.Exists(pulbicfiledir)) Directory.CreateDirectory(pulbicfiledir);

            foreach (var item in this.chklistBox.CheckedItems)
            {
                string[] strsitearr = item.ToStr().Split(':');
                string sitename = strsitearr[1];
                // Asks the service for this site's path, archive name, exclusions and target
                // servers.
                string strResult = HttpSiteHelper.DoGet("site/GetPublicFileDir", $"sitename={sitename}", 500000);
                // A blank reply (the service failed or no longer knows the site) or an unparsable
                // one leaves publicsitedir null; that site is reported and skipped.
                PublicFileDirDto publicsitedir = null;
                try
                {
                    publicsitedir = JsonConvert.DeserializeObject<PublicFileDirDto>(strResult);
                }
                catch (JsonException)
                {
                }
                if (publicsitedir == null)
                {
                    this.AddMsg("获取站点【" + sitename + "】发布信息失败");
                    continue;
                }
                //压缩文件名
                string compressfilename = publicsitedir.CompressName;
                //需要压缩的文件路径
                string publicpath = publicsitedir.Path;
                //排除文件   暂时先用文件名查找吧
                if (publicsitedir.LstSitePublicExcludeDir != null && publicsitedir.LstSitePublicExcludeDir.Count > 0)
                {
                    // Excluded entries are deleted from the site folder itself, not just left out
                    // of the archive. Each Dir is tried as a file and as a directory, and
                    // directories are removed recursively.
                    publicsitedir.LstSitePublicExcludeDir.ForEach(x =>
                    {
                        if (File.Exists(x.Dir))
                            File.Delete(x.Dir);
                        if (Directory.Exists(x.Dir))
                            Directory.Delete(x.Dir, true);
                    });
                }
                //删除站点配置文件
                if (File.Exists(publicsitedir.Path + "appsettings.json"))
                {
                    // Path is joined by concatenation, so it must end with a separator: a Path of
                    // "...\shop\" gives "...\shop\appsettings.json". Both config files are removed
                    // before compression, so the archive carries neither.
                    File.Delete(publicsitedir.Path + "appsettings.json");
                }
                if (File.Exists(publicsitedir.Path + "Web.config"))
                {
                    File.Delete(publicsitedir.Path + "Web.config");
                }
                //创建发布服务信息
                if (publicsitedir.LstSiteInfo != null && publicsitedir.LstSiteInfo.Count > 0)
                {
                    //文件发送路径
                    string sendfilepath = pulbicfiledir + compressfilename;
                    // Compression only happens when at least one target server is listed;
                    // otherwise no archive is created for this site.
                    FileCommonHelper.CondenseRarOrZip(publicpath, sendfilepath, true, "", null, null);
                    // Servers are handled in list order, each getting the same archive file.
                    publicsitedir.LstSiteInfo.ForEach(x =>
                    {
                        //发送文件耗时
                        var _now = DateTime.Now;
                        this.AddMsg("正在发送文件【" + compressfilename + "】到" + x.ServerIP);
                        //发送文件
                        string[] strTcpClient = x.ServerIP.Split(':');
                        //发送文件
                        FileClient.SendFile(strTcpClient[0], strTcpClient[1].ToInt2(), x.No, sendfilepath, this.listBoxFileMsg, this.labProgress);
                        // The elapsed time is measured per server, from just before its message to
                        // after the send returns.
                        this.AddMsg("发送文件耗时" + FileClient.SecondToStr((DateTime.Now - _now).TotalSeconds));
                    });
                    //压缩文件比较大
                    File.Delete(sendfilepath);
                }
            }
        }
        /// <summary>
        /// Uses a local database instead of the service. It passes exclusions to the compressor
        /// rather than deleting them, and collects up to three target servers per site. All
        /// exceptions are caught once around the whole loop.
        /// </summary>
        private void SendFile2()
        {
            try
            {
                DBLiteBiz db = new DBLiteBiz();
                DateTime ft1 = DateTime.Now;
                this.AddMsg("开始上传");
                foreach (var item in this.chklistBox.CheckedItems)
                {
                    siteinfo site = db.GetSiteByName(item.ToStr());
                    //排除文件夹
                    List<excludedirinfo> listexcludedir = db.GetExcludeData(item.ToStr());
                    List<string> excludDir = new List<string>();
                    List<string> excludFile = new List<string>();
                    var comrarfilename = site.compressname;
                    var comrarfilepath = site.sitedir;
                    //添加排除清单
                    if (listexcludedir != null && listexcludedir.Count > 0)
                    {
                        foreach (excludedirinfo x in listexcludedir)
                        {
                            // A path existing as a file joins the file list, and one existing as a
                            // directory joins the directory list; a missing path is dropped.
                            if (File.Exists(x.excludedir)) excludFile.Add(x.excludedir);
                            if (Directory.Exists(x.excludedir)) excludDir.Add(x.excludedir);
                        }
                    }
                    //文件公共路径
                    string pulbicfiledir = File.ReadAllText(AppDomain.CurrentDomain.BaseDirectory + "\\Resources\\filetranstemprar.txt");
                    //公共路径不存在时创建
                    if (!Directory.Exists(pulbicfiledir)) Directory.CreateDirectory(pulbicfiledir);
                    //文件发送路径
                    string sendfilepath = pulbicfiledir + comrarfilename;
                    //文件压缩
                    FileCommonHelper.CondenseRarOrZip(comrarfilepath, sendfilepath, true, "", excludDir, excludFile);
                    this.AddMsg("压缩文件【" + comrarfilepath + "】耗时" + (DateTime.Now - ft1).TotalSeconds.ToStr("N2") + "秒");
                    //组装发布到的服务器地址
                    List<string> listfileTransip = new List<string>();
                    // Blank or whitespace targets are skipped, so the list holds zero to three
                    // entries.
                    if (!string.IsNullOrWhiteSpace(site.targetserver)) listfileTransip.Add(site.targetserver);
                    if (!string.IsNullOrWhiteSpace(site.targetserver2)) listfileTransip.Add(site.targetserver2);
                    if (!string.IsNullOrWhiteSpace(site.targetserver3)) listfileTransip.Add(site.targetserver3);
                    // The archive is deleted only when at least one target exists; with none it
                    // stays in the staging directory.
                    if (listfileTransip.Count > 0)
                    {
                        foreach (string fileTransip in listfileTransip)
                        {
                            if (File.Exists(sendfilepath))
                            {
                                this.AddMsg("正在发送文件【" + comrarfilename + "】到" + fileTransip);
                                // ft1 is set once before the site loop, so this reports time since
                                // the whole run began.
                                this.AddMsg("发送文件耗时" + FileClient.SecondToStr((DateTime.Now - ft1).TotalSeconds));
                            }
                            else
                            {
                                AddMsg("文件未找到" + sendfilepath);
                            }

                        }
                        //压缩文件比较大
                        System.IO.File.Delete(sendfilepath);
                    }

                }
            }
            catch (Exception ex)
            {
                // The first exception ends the run, so the remaining checked sites are skipped.
                AddMsg(ex.Message);
            }
        }
        /// <summary>
        /// 添加消息
        /// </summary>
        /// <param name="msg">消息文本</param>
        public void AddMsg(string msg)
        {
            // From a non-UI thread, Invoke re-enters AddMsg on the UI thread, where the else
            // branch runs.
            if (listBoxFileMsg.InvokeRequired)
            {
                Action<string> actionDelegate = (p) => { this.AddMsg(p); };
                listBoxFileMsg.Invoke(actionDelegate, msg);
            }
            else
            {
                // Caps the log: with 501 entries the next message clears the list, leaving only
                // that message.
                if (listBoxFileMsg.Items.Count > 500)
                {
                    listBoxFileMsg.Items.Clear();
                }
                // Newest messages go on top, each prefixed with a timestamp.
                listBoxFileMsg.Items.Insert(0, string.Format("{0}->{1}", DateTime.Now.ToStr("yyyy-MM-dd HH:mm:ss"), msg));
            }
        }
        private void ClientFm_Load(object sender, EventArgs e)
        {
            // The site list is loaded once, when the form first loads.
            InitSiteByProjectControl();
        }

        private void labClear_Click(object sender, EventArgs e)
        {
            listBoxFileMsg.Items.Clear();
        }

        private void chkallsite_CheckedChanged(object sender, EventArgs e)
        {
            // Sets every item to match the select-all box, checking all items or unchecking all
            // items.
            if (chkallsite.Checked)
            {
                for (int i = 0; i < chklistBox.Items.Count; i++)
                {
                    chklistBox.SetItemChecked(i, true);

                }
            }
            else
            {
                for (int i = 0; i < chklistBox.Items.Count; i++)
                {
                    chklistBox.SetItemChecked(i, false);
                }
            }
        }

        private void ClientFm_FormClosing(object sender, FormClosingEventArgs e)
        {
            DialogResult dr = MessageBox.Show("你确定要关闭吗！", "提示信息", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
            //如果用户确实要退出程序
            if (dr == DialogResult.OK)
            {
                e.Cancel = false;
                // Terminates the whole process with the current exit code.
                Environment.Exit(Environment.ExitCode);
                this.Dispose();
                this.Close();
            }
            else
            {
                // Cancelling the dialog keeps the form open.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// 资源清理
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit dispose, not during
            // finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and wires the Click, CheckedChanged, Load and FormClosing handlers;
        /// Load then triggers the site-list fetch.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ClientFm));
            this.button1 = new Button();
            this.labClear = new Label();
            this.chklistBox = new CheckedListBox();
            this.listBoxFileMsg = new ListBox();
            this.labProgress = new Label();
            this.chkallsite = new CheckBox();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(488, 336);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(88, 41);
            this.button1.TabIndex = 0;
            this.button1.Text = "发布";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += button1_Click;
            // 
            // labClear
            // 
            this.labClear.AutoSize = true;
            this.labClear.Location = new System.Drawing.Point(925, 365);
            this.labClear.Name = "labClear";
            this.labClear.Size = new System.Drawing.Size(29, 12);
            this.labClear.TabIndex = 2;
            this.labClear.Text = "清除";
            this.labClear.Click += labClear_Click;
            // 
            // chklistBox
            // 
            this.chklistBox.FormattingEnabled = true;
            this.chklistBox.Location = new System.Drawing.Point(2, 12);
            this.chklistBox.Name = "chklistBox";
            this.chklistBox.Size = new System.Drawing.Size(1027, 308);
            this.chklistBox.TabIndex = 13;
            // 
            // listBoxFileMsg
            // 
            this.listBoxFileMsg.FormattingEnabled = true;
            this.listBoxFileMsg.ItemHeight = 12;
            this.listBoxFileMsg.Location = new System.Drawing.Point(2, 383);
            this.listBoxFileMsg.Name = "listBoxFileMsg";
            this.listBoxFileMsg.Size = new System.Drawing.Size(1027, 160);
            this.listBoxFileMsg.TabIndex = 14;
            // 
            // labProgress
            // 
            this.labProgress.AutoSize = true;
            this.labProgress.Location = new System.Drawing.Point(13, 589);
            this.labProgress.Name = "labProgress";
            this.labProgress.Size = new System.Drawing.Size(41, 12);
            this.labProgress.TabIndex = 15;
            this.labProgress.Text = "label1";
            // 
            // chkallsite
            // 
            this.chkallsite.AutoSize = true;
            this.chkallsite.Location = new System.Drawing.Point(12, 326);
            this.chkallsite.Name = "chkallsite";
            this.chkallsite.Size = new System.Drawing.Size(78, 16);
            this.chkallsite.TabIndex = 16;
            this.chkallsite.Text = "全选/反选";
            this.chkallsite.UseVisualStyleBackColor = true;
            this.chkallsite.CheckedChanged += chkallsite_CheckedChanged;
            // 
            // ClientFm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1028, 613);
            this.Controls.Add(this.chkallsite);
            this.Controls.Add(this.labProgress);
            this.Controls.Add(this.listBoxFileMsg);
            this.Controls.Add(this.chklistBox);
            this.Controls.Add(this.labClear);
            this.Controls.Add(this.button1);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.Name = "ClientFm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "发布程序";
            this.FormClosing += ClientFm_FormClosing;
            this.Load += ClientFm_Load;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

}
