using Galdalia.PublishWF.Biz;
using Newtonsoft.Json.Linq;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using Xunit;

namespace Galdalia.PublishWF.Tests
{
    /// <summary>发布程序 against the publish-service stand-in on 127.0.0.1:5080, the configured base address.</summary>
    public class ClientFmTests
    {
        /// <summary>Writes the stand-in's data: for each name a site folder with a logs folder, a secret file and both config files.</summary>
        private static string[] WriteSites(string root, params string[] names)
        {
            JArray sites = new JArray();
            foreach (string name in names)
            {
                string dir = Path.Combine(root, name) + Path.DirectorySeparatorChar;
                foreach (string file in new[] { "index.html", "logs/a.log", "secret.txt", "appsettings.json", "Web.config" })
                    TestUtil.Write(dir + file, name);
                sites.Add(JObject.FromObject(new
                {
                    id = sites.Count + 1,
                    siteName = name,
                    path = dir,
                    compressName = name + ".zip",
                    excludeDirs = new[] { dir + "logs", dir + "secret.txt" },
                    servers = new[] { new { serverIP = "127.0.0.1:9000", no = name } }
                }));
            }
            File.WriteAllText(Path.Combine(TestUtil.BaseDir, "sites.json"), sites.ToString());
            return names.Select(n => Path.Combine(root, n) + Path.DirectorySeparatorChar).ToArray();
        }

        private static ClientFm LoadedClient()
        {
            ClientFm form = new ClientFm();
            TestUtil.Call(form, "ClientFm_Load", null, null);
            return form;
        }

        [Fact]
        public void ListsTheServiceSitesAndOpensEmptyWithoutTheService()
        {
            string[] dirs = WriteSites(TestUtil.NewDir(), "a.site", "b.site");
            HttpListener service = SitePublishService.Program.Start(5080);
            ClientFm form;
            try
            {
                form = LoadedClient();
            }
            finally
            {
                service.Stop();
            }
            Assert.Equal(new object[] { "1:a.site:======>" + dirs[0] + ":压缩文件名a.site.zip", "2:b.site:======>" + dirs[1] + ":压缩文件名b.site.zip" },
                TestUtil.Get<CheckedListBox>(form, "chklistBox").Items.Cast<object>());

            Assert.Equal("", HttpSiteHelper.DoGet("site/GetPublicInfoList", "", 2000));
            Assert.Empty(TestUtil.Get<CheckedListBox>(LoadedClient(), "chklistBox").Items);
        }

        [Fact]
        public void PublishDeletesExclusionsAndConfigsThenDeploysEachSite()
        {
            TestUtil.ResetDb();
            string root = TestUtil.NewDir();
            // gone.site is listed, then dropped by the service before 发布.
            WriteSites(root, "gone.site", "a.site", "b.site");
            string msg = "";
            foreach (string name in new[] { "a.site", "b.site" })
                new DBLiteBiz().SaveSite(new siteinfo { sitename = name, targetdir = Path.Combine(root, name + "-target") }, ref msg);
            TestUtil.IisSites("a.site", "b.site");
            ListBox receiverMsg = new ListBox();
            FileServer.Init(receiverMsg);
            HttpListener service = SitePublishService.Program.Start(5080);
            try
            {
                ClientFm form = LoadedClient();
                TestUtil.Get<CheckBox>(form, "chkallsite").Checked = true;
                string[] dirs = WriteSites(root, "a.site", "b.site");
                TestUtil.Call(form, "button1_Click", null, null);
                TestUtil.WaitForMsg(receiverMsg, "站点【a.site】发布成功");
                TestUtil.WaitForMsg(receiverMsg, "站点【b.site】发布成功");

                foreach (string dir in dirs)
                {
                    Assert.Equal(new[] { "index.html" }, Directory.GetFileSystemEntries(dir).Select(Path.GetFileName));
                    Assert.Equal(new[] { "index.html" }, Directory.GetFileSystemEntries(dir.TrimEnd(Path.DirectorySeparatorChar) + "-target").Select(Path.GetFileName));
                }
                string[] sent = TestUtil.Items(TestUtil.Get<ListBox>(form, "listBoxFileMsg"));
                Assert.Contains(sent, m => m.Contains("获取站点【gone.site】发布信息失败"));
                Assert.Contains(sent, m => m.Contains("正在发送文件【a.site.zip】到127.0.0.1:9000"));
                Assert.Contains(sent, m => m.Contains("正在发送文件【b.site.zip】到127.0.0.1:9000"));
                Assert.Equal(2, sent.Count(m => m.Contains("发送文件耗时")));
            }
            finally
            {
                service.Stop();
                FileServer.Exit();
            }
        }

        [Fact]
        public void SelectAllChecksAndUnchecksEverySite()
        {
            WriteSites(TestUtil.NewDir(), "a.site", "b.site");
            HttpListener service = SitePublishService.Program.Start(5080);
            try
            {
                ClientFm form = LoadedClient();
                CheckBox all = TestUtil.Get<CheckBox>(form, "chkallsite");
                all.Checked = true;
                Assert.Equal(2, TestUtil.Get<CheckedListBox>(form, "chklistBox").CheckedItems.Count);
                all.Checked = false;
                Assert.Empty(TestUtil.Get<CheckedListBox>(form, "chklistBox").CheckedItems);
            }
            finally
            {
                service.Stop();
            }
        }
    }
}
