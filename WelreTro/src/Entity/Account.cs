/*
 * Plain holder for an account's type and name strings, both starting as empty strings rather than
 * null, with no change notification.
 */
namespace WelreTro.Entity
{
    public class Account
    {
        private string strType = string.Empty;
        private string strName = string.Empty;

        public string StrType
        {
            get
            {
                return this.strType;
            }
            set
            {
                this.strType = value;
            }
        }

        public string StrName
        {
            get
            {
                return this.strName;
            }
            set
            {
                this.strName = value;
            }
        }
    }
}
