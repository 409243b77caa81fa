using System;
using System.IO;
using System.Xml;

using ConfigSetting.Comm;

namespace ConfigSetting{
    /// <summary>
    /// 锁屏与关机记录操作类
    /// </summary>
    public class UserLockWindowOperate{
        #region methords

        #region public
        /// <summary>
        /// 获取锁屏与关机记录
        /// </summary>
        /// <returns></returns>
        public static UserLockWindows GetUserLockWindowObject(){
            // The ShutDown and LockWindow nodes under the root each fill one record. An empty time
            // leaves ObjDateTime at DateTime.MinValue.
            UserLockWindows objResult = new UserLockWindows();
            string strConfigFile = Path.Combine(ConstObject.strApplicationStartPath, ConstObject.strConfigFile_ServerLock);
            XmlDocument xPathFile = new XmlDocument();
            xPathFile.XmlResolver = null;
            xPathFile.Load(strConfigFile);
            ReadLockObject(xPathFile.SelectSingleNode(ConstObject.strXmlBaseRoot + "/ShutDown"), objResult.ObjShutDown);
            ReadLockObject(xPathFile.SelectSingleNode(ConstObject.strXmlBaseRoot + "/LockWindow"), objResult.ObjLockWindow);
            return objResult;
        }

        /// <summary>
        /// 保存锁屏或关机记录
        /// </summary>
        /// <param name="objData"></param>
        /// <param name="blnIsShutDown">true 关机记录，false 锁屏记录</param>
        public static void UpdataUserLockWindowObject(UserLockWindows objData, bool blnIsShutDown){
            // Only the record the caller changed is written: its time, and the mark that it was
            // carried out.
            string strConfigFile = Path.Combine(ConstObject.strApplicationStartPath, ConstObject.strConfigFile_ServerLock);
            XmlDocument xPathFile = new XmlDocument();
            xPathFile.XmlResolver = null;
            xPathFile.Load(strConfigFile);
            XmlNode node = xPathFile.SelectSingleNode(ConstObject.strXmlBaseRoot + (blnIsShutDown ? "/ShutDown" : "/LockWindow"));
            ServerLockObject objLock = blnIsShutDown ? objData.ObjShutDown : objData.ObjLockWindow;
            objLock.BlnIsAction = true;
            node.Attributes["time"].Value = objLock.ObjDateTime.ToString("yyyy-MM-dd HH:mm:ss");
            node.Attributes["action"].Value = "1";
            xPathFile.Save(strConfigFile);
        }

        /// <summary>
        /// 获取服务器连接地址与端口
        /// </summary>
        /// <returns></returns>
        public static ServerHostPort GetServerHostPortObject(){
            // The same file keeps the server's address in root/Server, so no connection uses the
            // address built into ServerHostPort.
            ServerHostPort objResult = new ServerHostPort();
            string strConfigFile = Path.Combine(ConstObject.strApplicationStartPath, ConstObject.strConfigFile_ServerLock);
            XmlDocument xPathFile = new XmlDocument();
            xPathFile.XmlResolver = null;
            xPathFile.Load(strConfigFile);
            XmlNode node = xPathFile.SelectSingleNode(ConstObject.strXmlBaseRoot + "/Server");
            objResult.StrHost = node.Attributes["host"].Value;
            objResult.IPort = int.Parse(node.Attributes["port"].Value);
            return objResult;
        }
        #endregion

        #region private
        /// <summary>
        /// 读取一条记录
        /// </summary>
        /// <param name="node"></param>
        /// <param name="objLock"></param>
        private static void ReadLockObject(XmlNode node, ServerLockObject objLock){
            objLock.BlnIsAction = node.Attributes["action"].Value == "1";
            string strTime = node.Attributes["time"].Value;
            if(!string.IsNullOrEmpty(strTime)){
                objLock.ObjDateTime = DateTime.Parse(strTime);
            }
        }
        #endregion

        #endregion
    }
}
