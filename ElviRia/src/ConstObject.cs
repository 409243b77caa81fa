using System;

namespace ElviRia
{
    /// <summary>
    /// 客户端常量与共享参数（文件名与启动路径见ConfigSetting.ConstObject）
    /// </summary>
    public class ConstObject : ConfigSetting.ConstObject
    {
        /// <summary>
        /// 密码输错五次后的锁定秒数，倒计时结束后恢复为180
        /// </summary>
        public static int iLoginTryTime = 180;

        /// <summary>
        /// 焦点定时器保持在最前的窗口句柄
        /// </summary>
        public static IntPtr han = IntPtr.Zero;
    }
}
