using System.IO;
using System.Xml;

using ConfigSetting.Comm;

namespace ConfigSetting{
    /// <summary>
    /// 护眼时间操作类
    /// </summary>
    public class KeepEyeSettingOperate{
        #region methords

        #region public
        /// <summary>
        /// 获取护眼时间配置
        /// </summary>
        /// <returns></returns>
        public static KeepEyeMinute GetKeepEyeMinuteConfig(){
            // One KeepEye node under the root. Enable "0" reads as false, anything else as true.
            KeepEyeMinute objResult = new KeepEyeMinute();
            string strConfigFile = Path.Combine(ConstObject.strApplicationStartPath, ConstObject.strConfigFile_KeepEyeMinute);
            XmlDocument xPathFile = new XmlDocument();
            xPathFile.XmlResolver = null;
            xPathFile.Load(strConfigFile);
            XmlNode node = xPathFile.SelectSingleNode(ConstObject.strXmlBaseRoot + "/KeepEye");
            objResult.BlnEnable = node.Attributes["Enable"].Value == "0" ? false : true;
            objResult.IUseTime = int.Parse(node.Attributes["UseTime"].Value);
            objResult.IRestTime = int.Parse(node.Attributes["RestTime"].Value);
            return objResult;
        }

        /// <summary>
        /// 保存护眼时间配置
        /// </summary>
        /// <param name="objData"></param>
        public static void UpdataKeepEyeMinuteConfig(KeepEyeMinute objData){
            string strConfigFile = Path.Combine(ConstObject.strApplicationStartPath, ConstObject.strConfigFile_KeepEyeMinute);
            XmlDocument xPathFile = new XmlDocument();
            xPathFile.XmlResolver = null;
            xPathFile.Load(strConfigFile);
            XmlNode node = xPathFile.SelectSingleNode(ConstObject.strXmlBaseRoot + "/KeepEye");
            node.Attributes["Enable"].Value = objData.BlnEnable ? "1" : "0";
            node.Attributes["UseTime"].Value = objData.IUseTime.ToString();
            node.Attributes["RestTime"].Value = objData.IRestTime.ToString();
            xPathFile.Save(strConfigFile);
        }
        #endregion

        #endregion
    }
}
