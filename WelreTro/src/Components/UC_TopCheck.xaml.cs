/*
 * Locks the view behind a password read from the stored account list. The constructor loads and
 * decrypts the password and prepares a one-second timer. The login click compares the input and
 * hides the control on a match. After three wrong tries it disables input and starts a countdown,
 * and the timer's ticks re-enable input when the count runs out. The click handler and the tick
 * handler share the try count, the countdown value and the timer.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using WelreTro.Comm;

namespace WelreTro.Components
{
    /// <summary>
    /// UC_TopCheck.xaml 的交互逻辑
    /// </summary>
    public partial class UC_TopCheck : UserControl
    {
        /// <summary>
        /// 密码
        /// </summary>
        private string strPW = string.Empty;

        /// <summary>
        /// 密码重试时间计时
        /// </summary>
        private System.Windows.Threading.DispatcherTimer objTimer;

        /// <summary>
        /// 密码重试次数记录
        /// </summary>
        private int iTryCount;

        /// <summary>
        /// 等待时间计数
        /// </summary>
        private int iTimeCount = 120;

        /// <summary>
        /// UC
        /// </summary>
        public UC_TopCheck()
        {
            InitializeComponent();
            InitData();
        }

        /// <summary>
        /// 初始化
        /// </summary>
        private void InitData()
        {
            //获取密码
            List<ConfigSetting.Comm.Account> list = ConfigSetting.AccountOperate.GetAccountInfoList();
            // Only the first account whose StrType is "0" is used. If no such account exists,
            // strPW stays empty.
            foreach (ConfigSetting.Comm.Account acc in list)
            {
                //用户账户
                if (acc.StrType == "0")
                {
                    if (string.IsNullOrEmpty(acc.StrName))
                    {
                        // An empty stored name leaves strPW empty. Because an empty entry returns
                        // early at login, no input can then ever match.
                        break;
                    }

                    strPW = StaticFunction.DESDecrypt(acc.StrName);
                    break;
                }
            }

            //时间计时
            objTimer = new System.Windows.Threading.DispatcherTimer { Interval = TimeSpan.FromSeconds(1) };
            // The timer is created stopped and is only started by the third failed login.
            objTimer.Tick += objTimer_Tick;
        }

        /// <summary>
        /// 倒计时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void objTimer_Tick(object sender, EventArgs e)
        {
            //计时结束
            if (iTimeCount == 0)
            {
                //停止计时器
                objTimer.Stop();

                //恢复界面
                iTimeCount = 120;
                // This branch runs on the tick after the count reaches 0, so starting from 120 the
                // lockout lasts about 121 seconds.
                lblWarning.Visibility = Visibility.Hidden;
                ctrl_Password.IsEnabled = true;
                btnLogin.IsEnabled = true;

                // The count is reset so the next wrong entry starts a fresh round of three tries.
                iTryCount = 0;

                return;
            }

            //倒计时
            iTimeCount -= 1;
            // The first tick after lockout shows 119 and the last visible value is 0.
            lblWarning.Content = string.Format("请在倒计时结束后重试:{0}", iTimeCount);
        }

        /// <summary>
        /// 登陆
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLogin_Click(object sender, RoutedEventArgs e)
        {
            //密码非空判定
            if (string.IsNullOrEmpty(ctrl_Password.Password))
            {
                // Empty input is ignored and does not count as a failed try.
                return;
            }

            //密码一致
            if (ctrl_Password.Password == strPW)
            {
                // A correct entry only hides the control; the try count is not reset here.
                this.Visibility = System.Windows.Visibility.Hidden;
            }
            else
            {
                iTryCount ++;

                //重试三次
                if (iTryCount >= 3)
                {
                    //启动计时器
                    objTimer.Start();

                    //界面锁定
                    lblWarning.Visibility = Visibility.Visible;
                    // The label shows the full 120 until the first tick one second later.
                    lblWarning.Content = string.Format("请在倒计时结束后重试:{0}", iTimeCount);
                    ctrl_Password.IsEnabled = false;
                    btnLogin.IsEnabled = false;

                    return;
                }

                //显示提示
                lblWarning.Visibility = Visibility.Visible;
                // For example, the second wrong entry shows "[尝试2次]" and leaves input enabled.
                lblWarning.Content = string.Format("密码错误 请重新输入[尝试{0}次]", iTryCount);
            }
        }
    }
}
