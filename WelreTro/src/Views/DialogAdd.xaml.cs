using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Text.RegularExpressions;

namespace WelreTro.Views
{
    public struct DialogResult
    {
        /// <summary>
        /// 是否确认取消的结果
        /// </summary>
        public bool Result { get; set; }
        /// <summary>
        /// 文本数据
        /// </summary>
        public string Data { get; set; }
    }

    public static class DialogMsg
    {
        /// <summary>
        /// 显示添加对话框
        /// </summary>
        /// <param name="window"></param>
        /// <param name="isUrl"></param>
        /// <returns></returns>
        public static DialogResult Show(Window window, bool isUrl)
        {
            DialogAdd dia = new DialogAdd(window,isUrl);
            dia.ShowDialog();
            DialogResult dr = new DialogResult
            {
                Result = dia.Result,
                Data = dia.Data
            };
            return dr;
        }
    }
    
    /// <summary>
    /// 添加用户名或网址的对话框
    /// </summary>
    public partial class DialogAdd : Window
    {
        /// <summary>
        /// 确认取消结果
        /// </summary>
        public bool Result { get; set; }
        /// <summary>
        /// 文本数据(用户名/网址)
        /// </summary>
        public string Data { get; set; }
        /// <summary>
        /// 是否对url的初始化
        /// </summary>
        public bool isUrlType { get; set; }

        /// <summary>
        /// 对话框的初始化
        /// </summary>
        /// <param name="window"></param>
        /// <param name="isUrl"></param>
        public DialogAdd(Window window,bool isUrl)
        {
            InitializeComponent();

            if (window != null) 
            {
                Owner = window;
            }

            isUrlType = isUrl;
        }

        private void onMove(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }

        private void cancle_Click(object sender, RoutedEventArgs e)
        {
            Result = false;
            Data = string.Empty;
            this.Close();
        }
        private void confirm_Click(object sender, RoutedEventArgs e)
        {
            Result = true;
            Data = this.txtData.Text;

            if (isUrlType)
            {
                bool result = Regex.IsMatch(Data, @"^(((file|gopher|news|nntp|telnet|http|ftp|https|ftps|sftp)://)|(www\.))+(([a-zA-Z0-9\._-]+\.[a-zA-Z]{2,6})|([0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}))(/[a-zA-Z0-9\&amp;%_\./-~-]*)?$", RegexOptions.IgnoreCase);
                if (result)
                {
                    this.Close();
                }
                else
                {
                    Result = false;
                    this.txtData.BorderBrush = Brushes.Red;
                    this.txtData.BorderThickness = new Thickness(1.5);
                    return;
                }
            }
            else
            {
                this.Close();
            }
        }
    }
}
