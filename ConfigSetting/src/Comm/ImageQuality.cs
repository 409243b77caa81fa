/*
 * Holds two integer quality settings, one for images and one for video, through plain get and set
 * properties.
 */
namespace ConfigSetting.Comm{
    /// <summary>
    /// 图片质量质量类
    /// </summary>
    public class ImageQuality{
        #region attribute
        #region 参数项
        /// <summary>
        /// Both fields start at 0 until a caller sets them, and no range is enforced.
        /// </summary>
        private int iQuality_Image;
        private int iQuality_Vedio;
        #endregion
        #endregion

        #region attribute
        /// <summary>
        /// 图片质量
        /// </summary>
        public int IQuality_Image{
            get { return iQuality_Image; }
            set { iQuality_Image = value; }
        }

        /// <summary>
        /// 视频质量
        /// </summary>
        public int IQuality_Vedio{
            get { return iQuality_Vedio; }
            set { iQuality_Vedio = value; }
        }
        #endregion
    }
}
