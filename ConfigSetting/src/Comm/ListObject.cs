namespace ConfigSetting.Comm{
    /// <summary>
    /// 列表项
    /// </summary>
    public class ListObject{
        #region 参数项

        /// <summary>
        /// 列表项的名称
        /// </summary>
        private string name;
        /// <summary>
        /// 列表项的所属文件路径
        /// </summary>
        private string filePath;
        /// <summary>
        /// 列表项的是否勾选
        /// </summary>
        private bool isEnabledItem;
        #endregion


        #region 属性访问器
        /// <summary>
        /// 列表项的名称
        /// </summary>
        public string Name{
            // The setters accept any value. Name and FilePath start null, and IsEnabledItem starts
            // false.
            get { return name; }
            set { name = value; }
        }
        /// <summary>
        /// 列表项的所属文件路径
        /// </summary>
        public string FilePath{
            get { return filePath; }
            set { filePath = value; }
        }
        /// <summary>
        /// 列表项的是否勾选
        /// </summary>
        public bool IsEnabledItem{
            get { return isEnabledItem; }
            set { isEnabledItem = value; }
        }
        #endregion
    }
}
