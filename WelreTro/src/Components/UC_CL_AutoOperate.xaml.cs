/*
 * A checkbox switches automatic operation on or off, and two combo boxes give image and video
 * interval values. The constructor fills both lists and selects their first entries. The checkbox
 * handlers enable or disable the lists and record the on/off state. The interval properties read
 * and write the combo text.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace WelreTro.Components
{
    /// <summary>
    /// UC_CL_AutoOperate.xaml 的交互逻辑
    /// </summary>
    public partial class UC_CL_AutoOperate : UserControl
    {
        private int iImageAutoTime = 0;
        public int IImageAutoTime
        {
            get 
            {
                // Non-empty combo text overrides the stored field; text that is not an integer
                // makes Convert.ToInt32 throw a FormatException.
                if (cmb_Image !=null && !string.IsNullOrEmpty(cmb_Image.Text))
                {
                    iImageAutoTime = System.Convert.ToInt32(cmb_Image.Text);
                }
                return iImageAutoTime;
            }
            set
            {
                iImageAutoTime = value;
                // The combo is updated only while it already shows text; otherwise the value stays
                // in the field alone.
                if (cmb_Image != null && !string.IsNullOrEmpty(cmb_Image.Text))
                {
                    cmb_Image.Text = iImageAutoTime.ToString();
                }
            }
        }

        private int iVedioAutoTime = 0;
        public int IVedioAutoTime
        {
            get
            {
                // Same rule as the image interval: non-empty combo text overrides the field.
                if (cmb_Vedio != null && !string.IsNullOrEmpty(cmb_Vedio.Text))
                {
                    iVedioAutoTime = System.Convert.ToInt32(cmb_Vedio.Text);
                }
                return iVedioAutoTime;
            }
            set
            {
                iVedioAutoTime = value;
                if (cmb_Vedio != null && !string.IsNullOrEmpty(cmb_Vedio.Text))
                {
                    cmb_Vedio.Text = iVedioAutoTime.ToString();
                }
            }
        }

        private bool blnIsAutoEnable = false;
        public bool BlnIsAutoEnable
        {
            get { return blnIsAutoEnable; }
            set
            {
                blnIsAutoEnable = value;
                // Setting false does not uncheck the box, so the checkbox and this field can
                // differ until the user toggles it.
                if (blnIsAutoEnable && chb_Ctrl != null)
                {
                    chb_Ctrl.IsChecked = true;
                }
            }
        }

        public UC_CL_AutoOperate()
        {
            InitializeComponent();
            InitData();
        }

        #region

        private void CheckBox_Checked(object sender, RoutedEventArgs e)
        {
            cmb_Image.IsEnabled = true;
            cmb_Vedio.IsEnabled = true;
            // Setting the field rather than the property means this handler does not write
            // IsChecked again.
            blnIsAutoEnable = true;
        }

        private void CheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            cmb_Image.IsEnabled = false;
            cmb_Vedio.IsEnabled = false;
            blnIsAutoEnable = false;
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {

        }
        #endregion

        #region

        private void InitData()
        {
            string[] strImageAuto = { "1", "2", "3", "4", "5", "6", "7", "8", "9", "10" };
            string[] strVedioAuto = { "5", "10", "15", "20", "25", "30", "45", "60" };

            InitComboxItem(cmb_Image, strImageAuto);
            InitComboxItem(cmb_Vedio, strVedioAuto);
        }

        private void InitComboxItem(ComboBox objCtrl, string[] strList)
        {
            if (objCtrl != null && strList != null)
            {
                objCtrl.Items.Clear();
                foreach (string item in strList)
                {
                    objCtrl.Items.Add(item);
                }
                // Selecting the first entry gives each combo non-empty text, "1" for images and
                // "5" for video, which the interval properties read.
                objCtrl.SelectedIndex = 0;
            }
        }
        #endregion
    }
}
