/*
 * A WPF window with no behaviour beyond loading its XAML-defined content.
 */
using System.Windows;

namespace ElviRia
{
    public partial class AdvertWindow : Window
    {
        public AdvertWindow()
        {
            InitializeComponent();
        }
    }
}
