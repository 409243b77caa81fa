using System.Collections.Generic;
using System.IO;
using System.Xml;

using ConfigSetting.Comm;

namespace ConfigSetting{
    /// <summary>
    /// 用户上机时间计划操作类
    /// </summary>
    public class UserTimeOperate{
        #region methords

        #region public
        /// <summary>
        /// 获取上机时间计划，键为-1（每天）与0至6（周日至周六）
        /// </summary>
        /// <returns></returns>
        public static Dictionary<int, UserTimeObject> GetUserTimeConfigInfo(){
            Dictionary<int, UserTimeObject> objResult = new Dictionary<int, UserTimeObject>();
            string strConfigFile = Path.Combine(ConstObject.strApplicationStartPath, ConstObject.strConfigFile_UserTime);
            XmlDocument xPathFile = new XmlDocument();
            xPathFile.XmlResolver = null;
            xPathFile.Load(strConfigFile);
            foreach(XmlNode node in xPathFile.SelectNodes(ConstObject.strXmlBaseRoot + "/" + ConstObject.strXmlNodeItemInnerText)){
                UserTimeObject objInfo = new UserTimeObject();
                objInfo.Index = int.Parse(node.Attributes["index"].Value);
                objInfo.BlnEnable = node.Attributes["enable"].Value == "0" ? false : true;
                objInfo.IStartTime = int.Parse(node.Attributes["start"].Value);
                objInfo.IEndTime = int.Parse(node.Attributes["end"].Value);
                objResult[objInfo.Index] = objInfo;
            }
            return objResult;
        }

        /// <summary>
        /// 保存上机时间计划
        /// </summary>
        /// <param name="objData"></param>
        public static void UpdataUserTimeConfig(Dictionary<int, UserTimeObject> objData){
            // Each entry overwrites the item whose index attribute equals its key. Keys with no
            // item in the file are skipped.
            string strConfigFile = Path.Combine(ConstObject.strApplicationStartPath, ConstObject.strConfigFile_UserTime);
            XmlDocument xPathFile = new XmlDocument();
            xPathFile.XmlResolver = null;
            xPathFile.Load(strConfigFile);
            foreach(XmlNode node in xPathFile.SelectNodes(ConstObject.strXmlBaseRoot + "/" + ConstObject.strXmlNodeItemInnerText)){
                UserTimeObject objInfo;
                if(objData.TryGetValue(int.Parse(node.Attributes["index"].Value), out objInfo)){
                    node.Attributes["enable"].Value = objInfo.BlnEnable ? "1" : "0";
                    node.Attributes["start"].Value = objInfo.IStartTime.ToString();
                    node.Attributes["end"].Value = objInfo.IEndTime.ToString();
                }
            }
            xPathFile.Save(strConfigFile);
        }
        #endregion

        #endregion
    }
}
