/*
 * Shows up to three names from a string list and counts down from a settable number of seconds,
 * closing itself when the count runs out or the button is clicked. Loading fills the text lines
 * and starts a one-second dispatcher timer. Each tick lowers the count and displays it, and the
 * tick after it reaches zero stops the timer and closes the window. Closing by either path raises
 * the close event with the seconds still left. ObjGameInfoList and ITimeCount are read only when
 * the window loads and on each tick, so they must be set before the window is shown.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace ElviRia
{
    public partial class CloseGameMessage : Window
    {
        public CloseGameMessage()
        {
            this.InitializeComponent();
        }
        /// <summary>
        /// 关闭事件
        /// </summary>
        public event WinGameMessageCloseHandler event_WinGameMessageCloseHandler;
        /// <summary>
        /// 倒计时定时器
        /// </summary>
        private DispatcherTimer objTimer;
        /// <summary>
        /// 关闭游戏集合
        /// </summary>
        private List<string> objGameInfoList;
        public List<string> ObjGameInfoList
        {
            get
            {
                return this.objGameInfoList;
            }
            set
            {
                this.objGameInfoList = value;
            }
        }
        
        /// <summary>
        /// Defaults to 30; txtTime is only rewritten on a tick, so a changed value first appears
        /// after one second.
        /// </summary>
        private int iTimeCount = 30;

        public int ITimeCount
        {
            get { return iTimeCount; }
            set { iTimeCount = value; }
        }

        /// <summary>
        /// The remaining count is still reported through Window_Closed, e.g. 27 if clicked after
        /// three ticks from 30.
        /// </summary>
        private void ToggleButton_Click(object sender, RoutedEventArgs e)
        {            
            this.Close();
        }
        /// <summary>
        /// 关闭窗体事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Closed(object sender, EventArgs e)
        {
            if (this.event_WinGameMessageCloseHandler != null)
            {
                // Receives 0 after a full countdown, otherwise the seconds that were left when the
                // window closed.
                this.event_WinGameMessageCloseHandler(iTimeCount);
            }
        }
        /// <summary>
        /// 窗体加载事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            //游戏列表
            if (this.objGameInfoList != null && this.objGameInfoList.Count > 0)
            {
                txtGameOne.Text = this.objGameInfoList[0];
                // One entry fills only the first line; two fill the second; three or more fill the
                // second and third.
                if (this.objGameInfoList.Count == 2)
                {
                    txtGameTwo.Text = this.objGameInfoList[1];
                }
                if (this.objGameInfoList.Count >= 3)
                {
                    txtGameTwo.Text = this.objGameInfoList[1];
                    txtGameThree.Text = this.objGameInfoList[2];
                }
            }
            //倒计时
            if (this.objTimer == null)
            {
                this.objTimer = new DispatcherTimer();
                this.objTimer.Interval = TimeSpan.FromSeconds(1);
                this.objTimer.Tick += new EventHandler(this.objTimer_Tick);
            }
            this.objTimer.Start();
        }
        /// <summary>
        /// 定时器每秒执行一次
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void objTimer_Tick(object sender, EventArgs e)
        {
            // With the default 30, ticks 1 to 30 display 29 down to 0, and the 31st tick closes
            // the window, about 31 seconds in all.
            if (this.iTimeCount > 0)
            {
                iTimeCount--;
                this.txtTime.Text = iTimeCount.ToString();
            }
            else
            {
                this.objTimer.Stop();
                //关闭窗体
                this.Close();
            }
        }
        /// <summary>
        /// 窗体关闭委托
        /// </summary>
        /// <param name="iTime"></param>
        public delegate void WinGameMessageCloseHandler(int iTime);
    }
}
