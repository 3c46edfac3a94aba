/*
 * Pairs a numeric identifier with a text name for one site type. Each is held in a private field
 * behind a get/set property that applies no checks.
 */
namespace InfoScan.Entity
{
    /// <summary>
    ///站点类型实体
    /// </summary>
    public class SiteTypeEntity
    {
        #region Model
        private int _id;
        private string _sitetypename;
        /// <summary>
        /// 站点类型ID
        /// </summary>
        public int id
        {
            set { _id = value; }
            get { return _id; }
        }
        /// <summary>
        /// 站点类型描述
        /// </summary>
        public string sitetypename
        {
            set { _sitetypename = value; }
            get { return _sitetypename; }
        }
        #endregion Model

    }
}
