using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Windows;
using System.Xml;
using ConfigSetting;
using ConfigSetting.Comm;
using WelreTro.Entity;

namespace WelreTro.Views
{
    /// <summary>
    /// 系统策略：家长密码验证后设置自动清理，并维护网址过滤列表
    /// </summary>
    public partial class Win_NewSetting : Window
    {
        private AutoScreenSetting objAutoScreen;
        private ObservableCollection<SexSentitiveDataObject> objUrlList = new ObservableCollection<SexSentitiveDataObject>();

        public Win_NewSetting()
        {
            InitializeComponent();
            InitData();
        }

        /// <summary>
        /// 读取自动清理设置与网址过滤列表
        /// </summary>
        private void InitData()
        {
            objAutoScreen = AutoScreenSettingOperate.GetAutoScreenSettingConfig();
            ctrlAutoOperate.BlnIsAutoEnable = objAutoScreen.ObjAutoSetting.BlnIsEnable;
            ctrlAutoOperate.IImageAutoTime = objAutoScreen.ObjAutoSetting.IImageParam;
            ctrlAutoOperate.IVedioAutoTime = objAutoScreen.ObjAutoSetting.IVedioParam;

            foreach (XmlNode node in LoadUrlFile().SelectNodes(ConstObject.strXmlBaseRoot + "/" + ConstObject.strXmlNodeItemInnerText))
            {
                objUrlList.Add(new SexSentitiveDataObject { StrData = node.Attributes[ConstObject.strXmlAttribute_name].Value });
            }
            ctrlUrlWord.ForbiddenData = objUrlList;
        }

        private XmlDocument LoadUrlFile()
        {
            XmlDocument xDoc = new XmlDocument();
            xDoc.Load(Path.Combine(ConstObject.strApplicationStartPath, ConstObject.strConfigFile_SexURL));
            return xDoc;
        }

        /// <summary>
        /// 添加网址并保存列表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAddUrl_Click(object sender, RoutedEventArgs e)
        {
            var objResult = DialogMsg.Show(this, true);
            if (objResult.Result)
            {
                objUrlList.Add(new SexSentitiveDataObject { StrData = objResult.Data });
                XmlDocument xDoc = LoadUrlFile();
                XmlElement nodeItem = xDoc.CreateElement(ConstObject.strXmlNodeItemInnerText);
                nodeItem.SetAttribute(ConstObject.strXmlAttribute_name, objResult.Data);
                xDoc.SelectSingleNode(ConstObject.strXmlBaseRoot).AppendChild(nodeItem);
                xDoc.Save(Path.Combine(ConstObject.strApplicationStartPath, ConstObject.strConfigFile_SexURL));
            }
        }

        /// <summary>
        /// 关闭时保存自动清理设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Closed(object sender, EventArgs e)
        {
            objAutoScreen.ObjAutoSetting.BlnIsEnable = ctrlAutoOperate.BlnIsAutoEnable;
            objAutoScreen.ObjAutoSetting.IImageParam = ctrlAutoOperate.IImageAutoTime;
            objAutoScreen.ObjAutoSetting.IVedioParam = ctrlAutoOperate.IVedioAutoTime;
            AutoScreenSettingOperate.UpdataAutoScreenSettingConfig(objAutoScreen);
        }
    }
}
