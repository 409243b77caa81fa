namespace ConfigSetting{
    /// <summary>
    /// Holds the shared names for the XML settings files and their nodes. strApplicationStartPath
    /// must be set before any operate class runs, because every file path is combined with it.
    /// </summary>
    public class ConstObject{
        #region 配置文件操作常数
        /// <summary>
        /// 配置文件系统根节点属性名称
        /// </summary>
        public const string strXmlBaseRoot = "/root";

        /// <summary> 
        /// 名称属性名称
        /// </summary>
        public const string strXmlAttribute_name = "name";

        /// <summary>
        /// 当前用户属性名称
        /// </summary>
        public const string strXmlAttribute_Account = "Account";

        /// <summary>
        /// 密码属性名称
        /// </summary>
        public const string strXmlAttribute_Password = "pw";

        /// <summary>
        /// 类型属性名称
        /// </summary>
        public const string strXmlAttribute_type = "type";

        /// <summary>
        /// This is the element name of each entry under the root. The linked-account, auto-screen
        /// and city-code readers select root/item with it.
        /// </summary>
        public const string strXmlNodeItemInnerText = "item";
        /// <summary>
        /// strXmlBaseRoot is an absolute XPath, so it matches only when the document element is
        /// named root. The file names are relative to strApplicationStartPath and use backslash
        /// separators.
        /// </summary>
        public const string strXmlNodeAccountInnerText = "account";
        #endregion

        #region 配置文件名称
        /// <summary>
        /// 第三方账户配置文件名称
        /// </summary>
        public const string strConfigFile_LinkedSetting = @"Config\AccountLinked.xml";
        /// <summary>
        /// 网络时间配置
        /// </summary>
        public const string strConfigFile_NetTime = @"Config\NetTime.xml";
        /// <summary>
        /// 关于我配置
        /// </summary>
        public const string strConfigFile_AboutMe = @"Config\AboutMe.xml";
        /// <summary>
        /// 系统配置
        /// </summary>
        public const string strConfigFile_SysSetting = @"Config\SysSetting.xml";
        /// <summary>
        /// 账户配置
        /// </summary>
        public const string strConfigFile_Account = @"Config\AccountConfig.xml";
        /// <summary>
        /// 禁止上网的URL配置文件
        /// </summary>
        public const string strConfigFile_ForbidURL = @"Config\ForbidURL.xml";
        /// <summary>
        /// 禁止启动进程配置文件
        /// </summary>
        public const string strConfigFile_ForbidStart = @"Config\ForbidStart.xml";
        /// <summary>
        /// 禁止安装软件列表配置文件
        /// </summary>
        public const string strConfigFile_ForbidInstall = @"Config\ForbidInstall.xml";
        /// <summary>
        /// 禁止访问文件夹和文档列表配置文件
        /// </summary>
        public const string strConfigFile_ForbidFolderAndDoc = @"Config\ForbidFolderAndDocument.xml";
        /// <summary>
        /// 游戏玩家上线限制数据文件名称
        /// </summary>
        public const string strConfigFile_GameLimitData = @"Config\GameLimitData.xml";
        /// <summary>
        /// 服务器端交互参数配置文件名
        /// </summary>
        public const string strConfigFile_NetServer = @"Config\ServerConfig.xml";
        /// <summary>
        /// 网店配置文件
        /// </summary>
        public const string strConfigFile_NetShop = @"Config\NetShop.xml";
        /// <summary>
        /// 城市编码配置文件
        /// </summary>
        public const string strConfigFile_CityCode = @"Config\CityCode.xml";
        /// <summary>
        /// 任务锁定执行配置文件
        /// </summary>
        public const string strConfigFile_TaskSetting = @"Config\TaskSetting.xml";
        /// <summary>
        /// 监视进程列表配置文件
        /// </summary>
        public const string strConfigFile_ProcessSetting = @"Config\ProcessSetting.xml";
        /// <summary>
        /// 天气预报配置文件
        /// </summary>
        public const string strConfigFile_Weather = @"Config\Weather.xml";
        /// <summary>
        /// 进程配置文件
        /// </summary>
        public const string strConfigFile_Process = @"Config\UPNL.xml";
        /// <summary>
        /// 连接服务端配置文件
        /// </summary>
        public const string strConfigFile_ServerLock = @"Config\ServerLock.xml";
        /// <summary>
        /// 用户上机时间限制列表配置文件
        /// </summary>
        public const string strConfigFile_UserTime = @"Config\UserTime.xml";
        /// <summary>
        /// 护眼时间配置文件
        /// </summary>
        public const string strConfigFile_KeepEyeMinute = @"Config\KeepEyeMinute.xml";
        /// <summary>
        /// 自动截图配置文件
        /// </summary>
        public const string strConfigFile_AutoScreen = @"Config\AutoScreenSetting.xml";
        /// <summary>
        /// 含有色情信息的URLFilter配置文件
        /// </summary>
        public const string strConfigFile_SexURL = @"Config\URLFilter.xml";
        /// <summary>
        /// 含有色情信息的关键字配置文件
        /// </summary>
        public const string strConfigFile_SexKeyword = @"Config\KeywordFilter.xml";
        /// <summary>
        /// 帮助配置文件
        /// </summary>
        public const string strConfigFile_Help = @"Config\help.xml";
        /// <summary>
        /// 截屏图片质量配置文件
        /// </summary>
        public const string strConfigFile_ScreenQuality = @"Config\ImageQuality.xml";
        #endregion

        #region 参数项
        /// <summary>
        /// 应用程序启动的路径
        /// </summary>
        public static string strApplicationStartPath = string.Empty;
        #endregion
    }
}
