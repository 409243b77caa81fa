using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Input;
using System.Diagnostics;
using WelreTro.Comm;
using WelreTro.Entity;
using WelreTro.Interactivity;

namespace WelreTro.ViewModel
{
    /// <summary>
    /// 主密码验证界面
    /// </summary>
    public class PwdValidVM: BaseVM, IDataErrorInfo
    {
        #region Property

        private bool confirmEnabled;
        /// <summary>
        /// 确认按钮是否可用
        /// </summary>
        public bool ConfirmEnabled
        {
            get { return confirmEnabled; }
            set { confirmEnabled = value; OnPropertyChanged("ConfirmEnabled"); }
        }
        private string masterAccount;
        /// <summary>
        /// 存储的主账户
        /// </summary>
        public string MasterAccount
        {
            get { return masterAccount; }
            set { masterAccount = value; OnPropertyChanged("MasterAccount"); }
        }
        private string pwd;
        /// <summary>
        /// 输入的密码
        /// </summary>
        public string Pwd
        {
            get { return pwd; }
            set {pwd = value;OnPropertyChanged("Pwd");}
        }
        /// <summary>
        /// 验证密码：公用命令
        /// </summary>
        public ICommand ConfirmPwd { get; set; }
        private Window MainWindow
        {
            get { return HostView as Window; }
        }
        private object objCtrl
        {
            get;
            set;
        }
        #endregion

        /// <param name="hostView">设置界面的 Window</param>
        public PwdValidVM(object hostView)
            : base(hostView)
        {
            objCtrl = hostView;
            getAccountData();
            ConfirmPwd = new Command(confirmCallbck);
        }

        #region Function
        /// <summary>
        /// 获取当前的主账户信息（用于密码验证）
        /// </summary>
        private void getAccountData()
        {
            List<Account> objAccountList = StaticFunction.GetAccountInfoList();
            MasterAccount = StaticFunction.DESDecrypt(objAccountList.Where(c => c.StrType == "0").Select(c => c.StrName).First());
        }
        /// <summary>
        /// 查杀相关进程
        /// </summary>
        private void killChild()
        {
            string[] strProcName ={ "ZENRELIN", "sysguard" };
            foreach (string x in strProcName)
            {
                var list = Process.GetProcessesByName(x);
                if (list.Length > 0)
                {
                    list[0].Kill();
                }
            }
        }
        /// <summary>
        /// 确认回调函数
        /// </summary>
        private void confirmCallbck()
        {
            killChild();
            MainWindow.Visibility = Visibility.Hidden;
            MainWindow.ShowInTaskbar = false;
            ConstObject.mainv_New = new Views.NewWindowUI();
            ConstObject.mainv_New.Show();
            MainWindow.Close();
        }
        #endregion

        #region IDataErrorInfo Members
        /// <summary>
        /// 错误提示
        /// </summary>
        public string Error
        {
            get { return null; }
        }
        /// <summary>
        /// 检验相关的属性值
        /// </summary>
        /// <param name="columnName"></param>
        /// <returns></returns>
        public string this[string columnName]
        {
            get
            {
                #region Pwd
                if (columnName.Equals("Pwd"))
                {
                    if (string.IsNullOrEmpty(Pwd))
                    {
                        ConfirmEnabled = false;
                        return "";
                    }
                    if (!Regex.IsMatch(Pwd, @"^[a-zA-Z0-9]{6,20}$"))
                    {
                        ConfirmEnabled = false;
                        return "";
                    }
                    if (!MasterAccount.Equals(Pwd))
                    {
                        ConfirmEnabled = false;
                        return "";
                    }
                }
                #endregion

                ConfirmEnabled = true;
                return "";
            }
        }
        #endregion
    }
}
