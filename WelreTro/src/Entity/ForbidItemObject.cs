/*
 * Plain holder for an account password, a type with its display name, and a forbid flag, all
 * without change notification.
 */
namespace WelreTro.Entity
{
    using System;

    public class ForbidItemObject
    {
        /// <summary>
        /// The strings start as null and the flag as false; the setters store whatever they are
        /// given, with no checks.
        /// </summary>
        private string accountPassword;
        private string type;
        private bool isForbid;
        private string typeName;

        public string AccountPassword
        {
            get
            {
                return this.accountPassword;
            }
            set
            {
                this.accountPassword = value;
            }
        }

        public string Type
        {
            get
            {
                return this.type;
            }
            set
            {
                this.type = value;
            }
        }

        public bool IsForbid
        {
            get
            {
                return this.isForbid;
            }
            set
            {
                this.isForbid = value;
            }
        }

        public string TypeName
        {
            get
            {
                return this.typeName;
            }
            set
            {
                this.typeName = value;
            }
        }
    }
}
