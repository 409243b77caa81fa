/*
 * Manages a list of executables for game time control in a WPF user control, bound to the
 * GameLimitDatas collection. Files picked in a dialog are checked for duplicates and added on a
 * pool thread, with each read and change of the collection sent to the UI thread. Deleting removes
 * the selected entry from both the list and storage through GameLimitOperate. On the first Loaded
 * event, stored enabled entries are shown, and SavaCtrlValue later inserts or deletes every listed
 * entry depending on the checkbox state.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using ConfigSetting.Comm;
using ConfigSetting;
using System.Threading;

namespace WelreTro.Components
{
    /// <summary>
    /// 游戏时长控制
    /// </summary>
    public partial class UC_ForbidGame : UserControl
    {
        /// <summary>
        /// Tracks the startlimit checkbox through its Checked and Unchecked handlers, and picks
        /// which branch SavaCtrlValue takes.
        /// </summary>
        private bool blnIsEnable;
        /// <summary>
        /// Loaded can be raised more than once, for example when the control is put back into the
        /// visual tree; this flag stops stored entries from being added again.
        /// </summary>
        private bool blnLoaded = false;
        public ObservableCollection<ListObject> GameLimitDatas { get; private set; }
        public UC_ForbidGame()
        {
            InitializeComponent();
            InitData();
        }

        private void InitData()
        {
            GameLimitDatas = new ObservableCollection<ListObject>();
            listBoxCtrl.ItemsSource = GameLimitDatas;
        }

        /// <summary>
        /// Delta is positive when the wheel rolls away from the user, so a Delta of 120 moves the
        /// offset back by 120 units, toward the top.
        /// </summary>
        private void item_MouseWheel(object sender, MouseWheelEventArgs e)
        {
            //use mouse wheel to scroll ScrollViewer
            ScrollPanel.ScrollToVerticalOffset(ScrollPanel.VerticalOffset - e.Delta);
        }

        private void startlimit_Unchecked(object sender, RoutedEventArgs e)
        {
            blnIsEnable = false;
        }

        private void startlimit_Checked(object sender, RoutedEventArgs e)
        {
            blnIsEnable = true;
        }

        private void add_Click(object sender, RoutedEventArgs e)
        {
            getLimitAddCmd();
        }

        private void del_Click(object sender, RoutedEventArgs e)
        {
            DeleteLimitItem();
        }

        private void DeleteLimitItem()
        {
            // The entry is taken from the list box selection, so it is removed from both the bound
            // list and storage in one step.
            ListObject limitobj = (ListObject)listBoxCtrl.SelectedItem;
            GameLimitDatas.Remove(limitobj);
            GameLimitOperate.DelGameLimitItem(limitobj);
        }

        private void getLimitAddCmd()
        {
            System.Windows.Forms.OpenFileDialog dialog = new System.Windows.Forms.OpenFileDialog();
            dialog.RestoreDirectory = true;
            dialog.Multiselect = true;
            dialog.Filter = "(*.exe)|*.exe";
            dialog.FilterIndex = 1;
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // The loop runs on a pool thread so the dialog's file list is processed without
                // blocking the UI.
                ThreadPool.QueueUserWorkItem((objState) =>
                {
                    // The lambdas passed to Invoke capture i, but Invoke is synchronous, so they
                    // always see the current index.
                    for (int i = 0; i < dialog.FileNames.Length; i++)
                    {
                        // A duplicate must match both the full path and the file name. FileNames
                        // and SafeFileNames share indexes. The bound collection is read on the UI
                        // thread, as it is changed there.
                        if (listBoxCtrl.Dispatcher.Invoke(() => GameLimitDatas.Where(c => c.FilePath == dialog.FileNames[i] && c.Name == dialog.SafeFileNames[i]).Count()) > 0)
                        {
                            MessageBox.Show(string.Format("{0}项已添加！", dialog.SafeFileNames[i]));
                            // A duplicate is skipped; the files selected after it are still added.
                            continue;
                        }

                        var Item = new ListObject
                        {
                            IsEnabledItem = true,
                            FilePath = dialog.FileNames[i],
                            Name = dialog.SafeFileNames[i]
                        };

                        // Inside this pool work item the current thread is not the dispatcher
                        // thread, so the add goes through Invoke.
                        if (this.Dispatcher.Thread != Thread.CurrentThread)
                            listBoxCtrl.Dispatcher.Invoke(new Action(() =>
                            {
                                GameLimitDatas.Add(Item);
                            }));
                        else
                            GameLimitDatas.Add(Item);

                        // Additions are spaced out: with five files, the fifth appears about 1.2
                        // seconds after the first.
                        Thread.Sleep(300);
                    }
                });
            }
        }

        private delegate void GameLimitEver(ListObject lo);
        /// <summary>
        /// Adds directly to the bound collection, so it must be called on the UI thread.
        /// </summary>
        private void GameLimitItem(ListObject loItem)
        {
            GameLimitDatas.Add(loItem);
        }
        /// <summary>
        /// 读取数据库中的控制项目
        /// </summary>
        public void SetCtrlValue()
        {
            // Becomes true once any stored entry is read, even a disabled one.
            bool blnEnable = false;
            List<ListObject> lstGlo = GameLimitOperate.GetGameLimitList();
            if (lstGlo != null)
            {
                foreach (ListObject go in lstGlo)
                {
                    if (!blnEnable) blnEnable = true;
                    // Disabled stored entries are left out of the list.
                    if (go.IsEnabledItem)
                        GameLimitDatas.Add(go);
                }

                // Setting IsChecked raises Checked, which also sets blnIsEnable to true.
                if (blnEnable)
                    startlimit.IsChecked = true;
            }
        }
        /// <summary>
        /// 保存游戏限制
        /// </summary>
        public void SavaCtrlValue()
        {
            if (blnIsEnable)
            {
                foreach (ListObject item in GameLimitDatas)
                {
                    // Every listed entry is saved as enabled, whatever its earlier flag.
                    item.IsEnabledItem = true;
                    GameLimitOperate.InsertGameLimitItem(item);
                }
            }
            else
            {
                // With limits off, every entry still in the list is deleted from storage.
                foreach (ListObject item in GameLimitDatas)
                {
                    GameLimitOperate.DelGameLimitItem(item);
                }
            }
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // SetCtrlValue adds entries without clearing the list first, so it runs only once.
            if (!blnLoaded)
            {
                SetCtrlValue();
                blnLoaded = true;
            }
        }
    }
}
