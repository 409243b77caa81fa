/*
 * Full-screen lock window that stays maximized and keeps focus until a parent password is entered
 * or the power-off button is pressed. On load it calls POPWindow.TaskbarOperate(false), records
 * its own handle in ConstObject.han and starts a half-second timer that refocuses that handle and
 * maximizes the window again. When the configured version string is longer than four characters,
 * it also installs a low-level keyboard hook that swallows task-switching and Windows-key presses.
 * Both exits remove the hook. The login path also stops the timer and calls TaskbarOperate(true)
 * before closing, while power-off raises event_NotifyPCShutdown and forces an immediate shutdown.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using System.Windows.Threading;
using System.Diagnostics;
using System.IO;
using ConfigSetting;
using System.Runtime.InteropServices;
using ConfigSetting.Comm;
using System.Windows.Interop;

namespace ElviRia
{
    /// <summary>
    /// 锁屏显示
    /// </summary>
    public partial class WinLocked : Window
    {
        /// <summary>
        /// 关机时，用于通知窗体
        /// </summary>
        public event NotifyPCShutdown event_NotifyPCShutdown;

        /// <summary>
        /// Hook type passed to SetWindowsHookEx to install a system-wide low-level keyboard hook.
        /// </summary>
        private const int WH_KEYBOARD_LL = 13;

        /// <summary>  
        /// 定义钩子回调函数  
        /// </summary>  
        private delegate int LowLevelKeyboardProcDelegate(int nCode, int wParam, ref KBDLLHOOKSTRUCT lParam);

        /// <summary>
        /// SetLastError lets a failed install report its Win32 code through
        /// Marshal.GetLastWin32Error in InitHoolWindowsHookEx.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SetWindowsHookEx", SetLastError = true)]
        static extern IntPtr SetWindowsHookEx(int idHook, LowLevelKeyboardProcDelegate lpfn, IntPtr hMod, int dwThreadId);

        [DllImport("user32.dll", EntryPoint = "UnhookWindowsHookEx")]
        static extern bool UnhookWindowsHookEx(IntPtr hHook);

        [DllImport("user32.dll", EntryPoint = "CallNextHookEx")]
        static extern int CallNextHookEx(int hHook, int nCode, int wParam, ref KBDLLHOOKSTRUCT lParam);

        /// <summary>
        /// Called with IntPtr.Zero, this returns the handle of the module that started the process,
        /// which the hook install passes as hMod.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetModuleHandle")]
        static extern IntPtr GetModuleHandle(IntPtr path);

        private DispatcherTimer objTimer = null;
        /// <summary>
        /// Handle of the installed hook; it stays IntPtr.Zero if the hook was never installed or
        /// the install failed.
        /// </summary>
        private IntPtr hHook = IntPtr.Zero;
        /// <summary>
        /// Kept in a field so the delegate handed to native code stays reachable for the window's
        /// lifetime; a delegate referenced only from unmanaged code can be garbage-collected while
        /// the hook still calls it.
        /// </summary>
        private LowLevelKeyboardProcDelegate hookProc;

        /// <summary>  
        /// 定义了键盘钩子结构  
        /// </summary>  
        struct KBDLLHOOKSTRUCT
        {
            /// <summary>
            /// The fields follow the native order of the low-level keyboard structure, so
            /// sequential marshalling places vkCode and flags at their native offsets; only those
            /// two fields are read.
            /// </summary>
            public int vkCode;
            int scanCode;
            public int flags;
            int time;
            int dwExtraInfo;
        }  

        /// <summary>  
        /// 构造函数  
        /// </summary>  
        public WinLocked()
        {
            InitializeComponent();
            InitData();
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        private void InitData()
        {
            BitmapImage objBitImg = new BitmapImage(new Uri(System.IO.Path.Combine(ConstObject.strApplicationStartPath, "Resource/Images/Logo/Clogo.png"), UriKind.RelativeOrAbsolute));
            this.ctrlCLogo.Source = objBitImg;
            this.HGctrl.Source = System.IO.Path.Combine(ConstObject.strApplicationStartPath, "Resource/Images/Control/M05.gif");

            SysSetting objSetting = SysSettingOperate.GetSysSettingConfig();
            // The hook is installed only when StrVersion is longer than four characters; otherwise
            // the window still locks, but key combinations pass through.
            if (objSetting.ObjBaseInfo.StrVersion.Length > 4)
            {
                InitHoolWindowsHookEx();
            }
        }


        /// <summary>
        /// 关机按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPowerOff_Click(object sender, RoutedEventArgs e)
        {
            if (event_NotifyPCShutdown != null)
            {
                // Subscribers are notified before the hook is released and the shutdown starts.
                event_NotifyPCShutdown();
            }

            //解除键盘钩子
            this.UnhookWindowsHookEx();


            Process p = new Process();// 定义一个程序类，待会启动cmd程序使用
            ProcessStartInfo info = new ProcessStartInfo();
            info.FileName = "cmd.exe";
            info.Arguments = "/c shutdown.exe -s -f -t 0";
            info.CreateNoWindow = true;
            // The runas verb requests elevation for the shutdown command, and the arguments force
            // programs to close with no delay.
            info.Verb = "runas";
            p.StartInfo = info;
            p.Start();
        }

       
        /// <summary>
        /// 登陆按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLogoin_Click(object sender, RoutedEventArgs e)
        {
            // Only the parent's password (account type "0"), compared encrypted, leaves the lock
            // screen; any other input clears the box.
            string strPW = MainWindow.DESEncrypt(this.txtPW.Password);
            if (AccountOperate.GetAccountInfoList().Any(c => c.StrType == "0" && c.StrName == strPW))
            {
                // Releasing the hook first restores normal key handling; stopping the timer ends
                // the half-second refocusing before the window closes.
                this.UnhookWindowsHookEx();
                objTimer.Stop();
                POPWindow.TaskbarOperate(true);
                this.Close();
            }
            else
            {
                this.txtPW.Password = string.Empty;
            }
        }

        /// <summary>
        /// 点击时显示输入框
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtMsg_GotFocus(object sender, RoutedEventArgs e)
        {
            // The prompt text and the password box share the same spot: focusing the prompt swaps
            // it for the password box and moves keyboard focus there.
            this.txtMsg.Visibility = System.Windows.Visibility.Hidden;
            this.txtPW.Visibility = System.Windows.Visibility.Visible;
            this.txtPW.Focus();
        }

        /// <summary>  
        /// 安装钩子  
        /// </summary>  
        public void InitHoolWindowsHookEx()
        {
            // A global hook (thread id 0) needs a module handle; this one belongs to the process's
            // main module.
            IntPtr hInstance = GetModuleHandle(IntPtr.Zero);
            hookProc = new LowLevelKeyboardProcDelegate(LowLevelKeyboardProc);
            hHook = SetWindowsHookEx(WH_KEYBOARD_LL, hookProc, hInstance, 0);
            if (hHook == IntPtr.Zero)
            {
                // On failure the Win32 error code is logged and the window carries on without
                // blocking any keys.
                WriteRunLog("锁屏-钩子安装失败：" + Marshal.GetLastWin32Error());                
            }
        }

        /// <summary>
        /// 解除钩子
        /// </summary>
        public void UnhookWindowsHookEx()
        {
            UnhookWindowsHookEx(hHook);
        }

        /// <summary>  
        /// 键盘钩子回调  
        /// </summary>  
        static int LowLevelKeyboardProc(int nCode, Int32 wParam, ref KBDLLHOOKSTRUCT lParam)
        {
            // A negative nCode has to go straight to the next hook without being processed.
            if (nCode >= 0)
            {
                switch (wParam)
                {
                    case 257:   // 键盘抬起  
                    case 256:   // 键盘按下  
                    case 261:   // Alt+任意键，被抬起  
                    case 260:   // Alt+任意键，被按下  
                        //屏蔽Alt+Tab、Alt+Esc、Alt+F4、Ctrl+Esc、Win键
                        if ((lParam.vkCode == 9 && lParam.flags == 32) || //ALT+TAB 
                            (lParam.vkCode == 27 && lParam.flags == 32) || //ALT+ESC 
                            (lParam.vkCode == 115 && lParam.flags == 32) || //ALT + F4 
                            (lParam.vkCode == 27 && lParam.flags == 0) || //CTRL+ESC
                            (lParam.vkCode == 0x5B && lParam.flags == 1) || //屏蔽LWin
                            (lParam.vkCode == 0x5C && lParam.flags == 1))  //屏蔽RWin
                        {
                            // A nonzero return stops the key from reaching other hooks and
                            // windows. Flags 32 is the Alt-down bit and flags 1 the extended-key
                            // bit, so Tab (9) with Alt held is swallowed while plain Tab passes.
                            // The Ctrl+Esc test matches any Esc press without Alt, so plain Esc is
                            // blocked too.
                            return 1;
                        }
                        else
                        {
                            break;
                        }
                    default:
                        break;
                }
            }
            // All other keys, and all messages besides the four listed, are passed on to the next
            // hook.
            return CallNextHookEx(0, nCode, wParam, ref lParam);
        }

        /// <summary>
        /// 记录日志文件
        /// </summary>
        /// <param name="strMessage"></param>
        public static void WriteRunLog(string strMessage)
        {
            try
            {
                // The log is log.txt in the application folder; each entry is one line made of a
                // timestamp, two dashes and the message.
                string strPath = System.IO.Path.Combine(ConstObject.strApplicationStartPath, @"log.txt");

                // Creates the file on first use and appends to it afterwards; any I/O error is
                // swallowed, so logging never throws to the caller.
                if (!File.Exists(strPath))
                {
                    StreamWriter w = new StreamWriter(strPath);
                    w.WriteLine(string.Format("{0}--{1}", DateTime.Now.ToString(), strMessage));
                    w.Flush();
                    w.Close();
                }
                else
                {
                    FileStream fs = new FileStream(strPath, FileMode.Append, FileAccess.Write);
                    StreamWriter m_streamWriter = new StreamWriter(fs);
                    m_streamWriter.WriteLine(string.Format("{0}--{1}", DateTime.Now.ToString(), strMessage));
                    m_streamWriter.Flush();
                    m_streamWriter.Close();
                    fs.Close();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 加载窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Called with false here, and with true only in the login path.
            POPWindow.TaskbarOperate(false);

            // The handle is shared through ConstObject.han so the timer tick can refocus this
            // window.
            ConstObject.han = new WindowInteropHelper(this).Handle;

            // The timer is created once and reused if Loaded fires again.
            if (objTimer == null)
            {
                objTimer = new DispatcherTimer();
                objTimer.Interval = TimeSpan.FromSeconds(0.5);
                objTimer.Tick += new EventHandler(objTimer_Tick); 
            }

            objTimer.Start();
        }

        void objTimer_Tick(object sender, EventArgs e)
        {
            // Every half second, focus is forced back to this window and it is maximized again,
            // undoing any attempt to switch away from it or restore it.
            POPWindow.SetFocus(ConstObject.han);
            this.WindowState = System.Windows.WindowState.Maximized;
        }

        /// <summary>
        /// Signature of event_NotifyPCShutdown: it takes no arguments and is raised just before the
        /// forced shutdown.
        /// </summary>
        public delegate void NotifyPCShutdown();

    }
}
