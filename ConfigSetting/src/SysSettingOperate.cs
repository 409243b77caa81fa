using System.IO;
using System.Xml;

using ConfigSetting.Comm;

namespace ConfigSetting{
    /// <summary>
    /// 系统设置操作类
    /// </summary>
    public class SysSettingOperate{
        #region methords

        #region public
        /// <summary>
        /// 获取系统设置
        /// </summary>
        /// <returns></returns>
        public static SysSetting GetSysSettingConfig(){
            // The version is the Number attribute of root/BaseInfo/Version, which the updater
            // raises. The CPU code is the inner text of root/SystemInfo/CPUCode.
            SysSetting objResult = new SysSetting();
            string strConfigFile = Path.Combine(ConstObject.strApplicationStartPath, ConstObject.strConfigFile_SysSetting);
            XmlDocument xPathFile = new XmlDocument();
            xPathFile.XmlResolver = null;
            xPathFile.Load(strConfigFile);
            objResult.ObjBaseInfo.StrVersion = xPathFile.SelectSingleNode(ConstObject.strXmlBaseRoot + "/BaseInfo/Version").Attributes["Number"].Value;
            objResult.ObjSystemInfo.StrCPUCode = xPathFile.SelectSingleNode(ConstObject.strXmlBaseRoot + "/SystemInfo/CPUCode").InnerText;
            return objResult;
        }
        #endregion

        #endregion
    }
}
