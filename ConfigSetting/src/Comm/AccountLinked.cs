/*
 * Holds one linked third-party account: its LinkedType and its number, kept as a string.
 */
namespace ConfigSetting.Comm{
    /// <summary>
    /// 第三方类
    /// </summary>
    public class AccountLinked{
        #region attributes
        public LinkedType objType{
            get;
            set;
        }

        public string strNumber{
            get;
            set;
        }
        #endregion
    }
}
