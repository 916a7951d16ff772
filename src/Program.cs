using System;
using System.Windows.Forms;

namespace Galdalia.PublishWF
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点：无参数打开文件发布和接收，client 打开发布程序，server 打开文件接收器服务端
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            string mode = args.Length > 0 ? args[0] : "";
            if (mode == "client")
                Application.Run(new ClientFm());
            else if (mode == "server")
                Application.Run(new ServerFm());
            else
                Application.Run(new FilePublishFm());
        }
    }
}
