using DS_Connect;

namespace WelreTro
{
    /// <summary>
    /// 家长端共享参数（文件名与启动路径见ConfigSetting.ConstObject）
    /// </summary>
    public class ConstObject : ConfigSetting.ConstObject
    {
        /// <summary>
        /// 服务器发来的手机验证码
        /// </summary>
        public static string PhoneNumValData = string.Empty;

        /// <summary>
        /// 服务器连接
        /// </summary>
        public static ConnectClient objConnect;

        /// <summary>
        /// 服务器是否已应答激活
        /// </summary>
        public static bool blnIsServerReturn = false;

        /// <summary>
        /// 主界面
        /// </summary>
        public static Views.NewWindowUI mainv_New;
    }
}
