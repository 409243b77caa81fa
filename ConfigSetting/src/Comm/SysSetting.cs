/*
 * Groups the system settings into one object graph. SysSetting owns a BaseInfo, a SysInfo, a
 * ScreenCapture, and lists of ConfigCheckInfo and User entries. The constructor creates every
 * part, so a new SysSetting has no null members and its lists are empty, though the setters can
 * replace any part, including with null. ScreenCapture, BaseInfo and SysInfo are plain holders
 * whose string fields start empty rather than null.
 */
using System;
using System.Collections.Generic;

namespace ConfigSetting.Comm{
    /// <summary>
    /// 系统设置类
    /// </summary>
    public class SysSetting{
        #region 参数项
        private BaseInfo objBaseInfo;

        /// <summary>
        /// Holds one ConfigCheckInfo per checked file, and each entry starts forbidden by its own
        /// default.
        /// </summary>
        private List<ConfigCheckInfo> objConfigFileCheck;
        private SysInfo objSystemInfo;

        private List<User> objUser;

        private ScreenCapture objScreent;
        #endregion

        #region init
        /// <summary>
        /// Every field is created here, so callers can add to ObjUser or ObjConfigFileCheck right
        /// away without null checks.
        /// </summary>
        public SysSetting(){
            objBaseInfo = new BaseInfo();
            objConfigFileCheck = new List<ConfigCheckInfo>();
            objSystemInfo = new SysInfo();
            objUser = new List<User>();
            objScreent = new ScreenCapture();
        }
        #endregion

        #region attribute
        /// <summary>
        /// 基础信息
        /// </summary>
        public BaseInfo ObjBaseInfo{
            get { return objBaseInfo; }
            set { objBaseInfo = value; }
        }

        /// <summary>
        /// 对象信息DMD5校验
        /// </summary>
        public List<ConfigCheckInfo> ObjConfigFileCheck{
            // The getter returns the list itself, not a copy, so callers that add or remove
            // entries change this SysSetting's contents.
            get { return objConfigFileCheck; }
            set { objConfigFileCheck = value; }
        }

        /// <summary>
        /// 系统信息类
        /// </summary>
        public SysInfo ObjSystemInfo{
            // The held SysInfo instance is returned, so setting its fields changes this object
            // directly.
            get { return objSystemInfo; }
            set { objSystemInfo = value; }
        }

         /// <summary>
        /// 用户列表
        /// </summary>
        public List<User> ObjUser{
            // As with ObjConfigFileCheck, the live list is returned rather than a copy.
            get { return objUser; }
            set { objUser = value; }
        }

        /// <summary>
        /// 截屏设置
        /// </summary>
        public ScreenCapture ObjScreent{
            // Returns the held ScreenCapture instance, so changes made through it are seen by
            // every holder of this SysSetting.
            get { return objScreent; }
            set { objScreent = value; }
        }
        #endregion
    }

    /// <summary>
    /// 截屏设置类
    /// </summary>
    public class ScreenCapture{
        #region attribuile
        /// <summary>
        /// 截图保存路径
        /// </summary>
        public string StrSavePath{
            get { return strSavePath; }
            set { strSavePath = value; }
        }

        /// <summary>
        /// 截屏时间
        /// </summary>
        public int ICaptureTime{
            get { return iCaptureTime; }
            set { iCaptureTime = value; }
        }

        /// <summary>
        /// 是否开启截屏
        /// </summary>
        public bool BlnIsCapture{
            get { return blnIsCapture; }
            set { blnIsCapture = value; }
        }

        /// <summary>
        /// 是否开启视屏截图
        /// </summary>
        public bool BlnIsVadio{
            get { return blnIsVadio; }
            set { blnIsVadio = value; }
        }
        #endregion
        #region 参数项
        /// <summary>
        /// A new instance captures nothing: both flags start false, while the interval already
        /// holds 5 and the path is empty.
        /// </summary>
        private string strSavePath = string.Empty;
        private int iCaptureTime = 5;
        
        private bool blnIsCapture;
        private bool blnIsVadio;
        #endregion
    }
    /// <summary>
    /// 基础信息类
    /// </summary>
    public class BaseInfo{
        #region attribute
        /// <summary>
        /// 系统版本
        /// </summary>
        public string StrVersion{
            get { return strVersion; }
            set { strVersion = value; }
        }
        #endregion
        #region 参数项
        /// <summary>
        /// strVersion starts empty, so StrVersion returns null only if a caller assigns null.
        /// </summary>
        string strVersion = string.Empty;
        #endregion
    }

    /// <summary>
    /// 系统信息类
    /// </summary>
    public class SysInfo{
        #region attribute
        /// <summary>
        /// 客户端类型
        /// </summary>
        public int ServiceType{
            // ServiceType, ClearCycle and IAlarmTime are plain ints that default to 0, and this
            // class enforces no range on them.
            get { return serviceType; }
            set { serviceType = value; }
        }

        /// <summary>
        /// 历史纪录清理周期
        /// </summary>
        public int ClearCycle{
            get { return clearCycle; }
            set { clearCycle = value; }
        }

        /// <summary>
        /// 系统报警时间
        /// </summary>
        public int IAlarmTime{
            get { return iAlarmTime; }
            set { iAlarmTime = value; }
        }

        /// <summary>
        /// 上次清理日期
        /// </summary>
        public string StrLastClearDate{
            // StrLastClearDate is kept as a string, not a DateTime, so any parsing is left to the
            // caller.
            get { return strLastClearDate; }
            set { strLastClearDate = value; }
        }
        /// <summary>
        /// 上次登录账户
        /// </summary>
        public string StrLastLoginAccount{
            get { return strLastLoginAccount; }
            set { strLastLoginAccount = value; }
        }

        /// <summary>
        /// 订单号
        /// </summary>
        public string StrOrderNum{
            // StrOrderNum and StrCPUCode start empty and are stored exactly as given, with no
            // format check.
            get { return strOrderNum; }
            set { strOrderNum = value; }
        }

        /// <summary>
        /// CPU码
        /// </summary>
        public string StrCPUCode{
            get { return strCPUCode; }
            set { strCPUCode = value; }
        }

        /// <summary>
        /// 是否初始化
        /// </summary>
        public bool BlnIsInit{
            // BlnIsInit and BlnIsInstallFlat start false on a new instance.
            get { return blnIsInit; }
            set { blnIsInit = value; }
        }

        /// <summary>
        /// 是否已安装
        /// </summary>
        public bool BlnIsInstallFlat{
            get { return blnIsInstallFlat; }
            set { blnIsInstallFlat = value; }
        }

        /// <summary>
        /// 客户端安识别数据
        /// </summary>
        public DateTime ObjInstallDate{
            // ObjInstallDate is DateTime.MinValue when never assigned.
            get { return objInstallDate; }
            set { objInstallDate = value; }
        }
        #endregion

        #region 参数项
        /// <summary>
        /// 上次清理日期
        /// </summary>
        private string strLastClearDate = string.Empty;

        /// <summary>
        /// 上次登录账户
        /// </summary>
        private string strLastLoginAccount = string.Empty;

        /// <summary>
        /// 订单号
        /// </summary>
        private string strOrderNum = string.Empty;
        
        /// <summary>
        /// CPU码
        /// </summary>
        private string strCPUCode = string.Empty;

        /// <summary>
        /// 客户端类型
        /// </summary>
        private int serviceType;

        /// <summary>
        /// 历史纪录清理周期
        /// </summary>
        private int clearCycle;

         /// <summary>
        /// 系统报警时间
        /// </summary>
        private int iAlarmTime;

        /// <summary>
        /// 是否初始化
        /// </summary>
        private bool blnIsInit;

        /// <summary>
        /// 是否已安装
        /// </summary>
        private bool blnIsInstallFlat;

        /// <summary>
        /// 客户端安识别数据
        /// </summary>
        private DateTime objInstallDate;
        #endregion
    }
}
