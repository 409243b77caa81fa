/*
 * Holds a process name, its ProcessType and whether it is limited. All three are auto-properties
 * that keep their type defaults until set.
 */
namespace ConfigSetting.Comm{
    /// <summary>
    /// 监控进程类
    /// </summary>
    public class ProcessInfo{
        #region attribute
        /// <summary>
        /// 进程名称
        /// </summary>
        public string strProcessName{
            get;
            set;
        }
        public ProcessType processType{
            get;
            set;
        }
        /// <summary>
        /// 是否受限
        /// </summary>
        public bool blnIsLimited{
            get;
            set;
        }
        #endregion
    }
}
