using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using System.IO;
using WelreTro.Comm;

namespace WelreTro.Components
{
    public partial class UC_Kaiguan : UserControl
    {
        public UC_Kaiguan()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clicking the image button shows its selected picture ("_s") and the plain video picture,
        /// then reports image mode.
        /// </summary>
        private void btnImage_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            string imagePath = System.IO.Path.Combine(ConstObject.strApplicationStartPath, @"Resource\Images\Button\btn_vedio.png");
            SetImageCtrlSource(btnVedio, imagePath);
            imagePath = System.IO.Path.Combine(ConstObject.strApplicationStartPath, @"Resource\Images\Button\btn_img_s.png");
            SetImageCtrlSource(btnImage, imagePath);
            // Invoke is called directly, so a handler must be subscribed before either picture is
            // clicked.
            this.event_NotifyOperateTypeHandle.Invoke(UC_Kaiguan.OperateType.image);
        }

        public event UC_Kaiguan.NotifyOperateTypeHandle event_NotifyOperateTypeHandle;

        public enum OperateType
        {
            vedio,                  //视频控制
            image,                  //图片控制
        }

        /// <summary>
        /// Mirror of the image handler: the video picture becomes selected and the image picture
        /// plain.
        /// </summary>
        private void btnVedio_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            string imagePath = System.IO.Path.Combine(ConstObject.strApplicationStartPath, @"Resource\Images\Button\btn_vedio_s.png");
            SetImageCtrlSource(btnVedio, imagePath);
            imagePath = System.IO.Path.Combine(ConstObject.strApplicationStartPath, @"Resource\Images\Button\btn_img.png");
            SetImageCtrlSource(btnImage, imagePath);
            this.event_NotifyOperateTypeHandle.Invoke(UC_Kaiguan.OperateType.vedio);
        }

        public delegate void NotifyOperateTypeHandle(UC_Kaiguan.OperateType objType);

        /// <summary>
        /// 设置图片控件的图片
        /// </summary>
        private void SetImageCtrlSource(Image objCtrl, string strPath)
        {
            // A missing file leaves the current picture unchanged and writes no log; only load
            // exceptions are logged.
            if (File.Exists(strPath))
            {
                try
                {
                    objCtrl.Source = new BitmapImage(new Uri(strPath, UriKind.RelativeOrAbsolute));
                }
                catch (Exception err)
                {
                    StaticFunction.WriteRunLog("图片控件【异常】:" + err.Message);
                }
            }
        }

    }
}
