/*
 * Shows a text message in this user control, choosing a smaller font size for longer text before
 * setting the text.
 */
#pragma warning disable 1591

namespace ElviRia.UC
{
    /// <summary>
    /// UC_Message.xaml
    /// </summary>
    public partial class UC_Message : System.Windows.Controls.UserControl
    {
        public UC_Message()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Updata
        /// </summary>
        public void UpdataShowText(string strMessage)
        {
            // Lengths up to 15 get size 30, 16 to 30 get 18, and anything longer gets 12. For
            // example, a 20-character message gets 18. A null message throws here.
            if (strMessage.Length <= 15)
            {
                ctrlMsg.FontSize = 30;
            }
            else if (strMessage.Length > 15 && strMessage.Length <= 30)
            {
                ctrlMsg.FontSize = 18;
            }
            else
            {
                ctrlMsg.FontSize = 12;
            }
            ctrlMsg.Text = strMessage;
        }
    }
}
