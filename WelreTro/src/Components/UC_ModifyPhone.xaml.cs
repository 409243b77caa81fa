/*
 * Lets the user replace the mobile number stored in the linked-account config. On load the current
 * number is shown. Requesting a code starts a 90-second countdown on the button, reconnects to the
 * server, sends the request for the typed number and remembers that number. Submitting checks the
 * typed code against ConstObject.PhoneNumValData and the typed number against the remembered one,
 * then writes the config and notifies the server. The lost-focus and text-changed handlers only
 * set lblWarning and never block submission.
 */
using ConfigSetting;
using ConfigSetting.Comm;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Threading;
using WelreTro.Comm;
using DS_Connect;
namespace WelreTro.Components
{
    /// <summary>
    /// UC_ModifyPhone.xaml 的交互逻辑
    /// </summary>
    public partial class UC_ModifyPhone : UserControl
    {
        /// <summary>
        /// 发送验证码倒计时
        /// </summary>
        private int countSecond { get; set; }
        /// <summary>
        /// 计时器
        /// </summary>
        private DispatcherTimer disTimer { get; set; }
        /// <summary>
        /// 申请验证码时的手机号
        /// </summary>
        private string strCodePhoneNum;
        public UC_ModifyPhone()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            //获取手机号码
            GetOldNumber();
        }

        private void GetOldNumber()
        {
            // Only the first MobileNum entry is shown; if the list has none, txt_OldNumber keeps
            // whatever text it already had.
            List<AccountLinked> objNumberList = AccountLinkedOperate.GetLinkedNumberList();//读取配置文件
            foreach (AccountLinked linkObj in objNumberList)
            {
                if (linkObj.objType == LinkedType.MobileNum)
                {
                    txt_OldNumber.Text = linkObj.strNumber;//获取手机号
                    break;
                }

            }
        }

        private void txtPhoneNum_LostFocus(object sender, RoutedEventArgs e)
        {
            if (!string.IsNullOrEmpty(txtPhoneNum.Text))
            {
               
                // Only the length is checked here, e.g. 10 digits shows the warning and 11 clears
                // it; an empty box leaves any earlier warning in place.
                if (txtPhoneNum.Text.Length != 11)
                {
                    lblWarning.Content = "请输入正确的手机号";
                }
                else
                {
                    lblWarning.Content = "";
                }
            }
        }

        private void txt_checkCode_LostFocus(object sender, RoutedEventArgs e)
        {
            if (!string.IsNullOrEmpty(txt_checkCode.Text))
            {
                // The code is compared with ConstObject.PhoneNumValData; a non-empty mismatch only
                // sets the warning label.
                if (txt_checkCode.Text != ConstObject.PhoneNumValData)
                {
                    lblWarning.Content = "验证码输入错误";
                }
                else
                {
                    lblWarning.Content = "";
                }
            }

        }


        private void updatePhoneNumCmd()
        {
            if (string.IsNullOrEmpty(txt_checkCode.Text))
            {
                MessageBox.Show("验证码不能为空！！");
                return;
            }

            //验证码须对应申请验证码时的手机号
            if (txt_checkCode.Text == ConstObject.PhoneNumValData && txtPhoneNum.Text == strCodePhoneNum)
            {

                // The list passed to UpdataLinkedNumberConfig holds just the new MobileNum entry
                // built from the typed number.
                List<AccountLinked> objNumberList = new List<AccountLinked>();
                AccountLinked objNumber = new AccountLinked();
                objNumber.objType = LinkedType.MobileNum;
                objNumber.strNumber = txtPhoneNum.Text;//获取手机号
                objNumberList.Add(objNumber);

                // The server is told of the change only after the local config write succeeds; on
                // failure the method returns before the server call.
                if (AccountLinkedOperate.UpdataLinkedNumberConfig(objNumberList))
                {
                    disTimer.Stop();//关闭定时器
                    MessageBox.Show("修改成功!!");
                }
                else
                {
                    MessageBox.Show("修改失败!!");
                    return;
                }
                // Uses the CPU code from system settings and the connection opened by
                // InitDataobject during the code request.
                ConstObject.objConnect.Protocol_PCModifyPhoneNum(SysSettingOperate.GetSysSettingConfig().ObjSystemInfo.StrCPUCode, txtPhoneNum.Text);//修改服务器手机码----【1】
                

            }
            else
            {
                MessageBox.Show("验证码不正确,请重新输入！！");
            }
           
            
        }

        /// <summary>
        /// 提交修改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            updatePhoneNumCmd();
        }

        /// <summary>
        /// 初始化所需参数
        /// </summary>
        private void InitDataobject()
        {
            //事件初始化（先移除再添加，重复申请时只订阅一次）
            StaticFunction.event_NotifyMobileRegsterCode -= new StaticFunction.NotifyMobileRegsterCode(StaticFunction_event_NotifyMobileRegsterCode);
            StaticFunction.event_NotifyMobileRegsterCode += new StaticFunction.NotifyMobileRegsterCode(StaticFunction_event_NotifyMobileRegsterCode);
            // The same handler is attached to server-order and mobile-action notifications, and it
            // only writes a log line.
            StaticFunction.event_NotifyServerOrderAction -= new StaticFunction.NotifyServerOrderAction(StaticFunction_event_NotifyMobileAction);
            StaticFunction.event_NotifyServerOrderAction += new StaticFunction.NotifyServerOrderAction(StaticFunction_event_NotifyMobileAction);

            //关闭旧的服务器连接
            if (ConstObject.objConnect != null && ConstObject.objConnect.client != null)
            {
                // The old client is closed before ConstObject.objConnect is replaced, so each code
                // request works on a fresh connection.
                ConstObject.objConnect.client.Close();
            }
            ConstObject.objConnect = new ConnectClient();//生成服务器连接类
            bool blnIsSuccess = StaticFunction.ConnectToServer();//连接服务器
            // The mobile-action subscription is attached only when the connection succeeds; the
            // log line below is written either way.
            if (blnIsSuccess)//连接成功
            {
                StaticFunction.event_NotifyMobileAction -= new StaticFunction.NotifyMobileAction(StaticFunction_event_NotifyMobileAction);
                StaticFunction.event_NotifyMobileAction += new StaticFunction.NotifyMobileAction(StaticFunction_event_NotifyMobileAction);
            }
            StaticFunction.WriteRunLog("客户端启动主程序【服务器连接--3】");
        }

        private void StaticFunction_event_NotifyMobileAction()
        {

             StaticFunction.WriteRunLog("检测手机端是否激活");
        }

        private void StaticFunction_event_NotifyMobileRegsterCode(string strCode)
        {
            
            StaticFunction.WriteRunLog("进行交互-收到-【验证码】");
        }

        /// <summary>
        /// 获取手机验证码
        /// </summary>
        private void getPhoneNumValidate()
        {
            // An empty number returns before the timer starts, so the button label does not
            // change.
            if (string.IsNullOrEmpty(txtPhoneNum.Text))
            {
                return;
            }

            //初始化秒为90秒
            countSecond = 90;

            //停止上次的定时器
            if (disTimer != null)
            {
                // Stopping the previous timer keeps two timers from both decrementing countSecond
                // after a repeated request.
                disTimer.Stop();
            }

            //定时器开工
            disTimer = new DispatcherTimer();
            // TimeSpan(days, hours, minutes, seconds) gives one tick per second; with countSecond
            // at 90 the label shows 90 down to 1 and resets on the 91st tick.
            disTimer.Interval = new TimeSpan(0, 0, 0, 1); //间隔1秒
            disTimer.Tick += new EventHandler(disTimer_Tick); //到期时间执行
            disTimer.Start();//开工

            //连接服务器
            InitDataobject();
            
               string  strPhoneNum = txtPhoneNum.Text;

               if (!string.IsNullOrEmpty(strPhoneNum))
               {
                   string strCpuNum = SysSettingOperate.GetSysSettingConfig().ObjSystemInfo.StrCPUCode;
                   //服务器未连接时不发送
                   if (!string.IsNullOrEmpty(strCpuNum) && ConstObject.objConnect.client.Connected)
                   {
                       ConstObject.objConnect.Protocol_PCRequestPhoneCheckCode(strPhoneNum, strCpuNum);//验证码【0】
                       // Remembered so that submission succeeds only for the number that received
                       // the code; editing the box afterwards makes the check in updatePhoneNumCmd
                       // fail.
                       strCodePhoneNum = strPhoneNum;
                   }
               }
        }


        /// <summary>
        /// 计时器
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void disTimer_Tick(object sender, EventArgs e)
        {
            // At zero the label is restored and the timer stopped before any decrement, so
            // countSecond never goes below zero.
            if (countSecond == 0)
            {
                getvaliNum.Content = "免费获取验证码";
                disTimer.Stop();
                return;
            }
            //判断当前线程是否为UI线程
            if (getvaliNum.Dispatcher.CheckAccess())
            {
                getvaliNum.Content = string.Format("验证码已发出（{0}）", countSecond);
            }
            else
            {
                getvaliNum.Dispatcher.BeginInvoke(new Action(() =>
                {
                    getvaliNum.Content = string.Format("验证码已发出（{0}）", countSecond);
                }));
            }
            countSecond--;
        }

        /// <summary>
        /// 获取验证码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void getvaliNum_Click(object sender, RoutedEventArgs e)
        {
            getPhoneNumValidate();
        }

        /// <summary>
        /// 手机号码改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtPhoneNum_TextChanged(object sender, TextChangedEventArgs e)
        {
            var txtbox = sender as TextBox;
            // Only the first change is inspected; its offset and added length locate the text just
            // typed.
            TextChange[] array = new TextChange[e.Changes.Count];
            e.Changes.CopyTo(array, 0);
            int start = array[0].Offset;
            if (array[0].AddedLength > 0)
            {
                long i = 0;
                // Only text that parses as Int64 is length-checked, e.g. typing a 12th digit at
                // offset 11 removes 1 character there and puts the caret back at 11.
                if (Int64.TryParse(txtbox.Text, out i))
                {

                    if (txtbox.Text.Length > 11)
                    {
                        lblWarning.Content = "请输入正确的手机号";
                        txtbox.Text = txtbox.Text.Remove(start, array[0].AddedLength);
                        txtbox.Select(start, 0);
                    }
                    else
                    {
                        lblWarning.Content = "";
                    }
                }
                else
                {
                    // Text that does not parse as a number is kept and only clears the warning.
                    lblWarning.Content = "";
                }
            }
            e.Handled = true;
        }


    }
}
