/*
 * Bindable record of a program's path and name that inherits the account password from
 * ForbidParent; each setter raises PropertyChanged under its own property name.
 */
namespace WelreTro.Entity
{
    using WelreTro.ViewModel;

    public class ForbidSoftObject : ForbidParent
    {
        private string softPath;
        private string softName;

        public string SoftPath
        {
            get
            {
                return this.softPath;
            }
            // The notification fires on every assignment, even when the value is unchanged.
            set
            {
                this.softPath = value;
                base.OnPropertyChanged("SoftPath");
            }
        }

        public string SoftName
        {
            get
            {
                return this.softName;
            }
            set
            {
                this.softName = value;
                base.OnPropertyChanged("SoftName");
            }
        }
    }
}
