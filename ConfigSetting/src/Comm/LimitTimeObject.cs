/*
 * Holds an account name, a week identifier string and a list of integers for the week. weekTime
 * stays null until it is assigned.
 */
using System.Collections.Generic;

namespace ConfigSetting.Comm{
    public class LimitTimeObject{
        /// <summary>
        /// 当前通知的学生账户名称
        /// </summary>
        public string curAccount{
            get;
            set;
        }

        /// <summary>
        /// 上次从服务器接收到数据的星期ID
        /// </summary>
        public string weekID{
            get;
            set;
        }

        /// <summary>
        /// 星期时间列表
        /// </summary>
        public List<int> weekTime{
            get;
            set;
        }
    }
}
