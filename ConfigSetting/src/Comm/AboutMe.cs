namespace ConfigSetting.Comm{
    /// <summary>
    /// 关于我信息类
    /// </summary>
    public class AboutMe{
        #region attribute
        /// <summary>
        /// 公司中文名称
        /// </summary>
        public string strCompanyName_zh{
            // Each property holds the inner text of the child element of the same name in the
            // about file, and stays null when that element is absent.
            get;
            set;
        }

        /// <summary>
        /// 公司英文名称
        /// </summary>
        public string strCompanyName_en{
            get;
            set;
        }

        /// <summary>
        /// 产品名称
        /// </summary>
        public string strProductName{
            get;
            set;
        }

        /// <summary>
        /// 产品版本
        /// </summary>
        public string strProductVersion{
            get;
            set;
        }
        
        /// <summary>
        /// 公司URL
        /// </summary>
        public string strCompanyURL{
            get;
            set;
        }
        #endregion
    }
}
