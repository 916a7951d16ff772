/*
 * Drives site and exclude-entry storage through DBLiteBiz in the same calls the windows make, and
 * checks what FilePublishFm shows. Sites are added with id 0 and updated by their stored id.
 * Exclude entries are grouped by site name and deleted by their own id. Two tests load
 * FilePublishFm and read its private controls through TestUtil, so the control and handler names
 * must match the form.
 */
using Galdalia.PublishWF.Biz;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Galdalia.PublishWF.Tests
{
    /// <summary>传输配置 and the main window's site list, through DBLiteBiz as the forms call it.</summary>
    public class SiteDbTests
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so each test starts from the database state
        /// that TestUtil.ResetDb leaves.
        /// </summary>
        public SiteDbTests()
        {
            TestUtil.ResetDb();
        }

        /// <summary>
        /// Returns the count SaveSite reports. With the default id of 0 the tests expect a new row
        /// and a count of 1.
        /// </summary>
        private static int Save(string name, int id = 0)
        {
            string msg = "";
            return new DBLiteBiz().SaveSite(new siteinfo { id = id, sitename = name, sitedir = "/srv/" + name, targetserver = "127.0.0.1:9000", compressname = name + ".zip" }, ref msg);
        }

        [Fact]
        public void AddedSitesShowInTheMainWindowAfterRefresh()
        {
            FilePublishFm form = new FilePublishFm();
            // Sites are saved only after the load, so the list can only show them if the refresh
            // handler reloads the data.
            TestUtil.Call(form, "FilePublishFm_Load", null, null);
            Assert.Equal(1, Save("a.site"));
            Assert.Equal(1, Save("b.site"));

            TestUtil.Call(form, "labRefresh_Click", null, null);

            Assert.Equal(new[] { "a.site", "b.site" }, new DBLiteBiz().GetSiteData().Select(s => s.sitename));
            // The list box items are compared as plain strings, so the form fills it with site
            // names and not siteinfo objects.
            Assert.Equal(new object[] { "a.site", "b.site" }, TestUtil.Get<CheckedListBox>(form, "chklistBox").Items.Cast<object>());
        }

        [Fact]
        public void SavingWithTheIdUpdatesThatRowAndDeleteRemovesTheSite()
        {
            Save("a.site");
            siteinfo site = new DBLiteBiz().GetSiteByName("a.site");
            site.targetdir = "/var/www/a";
            string msg = "";

            // The site read back carries its stored id, so this save updates that row; the Single
            // check confirms no second row was inserted.
            Assert.Equal(1, new DBLiteBiz().SaveSite(site, ref msg));
            Assert.Equal("/var/www/a", new DBLiteBiz().GetSiteByName("a.site").targetdir);
            Assert.Single(new DBLiteBiz().GetSiteData());

            Assert.Equal(1, new DBLiteBiz().DelteSite("a.site"));
            Assert.Null(new DBLiteBiz().GetSiteByName("a.site"));
        }

        [Fact]
        public void UpdatingAnIdThatIsNotThereWritesNothingAndSaysWhy()
        {
            string msg = "";
            // Id 42 does not exist, so the expected result is 0 with a non-empty msg and no row
            // inserted.
            Assert.Equal(0, new DBLiteBiz().SaveSite(new siteinfo { id = 42, sitename = "ghost" }, ref msg));
            Assert.NotEqual("", msg);
            Assert.Empty(new DBLiteBiz().GetSiteData());
        }

        [Fact]
        public void ExcludeEntriesAreSavedPerSiteAndDeletedById()
        {
            DBLiteBiz db = new DBLiteBiz();
            string msg = "";
            Assert.Equal(1, db.SaveExclude(new excludedirinfo { sitename = "a.site", excludedir = "/srv/a/logs" }, ref msg));
            Assert.Equal(1, db.SaveExclude(new excludedirinfo { sitename = "a.site", excludedir = "/srv/a/web.config" }, ref msg));
            db.SaveExclude(new excludedirinfo { sitename = "b.site", excludedir = "/srv/b/logs" }, ref msg);

            var list = db.GetExcludeData("a.site");
            // Entries come back in the order they were saved, and b.site's entry is left out.
            Assert.Equal(new[] { "/srv/a/logs", "/srv/a/web.config" }, list.Select(x => x.excludedir));
            Assert.Equal("/srv/a/logs", db.GetExcludeDataById(list[0].id).excludedir);

            Assert.Equal(1, db.DelteExclude(list[0].id));
            Assert.Equal(new[] { "/srv/a/web.config" }, db.GetExcludeData("a.site").Select(x => x.excludedir));
            // After the delete, a lookup by the removed id returns null and does not throw.
            Assert.Null(db.GetExcludeDataById(list[0].id));
        }

        [Fact]
        public void SelectAllChecksAndUnchecksEverySite()
        {
            Save("a.site");
            Save("b.site");
            FilePublishFm form = new FilePublishFm();
            TestUtil.Call(form, "FilePublishFm_Load", null, null);
            CheckedListBox list = TestUtil.Get<CheckedListBox>(form, "chklistBox");
            CheckBox all = TestUtil.Get<CheckBox>(form, "chkallsite");

            // Setting Checked raises the check box's event, and its handler checks or unchecks
            // every item in chklistBox.
            all.Checked = true;
            Assert.Equal(2, list.CheckedItems.Count);
            all.Checked = false;
            Assert.Empty(list.CheckedItems);
        }
    }
}
