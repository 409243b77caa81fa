/*
 * Holds a folder entry's full path, name and selection flag for data binding. Each setter stores
 * the value and then raises the base class's change notification with the property's name. The
 * notification is raised even when the new value equals the old one.
 */
namespace WelreTro.Entity
{
    //禁止文件对象
    public class ForbidFolderObject : ForbidParent
    {
        /// <summary>
        /// 文件全路径
        /// </summary>
        private string folderPath;

        /// <summary>
        /// 文件名
        /// </summary>
        private string folderName;

        /// <summary>
        /// 选择标志
        /// </summary>
        private bool isSelected;


        /// <summary>
        /// 文件全路径
        /// </summary>
        public string FolderPath
        {
            get
            {
                return folderPath;
            }
            set
            {
                folderPath = value;
                // The literal passed is the property's own name, so renaming the property requires
                // changing this string too.
                base.OnPropertyChanged("FolderPath");
            }
        }

        /// <summary>
        /// 文件名
        /// </summary>
        public string FolderName
        {
            get
            {
                return folderName;
            }
            set
            {
                folderName = value;
                base.OnPropertyChanged("FolderName");
            }
        }

        /// <summary>
        /// 选择标志
        /// </summary>
        public bool IsSelected
        {
            get
            {
                return isSelected;
            }
            set
            {
                isSelected = value;
                // IsSelected notifies the same way as the text properties, so a bound selection
                // control and this object stay in step in both directions.
                base.OnPropertyChanged("IsSelected");
            }
        }
    }
}
