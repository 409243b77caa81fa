/*
 * Lets the user change the password of the type "0" account. The constructor decrypts the stored
 * password into strOldPW. The focus handlers give early warnings, and MasterConfirm_Click repeats
 * every check before saving. All messages share lblWarning, so each handler clears it when its own
 * check passes, which can also wipe a warning another field set.
 */
using System.Windows;
using ConfigSetting.Comm;
using WelreTro.Comm;
using System.Collections.Generic;

namespace WelreTro.Components {
    /// <summary>
    /// Interaction logic for UC_ModifyAccount.xaml
    /// </summary>
    public partial class UC_ModifyAccount  {
        /// <summary>
        /// Holds the decrypted stored password and stays empty when no named type "0" account is
        /// found; every old-password check compares against it.
        /// </summary>
        private string strOldPW = string.Empty;

        public UC_ModifyAccount() {
            InitializeComponent();
            this.InitData();
        }

        private void InitData()
        {
            // Only the first type "0" account counts, because the loop breaks on it whether or not
            // it has a stored name.
            List<Account> list = ConfigSetting.AccountOperate.GetAccountInfoList();

           
            foreach (Account pwaccount in list)
            {
                //账户类型  0 是普通账户  1是工作账户  2是管理账户
                if (pwaccount.StrType == "0")
                {
                    if (string.IsNullOrEmpty(pwaccount.StrName))
                    {
                        //无账号密码记录,需要创建
                        break;
                    }
                    else
                    {
                        strOldPW = StaticFunction.DESDecrypt(pwaccount.StrName);
                        break;
                    }
                }
            }
        }

        private void MasterConfirm_Click(object sender, RoutedEventArgs e)
        {
            // Checks run in a fixed order and the first failure returns, so only one warning shows
            // at a time: empty fields, then the old password, then the length, then the repeat.
            if (string.IsNullOrEmpty(pb_old.Password) ||string.IsNullOrEmpty(pb_New_1.Password)||string.IsNullOrEmpty(pb_New_2.Password))
            {
                lblWarning.Content = "信息输入不完整";
                return;
            }
            if (this.pb_old.Password!=strOldPW)
            {
                lblWarning.Content = "旧密码输入不正确";
                return;
            }
            // A password of exactly 6 characters passes, while "abc12" (5 characters) is rejected.
            if (this.pb_New_1.Password.Length<6)
            {
                lblWarning.Content = "新密码不足6位";
                return;
            }
            if (this.pb_New_2.Password!=this.pb_New_1.Password)
            {
                lblWarning.Content = "新密码两次输入不一致";
                return;
            }
            // The new password is passed as typed, the bool from StaticFunction.UpdataAccountInfo
            // picks the message, and the three boxes are cleared only on success.
            Entity.Account account = new Entity.Account();
            account.StrType = "0";
            account.StrName = this.pb_New_1.Password;

            if (StaticFunction.UpdataAccountInfo(account))
            {
                System.Windows.MessageBox.Show("修改成功!");
                this.pb_old.Password = "";
                this.pb_New_1.Password = "";
                this.pb_New_2.Password = "";
                return;
            }
            else
            {
                System.Windows.MessageBox.Show("修改失败!!");
                return;
            }
        }

        private void pb_old_LostFocus(object sender, RoutedEventArgs e)
        {
            // An empty box gives no warning here, so leaving the field blank just clears the
            // label.
            if (!string.IsNullOrEmpty(this.pb_old.Password) && this.pb_old.Password != strOldPW)
            {
                lblWarning.Content = "密码输入不正确";
                return;
            }
            lblWarning.Content = "";
        }

        private void pb_New_1_LostFocus(object sender, RoutedEventArgs e)
        {
            if (!string.IsNullOrEmpty(this.pb_New_1.Password)&&this.pb_New_1.Password.Length < 6)
            {
                lblWarning.Content = "新密码不足6位";
                return;
            }
            lblWarning.Content = "";
        }

        private void pb_New_2_Loaded(object sender, RoutedEventArgs e)
        {
            // Compares with the first box only when that box is non-empty; an empty first box just
            // clears the label.
            if (!string.IsNullOrEmpty(this.pb_New_1.Password) && this.pb_New_2.Password != this.pb_New_1.Password)
            {
                lblWarning.Content = "新密码两次输入不一致";
                return;
            }
            lblWarning.Content = "";
        }
    }
}
