/*
 * Backs the main window: construction prepares the client database, then wraps private handlers in
 * RelayCommand objects exposed as bindable ICommand properties.
 */
using DSClient_Database;
using System.Windows;
using System.Windows.Input;
using WelreTro.Interactivity;

namespace WelreTro.ViewModel
{
    public class MainVM : BaseVM
    {
 
        /// <summary>
        /// Runs the database library's data initialization before creating the database file, and
        /// is called once per instance from the constructor.
        /// </summary>
        private void ConnDB()
        {
            DSClient_Database.ClientDB.DatabaseOperateInitData();
            DSClient_Database.ClientDB.CreateDatabaseFile();
        }
    
        /// <summary>
        /// Uses an as-cast, so this yields null rather than throwing when HostView is not a Window.
        /// </summary>
        private Window MainWindow
        {
            get
            {
                return HostView as Window;
            }
        }

        /// <summary>
        /// Setters are private, and these are assigned only in IniCmd.
        /// </summary>
        public ICommand MainMoniRecordCmd { get; private set; }  //界面按钮绑定(监护人使用记录查看界面)
        public ICommand MainScreenRecordCmd { get; private set; } //界面按钮绑定(儿童屏幕使用记录查看界面)
        public ICommand MainSexCmd { get; private set; }  //界面按钮绑定(设置测试性别)
        public ICommand MainPlanTimeCmd { get; private set; } //界面按钮绑定(屏幕使用计划设定)
        public ICommand MainForbidGameCmd { get; private set; } //界面按钮绑定(游戏管理界面)
        public ICommand MainKeepEyeCmd { get; private set; }
        public ICommand MainAccountSetCmd { get; private set; } 



  
       
        /// <summary>
        /// Database setup runs first, so an exception there aborts construction before any command
        /// is assigned.
        /// </summary>
        public MainVM(object hostView):base(hostView)
        {
            ConnDB();
            IniCmd();
        }


        /// <summary>
        /// Each command is built from only an execute delegate that takes one object argument.
        /// </summary>
        private void IniCmd()
        {
            this.MainMoniRecordCmd = new RelayCommand(mainMRcmd);
            this.MainScreenRecordCmd = new RelayCommand(mainSRcmd);
            this.MainSexCmd = new RelayCommand(mainSexcmd);
            this.MainPlanTimeCmd = new RelayCommand(mainPTcmd);
            this.MainForbidGameCmd = new RelayCommand(mainFGcmd);
            this.MainKeepEyeCmd = new RelayCommand(mainKEcmd);
            this.MainAccountSetCmd = new RelayCommand(mainAScmd);
        }

        private void mainMRcmd(object obj)
        {

        }

        private void mainSRcmd(object obj)
        {

        }

        private void mainSexcmd(object obj)
        {

        }

        private void mainPTcmd(object obj)
        {

        }

        private void mainFGcmd(object obj)
        {

        }
        private void mainKEcmd(object obj)
        {

        }  
        
        private void mainAScmd(object obj)
        {

        }

    }
}
