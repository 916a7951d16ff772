/*
 * Tests publishing from end to end on one machine. FilePublishFm packs each checked site and sends
 * it through FileClient. FileServer, started by ServerFm or by Init, receives the archive, backs
 * up the target, deploys and restarts the site in IIS. Each test reports back through the list
 * boxes it is given. Site rows, exclude rows and IIS sites are prepared through DBLiteBiz and
 * TestUtil. Every test that starts the receiver calls FileServer.Exit in a finally block, so port
 * 9000 is free for the next test even when an assertion fails.
 */
using Galdalia.PublishWF.Biz;
using System;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Galdalia.PublishWF.Tests
{
    /// <summary>发送文件, 接收器启动 and the IIS stand-in, on 127.0.0.1 and the configured port 9000.</summary>
    public class TransferTests
    {
        public TransferTests()
        {
            TestUtil.ResetDb();
        }

        /// <summary>A site folder with a bin folder, a logs folder and a secret file, and its database rows.</summary>
        private static string AddSite(string root, string name, string server, bool excludes = true)
        {
            // The index file holds the site's own name, so a deployed target can be told apart
            // from its old content.
            string site = Path.Combine(root, name);
            TestUtil.Write(Path.Combine(site, "index.html"), name);
            TestUtil.Write(Path.Combine(site, "bin", "app.dll"), "dll");
            TestUtil.Write(Path.Combine(site, "logs", "a.log"), "log");
            TestUtil.Write(Path.Combine(site, "secret.txt"), "secret");
            string target = Path.Combine(root, name + "-target");
            // The target already holds an old index.html, so deployment must replace it, and the
            // backup step has something to save.
            TestUtil.Write(Path.Combine(target, "index.html"), "old");
            string msg = "";
            DBLiteBiz db = new DBLiteBiz();
            db.SaveSite(new siteinfo { sitename = name, sitedir = site, targetdir = target, targetbackupdir = Path.Combine(root, name + "-backup"), targetserver = server, compressname = name + ".zip" }, ref msg);
            if (excludes)
            {
                // Exclude paths are absolute paths inside the site folder: one is a folder, one is
                // a file.
                db.SaveExclude(new excludedirinfo { sitename = name, excludedir = Path.Combine(site, "logs") }, ref msg);
                db.SaveExclude(new excludedirinfo { sitename = name, excludedir = Path.Combine(site, "secret.txt") }, ref msg);
            }
            return target;
        }

        /// <summary>
        /// The form is loaded before the box is checked, so every site saved by then is in the list
        /// and gets checked.
        /// </summary>
        private static FilePublishFm CheckAll()
        {
            FilePublishFm form = new FilePublishFm();
            TestUtil.Call(form, "FilePublishFm_Load", null, null);
            TestUtil.Get<CheckBox>(form, "chkallsite").Checked = true;
            return form;
        }

        [Fact]
        public void ReceiverButtonStartsStopsAndStartsAgain()
        {
            ServerFm form = new ServerFm();
            Button button = TestUtil.Get<Button>(form, "btnReciever");
            try
            {
                // Each click toggles the receiver, and the button text tracks its state.
                TestUtil.Call(form, "btnReciever_Click", null, null);
                Assert.Equal("接收器已启动", button.Text);
                Assert.Contains("监听", TestUtil.Items(form.listBoxFileMsg)[0]);
                // A successful connect proves the receiver is listening on the port.
                new TcpClient("127.0.0.1", 9000).Close();

                TestUtil.Call(form, "btnReciever_Click", null, null);
                Assert.Equal("接收器启动", button.Text);
                Assert.Contains("服务器已关闭", TestUtil.Items(form.listBoxFileMsg));
                // Once stopped, connecting to the port is refused with a SocketException.
                Assert.Throws<SocketException>(() => new TcpClient("127.0.0.1", 9000));

                // The third click shows the receiver can start again on the same port after it was
                // closed.
                TestUtil.Call(form, "btnReciever_Click", null, null);
                new TcpClient("127.0.0.1", 9000).Close();
            }
            finally
            {
                FileServer.Exit();
            }
        }

        [Fact]
        public void SendFileDeploysEachCheckedSiteWithoutItsExclusions()
        {
            string root = TestUtil.NewDir();
            string targetA = AddSite(root, "a.site", "127.0.0.1:9000");
            string targetB = AddSite(root, "b.site", "127.0.0.1:9000");
            // 是否排除bin also holds for a site without exclude entries.
            string targetC = AddSite(root, "c.site", "127.0.0.1:9000", false);
            TestUtil.IisSites("a.site", "b.site", "c.site");
            ListBox receiverMsg = new ListBox();
            FileServer.Init(receiverMsg);
            try
            {
                FilePublishFm form = CheckAll();
                // With chkBinexcu checked, every site's bin folder is left out of its archive.
                TestUtil.Get<CheckBox>(form, "chkBinexcu").Checked = true;
                // The user unchecks a.site while its archive is being sent; the batch goes on.
                TestUtil.Get<Label>(form, "labProgress").TextChanged += (s, e) => TestUtil.Get<CheckedListBox>(form, "chklistBox").SetItemChecked(0, false);
                TestUtil.Call(form, "SendFile");
                TestUtil.WaitForMsg(receiverMsg, "站点【c.site】发布成功");
                TestUtil.WaitForMsg(receiverMsg, "站点【b.site】发布成功");
                TestUtil.WaitForMsg(receiverMsg, "站点【a.site】发布成功");
                Assert.False(Directory.Exists(Path.Combine(targetC, "bin")));

                foreach (string target in new[] { targetA, targetB })
                {
                    // The folder name gives the site name, for example a.site-target becomes
                    // a.site, which is what the deployed index.html must contain.
                    Assert.Equal(Path.GetFileName(target).Replace("-target", ""), File.ReadAllText(Path.Combine(target, "index.html")));
                    Assert.False(Directory.Exists(Path.Combine(target, "bin")));
                    Assert.False(Directory.Exists(Path.Combine(target, "logs")));
                    Assert.False(File.Exists(Path.Combine(target, "secret.txt")));
                    // The path leads from the target to its sibling backup folder, for example
                    // a.site-backup. It must hold exactly one file, the backup taken before
                    // deployment.
                    Assert.Single(Directory.GetFiles(target + "/../" + Path.GetFileName(target).Replace("-target", "-backup")));
                }
                Assert.Equal("Started", TestUtil.IisState("a.site"));
                Assert.Equal("Started", TestUtil.IisState("b.site"));
                // One timing message per site: three sites give three messages.
                Assert.Equal(3, TestUtil.Items(form.listBoxFileMsg).Count(m => m.Contains("发送文件耗时")));
                Assert.Equal("已发送100%", TestUtil.Get<Label>(form, "labProgress").Text);
            }
            finally
            {
                FileServer.Exit();
            }
        }

        [Fact]
        public void ATargetWithoutReceiverIsReportedAndTheNextSiteIsStillSent()
        {
            string root = TestUtil.NewDir();
            // Nothing listens on port 1, so sending a.site fails. The failure goes to the sender's
            // list, and b.site is still sent after it.
            AddSite(root, "a.site", "127.0.0.1:1");
            string targetB = AddSite(root, "b.site", "127.0.0.1:9000");
            TestUtil.IisSites("b.site");
            ListBox receiverMsg = new ListBox();
            FileServer.Init(receiverMsg);
            try
            {
                FilePublishFm form = CheckAll();
                TestUtil.Call(form, "SendFile");
                TestUtil.WaitForMsg(receiverMsg, "站点【b.site】发布成功");

                Assert.Contains(TestUtil.Items(form.listBoxFileMsg), m => m.Contains("发送到127.0.0.1:1失败"));
                Assert.Equal("b.site", File.ReadAllText(Path.Combine(targetB, "index.html")));
            }
            finally
            {
                FileServer.Exit();
            }
        }

        [Fact]
        public void SendFileIsDisabledUntilTheSendEnds()
        {
            FilePublishFm form = new FilePublishFm();
            // Reading Handle creates the window, so the send thread's calls back to the form have
            // a window to reach.
            Assert.NotEqual(IntPtr.Zero, form.Handle);
            Button send = TestUtil.Get<Button>(form, "btnSendFile");
            // No sites exist after ResetDb, so the send should end quickly and release the button.
            TestUtil.Call(form, "btnSendFile_Click", null, null);
            Assert.False(send.Enabled);
            // The send thread's messages and the button's release come through the window's message loop.
            for (int i = 0; i < 200 && !send.Enabled; i++)
            {
                Application.DoEvents();
                Thread.Sleep(100);
            }
            Assert.True(send.Enabled);
            Assert.Contains(TestUtil.Items(form.listBoxFileMsg), m => m.Contains("开始上传"));
        }

        [Fact]
        public void AnUnknownSiteNameIsReportedByTheReceiver()
        {
            string zip = Path.Combine(TestUtil.NewDir(), "x.zip");
            File.WriteAllText(zip, "zip");
            ListBox receiverMsg = new ListBox();
            FileServer.Init(receiverMsg);
            try
            {
                // The sender's list and label are throwaway controls; only the receiver's message
                // is checked.
                FileClient.SendFile("127.0.0.1", 9000, "nosuch.site", zip, new ListBox(), new Label());
                TestUtil.WaitForMsg(receiverMsg, "站点【nosuch.site】不存在");
            }
            finally
            {
                FileServer.Exit();
            }
        }

        [Fact]
        public void Button1StartsTheAdminSiteInIis()
        {
            TestUtil.IisSites("admin2.site.example");
            // The handler is called directly, and the test expects the admin site to end up
            // Started.
            TestUtil.Call(new FilePublishFm(), "button1_Click_1", null, null);
            Assert.Equal("Started", TestUtil.IisState("admin2.site.example"));
        }

        [Fact]
        public void ClearEmptiesTheListOnEachWindow()
        {
            // All three windows share the same control names for the message list and the clear
            // label.
            foreach (Form form in new Form[] { new FilePublishFm(), new ServerFm(), new ClientFm() })
            {
                ListBox list = TestUtil.Get<ListBox>(form, "listBoxFileMsg");
                list.Items.Add("msg");
                // Through the label's Click event, as the window wires it.
                typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(TestUtil.Get<Label>(form, "labClear"), new object[] { EventArgs.Empty });
                Assert.Empty(list.Items);
            }
        }

        [Fact]
        public void SecondToStrUsesSecondsMinutesAndHours()
        {
            // Under a minute, seconds have two decimals. Under an hour, whole minutes come first
            // (125 gives 2 and 5.00). At an hour or more, 3725 is 1 hour 2 minutes with the
            // remaining 5 seconds dropped.
            Assert.Equal("5.50秒", FileClient.SecondToStr(5.5));
            Assert.Equal("2分5.00秒", FileClient.SecondToStr(125));
            Assert.Equal("1小时2分", FileClient.SecondToStr(3725));
        }
    }
}
