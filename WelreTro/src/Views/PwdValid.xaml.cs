using System.Windows;
using WelreTro.ViewModel;

namespace WelreTro.Views
{
    /// <summary>
    /// 家长密码验证界面
    /// </summary>
    public partial class PwdValid : Window
    {
        public PwdValid()
        {
            InitializeComponent();
            this.DataContext = new PwdValidVM(this);
        }
    }
}
