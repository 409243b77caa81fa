using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.IO;
using WelreTro.Comm;

namespace WelreTro.Views
{
    /// <summary>
    /// NewWindowUI.xaml 的交互逻辑
    /// </summary>
    public partial class NewWindowUI : Window
    {
        #region Property
        private ContextMenu objCM;
        /// <summary>
        /// 托盘图标
        /// </summary>
        private System.Windows.Forms.NotifyIcon objNotifyIcon;
        #endregion
        /// <summary>
        /// 布局初始化
        /// </summary>
        public NewWindowUI()
        {
            // MainVM creates the database first, so the run-status tab counts from it.
            this.DataContext = new ViewModel.MainVM(this);
            InitializeComponent();
            InitData();
        }
        /// <summary>
        /// 数据初始化
        /// </summary>
        private void InitData()
        {
            this.objCM = new ContextMenu();
            MenuItem objMI = new MenuItem()
            {
                Header = "系统策略"
            };
            objMI.Click += objMI_Click;
            this.objCM.Items.Add(objMI);

            MenuItem objMIA = new MenuItem()
            {
                Header = "关于我们"
            };
            objMIA.Click += objMIA_Click;
            this.objCM.Items.Add(objMIA);
        }

        void objMIA_Click(object sender, RoutedEventArgs e)
        {
           //关于我们界面
            System.Diagnostics.Process.Start("www.product-site.example");
        }

        void objMI_Click(object sender, RoutedEventArgs e)
        {
            //右键菜单的系统策略
            Win_NewSetting objWNS = new Win_NewSetting();
            objWNS.ShowDialog();
        }


        /// <summary>
        /// 整个界面区域都可以实现拖动窗口功能
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                DragMove();
            }
            catch (Exception)
            {
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            InitNotifyIcon();
        }
        /// <summary>
        /// 关闭窗口：最小化当前界面到托盘
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.WindowState = WindowState.Minimized;
            this.ShowInTaskbar = false;
        }
        /// <summary>
        /// 最小化当前界面到托盘
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMini_Click(object sender, RoutedEventArgs e)
        {
            this.WindowState = WindowState.Minimized;
            this.ShowInTaskbar = false;
        }
        /// <summary>
        /// 更多内容：其他
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMore_Click(object sender, RoutedEventArgs e)
        {
            this.objCM.IsOpen = true;
        }
        /// <summary>
        /// 意见反馈
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnFeedback_Click(object sender, RoutedEventArgs e)
        {
            //意见反馈界面内容
            Win_Question objWQ = new Win_Question();
            objWQ.ShowDialog();
        }
        /// <summary>
        /// 皮肤处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSkin_Click(object sender, RoutedEventArgs e)
        {
        }
        #region Function
        /// <summary>
        /// 初始化托盘程序素材
        /// </summary>
        private void InitNotifyIcon()
        {
            try
            {
                string strLogoPath = System.IO.Path.Combine(ConstObject.strApplicationStartPath, "Resource\\Images\\Logo\\logoNew.ico");

                objNotifyIcon = new System.Windows.Forms.NotifyIcon();
                objNotifyIcon.BalloonTipText = this.FindResource("mainV.ProcName").ToString();
                objNotifyIcon.Text = this.FindResource("mainV.ProcName").ToString();
                objNotifyIcon.Icon = new System.Drawing.Icon(strLogoPath);

                objNotifyIcon.Visible = true;
                objNotifyIcon.ShowBalloonTip(1000);
                objNotifyIcon.Click += itemDisplayUI_Click;
                objNotifyIcon.MouseClick += new System.Windows.Forms.MouseEventHandler(notifyIcon_MouseClick);


                System.Windows.Forms.MenuItem itemDisplayUI = new System.Windows.Forms.MenuItem(this.FindResource("mainV.menuDisplayUI").ToString());
                itemDisplayUI.Click += itemDisplayUI_Click;

                System.Windows.Forms.MenuItem itemFeedback = new System.Windows.Forms.MenuItem(this.FindResource("mainV.error").ToString());
                itemFeedback.Click += itemFeedback_Click;

                System.Windows.Forms.MenuItem itemAboutMe = new System.Windows.Forms.MenuItem(this.FindResource("mainV.aboutme").ToString());
                itemAboutMe.Click += itemAboutMe_Click;

                System.Windows.Forms.MenuItem itemQuit = new System.Windows.Forms.MenuItem(this.FindResource("mainV.quit").ToString());
                itemQuit.Click += itemQuit_Click;

                System.Windows.Forms.MenuItem[] items = { itemDisplayUI, itemFeedback, itemAboutMe, itemQuit };
                this.objNotifyIcon.ContextMenu = new System.Windows.Forms.ContextMenu(items);
            }
            catch (Exception e)
            {
                StaticFunction.WriteRunLog("托盘初始化【异常】：" + e.Message);
            }
        }

        private void itemAboutMe_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("www.product-site.example");
        }
        /// <summary>
        /// 右键菜单：Question意见反馈界面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void itemFeedback_Click(object sender, EventArgs e)
        {
            Win_Question objQ = new Win_Question();
            objQ.ShowDialog();
        }
        /// <summary>
        /// 退出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void itemQuit_Click(object sender, EventArgs e)
        {
            this.objNotifyIcon.Visible = false;
            StaticFunction.StartByChildAccount();
        }
        /// <summary>
        /// 托盘鼠标点击后显示主界面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void itemDisplayUI_Click(object sender, EventArgs e)
        {
            try
            {
                //托盘图标右键只弹出菜单，不显示主界面
                if ((e as System.Windows.Forms.MouseEventArgs)?.Button == System.Windows.Forms.MouseButtons.Right)
                {
                    return;
                }
                this.WindowState = WindowState.Normal;
                this.Visibility = System.Windows.Visibility.Visible;
                this.ShowInTaskbar = true;
            }
            catch (System.Exception ex)
            {
                StaticFunction.WriteRunLog("图盘1："+ex.Message);
            }
        }

        /// <summary>
        /// 托盘鼠标点击事件：左击显示主界面，右键无响应
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void notifyIcon_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                if (e.Button == System.Windows.Forms.MouseButtons.Left)
                {
                    if (ConstObject.mainv_New == null)
                    {
                        ConstObject.mainv_New = new NewWindowUI();
                    }
                    ConstObject.mainv_New.Visibility = System.Windows.Visibility.Visible;
                    ConstObject.mainv_New.Show();
                }
            }
            catch (System.Exception ex)
            {
                StaticFunction.WriteRunLog("图盘-点击：" + ex.Message);
            }
        }
        #endregion
    }
}
