/*
 * Carries one site's record as five values behind plain get/set properties. The only import is
 * System, used for the Boolean type of the login flag. Nothing is checked or derived, so whatever
 * a caller stores comes back unchanged.
 */
using System;

namespace InfoScan.Entity
{
    /// <summary>
    /// 站点实体
    /// </summary>
    public class SiteEntity
    {
        #region Model
        private int _id;
        private string _sitename;
        /// <summary>
        /// Kept as a plain string, and nothing here checks that it names a real character encoding.
        /// It is null until set.
        /// </summary>
        private string _siteencoding;
        private int _sitetypeid;
        private Boolean _isloginsite;
        /// <summary>
        /// 站点ID
        /// </summary>
        public int id
        {
            set { _id = value; }
            get { return _id; }
        }
        /// <summary>
        /// 站点名
        /// </summary>
        public string sitename
        {
            set { _sitename = value; }
            get { return _sitename; }
        }
        /// <summary>
        /// 站点编码集
        /// </summary>
        public string siteencoding
        {
            set { _siteencoding = value; }
            get { return _siteencoding; }
        }
        /// <summary>
        /// 站点类型ID
        /// </summary>
        public int sitetypeid
        {
            set { _sitetypeid = value; }
            get { return _sitetypeid; }
        }
        /// <summary>
        /// 是否需登录
        /// </summary>
        public Boolean isloginsite
        {
            set { _isloginsite = value; }
            get { return _isloginsite; }
        }
        #endregion Model

    }
}
