/*
 * Reads, adds, updates and deletes linked third-party account entries in an XML file. Each entry
 * is an item element under the root with a type attribute (a LinkedType name) and an ID attribute
 * (the number). Every method reloads the file from disk, so calls share no in-memory state, and
 * the writers save the whole document straight away. The type attribute acts as the key: update
 * and delete act on the first entry in document order whose type matches.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

using ConfigSetting.Comm;

namespace ConfigSetting{
    /// <summary>
    /// 第三方账户操作类
    /// </summary>
    public class AccountLinkedOperate{
        #region methords

        #region public
        /// <summary>
        /// 删除关联QQ账户
        /// </summary>
        /// <param name="objData"></param>
        public static void RemoveLinkedNumberConfig(AccountLinked objData){
            string strConfigFile = Path.Combine(ConstObject.strApplicationStartPath , ConstObject.strConfigFile_LinkedSetting);
            XmlDocument xPathFile = new XmlDocument();
            xPathFile.XmlResolver = null;
            xPathFile.Load(strConfigFile);
            XmlNode nodeMain = xPathFile.SelectSingleNode(ConstObject.strXmlBaseRoot);
            // Only the first child whose type matches is removed. The break leaves the loop right
            // after RemoveChild changes the child list. Every child must carry a type attribute,
            // or reading Value throws.
            foreach(XmlNode node in nodeMain.ChildNodes){
                if(node.Attributes[ConstObject.strXmlAttribute_type].Value == objData.objType.ToString()){
                    nodeMain.RemoveChild(node);
                    break;
                }
            }
            // The file is saved even when no child matched, so a call for an absent type rewrites
            // the file unchanged.
            xPathFile.Save(strConfigFile);
        }

        /// <summary>
        /// 获取关联账户
        /// </summary>
        /// <returns></returns>
        public static List<AccountLinked> GetLinkedNumberList(){
            List<AccountLinked> objTypeList = new List<AccountLinked>();
            string strConfigFile = Path.Combine(ConstObject.strApplicationStartPath, ConstObject.strConfigFile_LinkedSetting);
            XmlDocument xPathFile = new XmlDocument();
            xPathFile.XmlResolver = null;
            xPathFile.Load(strConfigFile);
            // Only item elements directly under the root are read, and other children are skipped.
            XmlNodeList listNode = xPathFile.SelectNodes(ConstObject.strXmlBaseRoot + "/"+ConstObject.strXmlNodeItemInnerText);
            if(listNode != null){
                foreach(XmlNode node in listNode){
                    AccountLinked objInfo = new AccountLinked();

                    string strTmpType = node.Attributes[ConstObject.strXmlAttribute_type].Value;
                    // An empty type leaves objType at the enum's default value, and a name that is
                    // not a LinkedType member makes Enum.Parse throw.
                    if(!string.IsNullOrEmpty(strTmpType)){
                        objInfo.objType = (LinkedType)Enum.Parse(typeof(LinkedType) , strTmpType);
                    }
                    // Each item must have an ID attribute, and the number is kept as a string.
                    objInfo.strNumber =  node.Attributes["ID"].Value;
                    objTypeList.Add(objInfo);
                }
            }
            return objTypeList;
        }

        /// <summary>
        /// 更新配置文件
        /// </summary>
        /// <param name="objData"></param>
        /// <returns></returns>
        public static bool UpdataLinkedNumberConfig(List<AccountLinked> objData){
            bool blnResultFlat = false;
            string strConfigFile = Path.Combine(ConstObject.strApplicationStartPath , ConstObject.strConfigFile_LinkedSetting);
            XmlDocument xPathFile = new XmlDocument();
            xPathFile.XmlResolver = null;
            xPathFile.Load(strConfigFile);
            XmlNode nodeMain = xPathFile.SelectSingleNode(ConstObject.strXmlBaseRoot);
            XmlNodeList listNode = xPathFile.SelectNodes(ConstObject.strXmlBaseRoot + "/"+ConstObject.strXmlNodeItemInnerText);
            // Any exception in the loop or in Save makes the method return false. Exceptions from
            // Load, which sits above the try, reach the caller.
            try{
                foreach(AccountLinked objLinked in objData){
                    XmlNode objNodeTmp = null;
                    // A type that already exists gets its ID overwritten. Otherwise a new item
                    // element with type and ID is appended to the root.
                    if(CheckItemIsExites(listNode , objLinked , ref objNodeTmp)){
                        objNodeTmp.Attributes["ID"].Value = objLinked.strNumber;
                    }else{
                        XmlElement nodeItem = xPathFile.CreateElement(ConstObject.strXmlNodeItemInnerText);
                        nodeItem.SetAttribute(ConstObject.strXmlAttribute_type, objLinked.objType.ToString());
                        nodeItem.SetAttribute("ID", objLinked.strNumber);
                        nodeMain.AppendChild(nodeItem);
                    }
                }
                xPathFile.Save(strConfigFile);
                blnResultFlat = true;
            }catch(Exception){
                
            }
            return blnResultFlat;
        }
        #endregion

        #region private
        /// <summary>
        /// 检查当前节点是否已存在
        /// </summary>
        /// <param name="objNode"></param>
        /// <param name="objLinked"></param>
        /// <param name="objNodeTmp"></param>
        /// <returns></returns>
        private static bool CheckItemIsExites(XmlNodeList objNode , AccountLinked objLinked , ref XmlNode objNodeTmp){
            // Returns true at the first node whose type attribute equals
            // objLinked.objType.ToString(), and hands that node back through objNodeTmp. When
            // nothing matches, objNodeTmp keeps its incoming value and the result is false.
            bool blnResult = false;
            foreach(XmlNode node in objNode){
                if(node.Attributes[ConstObject.strXmlAttribute_type].Value == objLinked.objType.ToString()){
                    blnResult = true;
                    objNodeTmp = node;
                    break;
                }
            }
            return blnResult;
        }
        #endregion

        #endregion
    }
}
