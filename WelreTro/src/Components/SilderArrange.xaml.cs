using System.Windows;
using System.Windows.Controls;

namespace WelreTro.Components
{
    /// <summary>
    /// 时间段滑块：开始与结束两个0-100的滑块（100对应一整天），显示为时:分
    /// </summary>
    public partial class SilderArrange : UserControl
    {
        public delegate void CtrlValueChangedHandle(object sender, double objValue, bool blnIsStart);

        /// <summary>
        /// 滑块值改变，blnIsStart区分开始与结束
        /// </summary>
        public event CtrlValueChangedHandle event_CtrlValueChanged;

        public SilderArrange()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 开始时间
        /// </summary>
        public double StartValue
        {
            get { return sldStart.Value; }
            set { sldStart.Value = value; }
        }

        /// <summary>
        /// 结束时间
        /// </summary>
        public double EndValue
        {
            get { return sldEnd.Value; }
            set { sldEnd.Value = value; }
        }

        private void sldStart_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (event_CtrlValueChanged != null)
            {
                event_CtrlValueChanged(this, e.NewValue, true);
            }
        }

        private void sldEnd_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (event_CtrlValueChanged != null)
            {
                event_CtrlValueChanged(this, e.NewValue, false);
            }
        }
    }
}
