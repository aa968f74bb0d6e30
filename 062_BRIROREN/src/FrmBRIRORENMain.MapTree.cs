/*
 * Imports a map image into the selected map tab, turns presses in the map tree into a selected
 * device or group and a floating drag icon, exports or clears the log, repaginates views when the
 * window is resized, and splits the error history into numbered XML files. The tree handlers share
 * one piece of state: TreeView_Map_MouseDown fills mapDeviceInfo and shows iconImageForm,
 * TreeView_Map_MouseMove keeps that form beside the cursor, and TreeView_Map_AfterSelect reads
 * mapDeviceInfo to refresh the icon. The CSV export and the clear command both use the same
 * LogData folder under CommonApplicationData. The export merges the numbered LogData XML files
 * with the log entries still held in memory. The clear command empties the list view, the files,
 * the in-memory list and the save buffers. SaveSystemHistory writes error entries in chunks of
 * ERRORLOGDATA_SAVE_UNIT into at most twenty ErrorInfoData files, and UpdateSystemHistoryTimer
 * makes sure it runs on the form's thread.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Xml;
using System.IO;
using System.Reflection;
using Microsoft.Win32;

using BRIROREN.Data;

namespace BRIROREN
{
    public partial class FrmBRIRORENMain : TALTEREL.Gui.Window.AdvanceWarningBaseForm
    {
        #region MapView

        #region EventHandler

        #region btnMapUI_ImageInput_Click
        /// <summary>
        /// [btnMapUI_ImageInput OnClick]イベントハンドラ
        /// </summary>
        /// <remarks>
        /// マップ画像を読み込んで選択中のタブに設定する
        /// </remarks>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e"></param>
        private void btnMapUI_ImageInput_Click(object sender, EventArgs e)
        {

            // defaultFolderPath is passed to fileDialog as its caption argument, so it sets the
            // dialog title. initFolderPath, the user's Pictures folder, is where the dialog first
            // opens.
            string defaultFolderPath = string.Empty;
            string initFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);


            // With the four supported extensions, the filter becomes "
            // (*.jpg;*.jpeg;*.png;*.bmp)|*.jpg;*.jpeg;*.png;*.bmp": a description part and a
            // pattern part, separated by a bar.
            string allFilterMap = createFilterMap();
            string filterCloneMap = String.Empty;


            string _MapFilePath = String.Empty;
            string _MapFolderPath = String.Empty;

            int nTabPageIndex = 0;

            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                // A cancelled dialog returns false and the handler does nothing. On OK,
                // _MapFilePath holds the chosen file's full path.
                bool dialogRet = fileDialog(ofd, defaultFolderPath, String.Empty, initFolderPath, allFilterMap, out _MapFilePath, out _MapFolderPath);
                if (dialogRet)
                {
                    // The tab index is read after the dialog closes, so the image goes to
                    // whichever map tab is selected at that moment.
                    nTabPageIndex = TabControl_Map.SelectedIndex;
                    //ファイルが指定されたら画像の読み込みを行う
                    using (Stream st = new FileStream(_MapFilePath,
                                                      FileMode.Open, FileAccess.Read))
                    {
                        // orgImg stays null until the decoded image has been copied. It becomes
                        // the tab's background and is owned by the tab from then on.
                        Image orgImg = null;

                        try
                        {
                            // The image from Image.FromStream depends on its stream staying open.
                            // Copying it into a new Bitmap gives an image that stays valid after
                            // the using blocks dispose srcImg and close the file.
                            using (Image srcImg = Image.FromStream(st))
                            {
                                orgImg = new Bitmap(srcImg);
                            }
                            //とりあえず大きさチェックを入れる
                            if (orgImg.Width > 4096 || orgImg.Height > 4096)
                            {
                                BRIROREN.Window.IxritecMessageBox.Show(String.Format(BRIROREN.Resource.ClsZendaRa.GetString("Msg.FrmBRIRORENMain.TooBigSelectedImage"), Path.GetFileName(_MapFilePath), "4096", "4096"), BRIROREN.Resource.ClsZendaRa.GetString("Msg.Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning, FormStartPosition.CenterScreen);
                                if (orgImg != null) orgImg.Dispose();
                                return;
                            }
                            // The old background bitmap is disposed before the new one is
                            // assigned. Otherwise the replaced image would keep its memory until
                            // it was finalized.
                            if (TabControl_Map.TabPages[nTabPageIndex].BackgroundImage != null)
                            {
                                TabControl_Map.TabPages[nTabPageIndex].BackgroundImage.Dispose();
                                TabControl_Map.TabPages[nTabPageIndex].BackgroundImage = null;
                            }
                            TabControl_Map.TabPages[nTabPageIndex].BackgroundImage = orgImg;
                            // Zoom scales the image to fit the tab while keeping its aspect ratio.
                            TabControl_Map.TabPages[nTabPageIndex].BackgroundImageLayout = ImageLayout.Zoom;

                        }
                        catch
                        {
                            // Any exception while decoding, copying or assigning the image lands
                            // here. The user sees a broken-image message and the handler returns
                            // before the group info is touched.
                            _ixritecMessage.StartPosition = FormStartPosition.CenterParent;
                            BRIROREN.Window.IxritecMessageBox.Show(BRIROREN.Resource.ClsZendaRa.GetString("Msg.ThumbnailForm.BrokenImage"),
                                                            TALTEREL.ApplicationInfo.GetAppName(),
                                                            MessageBoxButtons.OK,
                                                            MessageBoxIcon.Warning);
                            return;
                        }
                    }
                    // 20000 is the group ID used when the tab's Tag is null or empty. Otherwise
                    // the Tag must be a string holding a decimal integer; any other text makes
                    // int.Parse throw, and this code is outside the try block.
                    int nGroupID = 20000;
                    if ((string)TabControl_Map.TabPages[nTabPageIndex].Tag != null &&
                        (string)TabControl_Map.TabPages[nTabPageIndex].Tag != string.Empty)
                    {
                        nGroupID = int.Parse((string)TabControl_Map.TabPages[nTabPageIndex].Tag);
                    }


                    // The chosen file path is stored on the group that matches the tab and written
                    // back through UpdateGroupInfo. The group keeps only the path; the bitmap
                    // itself lives only on the tab.
                    ClsGroupInfo groupInfo = _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.GetGroupInfo(nGroupID.ToString());
                    groupInfo.MapGroupImagePath = _MapFilePath;
                    _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.UpdateGroupInfo(groupInfo);
                }
            }
        }

        /// <summary>
        /// 対応している画像ファイルのフィルタ文字列を作成する
        /// </summary>
        /// <returns></returns>
        private string createFilterMap()
        {
            // Each extension already starts with a dot, so joining with ";*" and adding a leading
            // "*" turns ".jpg", ".png" into "*.jpg;*.png".
            string[] imageList = GetSupportFileMapExtensionList();
            string imageOf = String.Format("*{0}", String.Join(";*", imageList));
            return String.Format("{0} ({1})|{1}", String.Empty, imageOf);
        }

        /// <summary>
        /// 対応している拡張子のリストを返すメソッド
        /// </summary>
        /// <returns></returns>
        public static string[] GetSupportFileMapExtensionList()
        {
            // A new list and array are built on every call, so a caller can change the returned
            // array without affecting later calls.
            var imageList = new List<string>
            {
                ".jpg",
                ".jpeg",
                ".png",
                ".bmp"
            };
            return imageList.ToArray();
        }

        #region FileDialog用のヘルパ

        #region fileDialog

        /// <summary>
        /// 共通のダイアログを表示するdialogヘルパ
        /// </summary>
        /// <param name="dialog">FileDialogのサブクラス</param>
        /// <param name="caption">キャプション</param>
        /// <param name="initFileName">最初から指定しとくファイル名</param>
        /// <param name="initFolderPath">ダイアログの最初のパス</param>
        /// <param name="filter">フィルタ</param>
        /// <param name="filePath">選択されたファイルのフルパス</param>
        /// <param name="folderPath">選択されたファイルの入っているフォルダのパス</param>
        /// <returns></returns>
        private static bool fileDialog(FileDialog dialog,
                                string caption,
                                string initFileName,
                                string initFolderPath,
                                string filter,
                                out string filePath,
                                out string folderPath)
        {
            // Both out parameters are always assigned. On cancel, filePath is empty and folderPath
            // falls back to initFolderPath, so callers can use them without further checks.
            bool result;
            filePath = string.Empty;
            folderPath = initFolderPath;

            dialog.Title = caption;
            dialog.FileName = initFileName;
            dialog.InitialDirectory = initFolderPath;
            //フィルタは*.jpg|*.jpeg|*.png|みたいな感じの文字列
            dialog.Filter = filter;

            // Only DialogResult.OK counts as a selection. Cancel and any other result take the
            // else branch.
            if (DialogResult.OK == dialog.ShowDialog())
            {
                filePath = dialog.FileName;
                // The folder is taken from the selected file's path, not from the dialog's initial
                // directory.
                folderPath = Path.GetDirectoryName(filePath);
                result = true;
            }
            else
            {
                filePath = string.Empty;
                folderPath = initFolderPath;
                result = false;
            }
            return result;
        }

        #endregion fileDialog

        #endregion FileDialog用のヘルパ
        #endregion btnMapUI_ImageInput_Click

        #region TreeView_Map_AfterSelect
        /// <summary>
        /// [TreeView_Map_AfterSelect イベントを発生させる ]イベントハンドラ
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベントデータ</param>
        private void TreeView_Map_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // The node under the mouse pointer is selected, not e.Node. When the selection changes
            // by keyboard, the result depends on where the pointer happens to be, and if the
            // pointer is not over a node the selection is left alone.
            Point p = TreeView_Map.PointToClient(new Point(Cursor.Position.X, Cursor.Position.Y));
            TreeNode node = TreeView_Map.GetNodeAt(p);

            if (node != null)
            {
                TreeView_Map.SelectedNode = node;
                TreeView_Map.Focus();
            }
            // mapDeviceInfo is the entry set by the last TreeView_Map_MouseDown. The drag icon is
            // refreshed only when that entry has a model name, so group entries leave the icon as
            // it is.
            if (mapDeviceInfo.ModelName != null)
            {
                iconImageForm.setIconImage(mapDeviceInfo.CategoryStatus);
            }
        }
        #endregion TreeView_Map_AfterSelect

        #region TreeView_Map_AfterCollapse

        /// <summary>
        /// [TreeView_Map_AfterCollapse イベントを発生させる ]イベントハンドラ
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベントデータ</param>
        private void TreeView_Map_AfterCollapse(object sender, TreeViewEventArgs e)
        {
            // After a collapse, the node under the pointer becomes selected, if there is one. This
            // keeps the selection on the node that was clicked rather than letting it move
            // elsewhere.
            Point p = TreeView_Map.PointToClient(new Point(Cursor.Position.X, Cursor.Position.Y));
            TreeNode node = TreeView_Map.GetNodeAt(p);

            if (node != null)
            {
                TreeView_Map.SelectedNode = node;
            }
        }

        #endregion TreeView_Map_AfterCollapse

        #region TreeView_Map_AfterExpand

        /// <summary>
        /// [TreeView_Map_AfterExpand イベントを発生させる ]イベントハンドラ
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベントデータ</param>
        private void TreeView_Map_AfterExpand(object sender, TreeViewEventArgs e)
        {
            // The node under the pointer is selected and expanded. If the expansion came from the
            // keyboard while the pointer was over another node, that other node is the one
            // selected and expanded.
            Point p = TreeView_Map.PointToClient(new Point(Cursor.Position.X, Cursor.Position.Y));
            TreeNode node = TreeView_Map.GetNodeAt(p);

            if (node != null)
            {
                TreeView_Map.SelectedNode = node;
                if (TreeView_Map.SelectedNode != null)
                {
                    TreeView_Map.SelectedNode.Expand();
                }
            }
        }

        #endregion TreeView_Map_AfterExpand

        #region TreeView_Map_MouseDown

        /// <summary>
        /// マウスダウン時に行うイベント
        /// </summary>
        /// <remarks>ドラッグ用アイコンの表示</remarks>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TreeView_Map_MouseDown(object sender, MouseEventArgs e)
        {
            bool isGroupNode = false;


            // Only the left button starts a selection or drag. Right and middle presses return
            // without changing mapDeviceInfo or the icon form.
            if (e.Button != MouseButtons.Left)
                return;

            // A press on empty space below the last node finds no node and returns. The previous
            // mapDeviceInfo and the icon form then stay as they were.
            Point p = TreeView_Map.PointToClient(new Point(Cursor.Position.X, Cursor.Position.Y));
            TreeNode node = TreeView_Map.GetNodeAt(p);

            if (node != null)
            {
                TreeView_Map.SelectedNode = node;
                TreeView_Map.Focus();
            }
            else
                return;

            // Every node's Tag must be a string with a decimal integer. A null or non-numeric Tag
            // makes Int32.Parse throw inside this handler.
            string nodeTag = node.Tag as string;
            int modelId = Int32.Parse(nodeTag);

            //10000 <= index < 20000はPJの並びなので
            //該当のModelを取得する
            if (10000 < modelId && modelId < 20000)
            {
                // Tags strictly between 10000 and 20000 are treated as projector entries and
                // looked up by their tag text.
                List<ClsProjectorInfo> projInfos = new List<ClsProjectorInfo>();
                projInfos = _BRIRORENMainControl.BRIRORENDataControl.GetProjInfoList(nodeTag);
                //Modelに関する情報を取る
                if (projInfos.Count > 0)
                {
                    // Only the first matching projector is used. If the lookup returns no entries,
                    // mapDeviceInfo keeps the value from the previous press.
                    mapDeviceInfo = projInfos[0];

                    // When model info exists for the projector's model name, the model's category
                    // takes precedence over the category stored on the projector.
                    ClsBRIRORENModelInfo modelInfo = _BRIRORENMainControl.BRIRORENDataControl.ModelInfo.GetModelInfo(projInfos[0].ModelName);
                    //新規作成されたものの場合
                    if (modelInfo != null)
                    {
                        mapDeviceInfo.CategoryStatus = (int)modelInfo.CategoryStatus;
                    }
                    else
                    {
                        //ClsProjectorInfoの中のCategoryStatusの値をセットする
                        if (projInfos[0].CategoryStatus == (int)Define.ProjectionStatus.CATEGORY_LAMP)
                        {
                            // Without model info, the projector's own category is kept when it is
                            // lamp, filter, freeze or unknown. This branch and the next three keep
                            // the value unchanged.
                            mapDeviceInfo.CategoryStatus = (int)Define.ProjectionStatus.CATEGORY_LAMP;
                        }
                        else if (projInfos[0].CategoryStatus == (int)Define.ProjectionStatus.CATEGORY_FILTER)
                        {
                            mapDeviceInfo.CategoryStatus = (int)Define.ProjectionStatus.CATEGORY_FILTER;
                        }
                        else if (projInfos[0].CategoryStatus == (int)Define.ProjectionStatus.CATEGORY_FREEZE)
                        {
                            mapDeviceInfo.CategoryStatus = (int)Define.ProjectionStatus.CATEGORY_FREEZE;
                        }
                        else if (projInfos[0].CategoryStatus == (int)Define.ProjectionStatus.CATEGORY_UNKNOWN)
                        {
                            mapDeviceInfo.CategoryStatus = (int)Define.ProjectionStatus.CATEGORY_UNKNOWN;
                        }
                        else
                        {
                            // Any category outside the four known ones is stored as unknown, so
                            // later icon lookups only see known categories.
                            mapDeviceInfo.CategoryStatus = (int)Define.ProjectionStatus.CATEGORY_UNKNOWN;
                        }
                    }
                }
            }
            else
            {
                // Every other tag starts from a new, empty entry. This includes 10000 itself,
                // values above 20000 and values up to 10000.
                mapDeviceInfo = new ClsProjectorInfo();

                //GroupTabを作成するので、isGroupNodeをTrueにする
                if (modelId == 20000)
                {
                    // Tag 20000 marks the group root. It gets the group category and index, and
                    // isGroupNode stays true, so no drag icon is shown for it.
                    isGroupNode = true;
                    mapDeviceInfo.CategoryStatus = (int)Define.ProjectionStatus.CATEGORY_GROUP;
                    mapDeviceInfo.Index = nodeTag;
                }
                else
                {
                    isGroupNode = false;
                    List<ClsGroupInfo> groupInfo = new List<ClsGroupInfo>();

                    // The group list is searched for an index equal to the tag text, and the first
                    // match fills the entry. If nothing matches, the entry stays empty apart from
                    // its defaults, and the drag below still starts.
                    foreach (ClsGroupInfo grp in _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.GroupList)
                    {
                        if (grp.Index == nodeTag)
                        {
                            mapDeviceInfo.CategoryStatus = (int)Define.ProjectionStatus.CATEGORY_GROUP;
                            // SelectedNode was set to the node under the pointer above, so this is
                            // the pressed node's text.
                            mapDeviceInfo.Name = TreeView_Map.SelectedNode.Text;
                            mapDeviceInfo.Index = nodeTag;
                            mapDeviceInfo.Memo = grp.Memo;
                            break;
                        }
                    }
                }
            }


            // Every node except the group root starts a drag. Both flags are raised and the
            // floating icon form is shown. The flags are read by code outside this handler.
            if (!isGroupNode)
            {
                bPjIconSelected = true;
                isIconDragged = true;
                // An entry with a model name shows the icon for its category. Any entry without
                // one, such as a group entry, shows the group icon.
                if (mapDeviceInfo.ModelName != null)
                {
                    iconImageForm.setIconImage(mapDeviceInfo.CategoryStatus);
                }
                else
                {
                    iconImageForm.setIconImage((int)Define.ProjectionStatus.CATEGORY_GROUP);
                }
                //icon表示位置を決定する


                Point pointGlobal;
                // pointGlobal holds the cursor's screen coordinates, and the icon form's location
                // is worked out from those screen values.
                pointGlobal = new Point();
                pointGlobal.X = Cursor.Position.X;
                pointGlobal.Y = Cursor.Position.Y;
                PointToClient(pointGlobal);
                // The form is placed 10 pixels to the right of the cursor and centred on it
                // vertically. For a cursor at (500, 300) and a form 40 pixels high, the form goes
                // to (510, 280).
                iconImageForm.Location = new Point(pointGlobal.X + 10, pointGlobal.Y - iconImageForm.Height / 2);


                // The form is made visible only here. TreeView_Map_MouseMove only moves it.
                iconImageForm.Visible = true;
            }
        }


        #endregion TreeView_Map_MouseDown

        #region TreeView_Map_MouseMove

        /// <summary>
        /// [TreeView_Map_MouseMove イベントを発生させる ]イベントハンドラ
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベントデータ</param>
        private void TreeView_Map_MouseMove(object sender, MouseEventArgs e)
        {

            // The icon follows the cursor only while the left button is held, which matches the
            // presses that TreeView_Map_MouseDown accepts.
            if (e.Button != MouseButtons.Left)
                return;

            Point pointGlobal;
            pointGlobal = new Point();
            pointGlobal.X = Cursor.Position.X;
            pointGlobal.Y = Cursor.Position.Y;
            PointToClient(pointGlobal);
            // This uses the same offset as TreeView_Map_MouseDown, so the icon does not jump when
            // dragging starts. It moves whether or not the form is currently visible.
            iconImageForm.Location = new Point(pointGlobal.X + 10, pointGlobal.Y - iconImageForm.Height / 2);


        }
        #endregion TreeView_Map_MouseMove

        #endregion EventHandler

        #endregion MapView



        #region Other

        //ListView
        #region ContextMenu_LogData_CreateFile_Click

        #region メニュー > ファイル > csv出力 押下時
        /// <summary>
        /// メニュー > ファイル > csv出力 押下時の処理
        /// </summary>
        /// <param name="?"></param>
        /// <param name="?"></param>
        private void ContextMenu_LogData_CreateFile_Click(object sender, EventArgs e)
        {
            //保存ダイアログの表示
            SaveFileDialog saveFilePath = new SaveFileDialog();
            //デフォルトのファイル名を取得、設定する
            saveFilePath.FileName = string.Format("LogInfo_{0:yyyyMMddHHmmss}.csv", DateTime.Now);
            //デフォルトのパスをマイドキュメントに設定する
            saveFilePath.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            //csvの出力のファイル形式
            saveFilePath.Filter = "Log Information File (*.csv)|*.csv";
            // FilterIndex is one-based, so 1 selects the single CSV entry in the filter.
            saveFilePath.FilterIndex = 1;
            //保存先のファイルパス
            string selectedFilePath = string.Empty;

            // Only Cancel ends early, and the dialog is disposed first. Any other result goes on
            // to the save.
            if (DialogResult.Cancel == saveFilePath.ShowDialog())
            {
                //ダイアログの終了
                saveFilePath.Dispose();
                return;
            }

            // saveResult becomes true only after every row has been written. Every other path,
            // including an empty log, ends in a failure message.
            bool saveResult = false;
            // This localized failure text is shown in front of the detail text when a path-length
            // or I/O error is caught.
            string errMessage = BRIROREN.Resource.ClsZendaRa.GetString("Msg.FrmBRIRORENMain.Failed_LogInfo");
            string errorCodeDetail = string.Empty;
            try
            {
                //ResultFileNameに保存先のファイル名を取得する
                selectedFilePath = saveFilePath.FileName;
                //拡張子が.csvでなければ付加する
                if (Path.GetExtension(selectedFilePath).ToLower() != ".csv")
                {
                    // The check ignores case, so "log.CSV" is kept as it is, while "log.txt"
                    // becomes "log.txt.csv".
                    selectedFilePath = String.Format("{0}{1}", selectedFilePath, ".csv");
                }
                //保存済みと保持中のログ情報を取得する
                LogDataInfoList logAllList = GetLogDataAllList();
                // With no log entries, no file is created and saveResult stays false. The user
                // then sees the generic failure message.
                int listCount = logAllList.Count;
                if (0 < listCount)
                {
                    // 指定したファイルを開く。なければ新規作成する。（※ファイル形式：CSV）
                    using (System.IO.StreamWriter sw = new System.IO.StreamWriter(selectedFilePath, false, Encoding.UTF8))
                    {
                        ClsLogDataInfo[] wkData = new ClsLogDataInfo[listCount];
                        // The log entries are copied into an array once, and the loop reads from
                        // that copy.
                        wkData = logAllList.ToArray();

                        for (var i = 0; i < listCount; i++)
                        {
                            // リストの要素数だけ出力処理を行う
                            StringBuilder logText = new StringBuilder();

                            // Each row holds five fields: "[number] ", the checked time, "
                            // [device] ", the command and the message. Values are written as they
                            // are, with no quoting, so a comma inside a value adds a column.
                            logText.Append("[" + wkData[i].Number + "] ");
                            logText.Append(",");
                            logText.Append(wkData[i].CheckedTime);
                            logText.Append(",");
                            logText.Append(" [" + wkData[i].DeviceName + "] ");
                            logText.Append(",");
                            logText.Append(wkData[i].Command);
                            logText.Append(",");
                            logText.Append(wkData[i].Message);

                            //出力
                            sw.WriteLine(logText.ToString());
                        }
                    }
                    saveResult = true;
                }
            }
            catch (PathTooLongException)
            // パス有効文字数オーバー
            {
                // This catch must come before the IOException catch, because PathTooLongException
                // derives from IOException and would otherwise be caught there.
                errorCodeDetail = BRIROREN.Resource.ClsZendaRa.GetString("Msg.ClsBRIRORENMainControl.ErrorPathLength");
            }
            catch (System.IO.IOException)
            // 容量追加エラー
            {
                // Any other IOException gets this detail text, including a missing directory or a
                // file held open elsewhere. Other exceptions reach the empty catch and leave
                // errorCodeDetail empty.
                errorCodeDetail = BRIROREN.Resource.ClsZendaRa.GetString("Msg.ClsBRIRORENMainControl.ErrorSpace");
            }
            catch
            {

            }

            // There are three outcomes: a success message, a generic failure message when no
            // detail was recorded, or the failure text joined with the detail text.
            if (saveResult)
            {
                ClsBRIRORENMisc.ShowMessage(
                    "Msg.FrmBRIRORENMain.Success_LogInfo",
                    "Msg.Title",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information
                    );
            }
            else
            {
                if (errorCodeDetail == string.Empty)
                {
                    ClsBRIRORENMisc.ShowMessage(
                        "Msg.FrmBRIRORENMain.Failed_LogInfo",
                        "Msg.Title",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error
                        );
                }
                else
                {
                    BRIROREN.Window.IxritecMessageBox.Show(
                        errMessage + errorCodeDetail,
                        BRIROREN.Resource.ClsZendaRa.GetString("Msg.Title"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error
                        );
                }
            }
            // The dialog is disposed on every path that reaches this point. The cancel path
            // disposes it separately before returning.
            saveFilePath.Dispose();
        }
        #region メニュー項目 > ログデータ > クリア 押下時
        /// <summary>
        /// メニュー項目 > ログデータ > クリア 押下時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ContextMenu_LogData_ClearLog_Click(object sender, EventArgs e)
        {
            //「全てのログ情報の情報を削除しますか？」のダイアログを表示
            //ログ情報を全削除選択時
            if (ClsBRIRORENMisc.ShowMessage(
                "Msg.FrmBRIRORENMain.Ask_ClearAllLogInfo",
                "Msg.Title",
                MessageBoxButtons.OKCancel,
                MessageBoxIcon.Question,
                MessageBoxDefaultButton.Button2)
                == DialogResult.OK)
            {
                // This block runs only when the user confirms with OK. The default button is the
                // second one (Cancel), so pressing Enter on the prompt leaves the log untouched.
                int wkCount = ListView_BRIRORENLog.Items.Count;
                //ログ情報をクリア
                ListView_BRIRORENLog.BeginUpdate();
                // The items are cleared between BeginUpdate and EndUpdate, so the list view
                // repaints once instead of once per item.
                ListView_BRIRORENLog.Items.Clear();
                ListView_BRIRORENLog.EndUpdate();
                // _LogCount goes back to zero along with the visible list.
                _LogCount = 0;
                //Xmlファイルのログ情報を削除

                _BRIRORENMainControl.BRIRORENDataControl.LogDataInfo.DeleteAllLogData();
                // The log files live under CommonApplicationData, in the
                // LORVOLIN_FOLDERNAME\PJMC_FOLDERNAME\LogData folder. Every file in that folder is
                // deleted, not only LogData_n.xml.
                string folderPath = Path.Combine(
                                        Path.Combine(
                                            Path.Combine(
                                                Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                                                LORVOLIN_FOLDERNAME),
                                            PJMC_FOLDERNAME),
                                        "LogData");
                // The existence check skips deletion when the folder has never been created.
                if (Directory.Exists(folderPath))
                {
                    DirectoryInfo di = new DirectoryInfo(folderPath);
                    foreach (FileInfo fi in di.GetFiles())
                    {
                        // If any file cannot be deleted, the exception leaves the handler. The
                        // in-memory list and the save buffers below are then not reset.
                        fi.Delete();
                    }
                }
                // The in-memory log list is cleared as well. Without this, GetLogDataAllList would
                // still return the entries held in memory, and the next export would include them.
                _BRIRORENMainControl.BRIRORENDataControl.LogDataInfo.LogDataList.Clear();

                // Both save buffers are replaced with new, empty arrays of LOGDATA_SAVE_UNIT
                // slots. The write address and data count are reset so that saving restarts from
                // the first slot.
                _tempLogData[0] = new ClsLogDataInfo[LOGDATA_SAVE_UNIT];
                _tempLogData[1] = new ClsLogDataInfo[LOGDATA_SAVE_UNIT];
                _saveLogData_Addr = 0;
                _saveLogData_DataCount = 0;
            }
        }
        #endregion メニュー項目 > ログデータ > クリア押下時

        #region GetLogDataAllList
        /// <summary>
        /// 保存済みファイルと保持中のログ情報をすべて取得する
        /// </summary>
        /// <returns>ログ情報の一覧</returns>
        private LogDataInfoList GetLogDataAllList()
        {
            // This is the same LogData folder that the clear command empties.
            string folderPath = Path.Combine(
                                    Path.Combine(
                                        Path.Combine(
                                            Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                                            LORVOLIN_FOLDERNAME),
                                        PJMC_FOLDERNAME),
                                    "LogData");
            // File entries come first, in file-number order, followed by the entries still in
            // memory. The CSV export writes rows in this order.
            LogDataInfoList allList = new LogDataInfoList();

            // 保存済みのログファイルを番号順に読み込む
            for (int fileNo = 1; fileNo <= 9; fileNo++)
            {
                // Files are read from LogData_1.xml upwards and reading stops at the first missing
                // number. If files 1, 2 and 4 exist, only 1 and 2 are read, and nothing above 9 is
                // ever read.
                string filePath = string.Format("{0}\\LogData_{1}.xml", folderPath, fileNo);
                if (!File.Exists(filePath))
                {
                    break;
                }

                XmlDocument xmlDoc = new XmlDocument();
                _BRIRORENMainControl.BRIRORENDataControl.LoadBRIRORENFile(xmlDoc, filePath, true);
                // The entries of each file are appended in the order the data layer returns them.
                LogDataInfoList fileList = _BRIRORENMainControl.BRIRORENDataControl.LogDataInfo.GetLogDataTargetList(xmlDoc);
                foreach (ClsLogDataInfo logData in fileList.ToArray())
                {
                    allList.Add(logData);
                }
            }

            // 保持中のログ情報を追加する
            foreach (ClsLogDataInfo logData in _BRIRORENMainControl.BRIRORENDataControl.LogDataInfo.LogDataList.ToArray())
            {
                // The entries held in memory are added after all the file entries.
                allList.Add(logData);
            }
            return allList;
        }
        #endregion GetLogDataAllList
        #endregion メニュー > ファイル > csv出力 押下時
        #endregion

        #region メソッド > メインウィンドウのサイズ変更
        /// <summary>
        /// メソッド  >  メインウィンドウのサイズ変更
        /// </summary>
        /// <param name="?"></param>
        /// <param name="?"></param>
        private void FrmBRIRORENMain_SizeChanged(object sender, EventArgs e)
        {
            // The minimum size is enforced only in the Normal window state, so maximized or
            // minimized windows are not resized here.
            if (WindowState == FormWindowState.Normal)
            {
                // 最小サイズの設定
                if (Height < _LIMIT_HEIGHT)
                {
                    // Setting Height or Width raises this event again, and that second call goes
                    // on to the next check and the layout. The return stops this call from laying
                    // out with the old size. A window that is too low and too narrow is fixed in
                    // two passes.
                    Height = _LIMIT_HEIGHT;
                    return;
                }
                else if (Width < 700)
                {
                    // 最小幅の設定
                    Width = 700;
                    return;
                }
            }

            // マップビューページの場合
            if (TabControl_Main.SelectedIndex == (int)BRIROREN.Data.Define.MainTabCount.Map)
            {
                // The map tab is rebuilt for the new size. Its paging fields are not used here.
                MakeTabViewMap();
            }
            // カメラ映像の場合
            else if (TabControl_Main.SelectedIndex == (int)BRIROREN.Data.Define.MainTabCount.CameraImage)
            {
                // 画面に収まる最大数を再計算する
                _cameraViewHorizonMaxNum = _pnlCameraImage.Width / 286;
                // Tiles are 286 by 266 pixels. For example, a 900x600 panel gives 3 columns and 2
                // rows, so 6 images fit on a page.
                _cameraViewVerticalMaxNum = _pnlCameraImage.Height / 266;
                // A panel smaller than one tile still counts as one column and one row. This keeps
                // nDispNum at least 1 and avoids dividing by zero.
                if (_cameraViewHorizonMaxNum == 0) _cameraViewHorizonMaxNum = 1;
                if (_cameraViewVerticalMaxNum == 0) _cameraViewVerticalMaxNum = 1;
                // nDispNum is the number of images shown on one page.
                int nDispNum = _cameraViewHorizonMaxNum * _cameraViewVerticalMaxNum;

                // サイズが変更された時、画像の表示エリアが変更された時、
                // ページ数を再計算する。
                if (0 < nDispNum)
                {
                    // The page count rounds up, so 13 images on 6 tiles gives 3 pages.
                    // When there are fewer images than tiles, the count is forced to 1 and the
                    // view restarts from the first image.
                    _cameraViewPageTotal = (lstCameraImage.Count + nDispNum - 1) / nDispNum;
                    // ページ数の調整
                    if (_cameraViewPageTotal == 0)
                    {
                        // An empty list gives zero pages. It is shown as one page starting at the
                        // first image; the current page number is not changed in this branch.
                        _cameraViewPageTotal = 1;
                        _cameraViewStartNo = 0;
                    }
                    else if (_cameraViewPageTotal == 1 || _cameraViewPageTotal <= _cameraViewPageNow)
                    {
                        // The view goes back to page 1 whenever there is one page, or when the
                        // current page is at or beyond the new total. For example, if the view is
                        // on page 3 and the resize leaves 3 pages, the check 3 <= 3 is true and it
                        // returns to page 1.
                        _cameraViewPageNow = 1;
                        _cameraViewStartNo = 0;
                    }
                }
                else
                //フォームを最小サイズにした時に、変更前のディスプレイ表示数の複数のエリアへ再描画
                //できなくなる不具合対策
                {
                    // The view falls back to one page starting from the first image.
                    _cameraViewPageTotal = 1;
                    nDispNum = 1;
                    _cameraViewStartNo = 0;
                }
                // カメラ映像を再表示する
                SetCameraViewImage(_cameraViewStartNo);

                // ページ数の表示位置を再調整する
                SetCameraViewPage();
            }
            else if (TabControl_Main.SelectedIndex == (int)BRIROREN.Data.Define.MainTabCount.LANPreview)
            {
                // 画面に収まる最大数を再計算する
                _lanPreviewHorizonMaxNum = _pnlLANPreview.Width / 272;
                // LAN preview tiles are 272 by 202 pixels. For example, an 800x450 panel gives 2
                // by 2 = 4 tiles, and 9 images give (9 + 3) / 4 = 3 pages.
                _lanPreviewVerticalMaxNum = _pnlLANPreview.Height / 202;
                if (_lanPreviewHorizonMaxNum == 0) _lanPreviewHorizonMaxNum = 1;
                if (_lanPreviewVerticalMaxNum == 0) _lanPreviewVerticalMaxNum = 1;
                int nDispNum = _lanPreviewHorizonMaxNum * _lanPreviewVerticalMaxNum;

                // サイズが変更された時、画面の表示エリアが変更された時、
                // ページ数を再計算する。
                if (0 < nDispNum)
                {
                    // The page count rounds up, and the adjustments below follow the same rules as
                    // the camera view.
                    _lanPreviewPageTotal = (lstLANPreviewImage.Count + nDispNum - 1) / nDispNum;
                    // ページ数の調整
                    if (_lanPreviewPageTotal == 0)
                    {
                        _lanPreviewPageTotal = 1;
                        _lanPreviewStartNo = 0;
                    }
                    else if (_lanPreviewPageTotal == 1 || _lanPreviewPageTotal <= _lanPreviewPageNow)
                    {
                        // Returning to page 1 also resets the start index, so SetLANPreviewImage
                        // draws from the first image.
                        _lanPreviewPageNow = 1;
                        _lanPreviewStartNo = 0;
                    }
                }
                else
                //フォームを最小サイズにした時に、変更前のディスプレイ表示数の複数のエリアへ再描画
                //できなくなる不具合対策
                {
                    _lanPreviewPageTotal = 1;
                    nDispNum = 1;
                    _lanPreviewStartNo = 0;
                }
                // LANプレビュー画像を再表示する
                SetLANPreviewImage(_lanPreviewStartNo);

                // ページ数の表示位置を再調整する
                SetLANPreviewPage();
            }
        }
        #endregion メソッド > メインウィンドウのサイズ変更

        #region メソッド > Project終了処理
        /// <summary>
        /// メソッド  >  Project終了処理
        /// </summary>
        /// <param name="?"></param>
        /// <param name="?"></param>
        private void SaveSystemHistory()
        {
            // Both branches use the same chunk size. The branch matters only because it decides
            // whether the re-entry guard is checked.
            int nSaveCount = ERRORLOGDATA_SAVE_UNIT;
            if (_bFormClosing)
            {
                nSaveCount = ERRORLOGDATA_SAVE_UNIT;
            }
            else
            {
                // This guard stops overlapping runs while the window is open. When the form is
                // closing, the guard is skipped so the final save always happens. The flag is
                // cleared when the save ends, whether or not it succeeds.
                if (_bSaveSystemHistoryProcess) return;
            }
            // The flag is raised before any file work and cleared at the end of the try block or
            // in the catch, so a failure does not leave it set.
            _bSaveSystemHistoryProcess = true;
            string strFolder = Path.Combine(
                                            Path.Combine(
                                                Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                                                LORVOLIN_FOLDERNAME),
                                            PJMC_FOLDERNAME);
            // Error history chunks are stored as ErrorInfoData_1.xml to ErrorInfoData_20.xml in
            // this folder.
            string strXmlFolder = Path.Combine(strFolder, "ErrorInfoData");

            // Both lists are copied into arrays at the start. ErrProjList holds the entries to
            // save. The last entry of ErrProjListOrg sets a time cutoff in the small-list branch.
            ClsErrorProjectorInfo[] tempErrorInfo = _BRIRORENMainControl.BRIRORENDataControl.ErrorInfo.ErrProjListOrg.ToArray();
            ClsErrorProjectorInfo[] errorInfo = _BRIRORENMainControl.BRIRORENDataControl.ErrorInfo.ErrProjList.ToArray();
            // If no saved file gives a readable time, checkDate stays at DateTime.MinValue, so the
            // comparisons against it exclude nothing.
            DateTime checkDate = new DateTime();
            try
            {
                if (Directory.Exists(strXmlFolder))
                {

                    // nExistenceFileIndex becomes the highest number reached before the first gap
                    // in files 1 to 20. For example, with files 1, 2 and 3 present it is 3; with
                    // no files it stays -1.
                    int nExistenceFileIndex = -1;
                    for (int i = 0; i < 20; i++)
                    {
                        string strFilename = string.Format("ErrorInfoData_{0}.xml", i + 1);
                        if (File.Exists(Path.Combine(strXmlFolder, strFilename)) == false) break;

                        nExistenceFileIndex = i + 1;
                    }
                    if (1 <= nExistenceFileIndex)
                    {
                        string strFilename = string.Format("ErrorInfoData_{0}.xml", nExistenceFileIndex);
                        string strXmlFilePath = Path.Combine(strXmlFolder, strFilename);

                        XmlDocument xmlDoc = new XmlDocument();
                        _BRIRORENMainControl.BRIRORENDataControl.LoadBRIRORENFile(xmlDoc, strXmlFilePath, true);

                        // The newest saved file is loaded, and the time of its last entry becomes
                        // checkDate. Entries at or before that time are treated as already
                        // written.
                        _BRIRORENMainControl.BRIRORENDataControl.ErrorInfo.GetTargetErrorProjectorList(xmlDoc);
                        ClsErrorProjectorInfo[] targetProjList1 = _BRIRORENMainControl.BRIRORENDataControl.ErrorInfo.ErrTargetProjList.ToArray();
                        // A time is first parsed with the current culture, then with each pattern
                        // in DateFormats using the invariant culture. The first pattern that
                        // matches wins.
                        if (targetProjList1.Length > 0 && !DateTime.TryParse(targetProjList1[targetProjList1.Length - 1].CheckedTime, out checkDate))
                        {
                            foreach (string format in DateFormats)
                            {
                                if (DateTime.TryParseExact(targetProjList1[targetProjList1.Length - 1].CheckedTime, format,
                                                        System.Globalization.CultureInfo.InvariantCulture,
                                                        System.Globalization.DateTimeStyles.None,
                                                        out checkDate))
                                {
                                    break;
                                }
                            }
                        }
                    }
                }

                // With fewer entries than one chunk, only the new ones are appended to
                // ErrorInfo.xml. With a full chunk or more, the entries are split into the
                // numbered files instead.
                if (errorInfo.Length < nSaveCount)
                {
                    // Nothing is written unless the current list has more entries than the
                    // original list.
                    if (errorInfo.Length > tempErrorInfo.Length)
                    {
                        DateTime checkDate1 = new DateTime();
                        // checkDate1 is the time of the last entry in the original list, parsed
                        // with the same fallbacks as checkDate. It stays MinValue if that list is
                        // empty or the text cannot be parsed.
                        if ((_BRIRORENMainControl.BRIRORENDataControl.ErrorInfo.ErrProjListOrg.Count > 0) && (!DateTime.TryParse(tempErrorInfo[_BRIRORENMainControl.BRIRORENDataControl.ErrorInfo.ErrProjListOrg.Count - 1].CheckedTime, out checkDate1)))
                        {
                            foreach (string format in DateFormats)
                            {
                                if (DateTime.TryParseExact(tempErrorInfo[_BRIRORENMainControl.BRIRORENDataControl.ErrorInfo.ErrProjListOrg.Count - 1].CheckedTime, format,
                                                        System.Globalization.CultureInfo.InvariantCulture,
                                                        System.Globalization.DateTimeStyles.None,
                                                        out checkDate1))
                                {
                                    break;
                                }
                            }
                        }
                        List<ClsErrorProjectorInfo> outList = new List<ClsErrorProjectorInfo>();
                        // An entry is kept only if its time is strictly later than both cutoffs.
                        // For example, with cutoffs at 10:00 and 09:00, entries at 09:30 and 10:30
                        // leave only 10:30.
                        for (int i = 0; i < errorInfo.Length; i++)
                        {
                            ClsErrorProjectorInfo wkProjClass = errorInfo[i];
                            DateTime wkDateTime = new DateTime();
                            if (!DateTime.TryParse(wkProjClass.CheckedTime, out wkDateTime))
                            {
                                foreach (string format in DateFormats)
                                {
                                    if (DateTime.TryParseExact(wkProjClass.CheckedTime, format,
                                                        System.Globalization.CultureInfo.InvariantCulture,
                                                        System.Globalization.DateTimeStyles.None,
                                                        out wkDateTime))
                                    {
                                        break;
                                    }
                                }

                            }
                            if (0 > checkDate1.CompareTo(wkDateTime))
                            {
                                if (0 > checkDate.CompareTo(wkDateTime))
                                {
                                    outList.Add(wkProjClass);
                                }
                            }
                        }

                        // The selected entries go to ErrorInfo.xml in the history folder, not to a
                        // numbered file.
                        string strOrgBackupXmlPath = Path.Combine(strFolder, "ErrorInfo.xml");
                        XmlDocument orgBackupXml = new XmlDocument();
                        _BRIRORENMainControl.BRIRORENDataControl.LoadBRIRORENFile(orgBackupXml, strOrgBackupXmlPath, true);
                        _BRIRORENMainControl.BRIRORENDataControl.ErrorInfo.CreateBackupErrorInfo(orgBackupXml, strOrgBackupXmlPath, outList.ToArray(), outList.Count);
                        // The original list is reloaded from the updated document, so the next
                        // run's checkDate1 comes from the entries just written.
                        _BRIRORENMainControl.BRIRORENDataControl.ErrorInfo.GetErrorProjectorOrgList(orgBackupXml);
                    }
                }
                else
                {
                    // The numbered files need this folder, so it is created before the first file
                    // is written.
                    if (!Directory.Exists(strXmlFolder))
                    {
                        Directory.CreateDirectory(strXmlFolder);
                    }

                    string strFilename = "ErrorInfoData_1.xml";
                    string strXmlFilePath = Path.Combine(strXmlFolder, strFilename);


                    // outCount is the number of full chunks. For a list 2.5 times the chunk size,
                    // outCount is 2, and the loop runs up to three times; the last pass handles
                    // the remainder.
                    int outCount = errorInfo.Length / nSaveCount;

                    DateTime dCheckDate = new DateTime();
                    for (int n = 0; n < outCount + 1; n++)
                    {
                        List<ClsErrorProjectorInfo> outList = new List<ClsErrorProjectorInfo>();
                        // Once fewer entries remain than one chunk, ErrorInfo.xml is reset from
                        // the template. All remaining entries are written there and the loop ends.
                        if (errorInfo.Length < nSaveCount)
                        {
                            // The template is Xml\ErrorInfo.xml next to the executing assembly. If
                            // it is missing, the existing ErrorInfo.xml is loaded without being
                            // reset.
                            string strOrgXmlPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Xml\\ErrorInfo.xml");
                            strXmlFilePath = Path.Combine(strFolder, "ErrorInfo.xml");
                            if (File.Exists(strOrgXmlPath))
                            {
                                File.Copy(strOrgXmlPath, strXmlFilePath, true);
                            }
                            XmlDocument orgBackupXml = new XmlDocument();
                            _BRIRORENMainControl.BRIRORENDataControl.LoadBRIRORENFile(orgBackupXml, strXmlFilePath, true);
                            _BRIRORENMainControl.BRIRORENDataControl.ErrorInfo.CreateBackupErrorInfo(orgBackupXml, strXmlFilePath, errorInfo, errorInfo.Length);
                            break;
                        }
                        // The chunk boundary is the time of the entry at position nSaveCount - 1.
                        // Only TryParse is used here, so a time readable only through DateFormats
                        // becomes MinValue.
                        DateTime.TryParse(errorInfo[nSaveCount - 1].CheckedTime, out dCheckDate);
                        for (int i = 0; i < errorInfo.Length; i++)
                        {
                            ClsErrorProjectorInfo wkProjClass = errorInfo[i];
                            DateTime wkDateTime = new DateTime();
                            DateTime.TryParse(wkProjClass.CheckedTime, out wkDateTime);
                            // Entries whose time is at or before the boundary go into this chunk.
                            if (0 >= wkDateTime.CompareTo(dCheckDate))
                            {
                                // The checkDate test compares against the boundary, not each
                                // entry. Either the whole chunk is taken, or nothing is taken when
                                // the newest saved file already reaches that time.
                                if (0 > checkDate.CompareTo(dCheckDate)) outList.Add(wkProjClass);
                            }
                        }

                        // When nothing was selected, no file is written and no entries are
                        // removed, so the next pass sees the same list.
                        if (0 != outList.Count)
                        {
                            // The loop looks for the first unused number from 1 to 20, and
                            // strXmlFilePath is left pointing at it.
                            for (int i = 0; i < 20; i++)
                            {
                                strFilename = string.Format("ErrorInfoData_{0}.xml", i + 1);
                                strXmlFilePath = Path.Combine(strXmlFolder, strFilename);
                                if (false == File.Exists(strXmlFilePath)) break;
                                // When all twenty slots are in use, files 2 to 20 are each moved
                                // down one number and file 1 is deleted, so the oldest history is
                                // dropped. strXmlFilePath then names the freed last slot.
                                if (19 == i)//最大ファイル数を超えたら古いファイルから詰めて上書きする
                                {
                                    for (int j = 0; j < 20; j++)
                                    {
                                        string strMoveFilename = string.Format("ErrorInfoData_{0}.xml", j + 1);
                                        string strMoveXmlFilePath = Path.Combine(strXmlFolder, strMoveFilename);

                                        if (j == 0)
                                            File.Delete(strMoveXmlFilePath);
                                        else
                                        {
                                            // j.ToString() gives the number j, so file j + 1 is
                                            // renamed to file j.
                                            string strMoveTgtFilename = string.Format("ErrorInfoData_{0}.xml", j.ToString());
                                            string strMoveTgtXmlFilePath = Path.Combine(strXmlFolder, strMoveTgtFilename);
                                            File.Move(strMoveXmlFilePath, strMoveTgtXmlFilePath);
                                        }
                                    }
                                    break;
                                }
                            }

                            // The chosen slot is overwritten with the template before the chunk is
                            // written, so each numbered file holds only its own chunk.
                            string strOrgXmlPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Xml\\ErrorInfo.xml");
                            if (File.Exists(strOrgXmlPath))
                            {
                                File.Copy(strOrgXmlPath, strXmlFilePath, true);
                            }

                            XmlDocument backupXml = new XmlDocument();
                            _BRIRORENMainControl.BRIRORENDataControl.LoadBRIRORENFile(backupXml, strXmlFilePath, true);
                            // After the chunk is written, the original list is reloaded from this
                            // file.
                            _BRIRORENMainControl.BRIRORENDataControl.ErrorInfo.CreateBackupErrorInfo(backupXml, strXmlFilePath, outList.ToArray(), outList.Count);
                            _BRIRORENMainControl.BRIRORENDataControl.ErrorInfo.GetErrorProjectorOrgList(backupXml);

                            // The first outList.Count entries are set to null and all nulls are
                            // then removed. This takes exactly the written entries off the list
                            // only if errorInfo is in ascending time order, so the chunk is its
                            // leading entries.
                            Array.Clear(errorInfo, 0, outList.Count);
                            List<ClsErrorProjectorInfo> temp = new List<ClsErrorProjectorInfo>(errorInfo);
                            temp.RemoveAll(item => item == null);
                            errorInfo = temp.ToArray();

                            outList.Clear();
                        }
                    }
                }
                // Clearing the flag allows the next timer run while the window is open.
                _bSaveSystemHistoryProcess = false;
            }
            catch
            {
                // Every exception is swallowed after the flag is cleared. A failed save is not
                // reported, and the unsaved entries stay in memory.
                _bSaveSystemHistoryProcess = false;
            }

        }
        #endregion メソッド > Project終了処理

        #region メソッド  >  システムヒストリー取得タイマー
        /// <summary>
        /// メソッド  >  システムヒストリー取得タイマー
        /// </summary>
        private void UpdateSystemHistoryTimer()
        {
            // A call from another thread is queued to the form's thread with BeginInvoke and
            // returns at once. A call already on that thread runs the save directly, so every save
            // through this method runs on the form's thread.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new System.Windows.Forms.MethodInvoker(() => { SaveSystemHistory(); }));
            }
            else
            {
                SaveSystemHistory();
            }
        }

        #endregion メソッド > システムヒストリー取得タイマー

        #endregion その他
    }
}
