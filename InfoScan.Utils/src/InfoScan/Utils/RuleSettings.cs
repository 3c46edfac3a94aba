/*
 * A list of filter rules that fills itself from RuleSetting.xml in the application base directory
 * when constructed. It writes itself back to the same path on demand.
 */
using System.Collections.Generic;

namespace InfoScan.Utils
{
    // 过滤变量列表
    public class RuleSettings:List<RuleSetting>
    {
        // 过滤设置xml文件
        private static readonly string rulePath = System.AppDomain.CurrentDomain.BaseDirectory + "RuleSetting.xml";
        public RuleSettings()
        {
            // Loading appends to the list, so calling GetRuleSettings again on the same instance
            // duplicates every rule.
            GetRuleSettings();
        }

        // 获取过滤设置
        public void GetRuleSettings()
        {
            var list = new List<RuleSetting>();
            // A failed load is swallowed. If the result is null or not a List<RuleSetting>, the as
            // cast yields null and the check below adds nothing.
            try
            {
                list = Util.DeserilizeAnObject(typeof(List<RuleSetting>), rulePath) as List<RuleSetting>;
            }
            catch { }
            if (list != null)
                AddRange(list);
        }

        // 保存过滤设置
        public void SaveRuleSettings()
        {
            // Passes the list itself to the same path it was loaded from.
            Util.SerilizeAnObject(this, rulePath);
        }
    }
}
