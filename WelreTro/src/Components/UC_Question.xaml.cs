/*
 * A question row whose answer box is expanded or collapsed by a toggle call. The StrQuestion
 * setter writes straight to txtQuestion. StrAnswer is copied into txtAnswer only when the toggle
 * expands the row.
 */
using System.Windows;
using System.Windows.Controls;
using ConfigSetting;
namespace WelreTro.Components
{
    /// <summary>
    /// UC_Question.xaml 的交互逻辑
    /// </summary>
    public partial class UC_Question : UserControl
    {
        /// <summary>
        /// 标志是否显示
        /// </summary>
        private bool blnIsAction = false;
        public bool BlnIsAction
        {
            get { return blnIsAction; }
            set { blnIsAction = value; }
        }

        /// <summary>
        /// 当触发的时候，显示的信息
        /// </summary>
        private string strAnswer = string.Empty;
        public string StrAnswer
        {
            get { return strAnswer; }
            set { strAnswer = value; }
        }

        /// <summary>
        /// 当前问题
        /// </summary>
        private string strQuestion = string.Empty;
        public string StrQuestion
        {
            get { return strQuestion; }
            set 
            { 
                strQuestion = value;
                txtQuestion.Text = strQuestion;
            }
        }
        public UC_Question()
        {
            InitializeComponent();
            // The row always starts collapsed, with an empty answer box of height zero.
            InitCtrlState();
        }

        public void txtQuestion_MouseLeftButtonUpTest()
        {

            // Each call flips the state: expanding shows StrAnswer at height 160 and collapsing
            // clears it at height 0, so an answer changed while the row is open appears only on
            // the next expansion.
            if (!blnIsAction)
            {
                blnIsAction = true;
                txtAnswer.Text = strAnswer;
                txtAnswer.Height = 160;
            }
            else
            {
                blnIsAction = false;
                txtAnswer.Text = string.Empty;
                txtAnswer.Height = 0;
            }
        }

        public void InitCtrlState() 
        {
            // Resets to collapsed whatever the current state, so it can also close an open row
            // from outside.
            blnIsAction = false;
            txtAnswer.Text = string.Empty;
            txtAnswer.Height = 0;
        }

    }
}
