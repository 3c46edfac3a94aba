/*
 * Holds one user's login name, password and site identifier, plus an assembly name, as five plain
 * get/set properties that store values unchanged and validate nothing.
 */
namespace InfoScan.Entity
{
    /// <summary>
    /// 站点用户实体
    /// </summary>
    public class SiteUserEntity
    {
        #region Model
        private int _id;
        private string _username;
        /// <summary>
        /// Stored and returned exactly as assigned, with no transformation.
        /// </summary>
        private string _userpwd;
        /// <summary>
        /// Links the user to a site only by number. No reference is checked here, and it reads 0
        /// until set.
        /// </summary>
        private int _siteid;
        /// <summary>
        /// Null until LoginNamespace is assigned.
        /// </summary>
        private string _loginnamespace;
        /// <summary>
        /// 用户ID
        /// </summary>
        public int id
        {
            set { _id = value; }
            get { return _id; }
        }
        /// <summary>
        /// 用户名
        /// </summary>
        public string username
        {
            set { _username = value; }
            get { return _username; }
        }
        /// <summary>
        /// 密码
        /// </summary>
        public string userpwd
        {
            set { _userpwd = value; }
            get { return _userpwd; }
        }
        /// <summary>
        /// 站点ID
        /// </summary>
        public int siteid
        {
            set { _siteid = value; }
            get { return _siteid; }
        }
        /// <summary>
        /// 登录实现程序集名称
        /// </summary>
        public string LoginNamespace
        {
            set { _loginnamespace = value; }
            get { return _loginnamespace; }
        }
        #endregion Model

    }
}
