/*
 * Backs the account setup view by validating a parent password, a child password and a phone
 * number through IDataErrorInfo, requesting an SMS check code and then saving. WPF queries each
 * column through the indexer, and every query ends by recomputing ConfirmIsEanbled from all
 * fields. GetValidateCommand connects to the server if needed, sends the code request and starts a
 * countdown on the view's getvaliNum button. ConfirmCmd checks the entered code against
 * ConstObject.PhoneNumValData and calls StaticFunction.ActionClient. The NotifyServerOrderAction
 * handler does the saving: it writes both passwords and the linked phone number, then replaces
 * this window with NewWindowUI.
 */
using System;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using DS_Connect;
using WelreTro.Comm;
using WelreTro.Entity;
using WelreTro.Interactivity;
using WelreTro.Views;

namespace WelreTro.ViewModel
{
    /// <summary>
    /// 账户实体VM
    /// </summary>
    public class AccountVM : BaseVM, IDataErrorInfo
    {
        /// <summary>
        /// Holds the host view passed to the constructor; disTimer_Tick casts it to AccountSet to
        /// update the getvaliNum button directly, so the countdown expects that view type.
        /// </summary>
        public object objCtrl { get; set; }
        /// <summary>
        /// The base class's HostView as a Window, or null if the host is not a Window; it is used
        /// only when hiding this view after a successful save.
        /// </summary>
        private Window main
        {
            get { return HostView as Window; }
        }

        /// <summary>
        /// Starts true and is switched by the validation indexer and GetConfirmIsEnabled; the
        /// view's confirm button is expected to bind to it.
        /// </summary>
        private bool confirmIsEanbled = true;
        public bool ConfirmIsEanbled
        {
            get { return confirmIsEanbled; }
            set
            {
                confirmIsEanbled = value;
                OnPropertyChanged("ConfirmIsEanbled");
            }
        }

        /// <summary>
        /// Shown only while the child password equals the parent password, as set in the ChildPw
        /// branch of the indexer.
        /// </summary>
        private Visibility childCompareVis = Visibility.Collapsed;
        public Visibility ChildCompareVis
        {
            get { return childCompareVis; }
            set
            {
                childCompareVis = value;
                OnPropertyChanged("ChildCompareVis");
            }
        }

        private string familyPw;
        public string FamilyPw
        {
            get { return familyPw; }
            set
            {
                familyPw = value;
                OnPropertyChanged("FamilyPw");
            }
        }

        private string familyConfirmPw;
        public string FamilyConfirmPw
        {
            get { return familyConfirmPw; }
            set
            {
                familyConfirmPw = value;
                OnPropertyChanged("FamilyConfirmPw");
            }
        }

        /// <summary>
        /// The child fields start with the same non-empty value, so a user who never touches them
        /// still passes the child match checks.
        /// </summary>
        private string childPw = "zenrelin123";
        public string ChildPw
        {
            get { return childPw; }
            set
            {
                childPw = value;
                OnPropertyChanged("ChildPw");
            }
        }

        private string childConfirmPw = "zenrelin123";
        public string ChildConfirmPw
        {
            get { return childConfirmPw; }
            set
            {
                childConfirmPw = value;
                OnPropertyChanged("ChildConfirmPw");
            }
        }

        private string phoneNum;
        public string PhoneNum
        {
            get { return phoneNum; }
            set
            {
                phoneNum = value;
                OnPropertyChanged("PhoneNum");
            }
        }

        private string phoneNumValidate;
        public string PhoneNumValidate
        {
            get { return phoneNumValidate; }
            set
            {
                phoneNumValidate = value;
                OnPropertyChanged("PhoneNumValidate");
            }
        }

        private bool isEnabledConfirm = false;
        public bool IsEnabledConfirm
        {
            get { return isEnabledConfirm; }
            set
            {
                isEnabledConfirm = value;
                OnPropertyChanged("IsEnabledConfirm");
            }
        }
        public ICommand ConfirmCmd { get; set; }
        public ICommand GetValidateCommand { get; set; }

        /// <summary>
        /// The constructor keeps a direct reference to the view for the countdown, wires both
        /// commands, and subscribes to two static StaticFunction events that can fire at any time
        /// after construction.
        /// </summary>
        public AccountVM(object hostView)
            : base(hostView)
        {
            objCtrl = hostView;
            ConfirmCmd = new Command(saveAccountData);
            GetValidateCommand = new Command(GetPhoneNumValData);
            StaticFunction.event_NotifyMobileRegsterCode += new StaticFunction.NotifyMobileRegsterCode(StaticFunction_event_NotifyMobileRegsterCode);
            StaticFunction.event_NotifyServerOrderAction += new StaticFunction.NotifyServerOrderAction(StaticFunction_event_NotifyServerOrderAction);
        }

        /// <summary>
        /// Reacts only to the already-registered message; any other code text is ignored here. The
        /// message box is shown through the base class's Invoke, since it is UI work.
        /// </summary>
        void StaticFunction_event_NotifyMobileRegsterCode(string strCode)
        {
            StaticFunction.WriteRunLog("收到手机验证码");
            if (strCode == "手机号已注册")
            {
                Invoke(new Action(()=>
                    {
                        MessageBox.Show("手机号已注册！！");
                    }));
            }
        }
        /// <summary>
        /// 保存输入数据
        /// </summary>
        private void saveAccountData()
        {
            try
            {
                StaticFunction.WriteRunLog("执行saveAccountData函数");
                // The stored value holds the already-registered text in that case, so this check
                // comes first and that text is never accepted as a valid code. Resetting
                // countSecond to 0 makes the next timer tick stop the countdown and re-enable the
                // request button.
                if (ConstObject.PhoneNumValData.Equals("手机号已注册"))
                {
                    MessageBox.Show("手机号已注册！！");
                    countSecond = 0;
                    return;
                }
                // The code typed by the user must match the stored value exactly; an empty entry
                // is always rejected, even when the stored value is also empty.
                if (string.IsNullOrEmpty(PhoneNumValidate) || !PhoneNumValidate.Equals(ConstObject.PhoneNumValData))
                {
                    MessageBox.Show("短信验证码不正确！！");
                    countSecond = 0;
                    return;
                }
                if (ConstObject.objConnect != null && ConstObject.objConnect.client.Connected)
                {
                    // Removing the handler before adding it keeps this instance subscribed exactly
                    // once, because the constructor already added it and repeated clicks would
                    // otherwise stack duplicate calls to the save handler.
                    StaticFunction.event_NotifyServerOrderAction -= new StaticFunction.NotifyServerOrderAction(StaticFunction_event_NotifyServerOrderAction);
                    StaticFunction.event_NotifyServerOrderAction += new StaticFunction.NotifyServerOrderAction(StaticFunction_event_NotifyServerOrderAction);
                    // Only the phone number is sent here; the passwords are written later in
                    // StaticFunction_event_NotifyServerOrderAction.
                    StaticFunction.ActionClient(PhoneNum);
                }
                else
                {
                    ConstObject.objConnect.client.Client.Shutdown(System.Net.Sockets.SocketShutdown.Both);
                    ConstObject.objConnect.client.Client.Close();
                    ConstObject.objConnect.client = null;
                    // After the old socket is torn down, the client reconnects, and ActionClient
                    // runs only if the reconnect succeeds; a failed reconnect ends the save
                    // without a message to the user.
                    bool isCon = StaticFunction.ConnectToServer();
                    StaticFunction.event_NotifyServerOrderAction -= new StaticFunction.NotifyServerOrderAction(StaticFunction_event_NotifyServerOrderAction);
                    StaticFunction.event_NotifyServerOrderAction += new StaticFunction.NotifyServerOrderAction(StaticFunction_event_NotifyServerOrderAction);
                    if (isCon)
                    {
                        StaticFunction.ActionClient(PhoneNum);
                    }
                }
            }
            catch (Exception ex)
            {
                StaticFunction.WriteRunLog("账号设置【异常】:" + ex.Message);
            }
        }

        /// <summary>
        /// Ensures NewWindowUI is opened at most once per instance, even if the server action event
        /// fires again.
        /// </summary>
        private bool blnIsShow = false;
        /// <summary>
        /// Runs the real save once the server action arrives. It marks the server as having
        /// returned, writes the parent password as type "0" and the child password as type "1",
        /// then stores the phone number as the linked mobile number.
        /// </summary>
        void StaticFunction_event_NotifyServerOrderAction()
        {
            try
            {
                ConstObject.blnIsServerReturn = true;
                Account act1 = new Account() { StrType = "0", StrName = FamilyPw };
                StaticFunction.UpdataAccountInfo(act1);

                Account act2 = new Account() { StrType = "1", StrName = ChildPw };
                StaticFunction.UpdataAccountInfo(act2);
                StaticFunction.WriteRunLog("副账户数据已更新");

                System.Collections.Generic.List<ConfigSetting.Comm.AccountLinked> lstSetData = new System.Collections.Generic.List<ConfigSetting.Comm.AccountLinked>();
                ConfigSetting.Comm.AccountLinked src = new ConfigSetting.Comm.AccountLinked() { objType = ConfigSetting.Comm.LinkedType.MobileNum,strNumber= PhoneNum};
                lstSetData.Add(src);
                // Sets the config library's start path to the executable's folder with a trailing
                // backslash, for example "C:\App\" for "C:\App\WelreTro.exe", before the
                // linked-number config is written.
                ConfigSetting.ConstObject.strApplicationStartPath = System.IO.Path.GetDirectoryName(System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName) + "\\";
                StaticFunction.WriteRunLog(string.Format("手机号{0}", lstSetData[0].strNumber));
                ConfigSetting.AccountLinkedOperate.UpdataLinkedNumberConfig(lstSetData);

                // The account window is hidden and removed from the taskbar rather than closed,
                // and the new home window is shown. This runs through Invoke because it touches
                // window objects.
                if (!blnIsShow)
                {
                    Invoke(new Action(()=>
                        {
                            main.Visibility = Visibility.Hidden;
                            main.ShowInTaskbar = false;
                            NewWindowUI home = new NewWindowUI();
                            home.Show();
                        }));

                }
                blnIsShow = true;
            }
            catch (Exception ex)
            {
                StaticFunction.WriteRunLog("账号保存【异常】:" + ex.Message);
            }
        }

        private int countSecond { get; set; }
        private DispatcherTimer disTimer { get; set; }
        /// <summary>
        /// Works through three paths. When connected with a non-empty phone number, it starts a
        /// 90-second countdown and sends the request. When the client exists but is disconnected,
        /// or does not exist yet, it reconnects and calls itself again only on success. A failed
        /// connect ends the request silently.
        /// </summary>
        private void GetPhoneNumValData()
        {
            if (ConstObject.objConnect != null)
            {
                if (ConstObject.objConnect.client.Connected)
                {
                    if (!string.IsNullOrEmpty(PhoneNum))
                    {
                        // With countSecond at 90, the ticks show 90 down to 1, and the 91st tick
                        // sees 0 and re-enables the button, giving about 91 seconds.
                        countSecond = 90;
                        // A timer from an earlier request is stopped, so only one counts down.
                        if (disTimer != null)
                        {
                            disTimer.Stop();
                        }
                        disTimer = new DispatcherTimer();
                        disTimer.Interval = new TimeSpan(0, 0, 0, 1);
                        disTimer.Tick += new EventHandler(disTimer_Tick);
                        disTimer.Start();
                        string strMac = StaticFunction.GetAdapterInfo_NetCartMac();
                        // If no MAC address is found, the countdown still runs but no code request
                        // is sent.
                        if (!string.IsNullOrEmpty(strMac))
                        {
                            ConstObject.objConnect.Protocol_PCRequestPhoneCheckCode(PhoneNum, strMac);
                            StaticFunction.WriteRunLog("已向服务器申请手机验证码");
                        }
                    }
                    else
                    {
                        MessageBox.Show("请输入手机号！");
                    }
                }
                else
                {
                    bool isCon = StaticFunction.ConnectToServer();
                    StaticFunction.WriteRunLog("AccountVM_和服务器交互:重新连接");
                    if (isCon)
                    {
                        GetPhoneNumValData();
                    }
                }
            }
            else
            {
                ConstObject.objConnect = new ConnectClient();
                bool isCon1 = StaticFunction.ConnectToServer();
                if (isCon1)
                {
                    GetPhoneNumValData();
                }
            }
        }

        /// <summary>
        /// Each one-second tick either ends the countdown, restoring the button's text and enabling
        /// it, or disables the button and shows the remaining seconds. When CheckAccess fails, the
        /// label update goes through the button's own dispatcher.
        /// </summary>
        void disTimer_Tick(object sender, EventArgs e)
        {
            if (countSecond <= 0)
            {
                (objCtrl as AccountSet).getvaliNum.IsEnabled = true;
                (objCtrl as AccountSet).getvaliNum.Content = "免费获取验证码";
                disTimer.Stop();
                return;
            }
            (objCtrl as AccountSet).getvaliNum.IsEnabled = false;
            if ((objCtrl as AccountSet).getvaliNum.Dispatcher.CheckAccess())
            {
                (objCtrl as AccountSet).getvaliNum.Content = string.Format("验证码已发出（{0}）", countSecond);
            }
            else
            {
                (objCtrl as AccountSet).getvaliNum.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(() =>
                {
                    (objCtrl as AccountSet).getvaliNum.Content = string.Format("验证码已发出（{0}）", countSecond);
                }));
            }

            // Decremented after display, so the label shows the value before the decrement.
            countSecond--;
        }
        #region 验证
        /// <summary>
        /// 验证
        /// </summary>
        public string Error { get { return ""; } }
        /// <summary>
        /// WPF calls this for each bound property and shows any non-empty string as that field's
        /// error. Every failing branch also clears ConfirmIsEanbled. Empty fields and unknown
        /// columns fall through to the recompute at the end.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                if (columnName.Equals("FamilyPw"))
                {
                    if (!string.IsNullOrEmpty(FamilyPw))
                    {
                        // Accepts 6 to 20 ASCII letters or digits, so "abc12" (5 chars) or "abc
                        // 123" (space) fail.
                        if (!Regex.IsMatch(FamilyPw, "^[a-zA-Z0-9]{6,20}$"))
                        {
                            ConfirmIsEanbled = false;
                            return "密码长度为6-20位，不区分大小写！";
                        }
                        // Raising a change for the confirm field makes WPF re-query it, so a
                        // mismatch error there appears or clears when the first password changes.
                        OnPropertyChanged("FamilyConfirmPw");
                        return Error;
                    }
                }
                else if (columnName.Equals("FamilyConfirmPw"))
                {
                    if (!string.IsNullOrEmpty(FamilyConfirmPw))
                    {
                        if (!Regex.IsMatch(FamilyConfirmPw, "^[a-zA-Z0-9]{6,20}$"))
                        {
                            ConfirmIsEanbled = false;
                            return "密码长度为6-20位，不区分大小写！";
                        }
                        if (!string.IsNullOrEmpty(FamilyPw) && !string.IsNullOrEmpty(FamilyConfirmPw))
                        {
                            if (FamilyPw.Equals(FamilyConfirmPw))
                            {
                                GetConfirmIsEnabled(); return Error;
                            }
                            else
                            {
                                ConfirmIsEanbled = false;
                                return "两次输入密码不一致";
                            }
                        }
                    }
                }
                else if (columnName.Equals("ChildPw"))
                {
                    if (!string.IsNullOrEmpty(ChildPw))
                    {
                        if (!Regex.IsMatch(ChildPw, "^[a-zA-Z0-9]{3,20}$"))
                        {
                            ConfirmIsEanbled = false;
                            return "密码长度为3-20位，不区分大小写！";
                        }
                        // The child-versus-parent check runs only once a parent password exists.
                        // An equal pair shows the ChildCompareVis hint and is rejected.
                        if (!string.IsNullOrEmpty(FamilyPw))
                        {
                            if (ChildPw.Equals(FamilyPw))
                            {
                                ConfirmIsEanbled = false;
                                ChildCompareVis = Visibility.Visible;
                                return "孩子密码与家长密码不允许一致";
                            }
                            else
                            {
                                ChildCompareVis = Visibility.Collapsed;
                            }
                            // Re-queries the child confirm field so its match error follows
                            // changes to ChildPw.
                            OnPropertyChanged("ChildConfirmPw");
                            return Error;
                        }
                    }
                }
                else if (columnName.Equals("ChildConfirmPw"))
                {
                    if (!string.IsNullOrEmpty(ChildConfirmPw))
                    {
                        if (!Regex.IsMatch(ChildConfirmPw, "^[a-zA-Z0-9]{3,20}$"))
                        {
                            ConfirmIsEanbled = false;
                            return "密码长度为3-20位，不区分大小写！";
                        }
                        if (!string.IsNullOrEmpty(ChildPw) && !string.IsNullOrEmpty(ChildConfirmPw))
                        {
                            if (ChildPw.Equals(ChildConfirmPw))
                            {
                                GetConfirmIsEnabled(); return Error;
                            }
                            else
                            {
                                ConfirmIsEanbled = false;
                                return "两次输入密码不一致";
                            }
                        }
                    }
                }
                else if (columnName.Equals("PhoneNum"))
                {
                    if (!string.IsNullOrEmpty(PhoneNum))
                    {
                        // All three patterns must pass: "13812345678" passes, while "12812345678"
                        // fails the last pattern, because the second digit must come from its
                        // class, and "1381234567" fails the 11-digit length.
                        if (!Regex.IsMatch(PhoneNum, "^[0-9]*$") || !Regex.IsMatch(PhoneNum, @"^\d{11}$") || !Regex.IsMatch(PhoneNum, "^1[3|7|5|8][0-9]\\d{8}$"))
                        {
                            ConfirmIsEanbled = false;
                            return "手机号输入不正确";
                        }
                        else
                        {
                            GetConfirmIsEnabled();
                        }
                    }
                }
                // Reached when the field was empty, valid without an early return, or the column
                // is not one of these five; the button state is still recomputed from all fields.
                GetConfirmIsEnabled();
                return Error;
            }
        }

        /// <summary>
        /// 获取确认键是否可点击
        /// </summary>
        private void GetConfirmIsEnabled()
        {
            // Every field is checked again here, so validating one field cannot re-enable the
            // button while another still has a format or match error.
            if (string.IsNullOrEmpty(FamilyPw) || string.IsNullOrEmpty(FamilyConfirmPw) || string.IsNullOrEmpty(PhoneNum)
                || !Regex.IsMatch(FamilyPw, "^[a-zA-Z0-9]{6,20}$") || !FamilyPw.Equals(FamilyConfirmPw)
                || !Regex.IsMatch(PhoneNum, "^1[3|7|5|8][0-9]\\d{8}$") || !string.Equals(ChildPw, ChildConfirmPw)
                || (!string.IsNullOrEmpty(ChildPw) && (!Regex.IsMatch(ChildPw, "^[a-zA-Z0-9]{3,20}$") || ChildPw.Equals(FamilyPw))))
            {
                // Any empty required field, bad format or mismatch disables confirm. The child
                // pair may be left empty as long as both are empty strings, since string.Equals
                // treats null and "" as different.
                ConfirmIsEanbled = false;
                return;
            }
            // Reached only when both parent fields match and pass the format, the phone matches
            // the mobile pattern, and the child pair matches without equalling the parent
            // password.
            ConfirmIsEanbled = true;
        }

        #endregion
    }
}
