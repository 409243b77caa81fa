/*
 * Bindable limit entry that inherits the account password from ForbidParent.
 */
namespace WelreTro.Entity
{
    using System.Collections.Generic;
    using WelreTro.ViewModel;

    public class LimitTimeObject : ForbidParent
    {
        private string limitTime;
        private string disContent;

        /// <summary>
        /// The auto-properties here raise no PropertyChanged, so bindings see changes to them only
        /// when they re-read; only DisContent and LimitTime notify.
        /// </summary>
        public string curAccount { get; set; }

        public string DisContent
        {
            get
            {
                return this.disContent;
            }
            set
            {
                this.disContent = value;
                base.OnPropertyChanged("DisContent");
            }
        }

        public string LimitTime
        {
            get
            {
                return this.limitTime;
            }
            set
            {
                this.limitTime = value;
                base.OnPropertyChanged("LimitTime");
            }
        }

        public string weekID { get; set; }

        public int time { get; set; }

        public bool weekCheck { get; set; }

        /// <summary>
        /// Null until assigned.
        /// </summary>
        public List<int> weekTime { get; set; }
    }
}
