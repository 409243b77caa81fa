namespace ConfigSetting.Comm{
    /// <summary>
    /// 用户类
    /// </summary>
    public class User{
        #region 参数项
        /// <summary>
        /// 账户名称
        /// </summary>
        private string strAccount = string.Empty;

        /// <summary>
        /// 权限值
        /// </summary>
        private int iRight;

        /// <summary>
        /// 时间限制
        /// </summary>
        private string strLimitTime = string.Empty;
        #endregion

        #region attribute
        /// <summary>
        /// 账户名称
        /// </summary>
        public string StrAccount{
            // The account and limit time start as empty strings, and IRight starts at zero. The
            // setters accept null and any integer.
            get { return strAccount; }
            set { strAccount = value; }
        }

        /// <summary>
        /// 权限值
        /// </summary>
        public int IRight{
            get { return iRight; }
            set { iRight = value; }
        }

        /// <summary>
        /// 时间限制
        /// </summary>
        public string StrLimitTime{
            // The limit time is kept as raw text. No format is checked here.
            get { return strLimitTime; }
            set { strLimitTime = value; }
        }
        #endregion
    }
}
