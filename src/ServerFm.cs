/*
 * Receiver-only form. Its button starts or stops FileServer, which logs into the message list. The
 * first click also starts a five-minute timer that collects garbage and trims the working set.
 * AddMsg marshals messages onto the UI thread and keeps the newest first, and closing asks for
 * confirmation before ending the process.
 */
using Galdalia.PublishWF.Biz;
using Newtonsoft.Json.Linq;
using Galdalia.PublishWF.Common;
using System;
using System.Windows.Forms;
using System.Threading;
using System.Runtime.InteropServices;

namespace Galdalia.PublishWF
{
    public partial class ServerFm : Form
    {
        /// <summary>
        /// The tick handler calls FilePublishFm's identical declaration rather than this one.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "SetProcessWorkingSetSize")]
        public static extern int SetProcessWorkingSetSize(IntPtr process, IntPtr minSize, IntPtr maxSize);
        public ServerFm()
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
            // As on the sending form, the caption records the receiver state, so the compared and
            // restored texts must match the designer's.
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
            // The timer it creates keeps running after the receiver is stopped.
            ClearMemory();
        }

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
            // 300,000 ms, one tick every five minutes, on the UI thread.
            timer1.Interval = 5 * 60 * 1000;
            timer1.Enabled = true;
            timer1.Tick += new EventHandler(timer1EventProcessor);
        }


        public void timer1EventProcessor(Object source, EventArgs e)
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                FilePublishFm.SetProcessWorkingSetSize(System.Diagnostics.Process.GetCurrentProcess().Handle, new IntPtr(-1), new IntPtr(-1));
                AddMsg("清理内存");
            }
        }

        /// <summary>
        /// 添加消息
        /// </summary>
        /// <param name="msg"></param>
        public void AddMsg(string msg)
        {
            if (listBoxFileMsg.InvokeRequired)
            {
                Action<string> actionDelegate = (p) => { AddMsg(p); };
                listBoxFileMsg.Invoke(actionDelegate, msg);
            }
            else
            {
                // Caps the list at 501 entries, with the newest at the top.
                if (listBoxFileMsg.Items.Count > 500)
                {
                    listBoxFileMsg.Items.Clear();
                }
                listBoxFileMsg.Items.Insert(0, string.Format("{0}->{1}", DateTime.Now.ToStr("yyyy-MM-dd HH:mm:ss"), msg));
            }
        }
        private void labClear_Click(object sender, EventArgs e)
        {
            listBoxFileMsg.Items.Clear();
        }

        private void ServerFm_FormClosing(object sender, FormClosingEventArgs e)
        {
            DialogResult result = MessageBox.Show("你确定要关闭吗！", "提示信息", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
            // OK ends the process, and with it the running receiver. Cancel keeps the window open.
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
    }
}
