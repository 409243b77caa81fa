/*
 * Reads the about-information XML file under the application start path into a new AboutMe object
 * and has no write-back. Each child of the root element is matched by its element name, and its
 * inner text is copied to the matching property.
 */
using System.IO;
using System.Xml;

using ConfigSetting.Comm;

namespace ConfigSetting{
    /// <summary>
    /// 关于我的操作类
    /// </summary>
    public class AboutMeOperate{
        #region methords

        #region public
        /// <summary>
        /// 获取关于我的配置信息
        /// </summary>
        /// <returns></returns>
        public static AboutMe GetAboutMeConfigInfo(){
            AboutMe objInfo = new AboutMe();

            // The path is relative to ConstObject.strApplicationStartPath, which must be set
            // before this method is called.
            string strConfigFile = Path.Combine(ConstObject.strApplicationStartPath, ConstObject.strConfigFile_AboutMe);
            XmlDocument xPathFile = new XmlDocument();
            // Clearing the resolver stops Load from fetching external DTDs or entities that the
            // file may reference.
            xPathFile.XmlResolver = null;
            xPathFile.Load(strConfigFile);
            XmlNode nodeMain = xPathFile.SelectSingleNode(ConstObject.strXmlBaseRoot);

            if((nodeMain != null)&&(nodeMain.ChildNodes.Count>0)){
                foreach(XmlNode node in nodeMain.ChildNodes){
                    // Unknown element names fall through to default and are ignored. An absent
                    // element leaves its property null, and a repeated element overwrites the
                    // earlier value.
                    switch(node.Name){
                        case "CompanyName_zh":
                            objInfo.strCompanyName_zh = node.InnerText;
                            break;
                        case "CompanyName_en":
                            objInfo.strCompanyName_en = node.InnerText;
                            break;
                        case "ProductName":
                            objInfo.strProductName = node.InnerText;
                            break;
                        case "ProductVersion":
                            objInfo.strProductVersion = node.InnerText;
                            break;
                        case "CompanyURL":
                            objInfo.strCompanyURL = node.InnerText;
                            break;
                        default:
                            break;
                    }
                }
            }

            return objInfo;
        }
        #endregion

        #endregion
    }
}
