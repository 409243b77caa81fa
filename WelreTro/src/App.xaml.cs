using System;
using System.Linq;
using System.Windows;
using WelreTro.Views;

namespace WelreTro
{
    /// <summary>
    /// 家长端入口：未设置家长密码时进入注册，否则进入家长密码验证
    /// </summary>
    public partial class App : Application
    {
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            ConstObject.strApplicationStartPath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
            string strParentPW = StaticFunction.GetAccountInfoList().Where(c => c.StrType == "0").Select(c => c.StrName).First();
            if (string.IsNullOrEmpty(strParentPW))
            {
                new AccountSet().Show();
            }
            else
            {
                new PwdValid().Show();
            }
        }
    }
}
