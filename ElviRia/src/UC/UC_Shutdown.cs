/*
 * Wraps a countdown timer control with a caption saying whether the countdown ends in an account
 * shutdown or an account lock. It re-raises the timer's run-out as its own event, carrying that
 * choice. Callers set BlnIsShutdown to pick the caption, then call InitData to load minutes and
 * seconds and start the countdown.
 */
#pragma warning disable 1591

namespace ElviRia.UC
{
    /// <summary>
    /// UC_Shutdown.xaml
    /// </summary>
    public partial class UC_Shutdown : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Kept so the run-out event can report the mode. It stays false (lock) until the property
        /// is set.
        /// </summary>
        private bool blnIsShutdown;

        #region Events
        public delegate void Notify_TimerRunOut(bool blnIsShutDown);
        public event Notify_TimerRunOut event_Notify_TimerRunOut;
        #endregion

        #region Propreties
        /// <summary>
        /// This property is write-only, and setting it also swaps the caption between the shutdown
        /// and lock wording.
        /// </summary>
        public bool BlnIsShutdown
        {
            set
            {  
                blnIsShutdown = value;
                if (blnIsShutdown)
                {
                    txt_MsgType.Text = "距离账户关机还有";
                }
                else
                {
                    txt_MsgType.Text = "距离账户锁定还有";
                }
            }
        }
        #endregion

        public UC_Shutdown()
        {
            InitializeComponent();
        }   

        /// <summary>
        /// Initial UCtimer Data
        /// </summary> 
        public void InitData(int iMinutes,int iSecond)
        {
            // Values go in before starting because TimerStartRun only starts when some value is
            // above zero. With 0 and 0, no tick and no event ever happen.
            UC_Timer.IMinutes = iMinutes;
            UC_Timer.ISeconds = iSecond;
            UC_Timer.event_Notify_TimerRunOut += new UCTimer.Notify_TimerRunOut(UC_Timer_event_Notify_TimerRunOut);
            UC_Timer.TimerStartRun();
        }

        private void UC_Timer_event_Notify_TimerRunOut()
        {
            // The event is raised only if something has subscribed.
            if (event_Notify_TimerRunOut != null)
            {
                event_Notify_TimerRunOut(blnIsShutdown);
            }
        }
    }
}
