/*
 * Gathers the shared enumerations and constant limits of the InfoScan.Utils namespace: labels for
 * keywords, posts, site kinds, page kinds, formats, errors and time ranges, plus a PageConfig
 * struct of per-source page sizes and page caps. Many members carry a System.ComponentModel
 * DescriptionAttribute whose Chinese text can be read by reflection as a display label. Nothing
 * here holds state or runs logic. The numeric values are what gets stored and compared, so
 * renumbering a member changes the meaning of any value already saved as an integer.
 */
using System;
using System.ComponentModel;
namespace InfoScan.Utils
{
    #region 系统数组类型
    /// <summary>
    /// Tags a column's value type. Members are numbered from 1, so default(ColType), which is 0,
    /// matches no named member.
    /// </summary>
    public enum ColType
    {
        /// <summary>
        /// String and Public both hold 1, so ColType.Public == ColType.String is true and a stored
        /// 1 cannot tell them apart; ToString on that value may return either name.
        /// </summary>
        String = 1,
        Int = 2,
        Doublu = 3,
        Float = 4,
        Long = 5,
        /// <summary>
        /// 公共字段 (ColConfig: 1-公共字段)
        /// </summary>
        Public = 1
    }
    #endregion

    #region 关键词类型
    /// <summary>
    /// 关键词类型：用户名，搜索词
    /// </summary>
    public enum KeyType
    {
        /// <summary>
        /// User is 0 and is therefore also the value of an unset KeyType field. The Description
        /// texts read as user and search term.
        /// </summary>
        [Description("用户")]
        User = 0,
        [Description("搜索词")]
        Search = 1
    }
    #endregion

    #region 帖子文档类型枚举定义
    /// <summary>
    /// 帖子文档类型：发送、转发、回复、搜索
    /// </summary>
    public enum DocumentType
    {
        /// <summary>
        /// Send is 0 and so is the default for an unset DocumentType. Values run 0 to 4 with no
        /// gaps, and Message, labelled as content, sits last at 4.
        /// </summary>
        [Description("发送")]
        Send = 0,
        [Description("回复")]
        Reply = 1,
        [Description("转发")]
        Forward = 2,
        [Description("搜索")]
        Search = 3,
        [Description("内容")]
        Message = 4
    }
    #endregion

    #region 论坛类型枚举
    /// <summary>
    /// 论坛类型：微博，论坛，博客，贴吧，搜索
    /// </summary>
    public enum ForumType
    {
        /// <summary>
        /// ForumType starts at 1, so a zero-initialized field falls outside every named member and
        /// Enum.IsDefined returns false for it.
        /// </summary>
        Micro = 1,
        Bbs = 2,
        Blog = 3,
        Tieba = 4,
        News = 5,
        Search = 6,
        Video = 7
    }
    #endregion

    #region 文件类型枚举
    /// <summary>
    /// 文件类型：网页，文本
    /// </summary>
    public enum ContentType
    {
        /// <summary>
        /// Html is 0, the value an uninitialized ContentType takes.
        /// </summary>
        Html = 0,
        Text = 1
    }
    #endregion

    #region HTML状态：正常，超时
    /// <summary>
    /// HTML状态：正常，超时
    /// </summary>
    public enum HtmlStatus
    {
        /// <summary>
        /// Default (normal) is 0 and TimeOut is 1, so an HtmlStatus left unset reads as a normal
        /// page.
        /// </summary>
        [Description("正常")]
        Default = 0,
        [Description("超时")]
        TimeOut = 1
    }
    #endregion

    #region HTML类型：
    /// <summary>
    /// Values 1 to 4 name the successive login steps (initial page, verification check, getting
    /// verification, submitting login), and 5 to 13 name the kinds of indexed content pages.
    /// Default stays 0 for ordinary pages.
    /// </summary>
    public enum HtmlType
    {
        [Description("默认页")]
        Default = 0,
        //登录页
        [Description("初始登录页")]
        InitLogin=1,
        [Description("检查验证页")]
        CheckVerify=2,
        [Description("获取验证页")]
        GetVerify=3,
        [Description("提交登录页")]
        SubmitLogin=4,
        //抓取索引
        [Description("页索引信息")]
        Page=5,
        [Description("用户信息")]
        User=6,
        [Description("版块信息")]
        Section=7,
        [Description("文案信息")]
        Document=8,
        [Description("教育信息")]
        Education = 9,
        [Description("粉丝信息")]
        Fans = 10,
        [Description("关注信息")]
        Follow = 11,
        [Description("标签信息")]
        Tag = 12,
        [Description("工作信息")]
        Work = 13
    }
    #endregion

    #region 网页格式：html, json, xml, stream
    /// <summary>
    /// 网页格式：html, json, xml, stream
    /// </summary>
    public enum HtmlFormat
    {
        /// <summary>
        /// Says how a fetched response body is encoded, with Html as the zero default.
        /// </summary>
        Html = 0,
        Json = 1,
        Xml = 2,
        Stream = 3
    }
    #endregion

    #region 异常类型
    /// <summary>
    /// 异常类型
    /// </summary>
    public enum ExceptionType
    {
        /// <summary>
        /// Each member's Description text gives the error message. RequestTimeOut's label speaks of
        /// failing to get page information rather than of a timeout.
        /// </summary>
        [Description("没有可用的登录方法")]
        IsNullLogin = 0,
        [Description("未登录")]
        UnLogin = 1,
        [Description("解析用户信息出错")]
        UserJson = 2,
        [Description("解析帖子信息错误")]
        DocumentJson = 3,
        [Description("设置解析网面参数错误")]
        SetParam = 4,
        [Description("创建页面错误")]
        CreateInstanceHtml = 5,
        [Description("获取页面信息错误")]
        RequestTimeOut = 6
    }
    #endregion

    #region ConfigCharging配置
    /// <summary>
    /// Holds only const ints, so the fields are read as PageConfig.Name without an instance. Their
    /// values are copied into calling assemblies at compile time, so a change here takes effect
    /// elsewhere only after those assemblies are rebuilt.
    /// </summary>
    public struct PageConfig
    {
        #region 搜狐微博配置
        /// <summary>
        /// Per the trailing comments, names ending in PageSize give items per page and names ending
        /// in MaxPage give a page cap. With 20 per page and 50 pages, a full run would reach 20 ×
        /// 50 = 1000 items.
        /// </summary>
        public const int SohuMicro_PageSize = 20;                   //搜狐微博每页显示的数量
        public const int SohuMicro_SearchMaxPage = 50;                //搜狐微博搜索关键词获得最大页数
        #endregion
        #region 网易微博配置
        public const int WangyiMicro_PageSize = 30;                 //网易微博每页显示的数量
        public const int WangyiMicro_SearchMaxPage = 30;          //网易微博搜索关键词获得最大页数
        #endregion

        #region 百度搜索配置
        public const int BaiduSearch_MaxPage = 50;                  //百度搜索关键词获得最大页数
        #endregion
        #region 百度贴吧配置
        /// <summary>
        /// The reply page size here is 30, while the two forum entries below use 20. A thread of 45
        /// replies therefore spans two pages here (30 + 15) but three under those (20 + 20 + 5).
        /// </summary>
        public const int BaiduBbs_MaxPage = 20;                     //百度贴吧抓取每个版块的帖子列表的最大页数
        public const int BaiduBbs_ReplyPageSize = 30;               //百度贴吧帖子回复的每页数量
        #endregion

        #region DISCUZ论坛配置
        public const int DiscuzBbs_MaxPage = 20;                    //DISCUZ论坛抓取每个版块的帖子列表的最大页数
        public const int DiscuzBbs_ReplyPageSize = 20;              //DISCUZ论坛帖子回复的每页数量
        #endregion

        #region PHPWIND论坛配置
        public const int PhpwindBbs_MaxPage = 20;                   //PHPWIND论坛抓取每个版块的帖子列表的最大页数
        public const int PhpwindBbs_ReplyPageSize = 20;             //PHPWIND论坛帖子回复的每页数量
        #endregion

        #region 网易博客配置
        /// <summary>
        /// This source alone has a list cap, a list page size and a reply page size. 20 list pages
        /// of 10 posts give at most 200 posts per column.
        /// </summary>
        public const int WangyiBlog_MaxPage = 20;                   //网易博客抓取每个栏目的博文列表的最大页数
        public const int WangyiBlog_PageSize = 10;                  //网易博客博文列表的每页数量
        public const int WangyiBlog_ReplyPageSize = 20;             //网易博客博文回复的每页数量
        #endregion

        #region 网易新闻配置
        /// <summary>
        /// At 10 this is the smallest page cap in the struct; the others are 20, 30 or 50.
        /// </summary>
        public const int WangyiNews_MaxPage = 10;                   //网易新闻抓取每个栏目的文章列表的最大页数
        #endregion

        #region 网易论坛配置
        public const int WangyiBbs_MaxPage = 50;                    //网易论坛抓取每个版块的帖子列表的最大页数
        #endregion

        #region 谷歌搜索配置
        /// <summary>
        /// From here to the end, every entry is a page cap set to 50 with no matching page size.
        /// </summary>
        public const int GoogleWeb_MaxPage = 50;                    //谷歌搜索关键词获得最大页数
        public const int GoogleBlog_MaxPage = 50;                   //谷歌博客搜索获得最大页数
        public const int GoogleNews_MaxPage = 50;                   //谷歌新闻搜索获得最大页数
        #endregion

        #region 搜狗新闻配置
        public const int SogouNews_MaxPage = 50;                    //搜狗新闻搜索获得最大页数
        #endregion

        #region 搜狗搜索配置
        public const int SogouWeb_MaxPage = 50;                    //搜狗搜索关键词获得最大页数
        #endregion

        #region 集客新闻配置
        public const int JikeNews_MaxPage = 50;                    //新闻搜索关键词获得最大页数
        #endregion

        #region 集客搜索配置
        public const int JikeBaoguang_MaxPage = 50;                //搜索关键词获得最大页数
        public const int JikeWeb_MaxPage = 50;                    //搜索关键词获得最大页数
        #endregion

        #region 搜搜新闻配置
        public const int SosoNews_MaxPage = 50;                    //搜搜新闻搜索关键词获得最大页数
        #endregion

        #region 搜搜搜索配置
        public const int SosoWeb_MaxPage = 50;                    //搜搜搜索关键词获得最大页数
        #endregion

        #region 天涯搜索配置
        public const int TianyaSearch_MaxPage = 50;                //天涯搜索关键词获得最大页数
        #endregion

        #region 凯迪搜索配置
        public const int KaidiSearch_MaxPage = 50;                 //社区搜索关键词获得最大页数
        #endregion

        #region 新浪搜索配置
        public const int SinaSearchNews_MaxPage = 50;              //新闻搜索获得最大页数
        public const int SinaSearchBlog_MaxPage = 50;              //博客搜索最大页数
        #endregion

        #region 凤凰社区配置
        public const int FenghuangBbs_MaxPage = 50;                 //社区搜索关键词获得最大页数
        #endregion

        #region 华声社区配置
        public const int HuashengBbs_MaxPage = 50;                 //社区搜索关键词获得最大页数
        #endregion

        #region 新华社区配置
        public const int XinhuaBbs_MaxPage = 50;                 //新华社区搜索关键词获得最大页数
        #endregion

        #region 人民搜索搜索配置
        public const int PeopleBbs_MaxPage = 50;                  //社区搜索关键词获得最大页数
        #endregion

        #region 有道搜索配置
        public const int YoudaoSearch_MaxPage = 50;                    //有道搜索关键词获得最大页数
        #endregion
        #region 雅虎搜索配置
        public const int YahooWeb_MaxPage = 50;                    //雅虎搜索关键词获得最大页数
        public const int YahooNews_MaxPage = 50;                    //雅虎新闻搜索关键词获得最大页数
        #endregion
        #region 必应搜索配置
        public const int BingWeb_MaxPage = 50;                    //必应搜索关键词获得最大页数
        #endregion 
        #region 天目搜索配置
        public const int China_MaxPage = 50;                    //天目搜索关键词获得最大页数
        #endregion

        #region 唰唰搜索配置
        public const int Xishuashua_MaxPage = 50;                    //唰唰搜索关键词获得最大页数
        #endregion

        #region Taisha搜索配置
        public const int Taisha_MaxPage = 50;                    //Taisha搜索关键词获得最大页数
        #endregion
    }
    #endregion
    /// <summary>
    /// UserType and VerifyType each have two members with the first at 0, so an unset field takes
    /// Default or Verify respectively.
    /// </summary>
    public enum UserType
    {
        Default = 0,
        Search = 1
    }

    public enum VerifyType
    {
        Verify = 0,
        UnVerify = 1
    }

    /// <summary>
    /// Numbers the operations 0 to 4 in order from Register through Reply, with Register as the
    /// zero default.
    /// </summary>
    public enum OperType
    {
        Register = 0,
        Login = 1,
        Collect = 2,
        Send = 3,
        Reply = 4,
    }

    /// <summary>
    /// Tieba is 2 here but 4 in ForumType, so casting a number between the two enums changes its
    /// meaning.
    /// </summary>
    public enum SearchType
    {
        News = 0,
        Web = 1,
        Tieba = 2,
        Zhidao = 3
    }
    #region 微博、论坛、贴吧
    /// <summary>
    /// 页面类型
    /// </summary>
    public enum PageType
    {
        /// <summary>
        /// User is 0 here while HtmlType.User is 6, so like-named members of different enums do not
        /// share numbers.
        /// </summary>
        User=0,
        Micro = 1,
        Group = 2
    }
    #endregion

    #region 时间枚举
    /// <summary>
    /// Starts at 1 with Default meaning any time, so default(DateArea) is 0 and is not Default.
    /// Values 2 to 6 widen from one day to one month, with FiveDays at 4 rather than 5.
    /// </summary>
    public enum DateArea
    {
        /// <summary>
        /// 表示任何时间
        /// </summary>
        [Description("任何时间")]
        Default = 1,
        /// <summary>
        /// 表示一天内
        /// </summary>
        [Description("一天内")]
        OneDay = 2,
        /// <summary>
        /// 表示三天内
        /// </summary>
        [Description("三天内")]
        ThreeDays = 3, 
        /// <summary>
        /// 表示五天内
        /// </summary>
        [Description("五天内")]
        FiveDays = 4,
        /// <summary>
        /// 表示一周内
        /// </summary>
        [Description("一周内")]
        Week = 5,
        /// <summary>
        /// 表示一月内
        /// </summary>
        [Description("一月内")]
        Month = 6
    }
    #endregion
}
