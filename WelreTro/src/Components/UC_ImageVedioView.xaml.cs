using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using WelreTro.Comm;

namespace WelreTro.Components
{
    /// <summary>
    /// 记录查看：切换显示TEMP\IMAGE中的截图与TEMP\VEDIO中的录像，可删除选中的文件
    /// </summary>
    public partial class UC_ImageVedioView : UserControl
    {
        /// <summary>
        /// 删除失败的文件路径，离开本页时再删除
        /// </summary>
        public List<string> ObjDeleteError
        {
            get { return objDeleteError; }
        }
        private List<string> objDeleteError = new List<string>();

        public UC_ImageVedioView()
        {
            InitializeComponent();
            ctrlKaiguan.event_NotifyOperateTypeHandle += new UC_Kaiguan.NotifyOperateTypeHandle(ShowFiles);
            ShowFiles(UC_Kaiguan.OperateType.image);
        }

        /// <summary>
        /// 显示截图或录像文件
        /// </summary>
        /// <param name="objType"></param>
        private void ShowFiles(UC_Kaiguan.OperateType objType)
        {
            panelFiles.Children.Clear();
            bool blnIsImage = objType == UC_Kaiguan.OperateType.image;
            string strDir = Path.Combine(ConstObject.strApplicationStartPath, blnIsImage ? "TEMP\\IMAGE" : "TEMP\\VEDIO");
            if (!Directory.Exists(strDir))
            {
                return;
            }
            foreach (string strFile in Directory.GetFiles(strDir))
            {
                UC_SingleImage objItem = new UC_SingleImage { Width = 120, Height = 100 };
                objItem.StrFullName = strFile;
                // A video shows the video button picture, and a double-click opens the video itself.
                if (!blnIsImage)
                {
                    objItem.StrImageName = Path.Combine(ConstObject.strApplicationStartPath, @"Resource\Images\Button\btn_vedio.png");
                }
                panelFiles.Children.Add(objItem);
            }
        }

        /// <summary>
        /// 删除选中的文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDelete_Click(object sender, RoutedEventArgs e)
        {
            foreach (UC_SingleImage objItem in panelFiles.Children.OfType<UC_SingleImage>().Where(c => c.BlnIsSelect).ToList())
            {
                try
                {
                    File.Delete(objItem.StrFullName);
                }
                catch (Exception ex)
                {
                    // A picture still shown keeps its file open; UC_NW deletes it again later.
                    objDeleteError.Add(objItem.StrFullName);
                    StaticFunction.WriteRunLog("删除文件【异常】:" + ex.Message);
                }
                panelFiles.Children.Remove(objItem);
            }
        }
    }
}
