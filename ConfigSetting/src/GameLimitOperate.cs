using System.Collections.Generic;
using System.IO;
using System.Xml;

using ConfigSetting.Comm;

namespace ConfigSetting{
    /// <summary>
    /// 游戏限制列表操作类
    /// </summary>
    public class GameLimitOperate{
        #region methords

        #region public
        /// <summary>
        /// 获取游戏限制列表
        /// </summary>
        /// <returns></returns>
        public static List<ListObject> GetGameLimitList(){
            List<ListObject> objResult = new List<ListObject>();
            string strConfigFile = Path.Combine(ConstObject.strApplicationStartPath, ConstObject.strConfigFile_GameLimitData);
            XmlDocument xPathFile = new XmlDocument();
            xPathFile.XmlResolver = null;
            xPathFile.Load(strConfigFile);
            foreach(XmlNode node in xPathFile.SelectNodes(ConstObject.strXmlBaseRoot + "/" + ConstObject.strXmlNodeItemInnerText)){
                ListObject objInfo = new ListObject();
                objInfo.Name = node.Attributes[ConstObject.strXmlAttribute_name].Value;
                objInfo.FilePath = node.Attributes["path"].Value;
                objInfo.IsEnabledItem = node.Attributes["enable"].Value == "0" ? false : true;
                objResult.Add(objInfo);
            }
            return objResult;
        }

        /// <summary>
        /// 添加游戏限制项，路径已存在时更新该项
        /// </summary>
        /// <param name="objItem"></param>
        public static void InsertGameLimitItem(ListObject objItem){
            string strConfigFile = Path.Combine(ConstObject.strApplicationStartPath, ConstObject.strConfigFile_GameLimitData);
            XmlDocument xPathFile = new XmlDocument();
            xPathFile.XmlResolver = null;
            xPathFile.Load(strConfigFile);
            XmlElement nodeItem = (XmlElement)FindItemByPath(xPathFile, objItem.FilePath);
            if(nodeItem == null){
                nodeItem = xPathFile.CreateElement(ConstObject.strXmlNodeItemInnerText);
                xPathFile.SelectSingleNode(ConstObject.strXmlBaseRoot).AppendChild(nodeItem);
            }
            nodeItem.SetAttribute(ConstObject.strXmlAttribute_name, objItem.Name);
            nodeItem.SetAttribute("path", objItem.FilePath);
            nodeItem.SetAttribute("enable", objItem.IsEnabledItem ? "1" : "0");
            xPathFile.Save(strConfigFile);
        }

        /// <summary>
        /// 删除游戏限制项
        /// </summary>
        /// <param name="objItem"></param>
        public static void DelGameLimitItem(ListObject objItem){
            // Removes the item listed under the same path. The file is saved even when nothing
            // matched.
            string strConfigFile = Path.Combine(ConstObject.strApplicationStartPath, ConstObject.strConfigFile_GameLimitData);
            XmlDocument xPathFile = new XmlDocument();
            xPathFile.XmlResolver = null;
            xPathFile.Load(strConfigFile);
            XmlNode nodeItem = FindItemByPath(xPathFile, objItem.FilePath);
            if(nodeItem != null){
                nodeItem.ParentNode.RemoveChild(nodeItem);
            }
            xPathFile.Save(strConfigFile);
        }
        #endregion

        #region private
        /// <summary>
        /// 按文件路径查找列表项
        /// </summary>
        /// <param name="xPathFile"></param>
        /// <param name="strPath"></param>
        /// <returns></returns>
        private static XmlNode FindItemByPath(XmlDocument xPathFile, string strPath){
            foreach(XmlNode node in xPathFile.SelectNodes(ConstObject.strXmlBaseRoot + "/" + ConstObject.strXmlNodeItemInnerText)){
                if(node.Attributes["path"].Value == strPath){
                    return node;
                }
            }
            return null;
        }
        #endregion

        #endregion
    }
}
