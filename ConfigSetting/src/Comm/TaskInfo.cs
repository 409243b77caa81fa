using System;

namespace ConfigSetting.Comm{
    /// <summary>
    /// 任务信息类
    /// </summary>
    public class TaskInfo{
        #region attribute
        /// <summary>
        /// 任务时间
        /// </summary>
        public DateTime objDateTime{
            // All five are plain auto-properties. The date starts at DateTime.MinValue, the type
            // at the enum's zero value, blnIsDone at false, and both strings at null.
            get;
            set;
        }

        /// <summary>
        /// 任务类型
        /// </summary>
        public TaskType objTaskType{
            get;
            set;
        }

        /// <summary>
        /// 是否已执行
        /// </summary>
        public bool blnIsDone{
            get;
            set;
        }

        /// <summary>
        /// 任务内容
        /// </summary>
        public string strTaskContent{
            get;
            set;
        }

        /// <summary>
        /// 任务ID
        /// </summary>
        public string strTaskID{
            get;
            set;
        }
        #endregion
    }
}
