namespace ConfigSetting.Comm{
    /// <summary>
    /// 自动屏幕截图设置类
    /// </summary>
    public class AutoScreenSetting{
        #region attribute
        /// <summary>
        /// 屏幕截图配置信息类
        /// </summary>
        public AutoScreentObject ObjCapture{
            // All five parts start as new objects, so the load and save methods assign into them
            // directly. Assigning null to any part makes those methods throw.
            get { return objCapture; }
            set { objCapture = value; }
        }

        /// <summary>
        /// 视频截图配置信息类
        /// </summary>
        public AutoScreentObject ObjVedio{
            get { return objVedio; }
            set { objVedio = value; }
        }

        /// <summary>
        /// 清理模式类
        /// </summary>
        public ClearSetting ObjClearSetting{
            get { return objClearSetting; }
            set { objClearSetting = value; }
        }

        /// <summary>
        /// 自动清理类
        /// </summary>
        public AutoSetting ObjAutoSetting{
            get { return objAutoSetting; }
            set { objAutoSetting = value; }
        }

        /// <summary>
        /// 基础设置类
        /// </summary>
        public BaseSetting ObjBaseSetting{
            get { return objBaseSetting; }
            set { objBaseSetting = value; }
        }
        #endregion


        #region 参数项
        /// <summary>
        /// 屏幕截图配置信息类
        /// </summary>
        AutoScreentObject objCapture = new AutoScreentObject();

        /// <summary>
        /// 视频截图配置信息类
        /// </summary>
        AutoScreentObject objVedio = new AutoScreentObject();

        /// <summary>
        /// 清理模式类
        /// </summary>
        ClearSetting objClearSetting = new ClearSetting();

        /// <summary>
        /// 自动清理类
        /// </summary>
        AutoSetting objAutoSetting = new AutoSetting();

        /// <summary>
        /// 基础设置类
        /// </summary>
        BaseSetting objBaseSetting = new BaseSetting();
        #endregion
    }

    /// <summary>
    /// 基础设置类
    /// </summary>
    public class BaseSetting{
        #region attribute

        /// <summary>
        /// 是否在线清理
        /// </summary>
        public bool BlnIsUpdata{
            // Maps to the Enable attribute of the Updata node, stored as "1" or "0".
            get { return blnIsUpdata; }
            set { blnIsUpdata = value; }
        }
        #endregion

        #region 参数项

        /// <summary>
        /// 是否在线清理
        /// </summary>
        private bool blnIsUpdata;

        #endregion
    }

    /// <summary>
    /// 自动清理类
    /// </summary>
    public class AutoSetting{
        #region attribute

        /// <summary>
        /// 是否启用自动清理
        /// </summary>
        public bool BlnIsEnable{
            // Maps to the Enable attribute of the Auto node.
            get { return blnIsEnable; }
            set { blnIsEnable = value; }
        }

        /// <summary>
        /// 文件保留图片
        /// </summary>
        public int IImageParam{
            // Read from the param attribute of the Auto child with type "captur".
            get { return iImageParam; }
            set { iImageParam = value; }
        }
        
        /// <summary>
        /// 文件保留视频
        /// </summary>
        public int IVedioParam{
            // Read from the param attribute of any other Auto child.
            get { return iVedioParam; }
            set { iVedioParam = value; }
        }
        #endregion

        #region 参数项
        /// <summary>
        /// 是否启用自动清理
        /// </summary>
        private bool blnIsEnable;

        /// <summary>
        /// 文件保留图片
        /// </summary>
        private int iImageParam;
        
        /// <summary>
        /// 文件保留视频
        /// </summary>
        private int iVedioParam;
        #endregion
    }

    /// <summary>
    /// 清理设置类
    /// </summary>
    public class ClearSetting{
        #region attribute

        /// <summary>
        /// 最大清理图片数量
        /// </summary>
        public int IImageParam{
            // Read from the param attribute of the Clear child with type "captur".
            get { return iImageParam; }
            set { iImageParam = value; }
        }

        /// <summary>
        /// 最大清理视频
        /// </summary>
        public int IVedioPatam{
            // Read from the param attribute of the other Clear children.
            get { return iVedioPatam; }
            set { iVedioPatam = value; }
        }

        /// <summary>
        /// 清理类型
        /// </summary>
        public int IClearType{
            // Stored in the Type attribute of the Clear node. It stays 1 when the file has no
            // Clear node.
            get { return iClearType; }
            set { iClearType = value; }
        }
        #endregion

        #region 参数项
        /// <summary>
        /// 最大清理图片数量
        /// </summary>
        private int iImageParam;

        /// <summary>
        /// 最大清理视频
        /// </summary>
        private int iVedioPatam;

        /// <summary>
        /// 清理类型
        /// </summary>
        private int iClearType = 1;
        #endregion
    }

    /// <summary>
    /// 自动截图配置属性类
    /// </summary>
    public class AutoScreentObject{
        #region attribute
        /// <summary>
        /// 是否启用
        /// </summary>
        public bool BlnEnable{
            // Read from the enable attribute of an item. Any value other than "0" reads as true.
            get { return blnEnable; }
            set { blnEnable = value; }
        }
        
        /// <summary>
        /// 文件最大数量
        /// </summary>
        public int IClearTime{
            // Stored in the item's clear attribute as integer text.
            get { return iClearTime; }
            set { iClearTime = value; }
        }
        
        /// <summary>
        /// 自动截图时间
        /// </summary>
        public int IAutoTime{
            // Stored in the item's autotime attribute as integer text.
            get { return iAutoTime; }
            set { iAutoTime = value; }
        }
        #endregion
        #region 参数项

        /// <summary>
        /// 是否启用
        /// </summary>
        private bool blnEnable;

        /// <summary>
        /// 文件最大数量
        /// </summary>
        private int iClearTime;
        
        /// <summary>
        /// 自动截图时间
        /// </summary>
        private int iAutoTime;
        #endregion
    }
}
