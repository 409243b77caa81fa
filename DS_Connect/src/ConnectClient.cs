using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace DS_Connect
{
    /// <summary>
    /// 服务器连接类：TCP连接，收发均为一行一条UTF-8文本消息，格式为 类型|内容
    /// </summary>
    public class ConnectClient
    {
        #region 消息类型
        /// <summary>
        /// 手机验证码（内容为验证码，或“手机号已注册”）
        /// </summary>
        public const string strMsg_CheckCode = "CODE";

        /// <summary>
        /// 客户端激活
        /// </summary>
        public const string strMsg_Active = "ACTIVE";

        /// <summary>
        /// 手机端已激活
        /// </summary>
        public const string strMsg_MobileActive = "MOBILEACTIVE";

        /// <summary>
        /// 修改手机号
        /// </summary>
        public const string strMsg_ModifyPhone = "MODIFYPHONE";
        #endregion

        #region 参数项
        /// <summary>
        /// 与服务器的连接
        /// </summary>
        public TcpClient client;

        /// <summary>
        /// 收到服务器消息
        /// </summary>
        public event NotifyServerMessage event_NotifyServerMessage;

        /// <summary>
        /// 服务器消息委托
        /// </summary>
        /// <param name="strType">消息类型</param>
        /// <param name="strContent">消息内容</param>
        public delegate void NotifyServerMessage(string strType, string strContent);
        #endregion

        #region Function
        /// <summary>
        /// 连接服务器，并开始接收服务器消息
        /// </summary>
        /// <param name="strHost"></param>
        /// <param name="iPort"></param>
        /// <returns></returns>
        public bool ConnectServer(string strHost, int iPort)
        {
            try
            {
                client = new TcpClient();
                client.Connect(strHost, iPort);
                TcpClient objClient = client;
                // Messages are read on a background thread, so the events arrive off the UI thread.
                new Thread(() => ReadServerMessage(objClient)) { IsBackground = true }.Start();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 申请手机验证码
        /// </summary>
        /// <param name="strPhoneNum"></param>
        /// <param name="strMachineCode"></param>
        public void Protocol_PCRequestPhoneCheckCode(string strPhoneNum, string strMachineCode)
        {
            SendMessage(strMsg_CheckCode, strPhoneNum, strMachineCode);
        }

        /// <summary>
        /// 激活客户端，登记手机号
        /// </summary>
        /// <param name="strPhoneNum"></param>
        /// <param name="strMachineCode"></param>
        public void Protocol_PCActive(string strPhoneNum, string strMachineCode)
        {
            SendMessage(strMsg_Active, strPhoneNum, strMachineCode);
        }

        /// <summary>
        /// 修改家长手机号
        /// </summary>
        /// <param name="strCpuCode"></param>
        /// <param name="strPhoneNum"></param>
        public void Protocol_PCModifyPhoneNum(string strCpuCode, string strPhoneNum)
        {
            SendMessage(strMsg_ModifyPhone, strCpuCode, strPhoneNum);
        }

        /// <summary>
        /// 发送一行消息
        /// </summary>
        /// <param name="strParts"></param>
        private void SendMessage(params string[] strParts)
        {
            byte[] bytMessage = Encoding.UTF8.GetBytes(string.Join("|", strParts) + "\n");
            client.GetStream().Write(bytMessage, 0, bytMessage.Length);
        }

        /// <summary>
        /// 逐行接收服务器消息，直到连接关闭
        /// </summary>
        /// <param name="objClient"></param>
        private void ReadServerMessage(TcpClient objClient)
        {
            try
            {
                StreamReader objReader = new StreamReader(objClient.GetStream(), new UTF8Encoding(false));
                string strLine;
                while ((strLine = objReader.ReadLine()) != null)
                {
                    int iIndex = strLine.IndexOf('|');
                    if (event_NotifyServerMessage != null)
                    {
                        event_NotifyServerMessage(iIndex < 0 ? strLine : strLine.Substring(0, iIndex), iIndex < 0 ? string.Empty : strLine.Substring(iIndex + 1));
                    }
                }
            }
            catch (Exception)
            {
                // The connection was closed by either side.
            }
        }
        #endregion
    }
}
