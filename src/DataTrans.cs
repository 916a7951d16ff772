/*
 * Edits site records and their exclude-directory records through Biz.DBLiteBiz, listing sites in
 * treeView1 and the selected site's exclude entries in treeView2. Selecting a site node loads that
 * site by name into the left panel and refreshes the exclude list; selecting an exclude node loads
 * that entry by id into the right panel. Save, add and delete buttons write through DBLiteBiz and
 * then rebuild the affected tree. The sitename text box is shared state: the exclude list loads,
 * and an exclude save proceeds, only while it holds non-blank text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Galdalia.PublishWF.Common;
using Biz = Galdalia.PublishWF.Biz;
using Microsoft.Web.Administration;

namespace Galdalia.PublishWF
{
    public partial class DataTrans : Form
    {
        public DataTrans()
        {
            InitializeComponent();
        }

        private void DataTrans_Load(object sender, EventArgs e)
        {
            IniSiteTreeView();
        }

        /// <summary>
        /// Rebuilds the site tree from GetSiteData, storing each site name in its node's Tag so
        /// treeView1_AfterSelect can look the site up again, then refreshes the exclude tree.
        /// </summary>
        private void IniSiteTreeView()
        {
            this.treeView1.Nodes.Clear();
            List<Biz.siteinfo> list = new Biz.DBLiteBiz().GetSiteData();
            if (list.Count > 0)
            {
                foreach (var info in list)
                {
                    TreeNode tn = new TreeNode();
                    tn.Text = string.Format("站点:{0},目标服务器:{1},压缩文件名:{2},压缩目录:{3}"
                       , info.sitename, info.targetserver, info.compressname, info.sitedir);
                    tn.Tag = info.sitename;
                    this.treeView1.Nodes.Add(tn);
                }
            }
            IniExcludeTreeView();
        }

        /// <summary>
        /// The exclude entries are fetched for the site name in the selected node's Tag; the
        /// sitename box only gates the load. When either check fails, treeView2 is not cleared and
        /// keeps the nodes it already had.
        /// </summary>
        private void IniExcludeTreeView()
        {
            if (!string.IsNullOrWhiteSpace(this.sitename.Text) && this.treeView1.SelectedNode != null)
            {
                var sn=this.treeView1.SelectedNode.Tag.ToStr();
               if (!string.IsNullOrWhiteSpace(sn))
                {
               
                    this.treeView2.Nodes.Clear();
                    List<Biz.excludedirinfo> list = new Biz.DBLiteBiz().GetExcludeData (sn );
                    if (list.Count > 0)
                    {
                        foreach (var info in list)
                        {
                            TreeNode tn = new TreeNode();
                            tn.Text = string.Format("站点:{0}=>{1}"
                               , info.sitename, info.excludedir);
                            // The entry id stored here is read back by treeView2_AfterSelect to
                            // load the entry into the right panel.
                            tn.Tag = info.id;
                            this.treeView2.Nodes.Add(tn);
                        }
                    }
                }

            }
           
        }

        /// <summary>
        /// Gathers the left panel into a siteinfo; the compressdir box maps to sitedir, and the id
        /// comes from the read-only siteid box, which InitPanl1Site sets to "0" for a blank form or
        /// to the stored id of a loaded site.
        /// </summary>
        private void btnSaveSite_Click(object sender, EventArgs e)
        {
            Biz.siteinfo info = new Biz.siteinfo();
            info.sitename = this.sitename.Text;
            info.id = this.siteid.Text.ToInt2();
            info.sitedir = this.compressdir.Text;
            info.targetbackupdir = this.targetbackupdir.Text;
            info.targetdir = this.targetdir.Text;
            info.targetserver = this.targetserver.Text;
            info.targetserver2 = this.targetserver2.Text;
            info.compressname = this.compressname.Text;
            string rtnMsg1 = "";
            int i = new Biz.DBLiteBiz().SaveSite (info, ref rtnMsg1);
            // A positive result from SaveSite counts as success and reloads the site tree;
            // otherwise the message returned in rtnMsg1 is appended to the failure text.
            if (i > 0)
            {
                IniSiteTreeView();
                MessageBox.Show("操作成功");
            }
            else
                MessageBox.Show("操作失败" + rtnMsg1);
        }

        private void treeView1_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            
        }

        /// <summary>
        /// The check reads the left panel's sitename box, but the record is saved under the
        /// read-only excludesitename box, which InitPanl1Site and InitPanl2Exclude fill.
        /// </summary>
        private void btnexclude_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(this.sitename.Text))
            {
                MessageBox.Show("请选择站点");
                return;
            }
            Biz.excludedirinfo info = new Biz.excludedirinfo();
            info.sitename = this.excludesitename.Text;
            info.id = this.excludeid.Text.ToInt2();
            info.excludedir = this.excludedir.Text;
            string rtnMsg1 = "";
            int i = new Biz.DBLiteBiz().SaveExclude(info, ref rtnMsg1);
            if (i > 0)
            {
                IniExcludeTreeView();
                MessageBox.Show("操作成功");
            }
            else
                MessageBox.Show("操作失败" + rtnMsg1);
        }

        private void treeView2_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            
        }

        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // The Tag was set to the site name in IniSiteTreeView.
            string sitename = e.Node.Tag.ToStr();
            InitPanl1Site(sitename);
        }

        private void treeView2_AfterSelect(object sender, TreeViewEventArgs e)
        {
            int nid = e.Node.Tag.ToInt2();
            InitPanl2Exclude(nid);
        }
     
        /// <summary>
        /// A positive id with a found record fills the panel for editing; otherwise the panel is
        /// reset for a new entry, copying the current site name so the new exclude belongs to that
        /// site. The lookup runs even for id 0.
        /// </summary>
        private void InitPanl2Exclude(int id)
        {
            Biz.excludedirinfo info = new Biz.DBLiteBiz().GetExcludeDataById(id);
            if (info != null && id > 0)
            {
                this.excludesitename.Text = info.sitename;
                this.excludeid.Text = info.id.ToString()??"";
                this.excludedir.Text = info.excludedir;
                this.excludeid.ReadOnly = true;
            }
            else
            {
                this.excludesitename.Text = this.sitename.Text;
                this.excludeid.Text = "0";
                this.excludedir.Text = "";
            }
        }
        /// <summary>
        /// A found site fills every field, including excludesitename; otherwise all fields clear
        /// and siteid becomes "0". The closing exclude refresh does nothing after clearing, because
        /// sitename is then blank.
        /// </summary>
        private void InitPanl1Site(string sitename)
        {
            Biz.siteinfo info = new Biz.DBLiteBiz().GetSiteByName(sitename);
            if (info != null)
            {
                this.sitename.Text = info.sitename;
                this.siteid.Text = info.id.ToString()??"";
                this.compressdir.Text = info.sitedir;
                this.targetbackupdir.Text = info.targetbackupdir;
                this.targetdir.Text = info.targetdir;
                this.targetserver.Text = info.targetserver;
                this.targetserver2.Text = info.targetserver2;
                this.compressname.Text = info.compressname ;
                this.excludesitename.Text = info.sitename;
            }
            else
            {
                this.sitename.Text = "";
                this.siteid.Text = "0";
                this.compressdir.Text = "";
                this.targetbackupdir.Text = "";
                this.targetdir.Text = "";
                this.targetserver.Text = "";
                this.targetserver2.Text = "";
                this.compressname.Text = "";
                this.excludesitename.Text = "";
            }
            IniExcludeTreeView();
        }

        private void btnSiteAdd_Click(object sender, EventArgs e)
        {
            // Passes an empty name, so the panel shows the cleared branch whenever GetSiteByName
            // returns null for it.
            InitPanl1Site("");
        }

        private void btnAddExclude_Click(object sender, EventArgs e)
        {
            InitPanl2Exclude(0);
        }

        private void btnDeleteExclude_Click(object sender, EventArgs e)
        {
            // Deletes by the id currently in the right panel; rtnMsg1 is never filled here, so a
            // failure message carries no extra detail.
            int id= this.excludeid.Text.ToInt2();
            int i = new Biz.DBLiteBiz().DelteExclude(id);
            string rtnMsg1 = "";
            if (i > 0)
            {
                // Resetting the panel first means the deleted entry's id is no longer shown when
                // the list reloads.
                InitPanl2Exclude(0);
                IniExcludeTreeView();
                MessageBox.Show("操作成功");
            }
            else
                MessageBox.Show("操作失败" + rtnMsg1);
        }

        private void btnDeleteSite_Click(object sender, EventArgs e)
        {
            // Deletion is keyed on the site name typed or loaded in the left panel, not on the
            // selected tree node.
            string sn = this.sitename.Text;
            int i = new Biz.DBLiteBiz().DelteSite(sn);
            string rtnMsg1 = "";
            if (i > 0)
            {
                InitPanl1Site("");
                IniSiteTreeView();
                MessageBox.Show("操作成功");
            }
            else
                MessageBox.Show("操作失败" + rtnMsg1);
        }

        private void btnCopy_Click(object sender, EventArgs e)
        {
            // CopyExcludeSite receives an empty string, and a positive result is treated as
            // success, followed by the same clear and reload as a site delete.
            int i = new Biz.DBLiteBiz().CopyExcludeSite("");
            string rtnMsg1 = "";
            if (i > 0)
            {
              
                InitPanl1Site("");
                IniSiteTreeView();
                MessageBox.Show("操作成功");
            }
            else
                MessageBox.Show("操作失败" + rtnMsg1);
        }
    }
}
