/*
 * Defines plain data holders for a server connection and for lock actions. ServerHostPort keeps a
 * host, a port and an enable flag with preset defaults. ServerLockObject records one pending
 * action's LockOperateType, its scheduled time and whether it has fired. UserLockWindows pairs a
 * shutdown action with a lock-screen action, both created up front so neither is null on a new
 * instance.
 */
using System;

using ConfigSetting;

namespace ConfigSetting.Comm{
    /// <summary>
    /// 服务器端锁定类
    /// </summary>
    public class ServerHostPort{
        #region attribute
        /// <summary>
        /// 连接地址
        /// </summary>
        public string StrHost{
            get { return strHost; }
            set { strHost = value; }
        }

        /// <summary>
        /// 端口
        /// </summary>
        public int IPort{
            get { return iPort; }
            set { iPort = value; }
        }

        /// <summary>
        /// 是否使用
        /// </summary>
        public bool BlnIsEnable{
            get { return blnIsEnable; }
            set { blnIsEnable = value; }
        }
        #endregion


        #region 参数项

        /// <summary>
        /// Host and port have fixed defaults that apply until a caller assigns others, and
        /// BlnIsEnable starts false.
        /// </summary>
        private string strHost = "203.0.113.19";
        private int iPort = 9900;

        /// <summary>
        /// 是否使用
        /// </summary>
        private bool blnIsEnable;
        #endregion
    }

    /// <summary>
    /// 锁定类
    /// </summary>
    public class ServerLockObject{
        #region attribute

        /// <summary>
        /// 修改锁定类型
        /// </summary>
        public LockOperateType ObjType{
            get { return objType; }
            set { objType = value; }
        }

        /// <summary>
        /// 预定的
        /// </summary>
        public DateTime ObjDateTime{
            // ObjDateTime is DateTime.MinValue when never set, so this value alone does not show
            // whether a time was assigned.
            get { return objDateTime; }
            set { objDateTime = value; }
        }

        /// <summary>
        /// 是否触发
        /// </summary>
        public bool BlnIsAction{
            // BlnIsAction starts false, and nothing in this class changes it.
            get { return blnIsAction; }
            set { blnIsAction = value; }
        }
        #endregion

        #region 参数项

        /// <summary>
        /// 修改锁定类型
        /// </summary>
        private LockOperateType objType;

        /// <summary>
        /// 预定的
        /// </summary>
        private DateTime objDateTime;

        /// <summary>
        /// 是否触发
        /// </summary>
        private bool blnIsAction;
        #endregion
    }

    /// <summary>
    /// 服务器锁定类
    /// </summary>
    public class UserLockWindows{
        #region attribute

        /// <summary>
        ///  关机类
        /// </summary>
        public ServerLockObject ObjShutDown{
            // The setters accept null, which replaces the preset instance.
            get { return objShutDown; }
            set { objShutDown = value; }
        }

        /// <summary>
        /// 锁屏类
        /// </summary>
        public ServerLockObject ObjLockWindow{
            get { return objLockWindow; }
            set { objLockWindow = value; }
        }
        #endregion
        #region 参数项

        /// <summary>
        ///  关机类
        /// </summary>
        private ServerLockObject objShutDown = new ServerLockObject();

        /// <summary>
        /// 锁屏类
        /// </summary>
        private ServerLockObject objLockWindow = new ServerLockObject();
        #endregion
    }
}
