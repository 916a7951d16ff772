using System.Collections.Generic;

namespace Galdalia.PublishWF.Biz
{
    /// <summary>
    /// 发布服务返回的站点发布信息
    /// </summary>
    public class PublicFileDirDto
    {
        /// <summary>
        /// 压缩文件名
        /// </summary>
        public string CompressName { get; set; }
        /// <summary>
        /// 需要压缩的站点目录
        /// </summary>
        public string Path { get; set; }
        /// <summary>
        /// 排除的目录或文件
        /// </summary>
        public List<SitePublicExcludeDirDto> LstSitePublicExcludeDir { get; set; }
        /// <summary>
        /// 发布到的服务器
        /// </summary>
        public List<SitePublicServerDto> LstSiteInfo { get; set; }
    }

    public class SitePublicExcludeDirDto
    {
        public string Dir { get; set; }
    }

    public class SitePublicServerDto
    {
        /// <summary>
        /// 接收器地址，格式 host:port
        /// </summary>
        public string ServerIP { get; set; }
        /// <summary>
        /// 接收器查找站点用的名称
        /// </summary>
        public string No { get; set; }
    }
}
