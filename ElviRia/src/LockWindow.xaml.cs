/*
 * Shows a small countdown bar centred at the top of the primary screen and, when the embedded
 * UC_Timer runs out, either forces a shutdown or opens the full-screen WinLocked window. A caller
 * sets BlnIsShutdown to pick the outcome and its label, then calls InitData with the minutes and
 * seconds to count. SetTimerCount can later restart the count with a new minute value. When the
 * timer reports it has run out, the window hides itself. It acts only if hours, minutes and
 * seconds all read zero, and it stamps the current time into the matching part of the record from
 * UserLockWindowOperate.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using System.Windows.Threading;
using System.Diagnostics;
using ConfigSetting;
using System.IO;
using ConfigSetting.Comm;

namespace ElviRia
{
    public partial class LockWindow : Window
    {
        /// <summary>
        /// 时间到通知
        /// </summary>
        public delegate void Notify_TimerRunOut();

        public event Notify_TimerRunOut event_Notify_TimerRunOut;

        /// <summary>
        /// Chooses between shutdown and lock when the countdown ends; it stays false, meaning lock,
        /// unless BlnIsShutdown sets it.
        /// </summary>
        private bool blnIsShutdown = false;

        public bool BlnIsShutdown
        {
            // Write-only: besides storing the choice, it switches the label above the countdown
            // between the shutdown wording and the lock wording, so setting it before InitData
            // keeps the text and the outcome in step.
            set { blnIsShutdown = value; if (blnIsShutdown) { txt_MsgType.Text = "距离账户关机还有"; } else { txt_MsgType.Text = "距离账户锁定还有"; }; }
        }

        public LockWindow()
        {
            InitializeComponent();
            InitWin();
        }

        /// <summary>
        /// 初始化窗体
        /// </summary>
        private void InitWin()
        {
            // Resources are loaded from absolute paths under the application start folder, which
            // is why the Uri uses UriKind.Absolute.
            string ImagePath = System.IO.Path.Combine(ConstObject.strApplicationStartPath, @"Resource\Images\Control\bg_minilock.png");
            this.Background = new ImageBrush(new BitmapImage(new Uri(ImagePath, UriKind.Absolute)));
            this.HGCtrlImage.Source = System.IO.Path.Combine(ConstObject.strApplicationStartPath, @"Resource/Images/Control/JB03.gif");
            // Pins the window to the top edge and centres a 300-pixel-wide area; on a
            // 1920-pixel-wide screen Left becomes (1920 - 300) / 2 = 810.
            Top = 0;
            Left = (SystemParameters.FullPrimaryScreenWidth - 300) / 2;
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        /// <param name="iMinutes"></param>
        /// <param name="iSecond"></param>
        public void InitData(int iMinutes, int iSecond)
        {
            // The position is computed again here, as well as in InitWin, so the bar is recentred
            // each time a countdown starts.
            Top = 0;
            Left = (SystemParameters.FullPrimaryScreenWidth - 300) / 2;

            UC_Timer.IMinutes = iMinutes;
            UC_Timer.ISeconds = iSecond;
            // The handler is subscribed before TimerStartRun so that the run-out notification for
            // this count reaches UC_Timer_event_Notify_TimerRunOut.
            UC_Timer.event_Notify_TimerRunOut += new UCTimer.Notify_TimerRunOut(UC_Timer_event_Notify_TimerRunOut);
            UC_Timer.TimerStartRun();       
        }

        /// <summary>
        /// 时间到
        /// </summary>
        void UC_Timer_event_Notify_TimerRunOut()
        {
            // The bar is hidden first, whatever time remains, so it does not stay on screen over
            // the lock window or during shutdown.
            this.Visibility = System.Windows.Visibility.Hidden;
            // The lock or shutdown runs once the countdown has run out.
            if (UC_Timer.IHours == 0 && UC_Timer.IMinutes == 0 && UC_Timer.ISeconds == 0)
            {
                // The stored record is read first so that only the relevant timestamp is changed
                // and then written back.
                UserLockWindows objLock = UserLockWindowOperate.GetUserLockWindowObject();

                if (blnIsShutdown)
                {
                    Process p = new Process();// 定义一个程序类，待会启动cmd程序使用
                    ProcessStartInfo info = new ProcessStartInfo();
                    info.FileName = "cmd.exe";
                    // cmd runs shutdown.exe with -s to power off, -f to force running programs to
                    // close and -t 0 for no delay; CreateNoWindow keeps the console hidden.
                    info.Arguments = "/c shutdown.exe -s -f -t 0";
                    info.CreateNoWindow = true;
                    p.StartInfo = info;
                    p.Start();

                    objLock.ObjShutDown.ObjDateTime = DateTime.Now;
                    UserLockWindowOperate.UpdataUserLockWindowObject(objLock, true);
                }
                else
                {
                    //锁屏
                    WinLocked objLocked = new WinLocked();
                    // Topmost keeps the lock window above all other windows, including this hidden
                    // bar.
                    objLocked.Topmost = true;
                    objLocked.Show();

                    objLock.ObjLockWindow.ObjDateTime = DateTime.Now;
                    UserLockWindowOperate.UpdataUserLockWindowObject(objLock, false);
                }
            }            
        }

        /// <summary>
        /// 初始化窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            WinLoadAnimation();
        }

        /// <summary>
        /// 加载时的动画
        /// </summary>
        private void WinLoadAnimation()
        {
            // The target margin keeps the current left margin and only brings the top to zero, so
            // the window slides vertically into place over one second.
            Thickness objThickness = new Thickness();
            objThickness.Top = 0;
            objThickness.Left = this.Margin.Left;

            #region 设置动画资源

            ThicknessAnimation myThicknessAnimation = new ThicknessAnimation();//定义动画
            myThicknessAnimation.Duration = TimeSpan.FromSeconds(1);  //设置持续时间
            myThicknessAnimation.From = this.Margin;//Thickness开始值
            myThicknessAnimation.To = objThickness;//Thickness结束值
            this.BeginAnimation(MarginProperty, myThicknessAnimation);//启动动画

            #endregion
        }

        /// <summary>
        /// 修改定时
        /// </summary>
        /// <param name="iTime"></param>
        public void SetTimerCount(int iTime)
        {
            // Only the minute value is replaced; the hours and seconds held by UC_Timer are not
            // touched before TimerStartRun.
            UC_Timer.IMinutes = iTime;
            UC_Timer.TimerStartRun();
        }
    }
}
