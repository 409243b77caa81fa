namespace ConfigSetting.Comm{
    /// <summary>
    /// 城市编码类
    /// </summary>
    public class CityCode{
        #region attribute
        /// <summary>
        /// Parsed from the level attribute as an integer.
        /// </summary>
        public int iLevel{
            get;
            set;
        }

        /// <summary>
        /// 省份名称
        /// </summary>
        public string strProvinceName{
            // The province, city and area names are what the string overload of
            // UpdataEnableCityCode matches on, by substring.
            get;
            set;
        }

        /// <summary>
        /// 市名称
        /// </summary>
        public string strCityName{
            get;
            set;
        }

        /// <summary>
        /// 区县名称
        /// </summary>
        public string strAreaName{
            get;
            set;
        }

        /// <summary>
        /// 编码
        /// </summary>
        public string strCityCode{
            get;
            set;
        }

        /// <summary>
        /// 是否选中
        /// </summary>
        public bool blnSelect{
            // Set to true only by GetEnableCityCode. The file stores it as select "1".
            get;
            set;
        }
        #endregion
    }
}
