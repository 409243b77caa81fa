using ConfigSetting;

namespace ConfigSetting.Comm{
    /// <summary>
    /// 新系统配置类
    /// </summary>
    public class NewSystemConfig{
        #region attribute
        /// <summary>
        /// 护眼时间
        /// </summary>
        public KeepEyeMinute ObjKeepEyeMinute{
            // Unlike the other holders here, objKeepEyeMinute is not created by default, so it is
            // null until assigned.
            get { return objKeepEyeMinute; }
            set { objKeepEyeMinute = value; }
        }
        #endregion

        #region 参数项

        /// <summary>
        /// 护眼时间
        /// </summary>
        private KeepEyeMinute objKeepEyeMinute;
        #endregion
    }

    /// <summary>
    /// 设置护眼时间类
    /// </summary>
    public class KeepEyeMinute{
        #region attribute

        /// <summary>
        /// 使用时间
        /// </summary>
        public int IUseTime{
            // The use and rest times start at zero and BlnEnable starts false. No unit or range is
            // enforced here.
            get { return iUseTime; }
            set { iUseTime = value; }
        }

        /// <summary>
        /// 休息时间
        /// </summary>
        public int IRestTime{
            get { return iRestTime; }
            set { iRestTime = value; }
        }

        /// <summary>
        /// 是否启用
        /// </summary>
        public bool BlnEnable{
            get { return blnEnable; }
            set { blnEnable = value; }
        }
        #endregion

        #region 参数项
        /// <summary>
        /// 使用时间
        /// </summary>
        private int iUseTime;

        /// <summary>
        /// 休息时间
        /// </summary>
        private int iRestTime;

        /// <summary>
        /// 是否启用
        /// </summary>
        private bool blnEnable;
        #endregion
    }
}
