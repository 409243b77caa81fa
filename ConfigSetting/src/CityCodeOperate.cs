/*
 * Reads and changes which city entry is marked as selected in the city-code XML file. Each item
 * there carries province, city, area, code, level and select attributes. GetEnableCityCode returns
 * the first item with select="1" as a CityCode, or null when none is marked. Both
 * UpdataEnableCityCode overloads first clear the first selected item, then mark one new item,
 * matched by code or by name containment, and always save.
 */
using System;
using System.Linq;
using System.IO;
using System.Xml;

using ConfigSetting.Comm;

namespace ConfigSetting{
    /// <summary>
    /// 城市编码设置
    /// </summary>
    public class CityCodeOperate{
        #region methords

        #region public
        /// <summary>
        /// 获取当前城市编码
        /// </summary>
        /// <returns></returns>
        public static CityCode GetEnableCityCode(){
            CityCode objResult = null;
            string strConfigFile = Path.Combine(ConstObject.strApplicationStartPath, ConstObject.strConfigFile_CityCode);
            XmlDocument xPathFile  = new XmlDocument();
            xPathFile.XmlResolver = null;

            xPathFile.Load(strConfigFile);
            XmlNodeList objNodes = xPathFile.SelectNodes(ConstObject.strXmlBaseRoot + "/"+ConstObject.strXmlNodeItemInnerText);
            // objResult stays null unless an item has select exactly "1", so callers must handle a
            // null result.
            if(objNodes != null){
                foreach(XmlNode node in objNodes){
                    if(node.Attributes["select"].Value == "1"){
                        objResult = new CityCode();
                        objResult.strProvinceName = node.Attributes["province"].Value;
                        objResult.strCityName = node.Attributes["city"].Value;
                        objResult.strAreaName = node.Attributes["area"].Value;
                        objResult.strCityCode = node.Attributes["code"].Value;
                        // The level attribute must parse as int, or int.Parse throws.
                        objResult.iLevel = int.Parse(node.Attributes["level"].Value);
                        objResult.blnSelect = true;
                        break;
                    }
                }
            }
            return objResult;
        }

        /// <summary>
        /// 保存当前城市编码
        /// </summary>
        /// <param name="objData"></param>
        /// <returns></returns>
        public static bool UpdataEnableCityCode(CityCode objData){
            bool blnResult = false;
            string strConfigFile = Path.Combine(ConstObject.strApplicationStartPath, ConstObject.strConfigFile_CityCode);
            XmlDocument xPathFile  = new XmlDocument();
            xPathFile.XmlResolver = null;
            
            xPathFile.Load(strConfigFile);
            XmlNodeList objNodes = xPathFile.SelectNodes(ConstObject.strXmlBaseRoot + "/"+ConstObject.strXmlNodeItemInnerText);
            if(objNodes != null){
                // Only the first item with select "1" is reset before the loop breaks, so any
                // later selected item keeps "1".
                foreach(XmlNode node in objNodes){
                    if(node.Attributes["select"].Value == "1"){
                        node.Attributes["select"].Value = "0";
                        break;
                    }
                }

                // The new item is matched by exact code equality. When no code matches, the old
                // selection is still cleared, the file is saved with nothing selected, and false
                // is returned.
                foreach(XmlNode node in objNodes){
                    // objData must not be null, because its strCityCode is read for every item.
                    if(node.Attributes["code"].Value == objData.strCityCode){
                        node.Attributes["select"].Value = "1";
                        blnResult = true;
                        break;
                    }
                }
            }
            xPathFile.Save(strConfigFile);
            return blnResult;
        }

        /// <summary>
        /// 保存当前城市编码
        /// </summary>
        /// <param name="objData"></param>
        /// <returns></returns>
        public static bool UpdataEnableCityCode(string objData){
            bool blnResult = false;
            string strConfigFile = Path.Combine(ConstObject.strApplicationStartPath, ConstObject.strConfigFile_CityCode);
            XmlDocument xPathFile  = new XmlDocument();
            xPathFile.XmlResolver = null;

            xPathFile.Load(strConfigFile);
            XmlNodeList objNodes = xPathFile.SelectNodes(ConstObject.strXmlBaseRoot + "/"+ConstObject.strXmlNodeItemInnerText);
            if(objNodes != null){
                foreach(XmlNode node in objNodes){
                    if(node.Attributes["select"].Value == "1"){
                        node.Attributes["select"].Value = "0";
                        break;
                    }
                }

                // An item is chosen when the text contains both its province and city names, or
                // both its area and city names. For example, "ProvinceX CityY" matches an item
                // with province ProvinceX and city CityY. The first match in file order wins.
                foreach(XmlNode node in objNodes){
                    string strProvinceName = node.Attributes["province"].Value;
                    string strCityName = node.Attributes["city"].Value;
                    string strAreaName = node.Attributes["area"].Value;
                    if((objData.Contains(strProvinceName) && objData.Contains(strCityName))||(objData.Contains(strAreaName) && objData.Contains(strCityName))){
                        node.Attributes["select"].Value = "1";
                        blnResult = true;
                        break;
                    }
                }
            }
            // Save runs even when nothing matched, which leaves no item selected.
            xPathFile.Save(strConfigFile);
            return blnResult;
        }
        #endregion
        #endregion
    }
}
