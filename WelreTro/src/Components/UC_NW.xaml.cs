/*
 * Hosts the tab pages of the main settings view and runs the save or cleanup of the page being
 * left when the selected tab changes. objCurrentItem remembers the last selected tab, so the
 * selection handler knows which page is being left. A toggle button opens a Win_Message dialog
 * and, when it is confirmed, starts the program again under the child account through
 * StaticFunction.
 */
using DazzleUI_2.Controls;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using WelreTro.Comm;
using WelreTro.Views;


namespace WelreTro.Components
{
    /// <summary>
    /// UC_NW.xaml 的交互逻辑
    /// </summary>
    public partial class UC_NW : UserControl
    {
        public UC_NW()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 选项卡选择改变事件
        /// </summary>
        private void DazzleTabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            DazzleTabControl objSelectTree = sender as DazzleTabControl;
            DazzleTabItem objSelectItem = objSelectTree.SelectedItem as DazzleTabItem;

            //1-保存上一个索引信息
            if (objCurrentItem != null &&
                objCurrentItem != objSelectItem)
            {
                // objCurrentItem is null on the first selection, and reselecting the same item is
                // skipped, so nothing is saved in either case.
                switch (objCurrentItem.Name)
                {
                    case "tab_Item_Runtime":
                        {
                            break;
                        }
                    case "tab_Item_Record":
                        {
                            // Paths collected in ctrlRecord.ObjDeleteError are deleted from disk
                            // when the record tab is left.
                            if (ctrlRecord.ObjDeleteError.Count > 0)
                            {
                                DeleteFileByPath(ctrlRecord.ObjDeleteError);
                            }

                            break;
                        }
                    case "tab_Item_keepeye":
                        {
                            Ctrl_Eye.SaveCtrlValue(); 
                            break;
                        }
                    case "tab_Item_timeplan":
                        {
                            //保存设置
                            Ctrl_TimePlan.SaveCtrlValue(); 
                            break;
                        }
                    case "tab_Item_ForbidGame":
                        {
                            //保存设置
                            Ctrl_ForbidGame.SavaCtrlValue();
                            break;
                        }
                    case "tab_Item_accountSet":
                        {
                            break;
                        }
                    case "tab_Item_Exchanged":
                        {

                            break;
                        }
                }

            }
            // Updated even when nothing was saved, so the next change acts on the tab selected
            // now.
            objCurrentItem = objSelectItem;//本次索引
        }

        /// <summary>
        /// 记录当前的索引
        /// </summary>
        private DazzleTabItem objCurrentItem;

        /// <summary>
        /// 身份切换Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ToggleButton_Click(object sender, RoutedEventArgs e)
        {
            // Marking the click handled stops it from bubbling to parent elements.
            e.Handled = true;
            Win_Message objWM = new Win_Message();
            // The handler is attached before ShowDialog, which blocks until the dialog closes, so
            // the close notification is always received.
            objWM.event_NotifyMessageBoxCloseOperate += objWM_event_NotifyMessageBoxCloseOperate;
            objWM.ShowDialog();
        }

        private void objWM_event_NotifyMessageBoxCloseOperate(bool blnIsOK)
        {
            if (blnIsOK)
            {
                //以儿童账户身份启动
                StaticFunction.StartByChildAccount();
            }
        }

        /// <summary>
        /// 删除手动删除文件、到期删除的文件
        /// </summary>
        /// <param name="objPathList"></param>
        private void DeleteFileByPath(List<string> objPathList)
        {
            foreach (string strPath in objPathList)
            {
                // Files that no longer exist are skipped; a failed delete is logged and the loop
                // continues with the next path.
                if (System.IO.File.Exists(strPath))
                {
                    try
                    {
                        System.IO.File.Delete(strPath);
                    }
                    catch (Exception ex)
                    {
                        StaticFunction.WriteRunLog("删除文件_再删除【异常】:" + ex.Message);
                    }
                }
            }
        }
    }
}
