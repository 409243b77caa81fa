/*
 * Maps the auto-capture XML file to and from an AutoScreenSetting object. The file holds item
 * elements for capture and video, plus Clear, Auto and Updata elements under the root. Reading and
 * writing visit these in the same order with the same attribute names, so the two methods must be
 * changed together. Booleans read as false only for "0" and are written back as "1" or "0". When
 * the file does not exist, the reader returns the object's defaults and the writer returns without
 * saving.
 */
using System;
using System.IO;
using System.Xml;

using ConfigSetting.Comm;

namespace ConfigSetting{
    /// <summary>
    /// 自动截图配置操作类
    /// </summary>
    public class AutoScreenSettingOperate{
        #region methords

        #region public
        /// <summary>
        /// 获取自动截图图片最大配置项参数
        /// </summary>
        /// <returns></returns>
        public static AutoScreenSetting GetAutoScreenSettingConfig(){
            AutoScreenSetting objResult = new AutoScreenSetting();
            string strConfigFile = Path.Combine(ConstObject.strApplicationStartPath, ConstObject.strConfigFile_AutoScreen);
            // A missing file is not an error: the result keeps its constructor defaults, with
            // IClearType 1, every other number 0 and every flag false.
            if(File.Exists(strConfigFile)){
                XmlDocument xPathFile  = new XmlDocument();
                xPathFile.XmlResolver = null;
                xPathFile.Load(strConfigFile);
                XmlNodeList objNodes = xPathFile.SelectNodes(ConstObject.strXmlBaseRoot + "/"+ConstObject.strXmlNodeItemInnerText);
                if(objNodes != null){
                    foreach(XmlNode node in objNodes){
                        // Any item whose type is not exactly "captur" is treated as video, so if
                        // there are several non-capture items the last one wins.
                        if(node.Attributes[ConstObject.strXmlAttribute_type].Value == "captur"){
                            // Only "0" means disabled; "1", any other text or an empty value all
                            // read as enabled.
                            objResult.ObjCapture.BlnEnable = node.Attributes["enable"].Value =="0"?false:true;
                            // The clear and autotime attributes must be present and parse as int,
                            // or int.Parse throws and the whole read stops.
                            objResult.ObjCapture.IClearTime = int.Parse(node.Attributes["clear"].Value);
                            objResult.ObjCapture.IAutoTime = int.Parse(node.Attributes["autotime"].Value);
                        }else{
                            objResult.ObjVedio.BlnEnable = node.Attributes["enable"].Value=="0"?false:true;
                            objResult.ObjVedio.IClearTime = int.Parse(node.Attributes["clear"].Value);
                            objResult.ObjVedio.IAutoTime = int.Parse(node.Attributes["autotime"].Value);
                        }
                    }
                }
                
                //处理其它参数
                XmlNode objClear = xPathFile.SelectSingleNode(ConstObject.strXmlBaseRoot + "/Clear");
                if(objClear != null){
                    // The Type attribute of the Clear element is the clear mode. Each child of
                    // Clear supplies one param: capture for type "captur" and video for any other
                    // type.
                    objResult.ObjClearSetting.IClearType = int.Parse(objClear.Attributes["Type"].Value);
                    foreach(XmlNode node in objClear.ChildNodes){
                        if(node.Attributes[ConstObject.strXmlAttribute_type].Value == "captur"){
                            objResult.ObjClearSetting.IImageParam = int.Parse(node.Attributes["param"].Value);
                        }else{
                            objResult.ObjClearSetting.IVedioPatam = int.Parse(node.Attributes["param"].Value);
                        }
                    }
                }
                
                // The same variable is reused for the Auto element. Its Enable attribute starts
                // with a capital letter, unlike the lower-case enable on the item elements.
                objClear = xPathFile.SelectSingleNode(ConstObject.strXmlBaseRoot + "/Auto");
                if(objClear != null){
                    objResult.ObjAutoSetting.BlnIsEnable = objClear.Attributes["Enable"].Value =="0"?false:true;
                    foreach(XmlNode node in objClear.ChildNodes){
                        if(node.Attributes[ConstObject.strXmlAttribute_type].Value == "captur"){
                            objResult.ObjAutoSetting.IImageParam = int.Parse(node.Attributes["param"].Value);
                        }else{
                            objResult.ObjAutoSetting.IVedioParam = int.Parse(node.Attributes["param"].Value);
                        }
                    }
                }

                // Only Enable is read from Updata, into ObjBaseSetting.BlnIsUpdata. If Updata is
                // absent, that value stays false.
                objClear = xPathFile.SelectSingleNode(ConstObject.strXmlBaseRoot + "/Updata");
                if(objClear != null){
                    objResult.ObjBaseSetting.BlnIsUpdata = objClear.Attributes["Enable"].Value =="0"?false:true;
                }
            }
            return objResult;
        }

        /// <summary>
        /// 保存参数项至配置文件
        /// </summary>
        /// <param name="objASS"></param>
        public static void UpdataAutoScreenSettingConfig(AutoScreenSetting objASS){
            string strConfigFile = Path.Combine(ConstObject.strApplicationStartPath, ConstObject.strConfigFile_AutoScreen);
            // The writer only updates existing attributes and never creates elements or
            // attributes, so the file must already hold every one it touches.
            if(File.Exists(strConfigFile)){
                XmlDocument xPathFile  = new XmlDocument();
                xPathFile.XmlResolver = null;
                xPathFile.Load(strConfigFile);
                XmlNodeList objNodes = xPathFile.SelectNodes(ConstObject.strXmlBaseRoot + "/"+ConstObject.strXmlNodeItemInnerText);
                if(objNodes != null){
                    foreach(XmlNode node in objNodes){
                        // The non-capture branch receives the video values, mirroring the reader.
                        // With one capture item and one video item, writing back an object just
                        // read leaves the numbers unchanged.
                        if(node.Attributes[ConstObject.strXmlAttribute_type].Value == "captur"){
                            // true is written as "1" and false as "0", and the reader maps both
                            // back to the same value.
                            node.Attributes["enable"].Value = objASS.ObjCapture.BlnEnable?"1":"0";
                            node.Attributes["clear"].Value = objASS.ObjCapture.IClearTime.ToString();
                            node.Attributes["autotime"].Value = objASS.ObjCapture.IAutoTime.ToString();
                        }else{
                            node.Attributes["enable"].Value = objASS.ObjVedio.BlnEnable?"1":"0";
                            node.Attributes["clear"].Value = objASS.ObjVedio.IClearTime.ToString();
                            node.Attributes["autotime"].Value = objASS.ObjVedio.IAutoTime.ToString();
                        }
                    }
                }

                XmlNode objClear = xPathFile.SelectSingleNode(ConstObject.strXmlBaseRoot + "/Clear");
                if(objClear != null){
                    objClear.Attributes["Type"].Value = objASS.ObjClearSetting.IClearType.ToString();
                    foreach(XmlNode node in objClear.ChildNodes){
                        if(node.Attributes[ConstObject.strXmlAttribute_type].Value == "captur"){
                            node.Attributes["param"].Value = objASS.ObjClearSetting.IImageParam.ToString();
                        }else{
                            node.Attributes["param"].Value = objASS.ObjClearSetting.IVedioPatam.ToString();
                        }
                    }
                }
                objClear = xPathFile.SelectSingleNode(ConstObject.strXmlBaseRoot + "/Auto");
                if(objClear != null){
                    objClear.Attributes["Enable"].Value = objASS.ObjAutoSetting.BlnIsEnable?"1":"0";
                    foreach(XmlNode node in objClear.ChildNodes){
                        if(node.Attributes[ConstObject.strXmlAttribute_type].Value == "captur"){
                            node.Attributes["param"].Value = objASS.ObjAutoSetting.IImageParam.ToString();
                        }else{
                            node.Attributes["param"].Value = objASS.ObjAutoSetting.IVedioParam.ToString();
                        }
                    }
                }

                objClear = xPathFile.SelectSingleNode(ConstObject.strXmlBaseRoot + "/Updata");
                if(objClear != null){
                    objClear.Attributes["Enable"].Value = objASS.ObjBaseSetting.BlnIsUpdata?"1":"0";
                }
                // Save is called only inside the existence check, after all four sections have
                // been updated.
                xPathFile.Save(strConfigFile);
            }
        }
        #endregion
        #endregion
    }
}
