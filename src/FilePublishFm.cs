/*
 * Main form that packs site folders, sends them to remote receivers, and can also run a receiver
 * itself. On load, the checklist is filled with site names from DBLiteBiz. The send button runs
 * SendFile on a worker thread. For each checked site it collects exclusions, compresses the site
 * folder into a temp folder with FileCommonHelper, sends the archive to each configured target
 * with FileClient, and deletes it. The receiver button toggles FileServer. Its first click also
 * starts a five-minute timer that forces a garbage collection and trims the working set. AddMsg is
 * the one logging path, and it marshals calls from worker threads onto the UI thread.
 */
using Galdalia.PublishWF.Biz;
using Newtonsoft.Json.Linq;
using Galdalia.PublishWF.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using System.Runtime.InteropServices;

namespace Galdalia.PublishWF
{
    public partial class FilePublishFm : Form
    {
        /// <summary>
        /// Win32 SetProcessWorkingSetSize from kernel32. Passing -1 for both sizes asks Windows to
        /// remove as many pages as possible from the process working set. ServerFm also calls this
        /// declaration.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "SetProcessWorkingSetSize")]
        public static extern int SetProcessWorkingSetSize(IntPtr process, IntPtr minSize, IntPtr maxSize);
        public FilePublishFm()
        {
            InitializeComponent();
        }


        /// <summary>
        /// 启动关闭远程文件接收器
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnReciever_Click(object sender, EventArgs e)
        {
            // The button caption is the only record of whether the receiver is running, so this
            // text must stay identical to the designer's initial Text and to the caption restored
            // below, or the toggle stops switching back.
            if (btnReciever.Text == "接收器启动")
            {
                FileServer.Init(listBoxFileMsg);
                btnReciever.Text = "接收器已启动";
            }
            else
            {
                FileServer.Exit();
                listBoxFileMsg.Items.Add("服务器已关闭");
                btnReciever.Text = "接收器启动";
            }
            // Runs after both start and stop, so the cleanup timer keeps ticking even after the
            // receiver has been shut down.
            ClearMemory();
        }

        /// <summary>
        /// 发送文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSendFile_Click(object sender, EventArgs e)
        {
            btnSendFile.Text = "正在发送文件....";
            // Sending runs on a worker thread so compressing and uploading do not block the UI
            // thread. The button stays disabled until that thread ends, so a second click cannot
            // start another send of the same archives.
            btnSendFile.Enabled = false;
            // The re-enable goes through BeginInvoke because this lambda runs on the worker
            // thread. It executes once SendFile returns, which also happens after SendFile has
            // caught and logged an exception.
            Thread threadSend = new Thread(() => { SendFile(); BeginInvoke((Action)(() => btnSendFile.Enabled = true)); });
            threadSend.Start();
            btnSendFile.Text = "发送文件";
        }

        /// <summary>
        /// 窗口关闭事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FilePublishFm_FormClosing(object sender, FormClosingEventArgs e)
        {
            DialogResult result = MessageBox.Show("你确定要关闭吗！", "提示信息", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
            // OK ends the whole process through Environment.Exit, which also ends a running send
            // thread or receiver. Cancel sets e.Cancel so the form stays open.
            if (result == DialogResult.OK)
            {
                e.Cancel = false;
                Environment.Exit(Environment.ExitCode);
                this.Dispose();
                this.Close();
            }
            else
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// 从界面初始化配置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FilePublishFm_Load(object sender, EventArgs e)
        {
            InitSiteByProjectControl();
        }


        /// <summary>
        /// 选择项目改变时重新初始化项目站点表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dropProject_SelectedItemChanged(object sender, EventArgs e)
        {
            InitSiteByProjectControl();
        }




        /// <summary>
        /// Stays null until the first ClearMemory call. A non-null value means the cleanup timer
        /// already exists.
        /// </summary>
        private System.Windows.Forms.Timer timer1;

        /// <summary>
        /// 清除内存占据
        /// </summary>
        public void ClearMemory()
        {
            // One timer serves every later click of the receiver button.
            if (timer1 != null)
                return;
            timer1 = new System.Windows.Forms.Timer();
            // 5 × 60 × 1000 = 300,000 ms, one tick every five minutes. A Forms timer ticks on the
            // UI thread, so the handler's AddMsg needs no marshalling.
            timer1.Interval = 5 * 60 * 1000;
            timer1.Enabled = true;
            timer1.Tick += new EventHandler(timer1EventProcessor);
        }


        public void timer1EventProcessor(Object source, EventArgs e)
        {
            // Collects first and then waits for finalizers, so memory released by finalizers is
            // freed before the working set is trimmed.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            // The kernel32 call is made only on NT-based Windows. Elsewhere the tick only collects
            // garbage and logs nothing.
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                SetProcessWorkingSetSize(System.Diagnostics.Process.GetCurrentProcess().Handle, new IntPtr(-1), new IntPtr(-1));
                AddMsg("清理内存");
            }
        }



        /// <summary>
        /// 加载站点列表
        /// </summary>
        private void InitSiteByProjectControl()
        {
            // Clearing first makes load and refresh rebuild the list instead of appending
            // duplicates, so any check marks are lost. Each item is a site name, which SendFile
            // passes back to GetSiteByName and GetExcludeData.
            chklistBox.Items.Clear();
            DBLiteBiz DBLiteBiz = new DBLiteBiz();
            var siteData = DBLiteBiz.GetSiteData();
            foreach (var item in siteData)
            {
                var strText = item.sitename;
                chklistBox.Items.Add(strText);
            }
        }

        /// <summary>
        /// 发送文件
        /// </summary>
        private  void SendFile()
        {
            try
            {
                DBLiteBiz DBLiteBiz = new DBLiteBiz();
                List<string> headkeys = new List<string>();
                AddMsg("开始上传");
                // The checked sites and 是否排除bin are read once, on the UI thread, so the user may
                // change them while the send runs.
                List<object> checkedsites = null;
                bool excludebin = false;
                Action readChecks = () => { checkedsites = chklistBox.CheckedItems.Cast<object>().ToList(); excludebin = chkBinexcu.Checked; };
                // The InvokeRequired test lets SendFile read the controls correctly whether it
                // runs on the worker thread or directly on the UI thread.
                if (chklistBox.InvokeRequired)
                    chklistBox.Invoke(readChecks);
                else
                    readChecks();
                // With no site checked the loop does nothing, and only the start message appears.
                foreach (var item in checkedsites)
                {
                    siteinfo currow = DBLiteBiz.GetSiteByName(item.ToStr());
                    List<excludedirinfo> excludelist = DBLiteBiz.GetExcludeData(item.ToStr());
                    List<string> excludedir = new List<string>();
                    List<string> excludedirfile = new List<string>();
                    // compressname names the archive file, and sitedir is the folder that gets
                    // compressed.
                    string sitename = currow.compressname;
                    string wwwroot = currow.sitedir;
                    if (excludelist != null && excludelist.Count > 0)
                    {
                        foreach (excludedirinfo removeitem in excludelist)
                        {
                            // Each exclusion is sorted by what exists on disk at send time:
                            // existing files go to one list, existing directories to the other,
                            // and a path that is neither is dropped.
                            if (System.IO.File.Exists(removeitem.excludedir))
                                excludedirfile.Add(removeitem.excludedir);
                            if (System.IO.Directory.Exists(removeitem.excludedir))
                                excludedir.Add(removeitem.excludedir);
                        }
                    }
                    if (excludebin)
                    {
                        excludedir.Add(wwwroot + "\\bin\\");
                    }
                    // The temp folder path is read as-is from the resource text file for every
                    // site. The archive path is a plain concatenation, so the stored path must end
                    // with a separator: for example, C:\tmp\ plus site.rar gives C:\tmp\site.rar.
                    string tempfilepath = System.IO.File.ReadAllText(AppDomain.CurrentDomain.BaseDirectory + "\\Resources\\filetranstemprar.txt");
                    if (!System.IO.Directory.Exists(tempfilepath)) System.IO.Directory.CreateDirectory(tempfilepath);
                    string compressFile = tempfilepath + sitename;//压缩文件、粘贴压缩文件
                    DateTime startTime = DateTime.Now;
                    // Blocks until compression returns. The elapsed time logged next covers only
                    // this call.
                    FileCommonHelper.CondenseRarOrZip(wwwroot, compressFile, true, "", excludedir, excludedirfile);
                    // 压缩文件到临时目录

                    AddMsg("压缩文件【" + wwwroot + "】耗时" + (DateTime.Now - startTime).TotalSeconds.ToStr("N2") + "秒");
                    // Up to three targets, skipping blank ones. Each is expected as host:port.
                    List<string> targetip = new List<string>();
                    if (!string.IsNullOrWhiteSpace(currow.targetserver))
                        targetip.Add(currow.targetserver);
                    if (!string.IsNullOrWhiteSpace(currow.targetserver2))
                        targetip.Add(currow.targetserver2);
                    if (!string.IsNullOrWhiteSpace(currow.targetserver3))
                        targetip.Add(currow.targetserver3);
                    if (targetip.Count > 0)
                    {
                        foreach (string serverdir in targetip)
                        {
                            // Checked before each send, so a missing archive is logged once per
                            // target instead of throwing.
                            if (System.IO.File.Exists(compressFile))
                            {
                                // Splitting "srv:9000" gives host "srv" and port text "9000",
                                // which ToInt2 converts. An entry without a colon makes
                                // serverip[1] throw, and the outer catch then ends the run for all
                                // remaining sites.
                                string[] serverip = serverdir.Split(':');
                                AddMsg("正在发送文件【" + sitename + "】到" + serverdir);
                                DateTime sendTime = DateTime.Now;
                                // Passes the site's name rather than its compressname, together
                                // with the list box and progress label that FileClient receives.
                                FileClient.SendFile(serverip[0], serverip[1].ToInt2(), currow.sitename, compressFile, listBoxFileMsg, labProgress);
                                // The time for this one send only.
                                AddMsg("发送文件耗时" + FileClient.SecondToStr((DateTime.Now - sendTime).TotalSeconds));
                            }
                            else
                            {
                                AddMsg("文件未找到" + compressFile);
                            }
                        }
                        // Deleted only after every target has been tried, and only when at least
                        // one target was configured. With no targets, or after an exception, the
                        // archive stays in the temp folder.
                        System.IO.File.Delete(compressFile);
                    }
                }

            }
            catch (Exception ex)
            {
                // The catch wraps the whole site loop, so one failure skips every site after it,
                // and only the message text is logged.
                AddMsg(ex.Message);
            }
        }

        /// <summary>
        /// 添加消息
        /// </summary>
        /// <param name="msg"></param>
        public void AddMsg(string msg)
        {
            // Invoke blocks the worker until the UI thread has inserted the message. The recursive
            // call then takes the else branch.
            if (listBoxFileMsg.InvokeRequired)
            {
                Action<string> actionDelegate = (p) => { AddMsg(p); };
                listBoxFileMsg.Invoke(actionDelegate, msg);
            }
            else
            {
                // At 501 entries the list is emptied before inserting, so it never holds more than
                // 501. The newest message always goes to the top at index 0.
                if (listBoxFileMsg.Items.Count > 500)
                {
                    listBoxFileMsg.Items.Clear();
                }
                listBoxFileMsg.Items.Insert(0, string.Format("{0}->{1}", DateTime.Now.ToStr("yyyy-MM-dd HH:mm:ss"), msg));
            }
        }

        private void chkallsite_CheckedChanged(object sender, EventArgs e)
        {
            // Sets every item to the new state of the check box, overwriting individual choices.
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

        private void labClear_Click(object sender, EventArgs e)
        {
            listBoxFileMsg.Items.Clear();
        }

        private void 配置站点ToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void 数据库传输ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Each click opens another modeless DataTrans window.
            DataTrans data= new DataTrans();
            data.Show();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            List<string> excludedir =new List<string>() { @"D:\website\api.site.example\bin", @"D:\website\api.site.example\SwaggerUI", @"D:\website\api.site.example\ConfigFiles" };
            List<string> excludedirfile = new List<string>() { @"D:\website\api.site.example\Web.config" };
            //替换站点
            FileCommonHelper.CondenseRarOrZip(@"D:\website\api.site.example", @"F:\database\uf333rr.rar", true, "", excludedir, excludedirfile);
            FileCommonHelper.UnRarOrZip(@"D:\website\222api.site.example", @"F:\database\uf333rr.rar", true, "");
            FileCommonHelper.FileMove(@"D:\website\222api.site.example\temprar", @"D:\website\222api.site.example\");
        }
        /// <summary>
        /// 刷新按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void labRefresh_Click(object sender, EventArgs e)
        {
            // Rebuilds the site list from the database, dropping current checks.
            InitSiteByProjectControl();
        }

        private void button1_Click_1(object sender, EventArgs e)
        {
            // 重启/启动/停止 IIS 网站
            FileServer.StartOrStopWebsite("admin2.site.example", true);
        }
    }
}
