using System.Windows;

namespace WelreTro.Comm
{
    /// <summary>
    /// 控件扩展方法
    /// </summary>
    public static class Extention
    {
        /// <summary>
        /// 依赖属性改变回调：经由同名CLR属性的setter把绑定值同步到控件
        /// </summary>
        /// <param name="d"></param>
        /// <param name="e"></param>
        public static void ValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The setter stores the same value again, which raises no second callback.
            d.GetType().GetProperty(e.Property.Name).SetValue(d, e.NewValue, null);
        }
    }
}
