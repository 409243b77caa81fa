using System.Windows;
using WelreTro.ViewModel;

namespace WelreTro.Views
{
    /// <summary>
    /// 注册界面：家长与孩子密码、家长手机号及其验证码
    /// </summary>
    public partial class AccountSet : Window
    {
        public AccountSet()
        {
            InitializeComponent();
            this.DataContext = new AccountVM(this);
        }
    }
}
