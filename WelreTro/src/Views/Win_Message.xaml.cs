using System;
using System.Windows;

namespace WelreTro.Views
{
    /// <summary>
    /// 确认对话框：关闭时通知是否确认
    /// </summary>
    public partial class Win_Message : Window
    {
        public delegate void NotifyMessageBoxCloseOperate(bool blnIsOK);
        public event NotifyMessageBoxCloseOperate event_NotifyMessageBoxCloseOperate;

        private bool blnIsOK = false;

        public Win_Message()
        {
            InitializeComponent();
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            blnIsOK = true;
            this.Close();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            if (event_NotifyMessageBoxCloseOperate != null)
            {
                event_NotifyMessageBoxCloseOperate(blnIsOK);
            }
        }
    }
}
