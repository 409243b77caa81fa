namespace ConfigSetting.Comm{
    /// <summary>
    /// 账户类
    /// </summary>
    public class Account{
        #region attributes

        /// <summary>
        /// 账户类型
        /// </summary>
        public string StrType{
            // Matched against the type attribute of a child in the account file. Starts as an
            // empty string.
            get { return strType; }
            set { strType = value; }
        }

        /// <summary>
        /// 账户名称
        /// </summary>
        public string StrName{
            // Written to the name attribute of the child with the same type.
            get { return strName; }
            set { strName = value; }
        }

        #region 参数项

        /// <summary>
        /// 账户类型
        /// </summary>
        private string strType = string.Empty;

        /// <summary>
        /// 账户名称
        /// </summary>
        private string strName = string.Empty;
        #endregion 
        #endregion 
    }
}
