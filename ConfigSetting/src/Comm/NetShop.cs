namespace ConfigSetting.Comm{
    /// <summary>
    /// 网店类
    /// </summary>
    public class NetShop{
        #region attribute
        /// <summary>
        /// 地区编码
        /// </summary>
        public string strCode{
            // These are plain auto-properties with no checks. The strings start null.
            get;
            set;
        }

        /// <summary>
        /// 地址
        /// </summary>
        public string strURL{
            get;
            set;
        }

        /// <summary>
        /// 名称
        /// </summary>
        public string strName{
            get;
            set;
        }
        
        /// <summary>
        /// 搜索内容
        /// </summary>
        public string strKey{
            get;
            set;
        }
        
        /// <summary>
        /// 数量
        /// </summary>
        public int iCount{
            // Starts at zero.
            get;
            set;
        }
        #endregion
    }
}
