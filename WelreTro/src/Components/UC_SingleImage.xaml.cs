using System;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using WelreTro.Comm;

namespace WelreTro.Components
{
    public partial class UC_SingleImage : UserControl
    {
        public delegate void NotifyCtrlSelectChangedHandler(bool blnIsSelect);

        #region Event Region
        /// <summary>
        /// This is raised on every assignment to BlnIsSelect, even when the value does not change.
        /// </summary>
        public event NotifyCtrlSelectChangedHandler event_NotifyCtrlSelectChangedHandler;
        #endregion

        #region PropertyList

        /// <summary>
        /// 图片路径
        /// </summary>
        public string ImgSource
        {
            get { return (string)GetValue(propImgSource); }
            set { SetValue(propImgSource, value); }
        }

        #region Register Property
        /// <summary>
        /// The default is null, so the thumbnail stays empty until a path is assigned.
        /// </summary>
        public static readonly DependencyProperty propImgSource = DependencyProperty.Register("ImgSource", typeof(string), typeof(UC_SingleImage), new UIPropertyMetadata());
        #endregion

        #endregion

        public bool BlnIsSelect
        {
            get
            {
                return blnIsSelect;
            }
            set
            {
                blnIsSelect = value;
                // The check image is swapped before the badge is shown or hidden, so the badge
                // never appears with the other state's image.
                SetSelectCtrlState(blnIsSelect);

                if (!blnIsSelect)
                {
                    selectCtrl.Visibility = System.Windows.Visibility.Hidden;
                }
                else
                {
                    selectCtrl.Visibility = System.Windows.Visibility.Visible;
                }

                if (event_NotifyCtrlSelectChangedHandler != null)
                {
                    event_NotifyCtrlSelectChangedHandler(blnIsSelect);
                }
            }
        }

        private string strImageName = string.Empty;
        /// <summary>
        /// 图片路径
        /// </summary>
        public string StrImageName
        {
            get
            {
                return strImageName;
            }
            set
            {
                strImageName = value;

                // A non-empty name switches double-click to the video path and replaces the
                // thumbnail source. Null or empty leaves ImgSource as it was.
                if (!string.IsNullOrEmpty(strImageName))
                {
                    ImgSource = strImageName;
                }
            }
        }

        private string strFullName = string.Empty;
        /// <summary>
        /// 外部文件名称
        /// </summary>
        public string StrFullName
        {
            get
            {
                return strFullName;
            }
            set
            {
                strFullName = value;
                // This stores the path used by double-click and shows only the file name. If
                // StrImageName is assigned afterwards with a value, it overrides this thumbnail.
                SetCtrlContent(strFullName);

                ImgSource = strFullName;
            }
        }

        private string strShowName = string.Empty;
        private Boolean blnIsSelect = false;

        public UC_SingleImage()
        {
            InitializeComponent();
        }

        private void SetCtrlContent(string strContent)
        {
            strShowName = Path.GetFileName(strContent);
            txtCtrl.Text = strShowName;
            imageCtrl.Tag = strContent; //在Tag中保存实际的文件路径
        }

        private void SetSelectCtrlState(bool blnIsSelect)
        {
            string strCheckPath = null;
            if (blnIsSelect)
            {
                strCheckPath = Path.Combine(ConstObject.strApplicationStartPath, "Resource\\Images\\ForbidGame\\checkedbox.PNG");
            }
            else
            {
                strCheckPath = Path.Combine(ConstObject.strApplicationStartPath, "Resource\\Images\\ForbidGame\\checkgray.png");
            }
            SetImageCtrlSource(selectCtrl, strCheckPath);
        }

        private void SetImageCtrlSource(Image objCtrl, string strPath)
        {
            // A missing file leaves the current image in place, and load errors are only logged.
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

        private void Grid_MouseEnter(object sender, MouseEventArgs e)
        {
            BaseCtrl.Background = Brushes.LightGray;
            txtCtrl.Foreground = Brushes.Black;
            // The badge shows while hovering. MouseLeave hides it again only for unselected items.
            selectCtrl.Visibility = Visibility.Visible;
        }

        private void Grid_MouseLeave(object sender, MouseEventArgs e)
        {
            BaseCtrl.Background = Brushes.Transparent;
            txtCtrl.Foreground = Brushes.DarkGray;
            if (!BlnIsSelect)
            {
                selectCtrl.Visibility = Visibility.Hidden;
            }
        }

        private void imageCtrl_Click(object sender, RoutedEventArgs e)
        {
            // A double-click also delivers two Click events, so the selection ends where it
            // started.
            BlnIsSelect = !BlnIsSelect;
        }

        private void imageCtrl_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Tag is null until StrFullName is set. The resulting exception is caught and
                // logged below.
                var strSourcePath = (sender as ToggleButton).Tag.ToString(); //临时文件路径全名
                if (string.IsNullOrEmpty(strImageName))
                {
                    //没有下载选中的文件---图片
                    var strTemp = Path.GetFileName(strSourcePath).Replace("S", "");
                    // Every uppercase "S" in the name is removed, not just one, so "S1S.png"
                    // becomes "1.png". The folder stays the same.
                    var strTempPath = Path.GetDirectoryName(strSourcePath);
                    var strFileNameAll = Path.Combine(strTempPath, strTemp);
                    OpenFileOperate_Image(strFileNameAll);
                }
                else
                {
                    //视频---视频
                    OpenFileOperate_Vedio(strSourcePath);
                }
            }
            catch (Exception err)
            {
                StaticFunction.WriteRunLog("ClientNew【异常】：" + err.Message);
            }
        }

        /// <summary>
        /// 通过windows操作系统打开视频文件
        /// </summary>
        /// <param name="strPath"></param>
        private void OpenFileOperate_Vedio(string strPath)
        {
            try
            {
                // The path is opened with the shell's default program for its type. Failures are
                // logged rather than thrown. The process object is disposed when it exits.
                Process objProcess = Process.Start(strPath);
                if (objProcess != null)
                {
                    objProcess.EnableRaisingEvents = true;
                    objProcess.Exited += process_Exited;
                }
            }
            catch (Exception err)
            {
                StaticFunction.WriteRunLog("ClientNew【异常】：" + err.Message);
            }
        }

        /// <summary>
        /// 通过windows操作系统打开图片
        /// </summary>
        /// <param name="strPath"></param>
        private void OpenFileOperate_Image(string strPath)
        {
            try
            {
                Process objProcess = Process.Start(strPath);
                if (objProcess != null)
                {
                    objProcess.EnableRaisingEvents = true;
                    objProcess.Exited += process_Exited;
                }
            }
            catch (Exception err)
            {
                StaticFunction.WriteRunLog("ClientNew【异常】：" + err.Message);
            }
        }

        private void process_Exited(object sender, EventArgs e)
        {
            var tempProcess = sender as Process;
            tempProcess.Dispose();
        }
    }
}
