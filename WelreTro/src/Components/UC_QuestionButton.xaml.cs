/*
 * A clickable tile that shows a caption and an image and reports its CtrlType to subscribers when
 * pressed. The owner sets ObjType, StrCtrlText and StrCtrlImage after construction. The setters
 * write straight into txtCtrl and imageCtrl, so they rely on InitializeComponent having run. Mouse
 * enter and leave swap the border and background brushes as a hover highlight.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace WelreTro.Components
{
    /// <summary>
    /// UC_QuestionButton.xaml 的交互逻辑
    /// </summary>
    public partial class UC_QuestionButton : UserControl
    {
        public enum CtrlType
        {
            Action,//自动诊断
            PCBad,//电脑有问题
            MobileOperate,//移动端操作请求
            Updata,//升级
            Date,//神州行无法拨打电话
            Other,//其他
            No
        }
        public delegate void NotifyCtrlClickHandler(CtrlType objType);
        public event NotifyCtrlClickHandler event_NotifyCtrlClick;

        string strCtrlText = string.Empty;
        string strCtrlImage = string.Empty;
        /// <summary>
        /// No is the default, so a tile whose ObjType is never set reports No when clicked.
        /// </summary>
        private CtrlType objType = CtrlType.No;
        public CtrlType ObjType
        {
            get { return objType; }
            set { objType = value; }

        }

        public string StrCtrlText
        {
            get { return strCtrlText; }
            set
            {
                this.strCtrlText = value;
                // Null or empty text is stored but leaves the previous caption on screen.
                if (!string.IsNullOrEmpty(strCtrlText))
                {
                    this.txtCtrl.Text = this.strCtrlText;
                }

            }

        }

        public string StrCtrlImage
        {
            get { return strCtrlImage; }
            set
            {
                this.strCtrlImage = value;
                if (!string.IsNullOrEmpty(this.strCtrlImage))
                {
                    // The path may be relative or absolute and is loaded into a BitmapImage as
                    // given; null or empty keeps the previous image.
                    this.imageCtrl.Source = new BitmapImage(new Uri(this.strCtrlImage, UriKind.RelativeOrAbsolute));
                }

            }

        }



        public UC_QuestionButton()
        {
            InitializeComponent();
        }



        private void Border_MouseEnter(object sender, MouseEventArgs e)
        {
            this.baseCtrl.BorderBrush = Brushes.Gray;
            this.baseCtrl.Background = Brushes.AliceBlue;
        }

        private void Border_MouseLeave(object sender, MouseEventArgs e)
        {
            this.baseCtrl.BorderBrush = Brushes.AliceBlue;
            this.baseCtrl.Background = Brushes.Transparent;
        }

        private void baseCtrl_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // With no subscriber the click is ignored.
            if (this.event_NotifyCtrlClick != null)
            {
                this.event_NotifyCtrlClick.Invoke(this.objType);
            }

        }
    }
}
