using System;

namespace DSClient_Database.Comm
{
    /// <summary>
    /// 禁止记录
    /// </summary>
    public class ForbidInfo
    {
        /// <summary>
        /// 名称
        /// </summary>
        public string StrName { get; set; }

        /// <summary>
        /// 记录日期
        /// </summary>
        public DateTime ObjTime { get; set; }
    }
}
