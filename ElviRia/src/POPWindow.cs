using System;
using System.Runtime.InteropServices;

namespace ElviRia
{
    /// <summary>
    /// 窗口操作：任务栏显示隐藏、窗口置前
    /// </summary>
    public class POPWindow
    {
        [DllImport("user32.dll", EntryPoint = "FindWindow")]
        static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport("user32.dll", EntryPoint = "ShowWindow")]
        static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        [DllImport("user32.dll", EntryPoint = "SetForegroundWindow")]
        static extern bool SetForegroundWindow(IntPtr hWnd);

        /// <summary>
        /// 显示或隐藏Windows任务栏
        /// </summary>
        /// <param name="blnIsShow"></param>
        public static void TaskbarOperate(bool blnIsShow)
        {
            // Shell_TrayWnd is the taskbar's window class; 5 is SW_SHOW and 0 is SW_HIDE.
            ShowWindow(FindWindow("Shell_TrayWnd", null), blnIsShow ? 5 : 0);
        }

        /// <summary>
        /// 将窗口置于最前
        /// </summary>
        /// <param name="han"></param>
        public static void SetFocus(IntPtr han)
        {
            SetForegroundWindow(han);
        }
    }
}
