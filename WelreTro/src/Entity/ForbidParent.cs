/*
 * Base for the bindable forbid entities; it holds the account password and notifies bindings
 * whenever the password is assigned.
 */
namespace WelreTro.Entity
{
    using WelreTro.ViewModel;

    public class ForbidParent : NotificationObject
    {
        private string password;

        public string AccountPassword
        {
            get
            {
                return this.password;
            }
            set
            {
                this.password = value;
                base.OnPropertyChanged("AccountPassword");
            }
        }
    }
}
