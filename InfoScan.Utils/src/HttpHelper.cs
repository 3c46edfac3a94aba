/*
 * Wraps HttpWebRequest to fetch pages as decoded strings or as raw response streams over GET or
 * POST. Each request sends the browser-like Accept, User-Agent and content type held on the
 * instance, plus a referer. Overloads without a container argument forward to the matching full
 * overload with the instance CookieContainer. Body overloads fall back to a GET when no data is
 * given, and move the data into the query string when isPost is false. A request overwrites
 * SetCookie only when its response carries Set-Cookie, and most paths record the final URI in
 * ResponseInfo. Failures are swallowed: string calls return String.Empty and stream calls return
 * null.
 */
using System;
using System.Text;
using System.Net;
using System.IO;
using System.Text.RegularExpressions;

/// <summary>
/// HTTP封装类
/// </summary>
public class HttpHelper
{
    /// <summary>
    /// Cookie存放容器
    /// </summary>
    private CookieContainer cookiecontainer_;
    /// <summary>
    /// Default container for the overloads that take none. GET and stream calls also copy response
    /// cookies into it, even when the caller passed a different container for the request itself.
    /// </summary>
    public CookieContainer CookieContainer
    {
        get { return cookiecontainer_; }
        set { cookiecontainer_ = value; }
    }

    /// <summary>
    /// 字符编码，默认为UTF-8
    /// </summary>
    private Encoding encoding_ = Encoding.GetEncoding("utf-8");
    /// <summary>
    /// Used only to decode response bodies. Request bodies built from strings are encoded with
    /// Encoding.Default instead, so non-ASCII post data and decoded responses can use different
    /// encodings.
    /// </summary>
    public Encoding Encoding
    {
        get { return encoding_; }
        set { encoding_ = value; }
    }

    /// <summary>
    /// 设置Cookie
    /// </summary>
    private string setCookie_;
    /// <summary>
    /// Holds the Set-Cookie header of the latest response that had one, reduced by GetSetCookie to
    /// name=value pairs and prefixed with a comma, e.g. ",sid=abc,uid=7". A later response without
    /// that header leaves the old value in place.
    /// </summary>
    public string SetCookie
    {
        get { return setCookie_; }
        set { setCookie_ = value; }
    }

    /// <summary>
    /// 反应返回信息
    /// </summary>
    private string responseInfo_;
    /// <summary>
    /// URI the latest response came from, which after redirects can differ from the requested URL.
    /// The string-body GetHtml overload without a referer does not update it.
    /// </summary>
    public string ResponseInfo
    {
        get { return responseInfo_; }
        set { responseInfo_ = value; }
    }

    /// <summary>
    /// 浏览器accept属性
    /// </summary>
    private string accept = "image/gif, image/x-xbitmap, image/jpeg, image/pjpeg, application/x-shockwave-flash, application/x-silverlight, application/vnd.ms-excel, application/vnd.ms-powerpoint, application/msword, application/x-ms-application, application/x-ms-xbap, application/vnd.ms-xpsdocument, application/xaml+xml, application/x-silverlight-2-b1, */*";

    /// <summary>
    /// 浏览器user_agent属性
    /// </summary>
    private string userAgent = "Mozilla/4.0 (compatible; MSIE 8.0; Windows NT 5.1; Trident/4.0; QQDownload 732; GTB7.4; .NET CLR 2.0.50727; .NET CLR 3.0.4506.2152; .NET CLR 3.5.30729; .NET4.0C; .NET4.0E)";

    /// <summary>
    /// When username is non-empty, POST requests carry these as a NetworkCredential. The GET paths
    /// never attach them.
    /// </summary>
    private string username = String.Empty;
    private string password = String.Empty;
    /// <summary>
    /// The per-host connection limit GetStream sets.
    /// </summary>
    private int connectionLimit = 300;
    /// <summary>
    /// http请求超时
    /// </summary>
    private readonly int Timeout = 20000;
    /// <summary>
    /// Bounds reads and writes on the request and response streams, while Timeout bounds
    /// GetResponse and GetRequestStream. Both are in milliseconds, so 20 seconds each.
    /// </summary>
    private readonly int ReadTimeOut = 20000;
    /// <summary>
    /// 浏览器ContentType属性
    /// </summary>
    public string contentType = "application/x-www-form-urlencoded";

    /// <summary>
    /// Starts with an empty container owned by this instance, which the container-free overloads
    /// then use.
    /// </summary>
    public HttpHelper()
    {
        CookieContainer = new CookieContainer();
    }

    /// <summary>
    /// Shares the caller's container, so cookies gathered here are visible to the caller and to any
    /// other helper given the same object.
    /// </summary>
    public HttpHelper(CookieContainer cc)
    {
        CookieContainer = cc;
    }

    /// <summary>
    /// Replaces the default header values for every later request. CookieContainer is not assigned
    /// here.
    /// </summary>
    public HttpHelper(string contentType, string accept, string userAgent)
    {
        this.contentType = contentType;
        this.accept = accept;
        this.userAgent = userAgent;
    }
    public HttpHelper(CookieContainer cc, string contentType, string accept, string userAgent)
    {
        CookieContainer = cc;
        this.contentType = contentType;
        this.accept = accept;
        this.userAgent = userAgent;
    }

    /// <summary>
    /// Stores the credentials for later POST requests. Passing an empty username stops them from
    /// being sent again.
    /// </summary>
    public void SetCredentials(string username, string password)
    {
        this.username = username;
        this.password = password;
    }

    /// <summary>
    /// Posts a string body and returns the decoded response text. A null or empty postData turns
    /// the call into a plain GET of url. With isPost false, the data becomes a query string sent
    /// through the GET overload. In both fallbacks the body-less path does the cookie and
    /// ResponseInfo bookkeeping instead.
    /// </summary>
    public string GetHtml(string url, string postData, bool isPost, CookieContainer cookieContainer)
    {
        if (String.IsNullOrEmpty(postData))
        {
            return GetHtml(url, cookieContainer);
        }
        if (!isPost)
        {
            return GetHtml(AppendQuery(url, postData), cookieContainer);
        }

        HttpWebRequest hwr = null;
        HttpWebResponse wr = null;
        try
        {
            // ContentLength is taken from this byte count rather than the string length, so
            // characters that need several bytes are counted correctly.
            byte[] postBytes = Encoding.Default.GetBytes(postData);

            hwr = (HttpWebRequest)WebRequest.Create(url);
            hwr.CookieContainer = cookieContainer;
            hwr.ContentType = contentType;
            // With no referer argument, the request names its own URL as referer.
            hwr.Referer = url;
            hwr.Accept = accept;
            hwr.UserAgent = userAgent;
            // By this point isPost is always true, since false has already returned through the
            // query-string path.
            hwr.Method = isPost ? "POST" : "GET";
            hwr.ContentLength = postBytes.Length;
            hwr.Timeout = Timeout;
            hwr.ReadWriteTimeout = ReadTimeOut;
            // Sends the body at once instead of waiting for a 100 Continue reply. This is a
            // ServicePoint setting, so it stays in force for later requests to the same host.
            hwr.ServicePoint.Expect100Continue = false;
            if (!String.IsNullOrEmpty(username))
            {
                hwr.Credentials = new NetworkCredential(username, password);
            }
            // The request stream must be written and closed before GetResponse, which completes
            // the request and waits for the reply.
            Stream sw = hwr.GetRequestStream();
            sw.Write(postBytes, 0, postBytes.Length);
            sw.Close();

            wr = (HttpWebResponse)hwr.GetResponse();
            Stream sr = wr.GetResponseStream();
            StreamReader reader = new StreamReader(sr, encoding_);
            string html = reader.ReadToEnd();
            // Only the raw header is recorded here: this overload does not copy wr.Cookies into
            // the instance container. The request's own container still receives the response
            // cookies.
            if (wr.Headers["Set-Cookie"] != null)
            {
                SetCookie = "," + GetSetCookie(wr.Headers["Set-Cookie"]);
            }
            reader.Close();
            sr.Close();
            // Abort runs only after the body has been fully read, and closing the response follows
            // it.
            hwr.Abort();
            wr.Close();
            return html;
        }
        catch
        {
            // Any exception ends here, including the WebException GetResponse raises for error
            // status codes. An empty string therefore means either a failure or an empty body.
            if (hwr != null) hwr.Abort();
            if (wr != null) wr.Close();
            return String.Empty;
        }
    }

    /// <summary>
    /// Sends the given bytes unchanged, so the caller chooses their encoding. Only the query-string
    /// fallback turns them back into text, using Encoding.Default.
    /// </summary>
    public string GetHtml(string url, byte[] postData, bool isPost, CookieContainer cookieContainer)
    {
        // Only null falls back to a plain GET. A POST with an empty array still goes through the
        // body path with ContentLength 0.
        if (postData == null)
        {
            return GetHtml(url, cookieContainer);
        }
        if (!isPost)
        {
            return GetHtml(AppendQuery(url, Encoding.Default.GetString(postData)), cookieContainer);
        }

        HttpWebRequest hwr = null;
        HttpWebResponse wr = null;
        try
        {
            byte[] postBytes = postData;

            hwr = (HttpWebRequest)WebRequest.Create(url);
            hwr.CookieContainer = cookieContainer;
            hwr.ContentType = contentType;
            hwr.Referer = url;
            hwr.Accept = accept;
            hwr.UserAgent = userAgent;
            hwr.Method = isPost ? "POST" : "GET";
            hwr.ContentLength = postBytes.Length;
            hwr.Timeout = Timeout;
            hwr.ReadWriteTimeout = ReadTimeOut;
            hwr.ServicePoint.Expect100Continue = false;
            if (!String.IsNullOrEmpty(username))
            {
                hwr.Credentials = new NetworkCredential(username, password);
            }
            Stream sw = hwr.GetRequestStream();
            sw.Write(postBytes, 0, postBytes.Length);
            sw.Close();

            wr = (HttpWebResponse)hwr.GetResponse();
            Stream sr = wr.GetResponseStream();
            StreamReader reader = new StreamReader(sr, encoding_);
            string html = reader.ReadToEnd();
            if (wr.Headers["Set-Cookie"] != null)
            {
                SetCookie = "," + GetSetCookie(wr.Headers["Set-Cookie"]);
            }
            if (wr.ResponseUri != null)
            {
                ResponseInfo = wr.ResponseUri.ToString();
            }
            reader.Close();
            sr.Close();
            hwr.Abort();
            wr.Close();
            return html;
        }
        catch
        {
            if (hwr != null) hwr.Abort();
            if (wr != null) wr.Close();
            return String.Empty;
        }
    }

    /// <summary>
    /// Lets the caller set the referer on the POST and on the query-string GET. A null or empty
    /// postData falls back to the GET without a referer, so that request names its own URL instead.
    /// </summary>
    public string GetHtml(string url, string referer, string postData, bool isPost, CookieContainer cookieContainer)
    {
        if (String.IsNullOrEmpty(postData))
        {
            return GetHtml(url, cookieContainer);
        }
        if (!isPost)
        {
            return GetHtml(AppendQuery(url, postData), referer, cookieContainer);
        }

        HttpWebRequest hwr = null;
        HttpWebResponse wr = null;
        try
        {
            byte[] postBytes = Encoding.Default.GetBytes(postData);

            hwr = (HttpWebRequest)WebRequest.Create(url);
            hwr.CookieContainer = cookieContainer;
            hwr.ContentType = contentType;
            hwr.Referer = referer;
            hwr.Accept = accept;
            hwr.UserAgent = userAgent;
            hwr.Method = isPost ? "POST" : "GET";
            hwr.ContentLength = postBytes.Length;
            hwr.Timeout = Timeout;
            hwr.ReadWriteTimeout = ReadTimeOut;
            hwr.ServicePoint.Expect100Continue = false;
            if (!String.IsNullOrEmpty(username))
            {
                hwr.Credentials = new NetworkCredential(username, password);
            }
            Stream sw = hwr.GetRequestStream();
            sw.Write(postBytes, 0, postBytes.Length);
            sw.Close();

            wr = (HttpWebResponse)hwr.GetResponse();
            Stream sr = wr.GetResponseStream();
            StreamReader reader = new StreamReader(sr, encoding_);
            string html = reader.ReadToEnd();
            if (wr.Headers["Set-Cookie"] != null)
            {
                SetCookie = "," + GetSetCookie(wr.Headers["Set-Cookie"]);
            }
            if (wr.ResponseUri != null)
            {
                ResponseInfo = wr.ResponseUri.ToString();
            }
            reader.Close();
            sr.Close();
            hwr.Abort();
            wr.Close();
            return html;
        }
        catch
        {
            if (hwr != null) hwr.Abort();
            if (wr != null) wr.Close();
            return String.Empty;
        }
    }

    /// <summary>
    /// Adds a per-call content type. A null or empty ctype uses the contentType field; otherwise
    /// ctype is sent on the POST and on both GET fallbacks through GetHtmlByContentType.
    /// </summary>
    public string GetHtml(string url, string referer, string postData, bool isPost, string ctype, CookieContainer cookieContainer)
    {
        if (String.IsNullOrEmpty(postData))
        {
            return GetHtmlByContentType(url, ctype, cookieContainer);
        }
        if (!isPost)
        {
            return GetHtmlByContentType(AppendQuery(url, postData), ctype, cookieContainer);
        }

        HttpWebRequest hwr = null;
        HttpWebResponse wr = null;
        try
        {
            byte[] postBytes = Encoding.Default.GetBytes(postData);

            hwr = (HttpWebRequest)WebRequest.Create(url);
            hwr.CookieContainer = cookieContainer;
            hwr.ContentType = String.IsNullOrEmpty(ctype) ? contentType : ctype;
            hwr.Referer = referer;
            hwr.Accept = accept;
            hwr.UserAgent = userAgent;
            hwr.Method = isPost ? "POST" : "GET";
            hwr.ContentLength = postBytes.Length;
            hwr.Timeout = Timeout;
            hwr.ReadWriteTimeout = ReadTimeOut;
            hwr.ServicePoint.Expect100Continue = false;
            if (!String.IsNullOrEmpty(username))
            {
                hwr.Credentials = new NetworkCredential(username, password);
            }
            Stream sw = hwr.GetRequestStream();
            sw.Write(postBytes, 0, postBytes.Length);
            sw.Close();

            wr = (HttpWebResponse)hwr.GetResponse();
            Stream sr = wr.GetResponseStream();
            StreamReader reader = new StreamReader(sr, encoding_);
            string html = reader.ReadToEnd();
            if (wr.Headers["Set-Cookie"] != null)
            {
                SetCookie = "," + GetSetCookie(wr.Headers["Set-Cookie"]);
            }
            if (wr.ResponseUri != null)
            {
                ResponseInfo = wr.ResponseUri.ToString();
            }
            reader.Close();
            sr.Close();
            hwr.Abort();
            wr.Close();
            return html;
        }
        catch
        {
            if (hwr != null) hwr.Abort();
            if (wr != null) wr.Close();
            return String.Empty;
        }
    }

    /// <summary>
    /// Plain GET returning the decoded body. The caller's container goes on the request, and any
    /// response cookies are also added to the instance container.
    /// </summary>
    public string GetHtml(string url, CookieContainer cookieContainer)
    {
        HttpWebRequest hwr = null;
        HttpWebResponse wr = null;
        try
        {
            hwr = (HttpWebRequest)WebRequest.Create(url);
            hwr.CookieContainer = cookieContainer;
            hwr.ContentType = contentType;
            hwr.Referer = url;
            hwr.Accept = accept;
            hwr.UserAgent = userAgent;
            hwr.Method = "GET";
            hwr.Timeout = Timeout;
            hwr.ReadWriteTimeout = ReadTimeOut;
            // Asks for the connection to be closed after this response rather than kept for reuse.
            hwr.KeepAlive = false;

            wr = (HttpWebResponse)hwr.GetResponse();
            Stream sr = wr.GetResponseStream();
            StreamReader reader = new StreamReader(sr, encoding_);
            string html = reader.ReadToEnd();
            // wr.Cookies lists the cookies parsed from this response. Copying them keeps the
            // instance container current even when cookieContainer is another object.
            if (wr.Cookies != null && wr.Cookies.Count > 0)
            {
                CookieContainer.Add(wr.Cookies);
            }
            // Runs independently of the cookie copy above; GetSetCookie reduces the raw header to
            // name=value pairs.
            if (wr.Headers["Set-Cookie"] != null)
            {
                SetCookie = "," + GetSetCookie(wr.Headers["Set-Cookie"]);
            }
            if (wr.ResponseUri != null)
            {
                ResponseInfo = wr.ResponseUri.ToString();
            }
            reader.Close();
            sr.Close();
            hwr.Abort();
            wr.Close();
            return html;
        }
        catch
        {
            if (hwr != null) hwr.Abort();
            if (wr != null) wr.Close();
            return String.Empty;
        }
    }
    /// <summary>
    /// Same GET as GetHtml(url, cookieContainer) but with a per-call content type. A null or empty
    /// ctype falls back to the contentType field.
    /// </summary>
    public string GetHtmlByContentType(string url, string ctype, CookieContainer cookieContainer)
    {
        HttpWebRequest hwr = null;
        HttpWebResponse wr = null;
        try
        {
            hwr = (HttpWebRequest)WebRequest.Create(url);
            hwr.CookieContainer = cookieContainer;
            hwr.ContentType = String.IsNullOrEmpty(ctype) ? contentType : ctype;
            hwr.Referer = url;
            hwr.Accept = accept;
            hwr.UserAgent = userAgent;
            hwr.Method = "GET";
            hwr.Timeout = Timeout;
            hwr.ReadWriteTimeout = ReadTimeOut;
            hwr.KeepAlive = false;

            wr = (HttpWebResponse)hwr.GetResponse();
            Stream sr = wr.GetResponseStream();
            StreamReader reader = new StreamReader(sr, encoding_);
            string html = reader.ReadToEnd();
            if (wr.Cookies != null && wr.Cookies.Count > 0)
            {
                CookieContainer.Add(wr.Cookies);
            }
            if (wr.Headers["Set-Cookie"] != null)
            {
                SetCookie = "," + GetSetCookie(wr.Headers["Set-Cookie"]);
            }
            if (wr.ResponseUri != null)
            {
                ResponseInfo = wr.ResponseUri.ToString();
            }
            reader.Close();
            sr.Close();
            hwr.Abort();
            wr.Close();
            return html;
        }
        catch
        {
            if (hwr != null) hwr.Abort();
            if (wr != null) wr.Close();
            return String.Empty;
        }
    }
    /// <summary>
    /// GET that sends the given referer instead of the request URL.
    /// </summary>
    public string GetHtml(string url, string referer, CookieContainer cookieContainer)
    {
        HttpWebRequest hwr = null;
        HttpWebResponse wr = null;
        try
        {
            hwr = (HttpWebRequest)WebRequest.Create(url);
            hwr.CookieContainer = cookieContainer;
            hwr.ContentType = contentType;
            hwr.Referer = referer;
            hwr.Accept = accept;
            hwr.UserAgent = userAgent;
            hwr.Method = "GET";
            hwr.Timeout = Timeout;
            hwr.ReadWriteTimeout = ReadTimeOut;
            hwr.KeepAlive = false;

            wr = (HttpWebResponse)hwr.GetResponse();
            Stream sr = wr.GetResponseStream();
            StreamReader reader = new StreamReader(sr, encoding_);
            string html = reader.ReadToEnd();
            if (wr.Cookies != null && wr.Cookies.Count > 0)
            {
                CookieContainer.Add(wr.Cookies);
            }
            if (wr.Headers["Set-Cookie"] != null)
            {
                SetCookie = "," + GetSetCookie(wr.Headers["Set-Cookie"]);
            }
            if (wr.ResponseUri != null)
            {
                ResponseInfo = wr.ResponseUri.ToString();
            }
            reader.Close();
            sr.Close();
            hwr.Abort();
            wr.Close();
            return html;
        }
        catch
        {
            if (hwr != null) hwr.Abort();
            if (wr != null) wr.Close();
            return String.Empty;
        }
    }
    /// <summary>
    /// Returns the open response stream without reading it. The response is left open so the stream
    /// stays readable, and the caller owns the stream and must close it to release the connection.
    /// On any failure it returns null.
    /// </summary>
    public Stream GetStream(string url, CookieContainer cookieContainer)
    {
        HttpWebRequest hwr = null;
        HttpWebResponse wr = null;
        Stream sr;
        try
        {
            hwr = (HttpWebRequest)WebRequest.Create(url);
            hwr.CookieContainer = cookieContainer;
            hwr.ContentType = contentType;
            // The connection limit is set on the ServicePoint shared by every request to this
            // host. It raises how many downloads to that host may run at once to connectionLimit,
            // which is 300.
            hwr.ServicePoint.ConnectionLimit = connectionLimit;
            hwr.Accept = accept;
            hwr.UserAgent = userAgent;
            hwr.Method = "GET";
            hwr.Timeout = Timeout;
            hwr.ReadWriteTimeout = ReadTimeOut;
            // Headers and cookies are available once GetResponse returns, before the body is read.
            // They are recorded here while the stream is handed back unread.
            wr = (HttpWebResponse)hwr.GetResponse();
            sr = wr.GetResponseStream();

            if (wr.Cookies != null && wr.Cookies.Count > 0)
            {
                CookieContainer.Add(wr.Cookies);
            }
            if (wr.Headers["Set-Cookie"] != null)
            {
                SetCookie = "," + GetSetCookie(wr.Headers["Set-Cookie"]);
            }
            if (wr.ResponseUri != null)
            {
                ResponseInfo = wr.ResponseUri.ToString();
            }
            return sr;
        }
        catch
        {
            if (hwr != null) hwr.Abort();
            if (wr != null) wr.Close();
            return null;
        }
    }

    /// <summary>
    /// Stream GET with an explicit referer. It raises the host connection limit in the same way.
    /// </summary>
    public Stream GetStream(string url, string referer, CookieContainer cookieContainer)
    {
        HttpWebRequest hwr = null;
        HttpWebResponse wr = null;
        Stream sr;
        try
        {
            hwr = (HttpWebRequest)WebRequest.Create(url);
            hwr.CookieContainer = cookieContainer;
            hwr.ContentType = contentType;
            hwr.Referer = referer;
            hwr.ServicePoint.ConnectionLimit = connectionLimit;
            hwr.Accept = accept;
            hwr.UserAgent = userAgent;
            hwr.Method = "GET";
            hwr.Timeout = Timeout;
            hwr.ReadWriteTimeout = ReadTimeOut;
            wr = (HttpWebResponse)hwr.GetResponse();
            sr = wr.GetResponseStream();

            if (wr.Cookies != null && wr.Cookies.Count > 0)
            {
                CookieContainer.Add(wr.Cookies);
            }
            if (wr.Headers["Set-Cookie"] != null)
            {
                SetCookie = "," + GetSetCookie(wr.Headers["Set-Cookie"]);
            }
            if (wr.ResponseUri != null)
            {
                ResponseInfo = wr.ResponseUri.ToString();
            }
            return sr;
        }
        catch
        {
            if (hwr != null) hwr.Abort();
            if (wr != null) wr.Close();
            return null;
        }
    }

    /// <summary>
    /// POSTs a string body and hands back the open response stream, which the caller must close.
    /// With isPost false, the data moves into the query string of a stream GET.
    /// </summary>
    public Stream GetStream(string url, string postData, bool isPost, CookieContainer cookieContainer)
    {
        // Only null falls back to a plain GET. A POST with an empty string sends a zero-length
        // body.
        if (postData == null)
        {
            return GetStream(url, cookieContainer);
        }
        if (!isPost)
        {
            return GetStream(AppendQuery(url, postData), cookieContainer);
        }

        HttpWebRequest hwr = null;
        HttpWebResponse wr = null;
        try
        {
            // Encoded with Encoding.Default as in the string overloads, and the byte count, not
            // the string length, becomes ContentLength.
            byte[] postBytes = Encoding.Default.GetBytes(postData);

            hwr = (HttpWebRequest)WebRequest.Create(url);
            hwr.CookieContainer = cookieContainer;
            hwr.ContentType = contentType;
            hwr.Referer = url;
            hwr.Accept = accept;
            hwr.UserAgent = userAgent;
            hwr.Method = isPost ? "POST" : "GET";
            hwr.ContentLength = postBytes.Length;
            hwr.Timeout = Timeout;
            hwr.ReadWriteTimeout = ReadTimeOut;
            hwr.ServicePoint.Expect100Continue = false;
            if (!String.IsNullOrEmpty(username))
            {
                hwr.Credentials = new NetworkCredential(username, password);
            }
            Stream sw = hwr.GetRequestStream();
            sw.Write(postBytes, 0, postBytes.Length);
            sw.Close();

            wr = (HttpWebResponse)hwr.GetResponse();
            Stream sr = wr.GetResponseStream();

            if (wr.Cookies != null && wr.Cookies.Count > 0)
            {
                CookieContainer.Add(wr.Cookies);
            }
            if (wr.Headers["Set-Cookie"] != null)
            {
                SetCookie = "," + GetSetCookie(wr.Headers["Set-Cookie"]);
            }
            if (wr.ResponseUri != null)
            {
                ResponseInfo = wr.ResponseUri.ToString();
            }
            return sr;
        }
        catch
        {
            if (hwr != null) hwr.Abort();
            if (wr != null) wr.Close();
            return null;
        }
    }
    /// <summary>
    /// Referer variant of the stream POST. A null postData falls back to GetStream(url,
    /// cookieContainer), which sends no referer argument; isPost false keeps the referer on the
    /// query-string GET.
    /// </summary>
    public Stream GetStream(string url, string referer, string postData, bool isPost, CookieContainer cookieContainer)
    {
        if (postData == null)
        {
            return GetStream(url, cookieContainer);
        }
        if (!isPost)
        {
            return GetStream(AppendQuery(url, postData), referer, cookieContainer);
        }

        HttpWebRequest hwr = null;
        HttpWebResponse wr = null;
        try
        {
            byte[] postBytes = Encoding.Default.GetBytes(postData);

            hwr = (HttpWebRequest)WebRequest.Create(url);
            hwr.CookieContainer = cookieContainer;
            hwr.ContentType = contentType;
            hwr.Referer = referer;
            hwr.Accept = accept;
            hwr.UserAgent = userAgent;
            hwr.Method = isPost ? "POST" : "GET";
            hwr.ContentLength = postBytes.Length;
            hwr.Timeout = Timeout;
            hwr.ReadWriteTimeout = ReadTimeOut;
            hwr.ServicePoint.Expect100Continue = false;
            if (!String.IsNullOrEmpty(username))
            {
                hwr.Credentials = new NetworkCredential(username, password);
            }
            Stream sw = hwr.GetRequestStream();
            sw.Write(postBytes, 0, postBytes.Length);
            sw.Close();

            wr = (HttpWebResponse)hwr.GetResponse();
            Stream sr = wr.GetResponseStream();

            if (wr.Cookies != null && wr.Cookies.Count > 0)
            {
                CookieContainer.Add(wr.Cookies);
            }
            if (wr.Headers["Set-Cookie"] != null)
            {
                SetCookie = "," + GetSetCookie(wr.Headers["Set-Cookie"]);
            }
            if (wr.ResponseUri != null)
            {
                ResponseInfo = wr.ResponseUri.ToString();
            }
            return sr;
        }
        catch
        {
            if (hwr != null) hwr.Abort();
            if (wr != null) wr.Close();
            return null;
        }
    }

    /// <summary>
    /// A GET has no body, so the data of a body overload called with isPost false goes into the
    /// query string.
    /// </summary>
    private static string AppendQuery(string url, string data)
    {
        // Example: url "page" with data "x=1" gives "page?x=1", and url "page?p=2" gives
        // "page?p=2&x=1". The data is appended without escaping, so it must already be
        // URL-encoded.
        return url + (url.Contains("?") ? "&" : "?") + data;
    }

    /// <summary>
    /// These shorthand overloads only pass the instance CookieContainer to the full overloads, so
    /// cookies persist across calls on the same helper.
    /// </summary>
    public string GetHtml(string url)
    {
        return GetHtml(url, CookieContainer);
    }
    public string GetHtml(string url, string referer)
    {
        return GetHtml(url, referer, CookieContainer);
    }
    public string GetHtml(string url, string postData, bool isPost)
    {
        return GetHtml(url, postData, isPost, CookieContainer);
    }
    public string GetHtml(string url, string referer, string postData, bool isPost)
    {
        return GetHtml(url, referer, postData, isPost, CookieContainer);
    }
    public string GetHtml(string url, string referer, string postData, bool isPost, string ctype)
    {
        return GetHtml(url, referer, postData, isPost, ctype, CookieContainer);
    }
    public string GetHtml(string url, byte[] postData, bool isPost)
    {
        return GetHtml(url, postData, isPost, CookieContainer);
    }
    /// <summary>
    /// The stream shorthands forward the same way, and every stream they return belongs to the
    /// caller to close.
    /// </summary>
    public Stream GetStream(string url)
    {
        return GetStream(url, CookieContainer);
    }
    public Stream GetStream(string url, string referer)
    {
        return GetStream(url, referer, CookieContainer);
    }
    public Stream GetStream(string url, string postData, bool isPost)
    {
        return GetStream(url, postData, isPost, CookieContainer);
    }
    public Stream GetStream(string url, string referer, string postData, bool isPost)
    {
        return GetStream(url, referer, postData, isPost, CookieContainer);
    }
    /// <summary>
    /// Reduces a raw Set-Cookie header to comma-separated name=value pairs. The regex takes each
    /// run free of ';' and ',' on either side of an '='. Pairs whose name contains path, domain or
    /// expires, in any case, are dropped; as a substring test this also drops a cookie named
    /// xpathy. Example: "sid=abc; path=/,uid=7; domain=x" matches "sid=abc", " path=/", "uid=7" and
    /// " domain=x", and keeps "sid=abc" and "uid=7".
    /// </summary>
    private string GetSetCookie(string header)
    {
        StringBuilder value = new StringBuilder();
        Regex reg = new Regex(@"((?<name>[^;,]+)=(?<value>[^;,]+))");
        foreach (Match m in reg.Matches(header))
        {
            if (m.Groups["name"].Value.ToLower().Contains("path") || m.Groups["name"].Value.ToLower().Contains("domain") || m.Groups["name"].Value.ToLower().Contains("expires"))
            {
                continue;
            }
            // m.Value keeps any space that followed a ';' or ',' separator, so "a=1; b=2" yields
            // "a=1, b=2".
            value.Append(m.Value);
            value.Append(",");//间隔
        }
        // Trim removes the trailing comma left by the loop. A header with no name=value pair gives
        // an empty string.
        return value.ToString().Trim(',');
    }

    private int GetDynamicDelay()
    {
        return 0;
    }
}
