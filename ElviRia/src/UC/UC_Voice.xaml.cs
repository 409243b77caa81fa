/*
 * Hosts the voice view laid out in its XAML and adds no behavior beyond loading it.
 */
#pragma warning disable 1591

namespace ElviRia.UC
{
    /// <summary>
    /// UC_Voice.xaml
    /// </summary>
    public partial class UC_Voice : System.Windows.Controls.UserControl
    {
        public UC_Voice()
        {
            InitializeComponent();
        }
    }
}
