using System;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using ConfigSetting;
using ConfigSetting.Comm;

namespace ElviRia
{
    /// <summary>
    /// 程序入口：隐藏窗口，按启动参数创建并驱动各窗口
    /// lock M / shutdown M：锁定或关机倒计时；message TEXT：提示信息；game NAME...：关闭游戏提示；
    /// 无参数或 updata：登录锁屏，开启护眼时登录后定时再次锁屏休息
    /// </summary>
    public partial class WinEyeProtect : Window
    {
        /// <summary>
        /// 当前登录窗口
        /// </summary>
        private MainWindow objLogin;

        /// <summary>
        /// 护眼使用时间定时器
        /// </summary>
        private DispatcherTimer objEyeTimer;

        public WinEyeProtect()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 加载后隐藏自身并按参数启动
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            this.Hide();
            ConstObject.strApplicationStartPath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
            string[] strArgs = Environment.GetCommandLineArgs();
            string strType = strArgs.Length > 1 ? strArgs[1] : string.Empty;
            switch (strType)
            {
                case "lock":
                case "shutdown":
                    {
                        LockWindow objLock = new LockWindow();
                        objLock.BlnIsShutdown = strType == "shutdown";
                        objLock.Show();
                        objLock.InitData(int.Parse(strArgs[2]), 0);
                        break;
                    }
                case "message":
                    {
                        ShowMessage(string.Join(" ", strArgs.Skip(2)));
                        break;
                    }
                case "game":
                    {
                        CloseGameMessage objGame = new CloseGameMessage();
                        objGame.ObjGameInfoList = strArgs.Skip(2).ToList();
                        objGame.event_WinGameMessageCloseHandler += (iTime) => CloseGames(objGame.ObjGameInfoList);
                        objGame.Show();
                        break;
                    }
                default:
                    {
                        ShowLoginWindow(0);
                        break;
                    }
            }
        }

        /// <summary>
        /// 显示提示信息
        /// </summary>
        /// <param name="strMsg"></param>
        private void ShowMessage(string strMsg)
        {
            WinMessage objMsg = new WinMessage();
            objMsg.Show();
            objMsg.UpdataMessage(strMsg);
        }

        /// <summary>
        /// 关闭指定名称的运行中程序
        /// </summary>
        /// <param name="objNameList"></param>
        private void CloseGames(System.Collections.Generic.List<string> objNameList)
        {
            foreach (string strName in objNameList)
            {
                foreach (Process objProcess in Process.GetProcessesByName(strName))
                {
                    objProcess.Kill();
                }
            }
        }

        /// <summary>
        /// 显示登录锁屏，iRestTime大于0时孩子需等待该分钟数
        /// </summary>
        /// <param name="iRestTime"></param>
        private void ShowLoginWindow(int iRestTime)
        {
            objLogin = new MainWindow();
            objLogin.ObjPWList = AccountOperate.GetAccountInfoList().Select(c => c.StrName).ToList();
            objLogin.event_NotifyCallbackFunction += new MainWindow.NotifyCallbackFunction(objLogin_event_NotifyCallbackFunction);
            objLogin.Show();
            objLogin.InitHoolWindowsHookEx();
            objLogin.SetTimeControl(iRestTime);
        }

        /// <summary>
        /// 登录窗口回调：失败时提示，成功后按护眼设置计时
        /// </summary>
        /// <param name="blnIsSuccess"></param>
        /// <param name="strMsg"></param>
        void objLogin_event_NotifyCallbackFunction(bool blnIsSuccess, string strMsg)
        {
            if (!blnIsSuccess)
            {
                ShowMessage(strMsg);
                return;
            }
            // The login window stops keeping itself in front once somebody is logged in, and its key
            // hook goes too: MainWindow removes it only when the parent logs in.
            objLogin.StopWindowActionWatcher();
            if (objLogin.blnIsHook)
            {
                objLogin.UnhookWindowsHookEx();
            }
            KeepEyeMinute objEye = KeepEyeSettingOperate.GetKeepEyeMinuteConfig();
            if (objEye.BlnEnable)
            {
                objEyeTimer = new DispatcherTimer();
                objEyeTimer.Interval = TimeSpan.FromMinutes(objEye.IUseTime);
                objEyeTimer.Tick += (s, args) =>
                {
                    objEyeTimer.Stop();
                    objLogin.Close();
                    ShowLoginWindow(objEye.IRestTime);
                };
                objEyeTimer.Start();
            }
        }
    }
}
