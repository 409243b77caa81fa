using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Windows.Media.TextFormatting;
using System.Windows.Shapes;
using System.Windows.Threading;
using ConfigSetting;
using ConfigSetting.Comm;
using ElviRia.Comm;
using System.Diagnostics;

namespace ElviRia
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {
         #region  键盘相关
        const int WH_KEYBOARD_LL = 13;//键盘hook
        [DllImport("user32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall, SetLastError = true)]
        static extern IntPtr SetWindowsHookEx(int idHook, LowLevelKeyboardProcDelegate lpfn, IntPtr hMod, int dwThreadId);
        [DllImport("user32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
        static extern bool UnhookWindowsHookEx(IntPtr hHook);
        [DllImport("user32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
        static extern int CallNextHookEx(int hHook, int nCode, int wParam, ref KBDLLHOOKSTRUCT lParam);
        [DllImport("kernel32.dll")]
        static extern IntPtr GetModuleHandle(IntPtr path);
        #endregion
        public bool blnIsMainAccount = false;
        public bool blnIsHook = false;//是否安装了键盘hook
        public bool blnAllowedLogin = true;
        public bool blnIsHideRun = false;//是否是隐藏登陆
        public string strPassword = string.Empty;
        public List<string> ObjPWList
        {
            get { return objPWList; }
            set { objPWList = value; }
        }
        private List<string> objPWList;
        private int iLoginTryCount = 0;
        private int iCanLoginStartTimeCount = 0;
        //密码错误超时定时器
        private DispatcherTimer objTimer;
        //界面状态检测定时器
        private DispatcherTimer objWindowTimer;
        //限制进入倒计时
        private DispatcherTimer objCanLoginStartTimer;
        /// <summary>
        /// 通知回调方法
        /// </summary>
        public event NotifyCallbackFunction event_NotifyCallbackFunction;
        /// <summary>
        /// 通知回调方法委托声明
        /// </summary>
        /// <param name="blnIsSuccess"></param>
        /// <param name="strMsg"></param>
        public delegate void NotifyCallbackFunction(bool blnIsSuccess, string strMsg);
        string strAccount = string.Empty;
                #region 键盘相关
        /// <summary>
        /// c# wph 获取键盘按键以及设置不接受组合键
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct KBDLLHOOKSTRUCT
        {
            public int vkCode;//判断是那个按键
            int scanCode;
            public int flags;
            int time;
            int dwExtraInfo;
        }
        private delegate int LowLevelKeyboardProcDelegate(int nCode, int wParam, ref KBDLLHOOKSTRUCT lParam);
        public void InitHoolWindowsHookEx()//安装钩子
        {
            IntPtr hModule = GetModuleHandle(IntPtr.Zero);
            hookProc = (int nCode, int wParam, ref KBDLLHOOKSTRUCT lParam) =>
            {
            if (nCode >= 0)
                {
                    switch (wParam)
                    {
                        case 0x100://WM_KEYDOWN
                        case 0x101://WM_KEYUP
                        case 0x104://WM_SYSKEYDOWN
                        case 0x105://WM_SYSKEYUP
                            if ((lParam.vkCode == 0x09 && lParam.flags == 32) ||              //tab + alt键
                                 (lParam.vkCode == 0x1b && lParam.flags == 32) ||              //esc + alt键
                                 (lParam.vkCode == 115 && lParam.flags == 32) ||             //F4 + alt键
                                 (lParam.vkCode == 0x1b && lParam.flags == 0) ||              //esc键
                                 (lParam.vkCode == 0x5b && lParam.flags == 1) ||              //win+左
                                 (lParam.vkCode == 0x5c && lParam.flags == 1))                //win+右
                                return 1;
                            break;

                    }
                }
                return CallNextHookEx(0, nCode, wParam, ref lParam);
            };
            hHook = SetWindowsHookEx(WH_KEYBOARD_LL, hookProc, hModule, 0);
            if (hHook == IntPtr.Zero)
            {
                MainWindow.WriteRunLog("锁屏-钩子安装失败：" + Marshal.GetLastWin32Error().ToString());
            }
            else
            { blnIsHook = true; }
        }
        IntPtr hHook = IntPtr.Zero;
        LowLevelKeyboardProcDelegate hookProc;
        /// <summary>
        /// 反安装钩子
        /// </summary>
        public void UnhookWindowsHookEx()//反安装钩子
        {
            UnhookWindowsHookEx(hHook);
        }

        public static void WriteRunLog(string strMessage)
        {
            try
            {
                string strFileName = System.IO.Path.Combine(ConstObject.strApplicationStartPath, "log.txt");
                if (!File.Exists(strFileName))
                {
                    using (StreamWriter srf = new StreamWriter(strFileName))
                    {
                        srf.WriteLine(string.Format("{0}--{1}", DateTime.Now.ToString(), strMessage));
                        srf.Flush(); srf.Close();
                    }
                }
                else
                {
                    using (FileStream fsw = new FileStream(strFileName, FileMode.Append, FileAccess.Write))
                    {
                        using (StreamWriter wtm = new StreamWriter(fsw))
                        {
                            wtm.WriteLine(string.Format("{0}--{1}", DateTime.Now.ToString(), strMessage));
                            wtm.Flush();
                            wtm.Close();
                            fsw.Close();
                        }
                    }
                }
            }
            catch (Exception)
            { }

        }
        #endregion
        public MainWindow()
        {
            InitializeComponent();
            InitData();
        }
        /// <summary>
        /// 初始化数据
        /// </summary>
        private void InitData()
        {
            ConstObject.strApplicationStartPath = System.AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
            this.PLogo.Source = new BitmapImage(new Uri(System.IO.Path.Combine(ConstObject.strApplicationStartPath, @"Resource/Images/Logo/Clogo.png"), UriKind.RelativeOrAbsolute));
            HGImage.Source = System.IO.Path.Combine(ConstObject.strApplicationStartPath, @"Resource/Images/Control/M05.gif");
        }
        #region  UI
        private void ctrl_password_GotFocus(object sender, RoutedEventArgs e)
        {
            ctrl_password.Visibility = Visibility.Hidden;
            ctrl_PSWD.Visibility = Visibility.Visible;
            ctrl_PSWD.Focus();
        }
        public void ctrl_btnLogin_Click(object sender, RoutedEventArgs e)
        {
            if (blnIsHideRun && !string.IsNullOrEmpty(strPassword))
            {
                ctrl_PSWD.Password = strPassword;
            }
            string strPW = DESEncrypt(ctrl_PSWD.Password);
            if (blnCheckPassword(strPW))
            {
                UserLockWindows userLockWindow = ConfigSetting.UserLockWindowOperate.GetUserLockWindowObject();
                List<Account> objList = AccountOperate.GetAccountInfoList();
                foreach (Account objAccount in objList)
                {
                    if (objAccount.StrType == "0" && objAccount.StrName == strPW)
                    {
                        blnIsMainAccount = true;
                        break;
                    }
                }

                if (!blnIsMainAccount)
                {
                    if (!blnAllowedLogin)
                    {
                        return;
                    }
                    if (userLockWindow.ObjShutDown.BlnIsAction)
                    {
                        if ((DateTime.Now - userLockWindow.ObjShutDown.ObjDateTime).TotalHours < 1)
                        {
                            if (this.ctrl_LoginAlerm.Visibility == Visibility.Visible)
                            {
                                this.ctrl_LoginAlerm.Visibility = Visibility.Hidden;
                            }
                            this.textNoStart.Visibility = Visibility.Visible;
                            if (this.ctrl_LoginAlerm.Visibility == Visibility.Visible)
                            {
                                ctrl_LoginAlerm.Visibility = Visibility.Hidden;
                            }
                            return;
                        }

                    }
                    if (userLockWindow.ObjLockWindow.BlnIsAction)
                    {
                        if ((DateTime.Now - userLockWindow.ObjLockWindow.ObjDateTime).TotalHours < 1)
                        {
                            if (this.ctrl_LoginAlerm.Visibility == Visibility.Visible)
                            {
                                this.ctrl_LoginAlerm.Visibility = Visibility.Hidden;
                            }
                            this.textNoStart.Visibility = Visibility.Visible;
                            if (this.ctrl_LoginAlerm.Visibility == Visibility.Visible)
                            {
                                ctrl_LoginAlerm.Visibility = Visibility.Hidden;
                            }
                            return;
                        }

                    }
                    strAccount = strPW;
                    ctrl_Tital.Visibility = Visibility.Hidden;
                    this.WinClosedAnimation();
                }
                else
                {
                    if (this.blnIsHook)
                    {
                        this.UnhookWindowsHookEx();
                    }
                    this.objWindowTimer.Stop();
                    POPWindow.TaskbarOperate(true);
                    strAccount = strPW;
                    ctrl_Tital.Visibility = Visibility.Hidden;
                    if (!blnAllowedLogin)
                    {
                        ctrl_LoginAlerm.Visibility = Visibility.Visible;
                    }
                    objDH_Completed(null, null);
                }
            }
            else
            {
                iLoginTryCount++;
                if (ctrl_LoginAlerm.Visibility == Visibility.Visible)
                {
                    ctrl_LoginAlerm.Visibility = Visibility.Hidden;
                }
                ctrl_Tital.Visibility = Visibility.Visible;
                if (iLoginTryCount >= 5)
                {
                    if (event_NotifyCallbackFunction != null)
                    {
                        ctrl_btnLogin.IsEnabled = false;
                        event_NotifyCallbackFunction(false, "密码输入次数超限");
                    }
                    ctrl_Tital.Text = "登录次数超限,请稍后重试";
                    ctrl_Time.Visibility = Visibility.Visible;
                    ctrl_btnLogin.IsEnabled = false;
                    ctrl_PSWD.IsEnabled = false;
                    if (objTimer == null)
                    {
                        objTimer = new DispatcherTimer();
                        objTimer.Interval = TimeSpan.FromSeconds(1);
                        objTimer.Tick += new EventHandler(objTimer_Tick);
                    }
                    objTimer.Start();
                }
                else
                {
                    ctrl_Tital.Text = "密码错误";
                }
            }
        }
        /// <summary>
        /// DES加密
        /// </summary>
        /// <param name="strText"></param>
        /// <returns></returns>
        public static string DESEncrypt(string strText)
        {
            string sKey = "CHANGEME";
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            byte[] inputByteArray = Encoding.Default.GetBytes(strText);
            des.Key = Encoding.ASCII.GetBytes(sKey);
            des.IV = Encoding.ASCII.GetBytes(sKey);
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(), CryptoStreamMode.Write);
            cs.Write(inputByteArray, 0, inputByteArray.Length);
            cs.FlushFinalBlock();
            StringBuilder ret = new StringBuilder();
            foreach (byte b in ms.ToArray())
            {
                ret.AppendFormat("{0:X2}", b);
            }
            return ret.ToString();
        }
        private bool blnCheckPassword(string strPW)
        {
            bool blnIsSuccess = false;
            if (objPWList != null)
            {
                foreach (string str in objPWList)
                {
                    if (str == strPW)
                    {
                        blnIsSuccess = true;
                        break;
                    }
                }
            }
            return blnIsSuccess;
        }

        /// <summary>
        /// 密码错误止超时定时器
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void objTimer_Tick(object sender, EventArgs e)
        {
            if (ConstObject.iLoginTryTime > 0)
            {
                ConstObject.iLoginTryTime--;
                ctrl_Time.Text = ConstObject.iLoginTryTime.ToString();
            }
            else
            {
                iLoginTryCount = 0;
                objTimer.Stop();
                ctrl_PSWD.IsEnabled = true;
                ctrl_btnLogin.IsEnabled = true;
                ctrl_Time.Visibility = Visibility.Hidden;
                ctrl_Tital.Visibility = Visibility.Hidden;
                ConstObject.iLoginTryTime = 180;
                ctrl_PSWD.Focus();
                if (!blnAllowedLogin)
                { ctrl_LoginAlerm.Visibility = Visibility.Visible; }
            }
        }
        /// <summary>
        /// 窗口关闭动态显示
        /// </summary>
        void WinClosedAnimation()
        {
            DoubleAnimation dAni = new DoubleAnimation
            {
                From = 1,
                To = 0,
                Duration = TimeSpan.FromSeconds(0.5)
            };
            dAni.Completed += new EventHandler(objDH_Completed);
            this.BeginAnimation(Window.OpacityProperty, dAni);
        }
        /// <summary>
        /// 窗口动态显示完成后触发
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void objDH_Completed(object sender, EventArgs e)
        {
            WindowState = WindowState.Minimized;
            Width = 1;
            Height = 1;
            Visibility = Visibility.Hidden;
            if (event_NotifyCallbackFunction != null)
            {
                event_NotifyCallbackFunction(true, strAccount);
            }
        }
        
        /// <summary>
        /// 主窗口加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            POPWindow.TaskbarOperate(false);
            ConstObject.han = new WindowInteropHelper(this).Handle;
            if (objWindowTimer == null)
            {
                objWindowTimer = new DispatcherTimer();
                objWindowTimer.Interval = TimeSpan.FromSeconds(0.5);
                objWindowTimer.Tick += new EventHandler(objWindowTimer_Tick);
            }
            objWindowTimer.Start();
        }
        /// <summary>
        /// 界面状态检验定时器
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void objWindowTimer_Tick(object sender, EventArgs e)
        {
            POPWindow.SetFocus(ConstObject.han);
            Process[] pros = Process.GetProcessesByName("taskmgr");
            if (pros.Length > 0)
            {
                foreach (var pro in pros)
                {
                    pro.Kill();
                }
            }
            POPWindow.TaskbarOperate(false);
            WindowState = WindowState.Maximized;
        }
        /// <summary>
        /// 停止非登陆状态监听
        /// </summary>
        public void StopWindowActionWatcher()
        {
            if (objWindowTimer != null)
            {
                objWindowTimer.Stop();
                ConstObject.han = IntPtr.Zero;
                POPWindow.TaskbarOperate(true);
            }
        }
        #endregion

        public void SetTimeControl(int TimeCount)
        {
            if (TimeCount > 0)
            {
                blnAllowedLogin = false;
                iCanLoginStartTimeCount = TimeCount;
                SetCtrlEnableState(false);
                ctrl_timeCount.Text = GetTimeStringFromInt(TimeCount);
                objCanLoginStartTimer = new DispatcherTimer();
                objCanLoginStartTimer.Interval = TimeSpan.FromSeconds(1);
                objCanLoginStartTimer.Tick += new EventHandler(objCanLoginStartTimer_Tick);
                objCanLoginStartTimer.Start();
            }
        }
        private void SetCtrlEnableState(bool blnState)
        {
            if(blnState)
            {
                ctrl_timeCountTital.Visibility = Visibility.Hidden;
                ctrl_timeCount.Visibility = Visibility.Hidden;
                ctrl_PowerDown.Visibility = Visibility.Hidden;
                ctrl_LoginAlerm.Visibility = Visibility.Hidden;
            }
            else
            {
                ctrl_timeCountTital.Visibility = Visibility.Visible;
                ctrl_timeCount.Visibility = Visibility.Visible;
                ctrl_PowerDown.Visibility = Visibility.Visible;
                ctrl_LoginAlerm.Visibility = Visibility.Visible;
            }
        }
        int iSeconds = 60;
        /// <summary>
        /// 启动内可登陆定时器
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void objCanLoginStartTimer_Tick(object sender, EventArgs e)
        {
            iSeconds--;
            if (iSeconds == 0)
            {
                if (iCanLoginStartTimeCount == 0)
                {
                    this.objCanLoginStartTimer.Stop();
                    SetCtrlEnableState(true);
                    blnAllowedLogin = true;
                    return;
                }
                else
                {
                    iSeconds = 60;
                    iCanLoginStartTimeCount--;
                }
            }
            ctrl_timeCount.Text = GetTimeStringFromInt(iCanLoginStartTimeCount);
        }
        /// <summary>
        /// 格式化时间字符串
        /// </summary>
        /// <param name="iCount"></param>
        /// <returns></returns>
        private string GetTimeStringFromInt(int iCount)
        {
            int iM = iCount / 60;
            int iS = iCount % 60;
            return string.Format(@"{0:00}:{1:00}:{2:00}", iM, iS, iSeconds);
        }


        private void ctrl_PowerDown_Click(object sender, RoutedEventArgs e)
        {
            System.Diagnostics.Process proc = new System.Diagnostics.Process();
            ProcessStartInfo psinfo = new ProcessStartInfo();
            psinfo.FileName = "cmd.exe";
            psinfo.Arguments = "/c shutdown.exe -s -f -t 0";
            psinfo.CreateNoWindow = true;
            psinfo.Verb = "runas";

            proc.StartInfo = psinfo;
            proc.Start();
        }
       
    }
}
