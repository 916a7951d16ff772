namespace Galdalia.PublishWF.Biz
{
    /// <summary>
    /// 站点信息
    /// </summary>
    public class siteinfo
    {
        public int id { get; set; }
        /// <summary>
        /// 站点名称，接收器按此名称查找站点
        /// </summary>
        public string sitename { get; set; }
        /// <summary>
        /// 压缩目录
        /// </summary>
        public string sitedir { get; set; }
        /// <summary>
        /// 目标服务器目录
        /// </summary>
        public string targetdir { get; set; }
        /// <summary>
        /// 目标备份目录
        /// </summary>
        public string targetbackupdir { get; set; }
        /// <summary>
        /// 目标服务器，格式 host:port
        /// </summary>
        public string targetserver { get; set; }
        public string targetserver2 { get; set; }
        public string targetserver3 { get; set; }
        /// <summary>
        /// 压缩文件名
        /// </summary>
        public string compressname { get; set; }
    }
}
