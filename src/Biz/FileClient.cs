using Galdalia.PublishWF.Common;
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;

namespace Galdalia.PublishWF.Biz
{
    /// <summary>
    /// 文件发送端：依次发送站点名、文件名、文件长度和文件内容
    /// </summary>
    public static class FileClient
    {
        /// <summary>
        /// 发送文件到 ip:port 的接收器，进度显示在 labProgress，消息写入 listBoxFileMsg
        /// </summary>
        public static void SendFile(string ip, int port, string sitename, string filePath, ListBox listBoxFileMsg, Label labProgress)
        {
            try
            {
                using (TcpClient client = new TcpClient(ip, port))
                using (BinaryWriter writer = new BinaryWriter(client.GetStream(), Encoding.UTF8))
                using (FileStream file = File.OpenRead(filePath))
                {
                    writer.Write(sitename);
                    writer.Write(Path.GetFileName(filePath));
                    writer.Write(file.Length);
                    byte[] buffer = new byte[64 * 1024];
                    long sent = 0;
                    int count;
                    while ((count = file.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        writer.Write(buffer, 0, count);
                        sent += count;
                        string progress = "已发送" + sent * 100 / file.Length + "%";
                        UI(labProgress, () => labProgress.Text = progress);
                    }
                    writer.Flush();
                }
                AddMsg(listBoxFileMsg, "文件【" + Path.GetFileName(filePath) + "】已发送到" + ip + ":" + port);
            }
            catch (Exception ex)
            {
                AddMsg(listBoxFileMsg, "发送到" + ip + ":" + port + "失败：" + ex.Message);
            }
        }

        /// <summary>
        /// 秒数转为 x秒、x分x秒 或 x小时x分
        /// </summary>
        public static string SecondToStr(double seconds)
        {
            if (seconds < 60)
                return seconds.ToStr("N2") + "秒";
            if (seconds < 3600)
                return (int)(seconds / 60) + "分" + (seconds % 60).ToStr("N2") + "秒";
            return (int)(seconds / 3600) + "小时" + (int)(seconds % 3600 / 60) + "分";
        }

        /// <summary>
        /// 添加消息（最新的在最前，超过 500 条时清空），可从任意线程调用
        /// </summary>
        internal static void AddMsg(ListBox listBox, string msg)
        {
            UI(listBox, () =>
            {
                if (listBox.Items.Count > 500)
                {
                    listBox.Items.Clear();
                }
                listBox.Items.Insert(0, string.Format("{0}->{1}", DateTime.Now.ToStr("yyyy-MM-dd HH:mm:ss"), msg));
            });
        }

        /// <summary>
        /// 在控件的界面线程上执行；控件为 null 时不执行
        /// </summary>
        private static void UI(Control control, Action action)
        {
            if (control == null)
                return;
            if (control.InvokeRequired)
                control.Invoke(action);
            else
                action();
        }
    }
}
