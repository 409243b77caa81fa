/*
 * Shows a short-lived text banner at the top of the primary screen that sizes itself to its
 * message, stays for about ten seconds, then slides up out of view and closes. UpdataMessage sets
 * the size and position from the message length and flushes pending dispatcher work through
 * DoEvents. It then fills txtMsg, breaking long messages into 15-character lines with
 * GetTextStringList. On Loaded, InitData sets the background and image, centres the window and
 * starts a one-second timer. The tenth tick runs WinAnimation, and the window closes when that
 * animation completes.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using System.Windows.Threading;
using System.IO;

namespace ElviRia
{
    /// <summary>
    /// 信息提示窗口
    /// </summary>
    public partial class WinMessage : Window
    {
        /// <summary>
        /// The value is only stored; the shown code displays the text passed to UpdataMessage, not
        /// this property.
        /// </summary>
        public string StrMessage
        {
            get { return strMessage; }
            set { strMessage = value; }
        }

        private string strMessage = string.Empty;
        /// <summary>
        /// Counts the seconds since the timer started; it is reset when it reaches ten.
        /// </summary>
        private int iCount = 0;
        private DispatcherTimer objTimer = null;

        public WinMessage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        private void InitData()
        {
            string ImagePath = System.IO.Path.Combine(ConstObject.strApplicationStartPath, @"Resource\Images\Control\bg_minilock.png");
            this.Background = new ImageBrush(new BitmapImage(new Uri(ImagePath, UriKind.Absolute)));
            this.HGCImage.Source = System.IO.Path.Combine(ConstObject.strApplicationStartPath, @"Resource/Images/Control/JB03.gif");
            Top = 0;
            // Uses ActualWidth, which is only known after layout, which is why centring waits for
            // Loaded.
            Left = (SystemParameters.FullPrimaryScreenWidth - this.ActualWidth) / 2;
            objTimer = new DispatcherTimer();
            objTimer.Interval = TimeSpan.FromSeconds(1);
            objTimer.Tick += new EventHandler(objTimer_Tick);
            objTimer.Start();
        }

        private void objTimer_Tick(object sender, EventArgs e)
        {
            iCount++;
            // Ten one-second ticks keep the banner visible for roughly ten seconds before it
            // animates away.
            if (iCount >= 10)
            {
                objTimer.Stop();
                iCount = 0;
                WinAnimation();
            }
        }

        public void UpdataMessage(string strMsg)
        {
            // A null or empty message is ignored, leaving the window as it was.
            if (!string.IsNullOrEmpty(strMsg))
            {
                txtMsg.Text = string.Empty;
                this.Visibility = System.Windows.Visibility.Visible;

                int yushu = strMsg.Length % 15;
                // Rounds up to whole 15-character lines: a 32-character message gives 32 % 15 = 2,
                // so 32 / 15 + 1 = 3 lines.
                int iLineCount = yushu == 0 ? strMsg.Length / 15 : strMsg.Length / 15 + 1;
                if (iLineCount > 1)
                {
                    // Multi-line messages get a fixed width of 440 and a height of 25 pixels per
                    // line plus 15, so three lines give 90.
                    this.Height = iLineCount * 25 + 15;
                    this.Width = 440;                   
                }
                else
                {
                    this.Height = 60;
                    // A single line keeps a height of 60 and a width of 20 pixels per character
                    // plus 140, so 10 characters give 340.
                    this.Width = strMsg.Length * 20 + 140;
                }

                // Recentres using the new Width; with 440 on a 1920-pixel screen, Left is (1920 -
                // 440) / 2 = 740.
                this.Left = (SystemParameters.FullPrimaryScreenWidth - this.Width) / 2;
                Top = 0;
                // Lets the dispatcher apply the size and position changes before the text is
                // written.
                DoEvents();

                if (iLineCount > 1)
                {
                    List<string> listStr = GetTextStringList(strMsg, iLineCount);
                    if (listStr.Count > 0)
                    {
                        for (int i = 0; i < listStr.Count; i++)
                        {
                            // Each chunk ends with a newline, so multi-line text always ends with
                            // a line break.
                            txtMsg.Text += listStr[i] + "\n";
                        }
                    }
                }
                else
                {
                    txtMsg.Text = strMsg;
                }
            }
        }

        public static void DoEvents()
        {
            // Runs a nested message loop until the Background-priority callback marks the frame
            // finished, so all queued higher-priority work, such as layout and rendering, runs
            // first.
            DispatcherFrame frame = new DispatcherFrame();
            DispatcherOperation op = Dispatcher.CurrentDispatcher.BeginInvoke(
                DispatcherPriority.Background,
                exitFrameCallback, frame);
            Dispatcher.PushFrame(frame);
            if (op.Status != DispatcherOperationStatus.Completed)
            {
                // If the loop ended some other way, the pending callback is withdrawn so it cannot
                // run later.
                op.Abort();
            }
        }

        private static object ExitFrame(object state)
        {
            DispatcherFrame frame = state as DispatcherFrame;
            frame.Continue = false;
            return null;
        }

        /// <summary>
        /// One shared static callback serves every DoEvents call.
        /// </summary>
        private static DispatcherOperationCallback exitFrameCallback = new DispatcherOperationCallback(ExitFrame);

        private List<string> GetTextStringList(string strList, int iLineCount)
        {
            List<string> objlist = new List<string>();
            for (int i = 0; i < iLineCount; i++)
            {
                try
                {
                    string strText = string.Empty;
                    // The last line takes whatever remains: for 32 characters and 3 lines, i = 2
                    // starts at 30 and takes 32 - 30 = 2 characters.
                    if (i == (iLineCount - 1))
                    {
                        int yushu = strList.Length - i * 15;
                        strText = strList.Substring(i * 15, yushu);
                    }
                    else
                    {
                        strText = strList.Substring(i * 15, 15);
                    }

                    objlist.Add(strText);
                }
                catch (Exception)
                {
                }
            }
            return objlist;
        }

        /// <summary>
        /// 加载完成处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            this.InitData();
        }

        /// <summary>
        /// 弹出动画
        /// </summary>
        private void WinAnimation()
        {
            ThicknessAnimation objTA = new ThicknessAnimation();//定义动画
            objTA.From = this.Margin;
            // Keeps the left margin and moves the top margin to -70, sliding the banner upward
            // over two seconds.
            objTA.To = new Thickness(this.Margin.Left,-70, 0, 0);
            objTA.Duration = TimeSpan.FromSeconds(2);
            objTA.Completed += new EventHandler(objTA_Completed);
            this.BeginAnimation(MarginProperty, objTA);//启动动画   
        }

        void objTA_Completed(object sender, EventArgs e)
        {
            // The window closes only after the slide has finished.
            this.Close();
        }
    }
}
