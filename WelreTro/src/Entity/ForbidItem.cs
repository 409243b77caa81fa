/*
 * Plain holder pairing forbidden content with an account; both strings start empty rather than
 * null, and the setters store values as given without raising any change notification.
 */
namespace WelreTro.Entity
{
    public class ForbidItem
    {
        private string strForbidContent = string.Empty;
        private string strForbidAccount = string.Empty;

        public string StrForbidContent
        {
            get
            {
                return this.strForbidContent;
            }
            set
            {
                this.strForbidContent = value;
            }
        }

        public string StrForbidAccount
        {
            get
            {
                return this.strForbidAccount;
            }
            set
            {
                this.strForbidAccount = value;
            }
        }
    }
}
