using DSClient_Database;
using DSClient_Database.Comm;
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using WelreTro.Comm;

namespace WelreTro.Components
{
    public partial class UC_RunRecord : UserControl
    {
        public UC_RunRecord()
        {
            InitializeComponent();
            // The handler ignores sender and e, so null arguments are fine here. The Loaded event
            // in the XAML runs it again, which recounts everything.
            UserControl_Loaded(null, null);
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // 1、本地信息
            // 1.1）统计PC运行时长
            var intRunCount = StaticFunction.GetPCRunTime();
            // The run time is treated as minutes and split into hours and minutes, so 135 shows as
            // "2小时15分钟".
            lbl_PC_Runtime.Content = string.Format("{0}小时{1}分钟", intRunCount / 60, intRunCount % 60);
            // 1.2)统计PC自动截图
            var strPath = Path.Combine(ConstObject.strApplicationStartPath, "TEMP\\IMAGE");
            GetImageInfomation(strPath);
            // 1.4)统计PC自动录像
            strPath = Path.Combine(ConstObject.strApplicationStartPath, "TEMP\\VEDIO");
            GetVedioInfomation(strPath);
            // 1.7)关机统计(数据库信息)
            GetDatabaseRecordInfomation();
        }

        /// <summary>
        /// 统计数据库信息
        /// </summary>
        private void GetDatabaseRecordInfomation()
        {
            // 3*)在线手机强制玩游戏
            var lstForbids = ClientDB.GetForbidList("5");
            // Only forbid entries whose ObjTime equals today's date at midnight are counted. A
            // null list shows "0次".
            lbl_Phone_ForbidGame.Content = lstForbids != null ? lstForbids.Where(r => r.ObjTime == System.DateTime.Now.Date).Select(r => r.StrName).ToList().Count.ToString() + "次" : "0次";
            // 关机统计
            var intOrderCount = ClientDB.GetServerOrderCountByType(6);
            var strVoicePath = Path.Combine(ConstObject.strApplicationStartPath, "TEMP\\VOICE");
            // Files in TEMP\VOICE are added to the type 6 order count. With no voice files the
            // total is just the order count.
            var intVoiceCount = Directory.Exists(strVoicePath) ? new DirectoryInfo(strVoicePath).GetFiles().Length : 0;
            var strShutdown = string.Empty;
            if (intVoiceCount > 0)
            {
                strShutdown = string.Format("{0}条", intVoiceCount + intOrderCount);
            }
            else
            {
                strShutdown = string.Format("{0}条", intOrderCount);
            }
            lbl_Phone_Shutdown.Content = strShutdown;
        }

        /// <summary>
        /// 获取录像相关信息
        /// </summary>
        private void GetVedioInfomation(string strDir)
        {
            // When the folder is missing, both labels keep their previous content and are not set
            // to zero.
            if (Directory.Exists(strDir))
            {
                var fileInfomations = new DirectoryInfo(strDir).GetFiles();
                if (fileInfomations != null)
                {
                    // a)自动录像计数
                    var lstAFileInfomations = fileInfomations.Where(r => r.Name.Contains("A")).Select(r => r.FullName).ToList();
                    // b)手机录像计数
                    var lstSFileInfomations = fileInfomations.Where(r => !r.Name.Contains("A")).Select(r => r.FullName).ToList();
                    // A file counts as automatic if its name contains an uppercase "A" anywhere,
                    // extension included. Every other file counts as phone, so each file is
                    // counted exactly once.
                    lbl_PC_AutoVedio.Content = string.Format("{0}个", lstAFileInfomations.Count);
                    lbl_Phone_Vedio.Content = string.Format("{0}个", lstSFileInfomations.Count);
                }
            }
        }

        /// <summary>
        /// 获取截图相关信息
        /// </summary>
        private void GetImageInfomation(string strDir)
        {
            // When the folder is missing, both labels keep their previous content and are not set
            // to zero.
            if (Directory.Exists(strDir))
            {
                var fileInfomations = new DirectoryInfo(strDir).GetFiles();
                if (fileInfomations != null)
                {
                    // a)自动截图（60秒一张）计数
                    var lstAFileInfomations = fileInfomations.Where(r => r.Name.Contains("A") && r.Name.Contains("S")).Select(r => r.FullName).ToList();
                    // b)单次截图计数
                    var lstSFileInfomations = fileInfomations.Where(r => !r.Name.Contains("A") && r.Name.Contains("S")).Select(r => r.FullName).ToList();
                    // Only names containing an uppercase "S" are counted. A file without "S"
                    // appears in neither count.
                    lbl_PC_AutoScreenShot.Content = string.Format("{0}张", lstAFileInfomations.Count);
                    lbl_Phone_ScreentShot.Content = string.Format("{0}张", lstSFileInfomations.Count);
                }
            }
        }
    }
}
