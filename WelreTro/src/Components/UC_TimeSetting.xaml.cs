/*
 * Edits a weekly time window with eight range sliders: one overall slider and one per weekday,
 * each raising start and end values through event_CtrlValueChanged. Each handler truncates the
 * slider value to int and stores it in its objDataValue field, and moving the overall slider also
 * pushes its value onto all seven day sliders. On Loaded the saved configuration is read back into
 * the sliders. The startDateTime check box decides persistence: unchecking writes all eight
 * entries as disabled at once, while SaveCtrlValue writes them as enabled only while the box is
 * checked. Entries are keyed -1 for the overall slider, 1 to 6 for Monday to Saturday and 0 for
 * Sunday.
 */
namespace WelreTro.Components
{
    using ConfigSetting;
    using ConfigSetting.Comm;
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Ink;
    using System.Windows.Markup;
    using System.Windows.Media.Animation;
    using WelreTro;
    using WelreTro.Comm;

    public partial class UC_TimeSetting : UserControl
    {
        /// <summary>
        /// Set by checking startDateTime or by SetCtrlValue finding an enabled entry, and cleared
        /// by unchecking; SaveCtrlValue writes nothing while it is false.
        /// </summary>
        private bool blnCtrlEnable;

        /// <summary>
        /// Start and end of the overall slider SLA_Total, saved under key -1; both stay 0 until the
        /// slider raises its first change, and an end of 0 is saved as 0 and later shown as 100.
        /// </summary>
        private objDataValue iTime_All = new objDataValue();

        /// <summary>
        /// Friday's range from SLA_five, saved under key 5.
        /// </summary>
        private objDataValue iTime_Friday = new objDataValue();

        /// <summary>
        /// Monday's range from SLA_One, saved under key 1.
        /// </summary>
        private objDataValue iTime_Monday = new objDataValue();

        /// <summary>
        /// Saturday's range from SLA_six, saved under key 6.
        /// </summary>
        private objDataValue iTime_Saturday = new objDataValue();

        /// <summary>
        /// Sunday's range from SLA_Seven, saved under key 0 rather than 7.
        /// </summary>
        private objDataValue iTime_Sunday = new objDataValue();

        /// <summary>
        /// Thursday's range from SLA_four, saved under key 4.
        /// </summary>
        private objDataValue iTime_Thursday = new objDataValue();

        /// <summary>
        /// Tuesday's range from SLA_two, saved under key 2.
        /// </summary>
        private objDataValue iTime_Tuesday = new objDataValue();

        /// <summary>
        /// Wednesday's range from SLA_three, saved under key 3.
        /// </summary>
        private objDataValue iTime_Wednesday = new objDataValue();

        /// <summary>
        /// InitializeComponent must run first, since it creates the SLA_ sliders that InitData
        /// subscribes to.
        /// </summary>
        public UC_TimeSetting()
        {
            this.InitializeComponent();
            this.InitData();
        }

        /// <summary>
        /// Saved values are restored only once the control has loaded, which is after the
        /// constructor has hooked the slider events.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            this.SetCtrlValue();
        }

        /// <summary>
        /// Routes each slider's change event to a handler that updates exactly one objDataValue;
        /// only the SLA_Total handler also touches other sliders.
        /// </summary>
        private void InitData()
        {
            this.SLA_Total.event_CtrlValueChanged += new SilderArrange.CtrlValueChangedHandle(this.SLA_Total_event_CtrlValueChanged);
            this.SLA_One.event_CtrlValueChanged += new SilderArrange.CtrlValueChangedHandle(this.SLA_One_event_CtrlValueChanged);
            this.SLA_two.event_CtrlValueChanged += new SilderArrange.CtrlValueChangedHandle(this.SLA_two_event_CtrlValueChanged);
            this.SLA_three.event_CtrlValueChanged += new SilderArrange.CtrlValueChangedHandle(this.SLA_three_event_CtrlValueChanged);
            this.SLA_four.event_CtrlValueChanged += new SilderArrange.CtrlValueChangedHandle(this.SLA_four_event_CtrlValueChanged);
            this.SLA_five.event_CtrlValueChanged += new SilderArrange.CtrlValueChangedHandle(this.SLA_five_event_CtrlValueChanged);
            this.SLA_six.event_CtrlValueChanged += new SilderArrange.CtrlValueChangedHandle(this.SLA_six_event_CtrlValueChanged);
            this.SLA_Seven.event_CtrlValueChanged += new SilderArrange.CtrlValueChangedHandle(this.SLA_Seven_event_CtrlValueChanged);
        }

        /// <summary>
        /// Every day handler follows this pattern: blnIsStart picks whether the value is the start
        /// or the end of the range, and the cast truncates, so 37.9 is stored as 37.
        /// </summary>
        private void SLA_Seven_event_CtrlValueChanged(object sender, double objValue, bool blnIsStart)
        {
            if (blnIsStart)
            {
                this.iTime_Sunday.iStartTime = (int)objValue;
            }
            else
            {
                this.iTime_Sunday.iEndTime = (int)objValue;
            }
        }

        /// <summary>
        /// Saturday's handler, with the same start and end split as Sunday's.
        /// </summary>
        private void SLA_six_event_CtrlValueChanged(object sender, double objValue, bool blnIsStart)
        {
            if (blnIsStart)
            {
                this.iTime_Saturday.iStartTime = (int)objValue;
            }
            else
            {
                this.iTime_Saturday.iEndTime = (int)objValue;
            }
        }

        private void SLA_five_event_CtrlValueChanged(object sender, double objValue, bool blnIsStart)
        {
            if (blnIsStart)
            {
                this.iTime_Friday.iStartTime = (int)objValue;
            }
            else
            {
                this.iTime_Friday.iEndTime = (int)objValue;
            }
        }

        private void SLA_four_event_CtrlValueChanged(object sender, double objValue, bool blnIsStart)
        {
            if (blnIsStart)
            {
                this.iTime_Thursday.iStartTime = (int)objValue;
            }
            else
            {
                this.iTime_Thursday.iEndTime = (int)objValue;
            }
        }

        private void SLA_three_event_CtrlValueChanged(object sender, double objValue, bool blnIsStart)
        {
            if (blnIsStart)
            {
                this.iTime_Wednesday.iStartTime = (int)objValue;
            }
            else
            {
                this.iTime_Wednesday.iEndTime = (int)objValue;
            }
        }

        private void SLA_two_event_CtrlValueChanged(object sender, double objValue, bool blnIsStart)
        {
            if (blnIsStart)
            {
                this.iTime_Tuesday.iStartTime = (int)objValue;
            }
            else
            {
                this.iTime_Tuesday.iEndTime = (int)objValue;
            }
        }

        private void SLA_One_event_CtrlValueChanged(object sender, double objValue, bool blnIsStart)
        {
            if (blnIsStart)
            {
                this.iTime_Monday.iStartTime = (int)objValue;
            }
            else
            {
                this.iTime_Monday.iEndTime = (int)objValue;
            }
        }

        /// <summary>
        /// Stores the overall range, then copies the same truncated value onto every day slider
        /// through UpdataCtrlValue, so moving the total slider sets all seven days to it.
        /// </summary>
        private void SLA_Total_event_CtrlValueChanged(object sender, double objValue, bool blnIsStart)
        {
            if (blnIsStart)
            {
                this.iTime_All.iStartTime = (int)objValue;
                this.UpdataCtrlValue(true, objValue);
            }
            else
            {
                this.iTime_All.iEndTime = (int)objValue;
                this.UpdataCtrlValue(false, objValue);
            }
        }

        /// <summary>
        /// Only raises the flag; nothing is written until SaveCtrlValue is called.
        /// </summary>
        private void startDateTime_Checked(object sender, RoutedEventArgs e)
        {
            this.blnCtrlEnable = true;
        }

        /// <summary>
        /// Unchecking persists at once, unlike checking: all eight entries are written with
        /// BlnEnable false but keep their current start and end values, so the stored window
        /// survives being disabled.
        /// </summary>
        private void startDateTime_Unchecked(object sender, RoutedEventArgs e)
        {
            this.blnCtrlEnable = false;
            // Start times are stored as the raw slider value, while end times are scaled from the
            // 0 to 100 slider range to minutes in a day with integer division: an end of 50 gives
            // 50*1440/100 = 720, and an end of 33 gives 47520/100 = 475.
            ConfigSetting.UserTimeOperate.UpdataUserTimeConfig(new Dictionary<int, UserTimeObject> { 
                { 
                    -1, new UserTimeObject { 
                        Index = -1, 
                        BlnEnable = false, 
                        IStartTime = this.iTime_All.iStartTime, 
                        IEndTime = (this.iTime_All.iEndTime * 1440) / 100
                    }
                }, 
                { 
                    1, new UserTimeObject { 
                        Index = 1, 
                        BlnEnable = false, 
                        IStartTime = this.iTime_Monday.iStartTime, 
                        IEndTime = (this.iTime_Monday.iEndTime * 1440) / 100
                    }
                }, 
                { 
                    2, new UserTimeObject { 
                        Index = 2, 
                        BlnEnable = false, 
                        IStartTime = this.iTime_Tuesday.iStartTime, 
                        IEndTime = (this.iTime_Tuesday.iEndTime * 1440) / 100
                    }
                }, 
                { 
                    3, new UserTimeObject { 
                        Index = 3, 
                        BlnEnable = false, 
                        IStartTime = this.iTime_Wednesday.iStartTime, 
                        IEndTime = (this.iTime_Wednesday.iEndTime * 1440) / 100
                    }
                }, 
                { 
                    4, new UserTimeObject { 
                        Index = 4, 
                        BlnEnable = false, 
                        IStartTime = this.iTime_Thursday.iStartTime, 
                        IEndTime = (this.iTime_Thursday.iEndTime * 1440) / 100
                    }
                }, 
                { 
                5, new UserTimeObject { 
                    Index = 5, 
                    BlnEnable = false, 
                    IStartTime = this.iTime_Friday.iStartTime, 
                    IEndTime = (this.iTime_Friday.iEndTime * 1440) / 100
                } 
            }, 
                { 
                    6, new UserTimeObject { 
                        Index = 6, 
                        BlnEnable = false, 
                        IStartTime = this.iTime_Saturday.iStartTime, 
                        IEndTime = (this.iTime_Saturday.iEndTime * 1440) / 100
                    }
                }, 
                { 
                    0, new UserTimeObject { 
                        Index = 0, 
                        BlnEnable = false, 
                        IStartTime = this.iTime_Sunday.iStartTime, 
                        IEndTime = (this.iTime_Sunday.iEndTime * 1440) / 100
                    }
                }
            });
        }

        /// <summary>
        /// Sets StartValue or EndValue on all seven day sliders to the same value; SLA_Total itself
        /// is not changed here.
        /// </summary>
        private void UpdataCtrlValue(bool blnIsStart, double objValue)
        {
            if (blnIsStart)
            {
                this.SLA_One.StartValue = (int)objValue;
                this.SLA_two.StartValue = (int)objValue;
                this.SLA_three.StartValue = (int)objValue;
                this.SLA_four.StartValue = (int)objValue;
                this.SLA_five.StartValue = (int)objValue;
                this.SLA_six.StartValue = (int)objValue;
                this.SLA_Seven.StartValue = (int)objValue;
            }
            else
            {
                this.SLA_One.EndValue = (int)objValue;
                this.SLA_two.EndValue = (int)objValue;
                this.SLA_three.EndValue = (int)objValue;
                this.SLA_four.EndValue = (int)objValue;
                this.SLA_five.EndValue = (int)objValue;
                this.SLA_six.EndValue = (int)objValue;
                this.SLA_Seven.EndValue = (int)objValue;
            }
        }

        /// <summary>
        /// Writes the same eight entries as the uncheck handler but with BlnEnable true, and does
        /// nothing at all while blnCtrlEnable is false.
        /// </summary>
        public void SaveCtrlValue()
        {
            if (this.blnCtrlEnable)
            {
                // Every entry carries the same BlnEnable, so SetCtrlValue can treat any one
                // enabled entry as the whole schedule being on.
                ConfigSetting.UserTimeOperate.UpdataUserTimeConfig(new Dictionary<int, UserTimeObject> { 
                { 
                    -1, new UserTimeObject { 
                        Index = -1, 
                        BlnEnable = true, 
                        IStartTime = this.iTime_All.iStartTime, 
                        IEndTime = (this.iTime_All.iEndTime * 1440) / 100
                    }
                }, 
                { 
                    1, new UserTimeObject { 
                        Index = 1, 
                        BlnEnable = true, 
                        IStartTime = this.iTime_Monday.iStartTime, 
                        IEndTime = (this.iTime_Monday.iEndTime * 1440) / 100
                    }
                }, 
                { 
                    2, new UserTimeObject { 
                        Index = 2, 
                        BlnEnable = true, 
                        IStartTime = this.iTime_Tuesday.iStartTime, 
                        IEndTime = (this.iTime_Tuesday.iEndTime * 1440) / 100
                    }
                }, 
                { 
                    3, new UserTimeObject { 
                        Index = 3, 
                        BlnEnable = true, 
                        IStartTime = this.iTime_Wednesday.iStartTime, 
                        IEndTime = (this.iTime_Wednesday.iEndTime * 1440) / 100
                    }
                }, 
                { 
                    4, new UserTimeObject { 
                        Index = 4, 
                        BlnEnable = true, 
                        IStartTime = this.iTime_Thursday.iStartTime, 
                        IEndTime = (this.iTime_Thursday.iEndTime * 1440) / 100
                    }
                }, 
                { 
                5, new UserTimeObject { 
                    Index = 5, 
                    BlnEnable = true, 
                    IStartTime = this.iTime_Friday.iStartTime, 
                    IEndTime = (this.iTime_Friday.iEndTime * 1440) / 100
                } 
            }, 
                { 
                    6, new UserTimeObject { 
                        Index = 6, 
                        BlnEnable = true, 
                        IStartTime = this.iTime_Saturday.iStartTime, 
                        IEndTime = (this.iTime_Saturday.iEndTime * 1440) / 100
                    }
                }, 
                { 
                    0, new UserTimeObject { 
                        Index = 0, 
                        BlnEnable = true, 
                        IStartTime = this.iTime_Sunday.iStartTime, 
                        IEndTime = (this.iTime_Sunday.iEndTime * 1440) / 100
                    }
                }
            });
            }
        }

        /// <summary>
        /// Reads the stored entries back into the sliders and checks startDateTime if any entry is
        /// enabled; it never unchecks the box or clears blnCtrlEnable, so a disabled configuration
        /// leaves both as they were.
        /// </summary>
        public void SetCtrlValue()
        {
            bool blnEnable = false;
            Dictionary<int, UserTimeObject> objUserTime = ConfigSetting.UserTimeOperate.GetUserTimeConfigInfo();
            foreach (int iIndex in objUserTime.Keys)
            {
                // blnEnable makes this block run only for the first enabled entry met; later
                // enabled entries change nothing more.
                if (!blnEnable && objUserTime[iIndex].BlnEnable)
                {
                    blnEnable = objUserTime[iIndex].BlnEnable;
                    this.blnCtrlEnable = true;
                    startDateTime.IsChecked = true;
                }
                // Keys outside -1 to 6 match no case and are ignored; a key missing from the
                // dictionary leaves its slider unchanged.
                switch (iIndex)
                {
                    case -1:
                        this.SLA_Total.StartValue = objUserTime[iIndex].IStartTime;
                        // Reverses the end scaling, rounding to nearest: adding 720, half of 1440,
                        // before dividing turns a stored 475 into (47500+720)/1440 = 33, the
                        // slider value that was saved. A stored end of 0 is shown as 100, the full
                        // range.
                        this.SLA_Total.EndValue = (objUserTime[iIndex].IEndTime == 0) ? 100 : ((objUserTime[iIndex].IEndTime * 100 + 720) / 1440);
                        break;

                    case 1:
                        this.SLA_One.StartValue = objUserTime[iIndex].IStartTime;
                        this.SLA_One.EndValue = (objUserTime[iIndex].IEndTime == 0) ? 100 : ((objUserTime[iIndex].IEndTime * 100 + 720) / 1440);
                        break;

                    case 2:
                        this.SLA_two.StartValue = objUserTime[iIndex].IStartTime;
                        this.SLA_two.EndValue = (objUserTime[iIndex].IEndTime == 0) ? 100 : ((objUserTime[iIndex].IEndTime * 100 + 720) / 1440);
                        break;

                    case 3:
                        this.SLA_three.StartValue = objUserTime[iIndex].IStartTime;
                        this.SLA_three.EndValue = (objUserTime[iIndex].IEndTime == 0) ? 100 : ((objUserTime[iIndex].IEndTime * 100 + 720) / 1440);
                        break;

                    case 4:
                        this.SLA_four.StartValue = objUserTime[iIndex].IStartTime;
                        this.SLA_four.EndValue = (objUserTime[iIndex].IEndTime == 0) ? 100 : ((objUserTime[iIndex].IEndTime * 100 + 720) / 1440);
                        break;

                    case 5:
                        this.SLA_five.StartValue = objUserTime[iIndex].IStartTime;
                        this.SLA_five.EndValue = (objUserTime[iIndex].IEndTime == 0) ? 100 : ((objUserTime[iIndex].IEndTime * 100 + 720) / 1440);
                        break;

                    case 6:
                        this.SLA_six.StartValue = objUserTime[iIndex].IStartTime;
                        this.SLA_six.EndValue = (objUserTime[iIndex].IEndTime == 0) ? 100 : ((objUserTime[iIndex].IEndTime * 100 + 720) / 1440);
                        break;

                    case 0:
                        this.SLA_Seven.StartValue = objUserTime[iIndex].IStartTime;
                        this.SLA_Seven.EndValue = (objUserTime[iIndex].IEndTime == 0) ? 100 : ((objUserTime[iIndex].IEndTime * 100 + 720) / 1440);
                        break;
                }
            }
        }

        /// <summary>
        /// Mutable pair of slider positions for one range; the handlers overwrite its fields in
        /// place.
        /// </summary>
        public class objDataValue
        {
            public int iEndTime;
            public int iStartTime;
        }
    }
}
