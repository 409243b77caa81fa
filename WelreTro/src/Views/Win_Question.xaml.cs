using System.IO;
using System.Windows;
using System.Xml;
using WelreTro.Components;

namespace WelreTro.Views
{
    /// <summary>
    /// 意见反馈：按问题类型显示Config\help.xml中的问答
    /// </summary>
    public partial class Win_Question : Window
    {
        public Win_Question()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 显示所选类型的问题，点击问题展开或收起答案
        /// </summary>
        /// <param name="objType"></param>
        private void QuestionButton_NotifyCtrlClick(UC_QuestionButton.CtrlType objType)
        {
            panelQuestion.Children.Clear();
            XmlDocument xDoc = new XmlDocument();
            xDoc.Load(Path.Combine(ConstObject.strApplicationStartPath, ConstObject.strConfigFile_Help));
            foreach (XmlNode node in xDoc.SelectNodes(ConstObject.strXmlBaseRoot + "/" + ConstObject.strXmlNodeItemInnerText))
            {
                if (node.Attributes[ConstObject.strXmlAttribute_type].Value == objType.ToString())
                {
                    UC_Question objQuestion = new UC_Question();
                    objQuestion.StrQuestion = node.Attributes["question"].Value;
                    objQuestion.StrAnswer = node.Attributes["answer"].Value;
                    objQuestion.MouseLeftButtonUp += (sender, e) => objQuestion.txtQuestion_MouseLeftButtonUpTest();
                    panelQuestion.Children.Add(objQuestion);
                }
            }
        }
    }
}
