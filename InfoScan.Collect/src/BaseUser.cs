namespace InfoScan.Collect
{
    /// <summary>
    /// 采集帐号和站点
    /// </summary>
    public class BaseUser
    {
        public BaseUser(string siteType, string siteName, string userName, string password, string siteEncoding, string loginNamespace, bool isNeedLogin)
        {
            SiteType = siteType;
            SiteName = siteName;
            UserName = userName;
            Password = password;
            SiteEncoding = siteEncoding;
            LoginNamespace = loginNamespace;
            IsNeedLogin = isNeedLogin;
        }

        public string SiteType { get; private set; }
        public string SiteName { get; private set; }
        public string UserName { get; private set; }
        public string Password { get; private set; }
        public string SiteEncoding { get; private set; }
        /// <summary>
        /// 登录实现程序集名称
        /// </summary>
        public string LoginNamespace { get; private set; }
        public bool IsNeedLogin { get; set; }
    }
}
