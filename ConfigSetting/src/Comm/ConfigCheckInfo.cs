/*
 * Holds a file name, a check-value string and a forbid flag for one file. A new instance starts
 * with both strings empty and the flag true.
 */
namespace ConfigSetting.Comm{
    /// <summary>
    /// 对象信息DMD5校验
    /// </summary>
    public class ConfigCheckInfo{
        #region attribute
        /// <summary>
        /// 文件名称
        /// </summary>
        public string StrFileName{
            get { return strFileName; }
            set { strFileName = value; }
        }

        /// <summary>
        /// MD5校验值
        /// </summary>
        public string StrCheckValue{
            get { return strCheckValue; }
            set { strCheckValue = value; }
        }

        /// <summary>
        /// 是否禁止
        /// </summary>
        public bool BlnIsForbid{
            get { return blnIsForbid; }
            set { blnIsForbid = value; }
        }

        #endregion
        #region 参数项

        private string strFileName = string.Empty;
        private string strCheckValue = string.Empty;
        /// <summary>
        /// New entries count as forbidden until a caller sets BlnIsForbid to false.
        /// </summary>
        private bool blnIsForbid = true;
        #endregion
    }
}
