/*
 * Counts down hours, minutes and seconds once per second on the UI dispatcher. It shows minutes
 * and seconds in two text fields and raises an event when all three reach zero. Setting the
 * properties loads and caps the start values. TimerStartRun then begins ticking, and each tick
 * borrows from the next larger unit when the smaller one is zero.
 */
#pragma warning disable 1591
using System;

namespace ElviRia
{
    /// <summary>
    ///UCTimer
    /// </summary>
    public partial class UCTimer : System.Windows.Controls.UserControl
    {
        private int iHours;
        private int iMinutes;
        private int iSeconds;
        private System.Windows.Threading.DispatcherTimer objTimer;

        #region Event
        public delegate void Notify_TimerRunOut();
        public event Notify_TimerRunOut event_Notify_TimerRunOut;
        #endregion

        #region Properties
        public int IHours
        {
            get
            {
                return iHours;
            }
            set
            {
                iHours = value;
                // Hours are capped at 24 and are never displayed, only used for borrowing.
                if (iHours > 24)
                { 
                    iHours = 24; 
                }
            }
        }

        public int IMinutes
        {
            get
            {
                return iMinutes;
            }
            set
            {
                iMinutes = value;
                if(iMinutes>60)
                { 
                    iMinutes = 60; 
                }
                // The two-digit format pads single digits, so 5 shows as 05.
                txt_Minues.Text = string.Format("{0:00}",iMinutes);
            }
        }

        public int ISeconds
        {
            get
            {
                return iSeconds;
            }
            set
            {
                iSeconds = value;
                if (iSeconds > 60)
                { 
                    iSeconds = 60;
                }
                txt_Second.Text =string.Format("{0:00}",iSeconds);
            }
        }
        #endregion

        public UCTimer()
        {
            InitializeComponent();
        }

        /// <summary>
        /// start the timer
        /// </summary>
        public void TimerStartRun()
        {
            // When all three values are zero, no timer is created, so the run-out event never
            // fires.
            if (iHours > 0 || iMinutes > 0 || iSeconds > 0)
            {
                objTimer = new System.Windows.Threading.DispatcherTimer();
                objTimer.Interval = TimeSpan.FromSeconds(1);
                objTimer.Tick += objTimer_Tick;
                objTimer.Start();
            }
        }
        /// <summary>
        /// Timer Tick
        /// </summary>
        private void objTimer_Tick(object sender,EventArgs e)
        {
            // Example starting from 1 minute and 0 seconds: the first tick sets seconds to 59 and
            // minutes to 0, showing 00:59. After 59 more ticks it shows 00:00, and the following
            // tick stops the timer and raises the event.
            if (iSeconds > 0)
            {
                iSeconds--;
                txt_Second.Text = string.Format("{0:00}", iSeconds);
            }
            else if (IMinutes > 0)
            {
                ISeconds = 59;
                iMinutes--;
                txt_Minues.Text = string.Format("{0:00}", iMinutes);
            }
            else if (iHours > 0)
            {
                // Borrowing an hour resets both displayed fields to 59 through the setters, which
                // also refresh the text.
                IMinutes = 59;
                ISeconds = 59;
                iHours--;
            }
            else
            {
                // The timer is stopped first so that no further tick runs after the run-out is
                // reported.
                objTimer.Stop();
                if (event_Notify_TimerRunOut != null)
                {
                    event_Notify_TimerRunOut();
                }
            }
        }
    }
}
