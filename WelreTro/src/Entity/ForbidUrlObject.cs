/*
 * Bindable record of account details, a limited address and a limit date and time, inheriting the
 * account password; each setter notifies under its own property name.
 */
namespace WelreTro.Entity
{
    using System;
    using WelreTro.ViewModel;

    public class ForbidUrlObject : ForbidParent
    {
        private string accountInfo;
        private string limitAdress;
        /// <summary>
        /// Until assigned, this holds the default DateTime value, not the current time.
        /// </summary>
        private DateTime limitDt;

        public string AccountInfo
        {
            get
            {
                return this.accountInfo;
            }
            set
            {
                this.accountInfo = value;
                base.OnPropertyChanged("AccountInfo");
            }
        }

        public string LimitAdress
        {
            get
            {
                return this.limitAdress;
            }
            set
            {
                this.limitAdress = value;
                base.OnPropertyChanged("LimitAdress");
            }
        }

        /// <summary>
        /// The notification string must stay spelled exactly like the property name, or bindings to
        /// LimitDateTiem will not refresh.
        /// </summary>
        public DateTime LimitDateTiem
        {
            get
            {
                return this.limitDt;
            }
            set
            {
                this.limitDt = value;
                base.OnPropertyChanged("LimitDateTiem");
            }
        }
    }
}
