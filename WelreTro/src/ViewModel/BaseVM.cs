using System;
using System.Windows;

namespace WelreTro.ViewModel
{
    /// <summary>
    /// 视图模型基类：持有宿主界面，并在界面线程上执行操作
    /// </summary>
    public class BaseVM : NotificationObject
    {
        /// <summary>
        /// 宿主界面
        /// </summary>
        public object HostView { get; set; }

        public BaseVM(object hostView)
        {
            HostView = hostView;
        }

        /// <summary>
        /// 在界面线程上执行
        /// </summary>
        /// <param name="objAction"></param>
        protected void Invoke(Action objAction)
        {
            Application.Current.Dispatcher.Invoke(objAction);
        }
    }
}
