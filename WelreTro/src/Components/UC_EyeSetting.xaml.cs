/*
 * A WPF user control for editing an eye-rest schedule: a use time and a rest time in minutes, plus
 * an on/off check box. On load, SetCtrlValue copies the saved config into two dependency
 * properties, two range controls and the check box. Slider changes and check-box events then
 * update private fields. SaveCtrlValue writes those fields back into the config. Calling
 * SaveCtrlValue before SetCtrlValue has run would persist zeros and false.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace WelreTro.Components
{
    /// <summary>
    /// UC_EyeSetting.xaml 的交互逻辑
    /// </summary>
    public partial class UC_EyeSetting : UserControl
    {
        #region fields and prop
        /// <summary>
        /// XAML bindings set this property through SetValue directly, bypassing the wrapper's
        /// setter, so in that case neither iUserTime nor the label changes.
        /// </summary>
        public static readonly DependencyProperty propUserTime = DependencyProperty.Register("IUserTime",
            typeof(int), typeof(UC_EyeSetting), new UIPropertyMetadata());
        public int IUserTime
        {
            get { return (int)GetValue(propUserTime); }
            set
            {
                // SaveCtrlValue persists this private copy, not the value returned by GetValue.
                this.iUserTime = value;
                SetValue(propUserTime, value);
                // The named label can still be null if the setter runs before InitializeComponent
                // has created it.
                if (keepeyeUser != null)
                {
                    // For example, 45 is shown as "45分钟".
                    keepeyeUser.Text = String.Format("{0}分钟", iUserTime);
                }
            }
        }
        public static readonly DependencyProperty propRestTime = DependencyProperty.Register("IRestTime",
            typeof(int), typeof(UC_EyeSetting), new UIPropertyMetadata());
        public int IRestTime
        {
            get { return (int)GetValue(propRestTime); }
            set
            {
                this.iRestTime = value;
                SetValue(propRestTime, value);
                if (restTime!=null)
                {
                    restTime.Text = String.Format("{0}分钟", iRestTime);

                }
            }
        }
        private int iUserTime, iRestTime;
        private bool blnIsCtrlEnable;
        #endregion
        public UC_EyeSetting()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 保存控件的数据
        /// </summary>
        public void SaveCtrlValue()
        {
            // Only three members are overwritten, so the rest of the loaded model is written back
            // unchanged.
            ConfigSetting.Comm.KeepEyeMinute keepeyeModel = ConfigSetting.KeepEyeSettingOperate.GetKeepEyeMinuteConfig();
            keepeyeModel.IRestTime = iRestTime;
            keepeyeModel.IUseTime = iUserTime;
            keepeyeModel.BlnEnable = blnIsCtrlEnable;
            ConfigSetting.KeepEyeSettingOperate.UpdataKeepEyeMinuteConfig(keepeyeModel);
        }

        public void SetCtrlValue() 
        {
            ConfigSetting.Comm.KeepEyeMinute keepEyeModel = ConfigSetting.KeepEyeSettingOperate.GetKeepEyeMinuteConfig();
            this.IRestTime = keepEyeModel.IRestTime;
            this.IUserTime = keepEyeModel.IUseTime;
            // Setting Value raises ValueChanged, which assigns the same number to the property
            // again.
            this.resttime.Value = keepEyeModel.IRestTime;
            this.usertime.Value = keepEyeModel.IUseTime;
            blnIsCtrlEnable = keepEyeModel.BlnEnable;
            // Changing IsChecked may raise Checked or Unchecked, which store the same flag again.
            if (this.blnIsCtrlEnable)
            {
                this.keepeyeStart.IsChecked = true;
            }
            else 
            {
                this.keepeyeStart.IsChecked = false;
            }
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            SetCtrlValue();
        }

        private void keepeyeStart_Checked(object sender, RoutedEventArgs e)
        {
            this.blnIsCtrlEnable = true;
        }

        private void keepeyeStart_Unchecked(object sender, RoutedEventArgs e)
        {
            this.blnIsCtrlEnable = false;
        }
        private void usertime_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // The cast truncates, so 29.7 becomes 29.
            this.IUserTime =(int) e.NewValue;
          
        }

        private void resttime_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            this.IRestTime =(int) e.NewValue;
        }
    }
}
