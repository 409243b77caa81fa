using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text;
using System.Windows;
using ConfigSetting;
using ConfigSetting.Comm;
using DS_Connect;

namespace WelreTro
{
    /// <summary>
    /// 家长端公共函数
    /// </summary>
    public class StaticFunction
    {
        #region 事件
        /// <summary>
        /// 收到手机验证码（或“手机号已注册”）
        /// </summary>
        public delegate void NotifyMobileRegsterCode(string strCode);
        public static event NotifyMobileRegsterCode event_NotifyMobileRegsterCode;

        /// <summary>
        /// 服务器应答激活
        /// </summary>
        public delegate void NotifyServerOrderAction();
        public static event NotifyServerOrderAction event_NotifyServerOrderAction;

        /// <summary>
        /// 手机端已激活
        /// </summary>
        public delegate void NotifyMobileAction();
        public static event NotifyMobileAction event_NotifyMobileAction;
        #endregion

        /// <summary>
        /// 密码加密密钥（与孩子端MainWindow.DESEncrypt相同）
        /// </summary>
        private const string strDesKey = "CHANGEME";

        #region Function
        /// <summary>
        /// 记录日志
        /// </summary>
        /// <param name="strMessage"></param>
        public static void WriteRunLog(string strMessage)
        {
            ConfigSetting.StaticFunction.WriteRunLog(strMessage);
        }

        /// <summary>
        /// DES解密（十六进制密文）
        /// </summary>
        /// <param name="strText"></param>
        /// <returns></returns>
        public static string DESDecrypt(string strText)
        {
            byte[] bytInput = new byte[strText.Length / 2];
            for (int i = 0; i < bytInput.Length; i++)
            {
                bytInput[i] = System.Convert.ToByte(strText.Substring(i * 2, 2), 16);
            }
            byte[] bytOutput = CreateDes().CreateDecryptor().TransformFinalBlock(bytInput, 0, bytInput.Length);
            return Encoding.Default.GetString(bytOutput);
        }

        /// <summary>
        /// DES加密为十六进制文本，与孩子端登录时的比较方式一致
        /// </summary>
        /// <param name="strText"></param>
        /// <returns></returns>
        private static string DESEncrypt(string strText)
        {
            byte[] bytInput = Encoding.Default.GetBytes(strText);
            byte[] bytOutput = CreateDes().CreateEncryptor().TransformFinalBlock(bytInput, 0, bytInput.Length);
            return BitConverter.ToString(bytOutput).Replace("-", string.Empty);
        }

        private static DESCryptoServiceProvider CreateDes()
        {
            DESCryptoServiceProvider objDes = new DESCryptoServiceProvider();
            objDes.Key = Encoding.ASCII.GetBytes(strDesKey);
            objDes.IV = objDes.Key;
            return objDes;
        }

        /// <summary>
        /// 获取账户列表（名称为加密后的密码）
        /// </summary>
        /// <returns></returns>
        public static List<Entity.Account> GetAccountInfoList()
        {
            return AccountOperate.GetAccountInfoList().Select(c => new Entity.Account { StrType = c.StrType, StrName = c.StrName }).ToList();
        }

        /// <summary>
        /// 加密密码后保存账户
        /// </summary>
        /// <param name="objAccount"></param>
        /// <returns></returns>
        public static bool UpdataAccountInfo(Entity.Account objAccount)
        {
            try
            {
                Account objInfo = new Account { StrType = objAccount.StrType, StrName = DESEncrypt(objAccount.StrName) };
                AccountOperate.UpdataAccountInfo(new List<Account> { objInfo });
                return true;
            }
            catch (Exception ex)
            {
                WriteRunLog("账户保存【异常】:" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 按Config\ServerLock.xml中的地址连接服务器，并转发服务器消息
        /// </summary>
        /// <returns></returns>
        public static bool ConnectToServer()
        {
            ServerHostPort objServer = UserLockWindowOperate.GetServerHostPortObject();
            // Removing before adding keeps one subscription when the same client reconnects.
            ConstObject.objConnect.event_NotifyServerMessage -= objConnect_event_NotifyServerMessage;
            ConstObject.objConnect.event_NotifyServerMessage += objConnect_event_NotifyServerMessage;
            return ConstObject.objConnect.ConnectServer(objServer.StrHost, objServer.IPort);
        }

        /// <summary>
        /// 服务器消息分发
        /// </summary>
        /// <param name="strType"></param>
        /// <param name="strContent"></param>
        private static void objConnect_event_NotifyServerMessage(string strType, string strContent)
        {
            switch (strType)
            {
                case ConnectClient.strMsg_CheckCode:
                    ConstObject.PhoneNumValData = strContent;
                    if (event_NotifyMobileRegsterCode != null)
                    {
                        event_NotifyMobileRegsterCode(strContent);
                    }
                    break;
                case ConnectClient.strMsg_Active:
                    if (event_NotifyServerOrderAction != null)
                    {
                        event_NotifyServerOrderAction();
                    }
                    break;
                case ConnectClient.strMsg_MobileActive:
                    if (event_NotifyMobileAction != null)
                    {
                        event_NotifyMobileAction();
                    }
                    break;
            }
        }

        /// <summary>
        /// 激活客户端：以本机CPU码登记家长手机号
        /// </summary>
        /// <param name="strPhoneNum"></param>
        public static void ActionClient(string strPhoneNum)
        {
            ConstObject.objConnect.Protocol_PCActive(strPhoneNum, SysSettingOperate.GetSysSettingConfig().ObjSystemInfo.StrCPUCode);
        }

        /// <summary>
        /// 获取第一个已启用网卡的MAC地址
        /// </summary>
        /// <returns></returns>
        public static string GetAdapterInfo_NetCartMac()
        {
            NetworkInterface objAdapter = NetworkInterface.GetAllNetworkInterfaces()
                .FirstOrDefault(c => c.OperationalStatus == OperationalStatus.Up && c.NetworkInterfaceType != NetworkInterfaceType.Loopback);
            return objAdapter == null ? string.Empty : objAdapter.GetPhysicalAddress().ToString();
        }

        /// <summary>
        /// 电脑开机至今的分钟数
        /// </summary>
        /// <returns></returns>
        public static int GetPCRunTime()
        {
            // On Windows the performance counter runs from system start.
            return (int)(Stopwatch.GetTimestamp() / Stopwatch.Frequency / 60);
        }

        /// <summary>
        /// 以儿童账户身份启动孩子端，并退出家长端
        /// </summary>
        public static void StartByChildAccount()
        {
            Process.Start(Path.Combine(ConstObject.strApplicationStartPath, "ZENRELIN.exe"));
            Application.Current.Shutdown();
        }
        #endregion
    }
}
