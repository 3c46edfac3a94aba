/*
 * Static helpers covering XML and binary serialization of objects, HTML stripping and entity
 * decoding, simple HTTP downloads and default-browser launching, cookie lookup, image conversion
 * and resizing, parsing of relative Chinese date phrases, placeholder substitution in
 * configuration text, and lenient number parsing. The methods are independent of each other except
 * that one shared Random backs RandomObject, GetRandomNum and Sleep, and ReplaceConfig chains the
 * Replace* helpers with GetTime. Many helpers catch failures and return null, an empty string,
 * zero or a fixed date. SerilizeAnObject, Serialize and Desrialize catch errors only to rethrow
 * them.
 */
using System;
using System.IO;
using System.Net;
using System.Drawing;
using System.Threading;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using System.Xml;
using System.Web;
using System.Text;
using Microsoft.Win32;
using System.Diagnostics;
using System.Collections.Generic;
using Winista.Text.HtmlParser;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization;
using System.Net.Sockets;
using System.Net.Mail;
using System.Security.Cryptography;
namespace InfoScan.Utils
{
    /// <summary>
    /// All members are static; the only shared state is the random field, and every use of it locks
    /// on the instance itself.
    /// </summary>
    public class Util
    {
        /// <summary>
        /// One generator for every call: new ones made close together share a seed and repeat.
        /// </summary>
        private static readonly Random random = new Random();

        /// <summary>
        /// Returns default(T) (null for reference types, 0 for int) when the list is null or empty,
        /// so callers cannot tell that case from a list that holds a default element.
        /// </summary>
        public static T RandomObject<T>(List<T> list)
        {
            if (list == null || list.Count <= 0)
            {
                return default(T);
            }
            int index;
            // Random is not thread-safe and this instance is shared with GetRandomNum, hence the
            // lock; Next(Count) yields an index from 0 to Count - 1.
            lock (random) index = random.Next(list.Count);
            return list[index];
        }
        /// <summary>
        /// 序列化编码保存配置文件
        /// </summary>
        public static void SerilizeAnObject(object obj, string path)
        {
            // The whole object is serialized into memory before anything touches the file, so a
            // serialization failure leaves an existing file at path unchanged.
            MemoryStream stream = new MemoryStream();
            try
            {
                // Uses the runtime type of obj, so a derived instance writes its own members; a
                // null obj throws at GetType, which is logged and rethrown like any other failure.
                XmlSerializer ser = new XmlSerializer(obj.GetType());
                ser.Serialize(stream, obj);
                // Creates the file or overwrites it completely.
                File.WriteAllBytes(path, stream.ToArray());
            }
            catch (Exception e)
            {
                Console.WriteLine("SerilizeAnObject Exception: {0}",e.Message);
                throw;
            }
            finally
            {
                stream.Close();
                stream.Dispose();
            }
        }
        /// <summary>
        /// 反序列解码加载配置文件
        /// </summary>
        public static Object DeserilizeAnObject(Type type, string path)
        {
            Object obj = null;
            FileStream stream =null;
            try
            {
                // FileMode.Open throws when the file is missing; that, a root element not matching
                // type, or malformed XML all end in the catch, so the caller receives null and
                // only a console message.
                stream = new FileStream(path, FileMode.Open);
                XmlReader reader = new XmlTextReader(stream);
                XmlSerializer ser = new XmlSerializer(type);
                obj = ser.Deserialize(reader);
            }
            catch (Exception e)
            {
                Console.WriteLine("DeserilizeAnObject Exception: {0}", e.Message);
            }
            finally
            {
                if (stream!=null)
                {
                    stream.Close(); 
                    stream.Dispose();
                }
            }
            return obj;
        }
        /// <summary>
        /// 序列化编码数据
        /// </summary>
        public static string Serialize<T>(T obj)
        {
            try
            {
                // The object graph must be marked serializable or Serialize throws; the bytes are
                // returned as Base64 so they can travel as text and be read back by Desrialize.
                IFormatter bf = new BinaryFormatter();
                MemoryStream ms = new MemoryStream();
                bf.Serialize(ms, obj);
                // Rewinds to the start so the following Read copies the full buffer from offset 0.
                ms.Position = 0;
                byte[] bytes = new byte[ms.Length];
                ms.Read(bytes, 0, bytes.Length);
                ms.Flush();
                ms.Close();
                return Convert.ToBase64String(bytes);
            }
            catch (Exception e)
            {
                // Only the message text is kept; the original exception is not attached as an
                // inner exception.
                throw new Exception("序列化失败,原因:" + e.Message);
            }
        }
        /// <summary>
        /// 反序列化解码数据
        /// </summary>
        public static T Desrialize<T>(T obj, string str)
        {
            try
            {
                // The incoming value of obj is discarded; the parameter only lets the compiler
                // infer T at the call site.
                obj = default(T); 
                IFormatter bf = new BinaryFormatter();
                byte[] bytes = Convert.FromBase64String(str);
                MemoryStream ms = new MemoryStream(bytes);
                // If the payload holds a different type, the cast throws and is wrapped in the
                // same exception as a decoding failure.
                obj = (T)bf.Deserialize(ms);
                ms.Flush();
                ms.Close();
            }
            catch (Exception e)
            {
                throw new Exception("反序列化失败,原因:" + e.Message);
            }
            return obj;
        }
        #region HTML 相关

        /// <summary>
        /// 过滤掉html中的空格,脚本,样式,换行效果
        /// </summary>
        /// <param name="htmlData">待过滤的html</param>
        /// <returns></returns>
        public static string HtmlFilter(string htmlData)
        {
            if (string.IsNullOrEmpty(htmlData))
            {
                return string.Empty;
            }
            // Removing CR, LF and tab first means the only line breaks in the result are the CRLFs
            // inserted below for block-level tags.
            htmlData = htmlData.Replace("\r", "");
            htmlData = htmlData.Replace("\n", "");
            htmlData = htmlData.Replace("\t", "");
            
            //去掉script标签内容
            htmlData = Regex.Replace(htmlData, "<script[\\s\\S]*?>[\\s\\S]+?</script>", "");

            //去掉style标签内容
            htmlData = Regex.Replace(htmlData, "<style[\\s\\S]*?>[\\s\\S]+?</style>", "");

            //转换具有换行效果的标签
            htmlData = Regex.Replace(htmlData, @"(?i)<(div|p|h\d+|address|blockquote|center|dir|dl|fieldset|form|hr|isindex|menu|noframes|noscript|ol|pre|table|ul)[^>]*?>","\r\n");

            //去掉所有html标签
            htmlData = Regex.Replace(htmlData, "<[\\s\\S]+?>", " ");

            htmlData = htmlData.Trim();
            htmlData = htmlData.Trim('\r');
            htmlData = htmlData.Trim('\n');

            //解码
            return HttpUtility.HtmlDecode(htmlData);
        }

        /// <summary>
        /// 替换html中的转义字符
        /// </summary>
        /// <param name="htmlData">待替换的html</param>
        /// <returns></returns>
        public static string HtmlReplace(string htmlData)
        {
            if (string.IsNullOrEmpty(htmlData))
            {
                return string.Empty;
            }
            // Only these five named entities are replaced; numeric entities and any other names
            // pass through unchanged.
            htmlData = htmlData.Replace("&amp;", "&");
            htmlData = htmlData.Replace("&lt;", "<");
            htmlData = htmlData.Replace("&gt;", ">");
            htmlData = htmlData.Replace("&quot;", "\"");
            htmlData = htmlData.Replace("&nbsp;", " ");
            return htmlData;
        }

        #endregion

        #region File 相关

        /// <summary>
        /// 写文本日志
        /// </summary>
        public static void WriteLog(string path, string content)
        {
            // Creates the file or replaces its whole content.
            File.WriteAllText(path, content);
        }

        /// <summary>
        /// 写文本日志
        /// </summary>
        public static void AppendLog(string path, string content)
        {
            // Creates the file if it does not exist, otherwise adds content at the end without
            // inserting a line break.
            File.AppendAllText(path, content);
        }

        #endregion

        #region HttpClient 相关

        /// <summary>
        /// 使用默认浏览器打开网址
        /// </summary>
        public static bool OpenUrl(string url, bool openInNewWindow)
        {
            try
            {
                // Reads the shell command registered for the http protocol, opened read-only.
                RegistryKey browserKey = Registry.ClassesRoot.OpenSubKey(@"http\shell\open\command", false);
                if (browserKey != null)
                {
                    // Takes the text between the first pair of double quotes, which is the quoted
                    // executable path in the command string. An unquoted value makes index 1 out
                    // of range and a null value fails at Split; both land in the catch and fall
                    // back to launching the URL directly.
                    string browserName = ((string)browserKey.GetValue(null, null)).Split('"')[1];
                    if (openInNewWindow)
                    {
                        Process browser = new Process();
                        browser.StartInfo.FileName = browserName;
                        browser.StartInfo.Arguments = url;
                        browser.Start();
                        return true;
                    }
                    else
                    {
                        Process.Start(browserName, url);
                    }
                }
            }
            catch (Exception)
            {
                try
                {
                    // Fallback: lets the shell open the URL through whatever handler is associated
                    // with it.
                    Process.Start(url);
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }
            // Also reached when the registry key does not exist.
            return true;
        }

        /// <summary>
        /// 正则获取指定Url的根目录
        /// </summary>
        public static string GetHomeUrlByRegex(string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return string.Empty;
            }
            Regex reg = new Regex("https?://[\\s\\S]+?/");
            Match match = reg.Match(url);
            return match.Value;
        }

        /// <summary>
        /// 截取Url根目录
        /// </summary>
        internal static string GetHomeUrl(string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return string.Empty;
            }
            int start = url.IndexOf("//");
            if (start<0)
            {
                return url;
            }
            int end = url.IndexOf('/', start + 2);
            if (end < 0)
            {
                return url;
            }
            return url.Substring(0, end);
        }

        /// <summary>
        /// 下载图片
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public static Image DownloadImage(string url)
        {
            Image img = null;
            WebClient wc = new WebClient();
            try
            {
                byte[] datas = wc.DownloadData(url);
                // The MemoryStream is not disposed because GDI+ requires the source stream to stay
                // open for the lifetime of the Image. Any download or decoding error yields null.
                img = Image.FromStream(new MemoryStream(datas));
            }
            catch
            {
                img = null;
            }
            return img;
        }

        /// <summary>
        /// 使用Webclient下载字符串
        /// </summary>
        public static string DownloadString(string url)
        {
            string result = string.Empty;
            WebClient wc = new WebClient();
            try
            {
                // Any error leaves the result empty, the same as a response with an empty body.
                result = wc.DownloadString(url);
            }
            catch
            {
            }
            return result;
        }

        /// <summary>
        /// 流转图片
        /// </summary>
        public static Image StreamToImage(Stream stream)
        {
            Image img = null;
            try
            {
                img = Image.FromStream(stream);
            }
            catch
            {
                img = null;
            }
            finally
            {
                // The stream is closed only when decoding failed; on success the returned Image
                // still depends on it, so it stays open and belongs to the caller.
                if (stream != null && img == null)
                    stream.Close();
            }
            return img;
        }

        #endregion

        #region 获取当前时间(时间戳)

        /// <summary>
        /// 获取随机数
        /// </summary>
        public static int GetRandomNum(int minNum, int maxNum)
        {
            // minNum is inclusive and maxNum exclusive; equal bounds return minNum, and minNum
            // greater than maxNum throws ArgumentOutOfRangeException.
            lock (random) return random.Next(minNum, maxNum);
        }

        /// <summary>
        /// 线程睡眠一段时间
        /// </summary>
        public static void Sleep(int minNum, int maxNum)
        {
            // Thread.Sleep takes milliseconds, so the bounds are milliseconds: Sleep(1000, 3000)
            // pauses between 1000 and 2999 ms.
            int second = GetRandomNum(minNum, maxNum);
            Thread.Sleep(second);
        }

        /// <summary>
        /// 获取当前的时间戳
        /// </summary>
        public static string GetTime()
        {
            long marktime = 621355968000000000;
            // Ticks count 100-nanosecond units, so subtracting marktime and dividing by 10000
            // gives whole milliseconds elapsed since the instant marktime denotes, returned as a
            // decimal string.
            return ((DateTime.UtcNow.Ticks - marktime) / 10000).ToString();
        }

        #endregion

        #region post数据构造

        /// <summary>
        /// 构造提交数据
        /// </summary>
        public static string GetPostData( string boundary,string name, string value)
        {
            // With boundary "b", name "f" and value "v" the part is "--b", CRLF, the
            // Content-Disposition line, an empty line, "v", CRLF (Environment.NewLine on Windows).
            // The closing "--b--" delimiter is not written here.
            StringBuilder sb = new StringBuilder();

            //开始边界
            sb.Append("--");
            sb.Append(boundary);
            sb.Append(Environment.NewLine);
            sb.Append(string.Format("Content-Disposition: form-data; name=\"{0}\"",name));
            sb.Append(Environment.NewLine);
            sb.Append(Environment.NewLine);
            // The value is appended only when name is non-empty; otherwise the part body is left
            // blank.
            if (!string.IsNullOrEmpty(name))
            {
                sb.Append(value);
            }
            sb.Append(Environment.NewLine);
            return sb.ToString();
        }

        /// <summary>
        /// 构造提交数据
        /// </summary>
        public static string GetPostData(string name, string value)
        {
            // Each call yields a leading "&", so concatenated pairs read "&a=1&b=2"; name and
            // value are inserted without URL encoding.
            StringBuilder sb = new StringBuilder();
            sb.Append("&");
            sb.Append(name);
            sb.Append("=");
            sb.Append(value);
            return sb.ToString();
        }

        #endregion

        #region Cookie 相关

        /// <summary>
        /// 通过Cookie的Key获取value
        /// </summary>
        public static string GetCookieValue(string cookieKey,string url,CookieContainer cc)
        {
            string value = string.Empty;
            try
            {
                // GetCookies returns only the cookies whose domain and path apply to url; an
                // invalid url or a null container lands in the catch and gives an empty string.
                CookieCollection collection = cc.GetCookies(new Uri(url));
                foreach (Cookie c in collection)
                {
                    // Case-insensitive substring match on the name, first hit in collection order:
                    // key "id" matches a cookie named "UserId".
                    if (c.Name.ToLower().Contains(cookieKey.ToLower()))
                    {
                        value = c.Value;
                        break;
                    }
                }
            }
            catch
            {
                value = string.Empty;
            }
            return value;
        }

        #endregion

        #region 编码

        /// <summary>
        /// 使用指定的字符编码将URl编码
        /// </summary>
        public static string UrlEncode(string data, Encoding encoding)
        {
            if (string.IsNullOrEmpty(data))
            {
                return string.Empty;
            }
            // Converts the text to bytes in the given encoding and percent-escapes them, with
            // spaces written as "+".
            return HttpUtility.UrlEncode(data,encoding);
        }

        /// <summary>
        /// 使用编码转换字符串
        /// </summary>
        public static string CodingEncrypt(string data, Encoding encoding)
        {
            if (string.IsNullOrEmpty(data))
            {
                return string.Empty;
            }
            //返回编码字符
            byte[] bytes = encoding.GetBytes(data);

            //按默认编码转换为字符串
            string newStr = Encoding.Default.GetString(bytes);
            
            return newStr;
        }

        #endregion

        #region Image 相关

        /// <summary>
        /// Image转二进制
        /// </summary>
        public static byte[] ImageToByte(string path)
        {
            byte[] bytes = null;
            // A missing file returns null rather than throwing.
            if (!File.Exists(path))
            {
                return bytes;
            }
            using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                bytes = new byte[fs.Length];
                // The buffer is sized to the file length and filled with a single Read call.
                fs.Read(bytes, 0, bytes.Length);
            }
            return bytes;
        }

        /// <summary>
        /// Image转二进制
        /// </summary>
        public static byte[] ImageToByte(Image image, System.Drawing.Imaging.ImageFormat imageFormat)
        {
            byte[] bytes = null;
            // Draws the image into a new Bitmap and encodes that copy; if Save throws, the catch
            // leaves bytes null and both objects are still disposed.
            Bitmap bmp = new Bitmap(image);
            MemoryStream ms = new MemoryStream();
            try
            {
                bmp.Save(ms, imageFormat);
                ms.Seek(0, SeekOrigin.Begin);
                bytes = ms.ToArray();
            }
            catch
            { 
            }
            finally
            {
                if (bmp != null)
                {
                    bmp.Dispose();
                }
                if (ms!=null)
                {
                    ms.Dispose();
                }
            }
            return bytes;
        }

        /// <summary>
        /// 二进制转16进制
        /// </summary>
        public static string ByteToHex(byte[] bytes)
        {
            string returnStr = "";
            if (bytes != null)
            {
                for (int i = 0; i < bytes.Length; i++)
                {
                    // Two uppercase hex digits per byte: {0x0A, 0xFF} gives "0AFF"; a null array
                    // gives an empty string.
                    returnStr += bytes[i].ToString("X2");
                }
            }
            return returnStr;
        }

        /// <summary>
        /// 16进制转2进制
        /// </summary>
        public static byte[] HexToByte(string hexString)
        {
            // Spaces are dropped first, so "0A FF" parses as {0x0A, 0xFF}; each pair is read in
            // base 16 and a non-hex pair throws FormatException.
            hexString = hexString.Replace(" ", "");
            if ((hexString.Length % 2) != 0)
                hexString += " ";

            byte[] returnBytes = new byte[hexString.Length / 2];
            for (int i = 0; i < returnBytes.Length; i++)
                returnBytes[i] = Convert.ToByte(hexString.Substring(i * 2, 2), 16);
            return returnBytes;
        }

        /// <summary>
        /// 根据指定模式切图片
        /// </summary>
        public static Image CutImage(string originalImagePath, int width, int height, string mode)
        {

            System.Drawing.Image retImage = null;
            try
            {
                using (System.Drawing.Image image = System.Drawing.Image.FromFile(originalImagePath))
                {
                    // In "Cut" mode the ratio comparison below replaces mode with "W" or "H". W is
                    // the distance between the requested width/height ratio and the source's
                    // width/height, H its distance to the source's height/width.
                    if (mode == "Cut")
                    {
                        double lowerRatio, orgRatio, WidthRatio;
                        lowerRatio = (double)width / height;
                        orgRatio = (double)image.Width / image.Height;
                        WidthRatio = (double)image.Height / image.Width;
                        double W = 0, H = 0;
                        if (lowerRatio > orgRatio)
                        {
                            W = lowerRatio - orgRatio;
                        }
                        else
                        {
                            W = orgRatio - lowerRatio;
                        }

                        if (lowerRatio > WidthRatio)
                        {
                            H = lowerRatio - WidthRatio;
                        }
                        else
                        {
                            H = WidthRatio - lowerRatio;
                        }

                        // Example: requested 200x100 on a 400x300 source gives a requested ratio
                        // of 2, W = |2 - 1.333| = 0.667 and H = |2 - 0.75| = 1.25, so mode becomes
                        // "H".
                        if (W > H)
                        {
                            mode = "W";
                        }
                        else
                        {
                            mode = "H";
                        }
                    }

                    int x = width, y = height;
                    int originalX = 0, originalY = 0;
                    int originalWidth = image.Width, originalHeight = image.Height;
                    switch (mode)
                    {
                        // "HW" and any unrecognised mode scale the full source to exactly width x
                        // height, ignoring aspect ratio.
                        case "HW":   //指定高宽裁减（不变行）
                            break;
                        case "W":    //指定宽，高按比例 
                            // Keeps the requested width and derives the height with integer
                            // division: a 400x300 source at width 200 gives height 150.
                            y = image.Height * width / image.Width;
                            break;
                        case "H":   //指定高，宽按比例
                            // Keeps the requested height and derives the width: a 400x300 source
                            // at height 100 gives width 400 * 100 / 300 = 133.
                            x = image.Width * height / image.Height;
                            break;
                        case "Cut":
                            if ((double)image.Width / (double)image.Height > (double)x / (double)y)
                            {
                                originalHeight = image.Height;
                                originalWidth = image.Height * x / y;
                                originalY = 0;
                                originalX = (image.Width - originalWidth) / 2;
                            }
                            else
                            {
                                originalWidth = image.Width;
                                originalHeight = image.Width * height / x;
                                originalX = 0;
                                originalY = (image.Height - originalHeight) / 2;
                            }
                            break;
                        default:
                            break;
                    }

                    // The output bitmap is independent of the source, so it remains valid after
                    // the using block disposes the source image; the caller owns it.
                    Image bitmap = new Bitmap(x, y);
                    Graphics graphics = Graphics.FromImage(bitmap);

                    graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;
                    graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                    graphics.Clear(Color.Transparent);
                    // Copies the source rectangle given by originalX, originalY, originalWidth and
                    // originalHeight into the whole x by y canvas, with high-quality
                    // interpolation.
                    graphics.DrawImage(image,
                        new Rectangle(0, 0, x, y),
                        new Rectangle(originalX, originalY, originalWidth, originalHeight),
                        GraphicsUnit.Pixel);

                    retImage = bitmap;

                    if (graphics != null)
                    {
                        graphics.Dispose();
                    }
                }
            }
            catch
            {
            }

            // Any failure, such as a missing file or a zero size, is swallowed and yields null.
            return retImage;
        }

        #endregion

        /// <summary>
        /// 转换为int类型,如果失败则返回0
        /// </summary>
        public static int? IntConvert(string num)
        {
            // Empty or unparseable input returns 0, so the nullable result is never null.
            if (string.IsNullOrEmpty(num))
            {
                return 0;
            }
            int temp = 0;
            int.TryParse(num, out temp);
            return temp;
        }

        #region 编码解码

        /// <summary>
        /// 解码经过HttpUtility.Encode编码的及包含Unicode编码字符串
        /// 如果是经过UrlEncode得到的字符串，可以使用HttpUtility.UrlDecode解码
        /// 注意：如果是经过HtmlEncode得到的字符串，不要调用此方法进行解码
        /// </summary>
        public static string HtmlDecode(string str)
        {
            StringBuilder sb = new StringBuilder();
            if (!string.IsNullOrEmpty(str))
            {
                // Splits on the literal two characters backslash and u; text before the first one
                // is copied as is.
                string[] list = str.Split(new string[] { @"\u" }, StringSplitOptions.None);
                sb.Append(list[0]);
                try
                {
                    for (int i = 1; i < list.Length; i++)
                    {
                        int num = 0;
                        // Only the first four characters of a longer piece are read as a hex code
                        // unit and the rest is appended literally: a piece "0041bc" contributes
                        // "Abc". If those four are not hex they are kept, without the backslash-u.
                        if (list[i].Length > 4)
                        {
                            string tempvalue = list[i].Substring(0, 4);
                            if (int.TryParse(tempvalue, System.Globalization.NumberStyles.HexNumber, null, out num))
                            {
                                sb.Append((char)num);
                            }
                            else
                            {
                                sb.Append(tempvalue);
                            }
                            sb.Append(list[i].Substring(4));
                        }
                        else
                        {
                            if (int.TryParse(list[i], System.Globalization.NumberStyles.HexNumber, null, out num))
                            {
                                sb.Append((char)num);
                            }
                            else
                            {
                                sb.Append(list[i]);
                            }
                        }
                    }
                }
                catch
                {
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// 编码字符串
        /// </summary>
        public static string HtmlEncode(string str)
        {
            return HttpUtility.HtmlEncode(str);
        }

        #endregion

        #region 日期转化

        public static DateTime GetDatetime(string strDate)
        {
            DateTime date;

            // Handles relative phrases: "秒前" seconds ago, "分钟前" minutes ago and "小时前" hours ago,
            // subtracting the number before the phrase from now, so "5分钟前" gives now minus five
            // minutes.
            if (strDate.Contains("秒前"))
            {
                Regex reg = new Regex(@"(?<value>\d+)[\s]*?秒前");
                int second = Convert.ToInt32(reg.Match(strDate).Groups["value"].Value);
                date = DateTime.Now.AddSeconds(-second);
            }
            else if (strDate.Contains("分钟前"))
            {
                Regex reg = new Regex(@"(?<value>\d+)[\s]*?分钟前");
                int minute = Convert.ToInt32(reg.Match(strDate).Groups["value"].Value);
                date = DateTime.Now.AddMinutes(-minute);
            }
            else if (strDate.Contains("小时前"))
            {
                Regex reg = new Regex(@"(?<value>\d+)[\s]*?小时前");
                int hour = Convert.ToInt32(reg.Match(strDate).Groups["value"].Value);
                date = DateTime.Now.AddHours(-hour);
            }
            else if (strDate.Contains("今天"))
            {
                // "今天", "昨天" and "前天" (today, yesterday, the day before) are replaced by that
                // day's yyyy-MM-dd date, so any time after the word is kept and parsed with it.
                strDate = strDate.Replace("今天", DateTime.Now.ToString("yyyy-MM-dd"));
                DateTime.TryParse(strDate, out date);
            }
            else if (strDate.Contains("昨天"))
            {
                strDate = strDate.Replace("昨天", DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd"));
                DateTime.TryParse(strDate, out date);
            }
            else if (strDate.Contains("前天"))
            {
                strDate = strDate.Replace("前天", DateTime.Now.AddDays(-2).ToString("yyyy-MM-dd"));
                DateTime.TryParse(strDate, out date);
            }
            else
            {
                // Four two-digit groups separated by single characters, such as "03-15 12:30",
                // have no year, so the current year is prefixed before parsing.
                Regex reg = new Regex(@"^(\d{2}.){3}\d{2}$");
                if (reg.IsMatch(strDate))
                {
                    strDate = DateTime.Now.Year + " " + strDate;
                }
                DateTime.TryParse(strDate, out date);
            }

            // Every failed TryParse leaves MinValue, which is replaced by the fixed date
            // 2000-10-10.
            if (date == DateTime.MinValue)
            {
                date = new DateTime(2000, 10, 10);
            }
            return date;
        }

        #endregion

        #region 线程阻塞

        public static void WaitComplete(List<AutoResetEvent> autoResetList)
        {
            if (autoResetList == null || autoResetList.Count <= 0)
            {
                return;
            }
            // Waits on each event in list order with no timeout, so it returns only after every
            // event has been signalled; each AutoResetEvent is reset again as its wait completes.
            foreach (AutoResetEvent item in autoResetList)
            {
                item.WaitOne();
            }
        }

        public static void WaitComplete(WaitHandle[] waits)
        {
            if (waits == null || waits.Length <= 0)
            {
                return;
            }
            // Same sequential, untimed wait for any WaitHandle type; for manual-reset handles the
            // signal is left set.
            foreach (WaitHandle item in waits)
            {
                item.WaitOne();
            }
        }

        #endregion

        #region replace

        /// <summary>
        /// 替换配置文件中的关键配置名
        /// </summary>
        public static string ReplaceConfig(string data, string username, string userid, string page, string section)
        {
            // The order matters: ReplacePage runs before the single-argument overload, so "[page]"
            // receives the given page; only when page is absent from this chain does it become
            // "{0}".
            data = ReplaceUserid(data, userid);
            data = ReplaceUsername(data, username);
            data = ReplacePage(data, page);
            data = ReplaceSection(data, section);
            data = ReplaceConfig(data);
            return data;
        }

        /// <summary>
        /// 替换配置文件中的关键配置名
        /// </summary>
        public static string ReplaceConfig(string data)
        {
            // None of these tokens is a substring of another, so the order of these replacements
            // does not change the result.
            data = data.Replace("[dateall]", DateTime.Now.ToString("yyyyMMddHHmmss"));
            data = data.Replace("[ date ]", DateTime.Now.ToString("yyyy MM dd"));
            data = data.Replace("[/date/]", DateTime.Now.ToString("yyyy/MM/dd"));
            data = data.Replace("[-date-]", DateTime.Now.ToString("yyyy-MM-dd"));
            data = data.Replace("[date]", DateTime.Now.ToString("yyyyMMdd"));
            data = data.Replace("[time]", Util.GetTime());
            // Takes the first ten characters of GetTime's millisecond string; Substring throws if
            // that string is shorter than ten.
            data = data.Replace("[time10]", Util.GetTime().Substring(0, 10));
            data = data.Replace("[tick]", DateTime.Now.Ticks.ToString());
            // Turns "[page]" into a composite format placeholder so the caller can fill the page
            // number later with string.Format.
            data = data.Replace("[page]", "{0}");
            return data;
        }

        public static string ReplaceSection(string data, string section)
        {
            return data.Replace("[section]", section);
        }

        public static string ReplacePage(string data, string page)
        {
            return data.Replace("[page]", page);
        }

        public static string ReplaceUserid(string data, string userid)
        {
            return data.Replace("[userid]", userid);
        }

        public static string ReplaceUsername(string data, string username)
        {
            return data.Replace("[username]", username);
        }

        /// <summary>
        /// Returns 0 both for unparseable input and for "0", so the two cannot be told apart.
        /// </summary>
        public static int ConvertInt(string num)
        {
            int result = 0;
            if (int.TryParse(num, out result))
            {
                return result;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Parses with the current culture, so "1.5" and "1,5" are read differently depending on
        /// the system's decimal separator; failure returns 0.
        /// </summary>
        public static float ConvertFloat(string num)
        {
            float result = 0;
            if (float.TryParse(num, out result))
            {
                return result;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Same current-culture parsing as ConvertFloat, returning 0 on failure.
        /// </summary>
        public static double ConvertDouble(string num)
        {
            double result = 0;
            if (double.TryParse(num, out result))
            {
                return result;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Out-of-range input such as a 20-digit number fails TryParse and returns 0, like any
        /// other unparseable text.
        /// </summary>
        public static long ConvertLong(string num)
        {
            long result = 0;
            if (long.TryParse(num, out result))
            {
                return result;
            }
            else
            {
                return 0;
            }
        }

        #endregion
    }
}
