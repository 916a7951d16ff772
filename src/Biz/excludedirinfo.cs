namespace Galdalia.PublishWF.Biz
{
    /// <summary>
    /// 站点排除目录（或文件）
    /// </summary>
    public class excludedirinfo
    {
        public int id { get; set; }
        public string sitename { get; set; }
        /// <summary>
        /// 排除的目录或文件
        /// </summary>
        public string excludedir { get; set; }
    }
}
