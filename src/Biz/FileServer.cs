using Galdalia.PublishWF.Common;
using Microsoft.Web.Administration;
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace Galdalia.PublishWF.Biz
{
    /// <summary>
    /// 文件接收器：接收压缩文件，备份、停止站点、解压到站点目录、启动站点
    /// </summary>
    public static class FileServer
    {
        private static TcpListener listener;
        private static ListBox listBoxMsg;

        /// <summary>
        /// 在配置 ServerPort 的端口上后台监听
        /// </summary>
        public static void Init(ListBox listBox)
        {
            listBoxMsg = listBox;
            int port = ConfigUtils.GetValue("ServerPort", 9000);
            try
            {
                listener = new TcpListener(IPAddress.Any, port);
                listener.Start();
            }
            catch (Exception ex)
            {
                FileClient.AddMsg(listBoxMsg, "接收器启动失败：" + ex.Message);
                return;
            }
            FileClient.AddMsg(listBoxMsg, "接收器正在监听端口" + port);
            Thread thread = new Thread(Listen) { IsBackground = true };
            thread.Start(listener);
        }

        /// <summary>
        /// 停止监听
        /// </summary>
        public static void Exit()
        {
            listener?.Stop();
        }

        /// <summary>
        /// 启动或停止 IIS 站点
        /// </summary>
        public static void StartOrStopWebsite(string sitename, bool start)
        {
            Site site = new ServerManager().Sites[sitename];
            if (site == null)
            {
                FileClient.AddMsg(listBoxMsg, "IIS中不存在站点【" + sitename + "】");
                return;
            }
            if (start)
                site.Start();
            else
                site.Stop();
            FileClient.AddMsg(listBoxMsg, "站点【" + sitename + "】已" + (start ? "启动" : "停止"));
        }

        private static void Listen(object state)
        {
            TcpListener server = (TcpListener)state;
            while (true)
            {
                TcpClient client;
                try
                {
                    client = server.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return;
                }
                try
                {
                    Receive(client);
                }
                catch (Exception ex)
                {
                    FileClient.AddMsg(listBoxMsg, ex.Message);
                }
            }
        }

        /// <summary>
        /// 接收一个文件到临时目录的 receive 子目录，再发布到站点
        /// </summary>
        private static void Receive(TcpClient client)
        {
            string sitename;
            string filePath;
            using (client)
            using (BinaryReader reader = new BinaryReader(client.GetStream(), Encoding.UTF8))
            {
                sitename = reader.ReadString();
                string fileName = Path.GetFileName(reader.ReadString());
                long length = reader.ReadInt64();
                string tempdir = File.ReadAllText(AppDomain.CurrentDomain.BaseDirectory + "\\Resources\\filetranstemprar.txt") + "receive";
                Directory.CreateDirectory(tempdir);
                filePath = Path.Combine(tempdir, fileName);
                FileClient.AddMsg(listBoxMsg, "正在接收文件【" + fileName + "】");
                using (FileStream file = File.Create(filePath))
                {
                    byte[] buffer = new byte[64 * 1024];
                    while (length > 0)
                    {
                        int count = reader.Read(buffer, 0, (int)Math.Min(buffer.Length, length));
                        if (count == 0)
                            throw new EndOfStreamException("文件【" + fileName + "】未接收完整");
                        file.Write(buffer, 0, count);
                        length -= count;
                    }
                }
            }
            siteinfo site = new DBLiteBiz().GetSiteByName(sitename);
            if (site == null)
            {
                FileClient.AddMsg(listBoxMsg, "站点【" + sitename + "】不存在");
                return;
            }
            if (!string.IsNullOrWhiteSpace(site.targetbackupdir) && Directory.Exists(site.targetdir))
            {
                Directory.CreateDirectory(site.targetbackupdir);
                string backupFile = Path.Combine(site.targetbackupdir, DateTime.Now.ToStr("yyyyMMddHHmmss") + "_" + Path.GetFileName(filePath));
                FileCommonHelper.CondenseRarOrZip(site.targetdir, backupFile, true, "", null, null);
                FileClient.AddMsg(listBoxMsg, "已备份到" + backupFile);
            }
            StartOrStopWebsite(sitename, false);
            FileCommonHelper.UnRarOrZip(site.targetdir, filePath, true, "");
            FileCommonHelper.FileMove(Path.Combine(site.targetdir, "temprar"), site.targetdir);
            StartOrStopWebsite(sitename, true);
            FileClient.AddMsg(listBoxMsg, "站点【" + sitename + "】发布成功");
        }
    }
}
