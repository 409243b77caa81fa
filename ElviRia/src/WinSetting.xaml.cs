using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace ElviRia
{
    /// <summary>
    /// WinSetting.xaml 的交互逻辑
    /// </summary>
    public partial class WinSetting : Window
    {
        public WinSetting()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 移动窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void onMove(object sender, MouseButtonEventArgs e)
        {
            // DragMove needs the left button held, which the MouseLeftButtonDown handler ensures.
            DragMove();
        }
    }
}
