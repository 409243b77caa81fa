using System;

namespace ConfigSetting.Comm{
    /// <summary>
    /// 用户上机时间控制操作类
    /// </summary>
    public class UserTimeObject{
        #region 参数项
        /// <summary>
        /// 当前对象在XML文件中的索引
        /// </summary>
        private int index;

        /// <summary>
        /// 限制访问的开始时间点
        /// </summary>
        private int iStartTime;

        /// <summary>
        /// 限制访问的结束时间点
        /// </summary>
        private int iEndTime;

        /// <summary>
        /// 是否启用
        /// </summary>
        private bool blnEnable;
        #endregion

        #region attribute
        /// <summary>
        /// 当前对象在XML文件中的索引
        /// </summary>
        public int Index{
            // All four values start at zero or false. The setters do not check that the start
            // comes before the end, or that the index lies within the file.
            get { return index; }
            set { index = value; }
        }

        /// <summary>
        /// 限制访问的开始时间点
        /// </summary>
        public int IStartTime{
            get { return iStartTime; }
            set { iStartTime = value; }
        }

        /// <summary>
        /// 限制访问的结束时间点
        /// </summary>
        public int IEndTime{
            get { return iEndTime; }
            set { iEndTime = value; }
        }

        /// <summary>
        /// 是否启用
        /// </summary>
        public bool BlnEnable{
            get { return blnEnable; }
            set { blnEnable = value; }
        }
        #endregion
    }
}
