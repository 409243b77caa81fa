/*
 * Reads and updates the account list in the account XML file, where each child of the root carries
 * a type attribute and a name attribute. GetAccountInfoList turns every child into an Account.
 * UpdataAccountInfo renames existing children whose type matches an input item, and never adds or
 * removes children.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;

using ConfigSetting.Comm;

namespace ConfigSetting{
     /// <summary>
    /// 账户操作类
    /// </summary>
    public class AccountOperate{
        #region methords

        #region public
        /// <summary>
        /// 获取当前配置中的限制账户列表
        /// </summary>
        /// <returns></returns>
        public static List<Account> GetAccountInfoList(){
            List<Account> objAccountList = new List<Account>();
            string strConfigFile = Path.Combine(ConstObject.strApplicationStartPath, ConstObject.strConfigFile_Account);
            XmlDocument xPathFile = new XmlDocument();
            xPathFile.XmlResolver = null;
            xPathFile.Load(strConfigFile);
            XmlNode nodeMain = xPathFile.SelectSingleNode(ConstObject.strXmlBaseRoot);

            // Every root child is read, not only item elements, so each child must have both type
            // and name attributes.
            if(nodeMain.ChildNodes.Count>0){
                foreach(XmlNode node in nodeMain.ChildNodes){
                    Account objInfo = new  Account();
                    objInfo.StrType = node.Attributes[ConstObject.strXmlAttribute_type].Value;
                    objInfo.StrName = node.Attributes[ConstObject.strXmlAttribute_name].Value;
                    objAccountList.Add(objInfo);
                }
            }
            return objAccountList;
        }

        /// <summary>
        /// 更新账户信息
        /// </summary>
        /// <param name="objType"></param>
        public static void UpdataAccountInfo(List<Account> objType){
            // A null list does nothing and writes no log. An empty list still loads and saves the
            // file.
            if(objType!=null){
                StaticFunction.WriteRunLog("进入UpdataAccountInfo");
                string strConfigFile = Path.Combine(ConstObject.strApplicationStartPath, ConstObject.strConfigFile_Account);
                StaticFunction.WriteRunLog("Path="+ strConfigFile);
                XmlDocument xPathFile = new XmlDocument();
                xPathFile.XmlResolver = null;
                xPathFile.Load(strConfigFile);
                XmlNode nodeMain = xPathFile.SelectSingleNode(ConstObject.strXmlBaseRoot);
                // For each input item, only the first child with an equal type is renamed. Items
                // whose type has no matching child are skipped without notice.
                if(nodeMain.ChildNodes.Count > 0){
                    foreach(Account item in objType){
                        foreach(XmlNode node in nodeMain.ChildNodes){
                            if(node.Attributes[ConstObject.strXmlAttribute_type].Value == item.StrType){
                                node.Attributes[ConstObject.strXmlAttribute_name].Value = item.StrName;
                                break;
                            }
                        }
                    }
                }
                // The file is rewritten even when nothing matched.
                xPathFile.Save(strConfigFile);
            }
        }
        #endregion

        #endregion
    }
}
