namespace ConfigSetting.Comm{
    /// <summary>
    /// 第三方账户类型，以枚举名称保存在配置文件的type属性中
    /// </summary>
    public enum LinkedType{
        MobileNum
    }

    /// <summary>
    /// 监控进程类型
    /// </summary>
    public enum ProcessType{
    }

    /// <summary>
    /// 锁定操作类型
    /// </summary>
    public enum LockOperateType{
    }

    /// <summary>
    /// 任务类型
    /// </summary>
    public enum TaskType{
    }
}
