using System;
using System.IO;
using System.Xml.Serialization;

namespace UtilsHelper
{
    /// <summary>
    /// XML序列化帮助类
    /// </summary>
    public class XmlHelper
    {
        /// <summary>
        /// 反序列化XML文本; null when the text does not deserialize to the type.
        /// </summary>
        public static object Deserilize(Type type, string xml)
        {
            try
            {
                using (StringReader reader = new StringReader(xml))
                {
                    return new XmlSerializer(type).Deserialize(reader);
                }
            }
            catch
            {
                return null;
            }
        }
    }
}
