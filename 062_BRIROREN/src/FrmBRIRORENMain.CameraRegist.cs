using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using BRIROREN.Common;
using BRIROREN.Data;
using BRIROREN.Window;
using Privatra.Windows.Forms;

namespace BRIROREN
{
    /// <summary>
    /// メインフォーム画面
    /// <para>LEGACY_PDB_USE : ミッション削除&DB共通化で削除対象の処理にはLEGACY_PDB_USEを付与しています。</para>
    /// </summary>
    public partial class FrmBRIRORENMain : TALTEREL.Gui.Window.AdvanceWarningBaseForm
    {
        #region other forms
        /// <summary>
        /// Camera image dialog opened from the CameraSupport column; a new instance replaces it on
        /// each click and is shown modally, so only one is open at a time.
        /// </summary>
        private CameraImageSubForm _subForm;
        /// <summary>
        /// LAN preview dialog opened from the PreviewSupport column; like the camera dialog, it is
        /// recreated on each click and shown modally.
        /// </summary>
        private CameraImageSubForm _sublanPreviewForm;
        #endregion

        #region 共通メニュー

        /// <summary>
        /// Tree context menu, shown on right mouse-up only for group, group root, projector,
        /// keyword and brightness-control nodes.
        /// </summary>
        private ContextMenuStrip ContextMenu_Tree;
        /// <summary>
        /// Grid context menu; CellMouseClick resets and recomputes its items' Enabled and Visible
        /// state before each show.
        /// </summary>
        private ContextMenuStrip ContextMenu_ProjInfo;
        private ToolStripMenuItem ContextMenu_ProjInfo_Property;
        private ToolStripMenuItem ContextMenu_ProjInfo_WebControl;
        private ToolStripMenuItem ContextMenu_ProjInfo_EcoSetting;
        private ToolStripMenuItem ContextMenu_ProjInfo_SignageScheduleDownload;
        private ToolStripSeparator ContextMenu_ProjInfo_Separator2;
        private ToolStripMenuItem ContextMenu_ProjInfo_SignageSetting;
        #endregion

        #region Tree

        /// <summary>
        /// Main tree; every node's Tag is a numeric string that the handlers below parse to tell
        /// projectors from groups.
        /// </summary>
        private TreeViewEx TreeView_Main;
        #endregion

        #region DataGrid

        /// <summary>
        /// Projector grid; column 1 holds an EWS icon in its rightmost 30 pixels, and the columns
        /// named CameraSupport and PreviewSupport open image dialogs.
        /// </summary>
        private BRIROREN.Controls.ProjInfoDataGridView DataGridView_ProjectorInfo;
        /// <summary>
        /// Error grid; each row's Tag carries the projector ID that its double-click handler looks
        /// up.
        /// </summary>
        private BRIROREN.Controls.ErrorInfoDataGridView DataGridView_ErrorProjector;

        #endregion

        #region DataProvider
        /// <summary>
        /// Main control; through its BRIRORENDataControl, every handler here reads the projector,
        /// group and model lists and writes updated projector info back.
        /// </summary>
        private ClsBRIRORENMainControl _BRIRORENMainControl;
        /// <summary>
        /// Background thread object; handlers replace its EWS target list before deciding menu
        /// state, and it fetches the camera and LAN preview images that the dialogs display.
        /// </summary>
        private ClsBRIRORENThread _BRIRORENThread;
        #endregion

        /// <summary>
        /// Separator 3, Geometry and VideoWall are switched together; they are shown only when the
        /// projector's model category is Projector, and VideoWall stays hidden even then.
        /// </summary>
        private ToolStripSeparator ContextMenu_ProjInfo_Separator3;
        private ToolStripMenuItem ContextMenu_ProjInfo_Geometry;
        private ToolStripMenuItem ContextMenu_ProjInfo_VideoWall;
        private ToolStripMenuItem ContextMenu_ProjInfo_Cloning;
        private ToolStripSeparator ContextMenu_ProjInfo_Separator4;

        /// <summary>
        /// ツリーのマウスアップ
        /// </summary>
        private void TreeView_Main_MouseUp(object sender, MouseEventArgs e)
        {
            // With no selected node, neither button does anything.
            if (TreeView_Main.SelectedNode != null)
            {
                if (e.Button == MouseButtons.Right)
                {
                    // The tag string is mapped to a tree kind; kinds not listed in the switch fall
                    // through, so no menu appears for them.
                    EnuTreeKind kind = ClsBRIRORENMisc.GetTreeKind((string)TreeView_Main.SelectedNode.Tag);
                    switch (kind)
                    {
                        case EnuTreeKind.GROUP:
                        case EnuTreeKind.GROUP_ROOT:
                        case EnuTreeKind.PROJECTOR:
                        case EnuTreeKind.KEYWORD:
                        case EnuTreeKind.BRIGHTNESSCONTROL:
                            // Each time the menu opens, the EWS target list is replaced with the
                            // current selection, before the executing check picks which enabling
                            // routine runs.
                            _BRIRORENThread.SetEWSTargetProjList(_BRIRORENMainControl.SelectedProjInfoList);
                            if (_BRIRORENThread.IsEWSProcExecuting() == false)
                            {
                                SetEnableContextMenuTree((string)TreeView_Main.SelectedNode.Tag);
                            }
                            else
                            {
                                // While EWS processing is running, a separate routine sets the
                                // menu items' state from the same tag.
                                SetEnableContextMenuTreeForUpdate((string)TreeView_Main.SelectedNode.Tag);
                            }
                            // The menu opens at the mouse position relative to the tree, not at
                            // screen coordinates.
                            ContextMenu_Tree.Show(TreeView_Main, e.X, e.Y);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Treeの映像の取込みカメラ情報を更新する
        /// </summary>
        /// <param name="targetNode"></param>
        /// <param name="srcNode"></param>
        /// <returns>true:成功 false:失敗</returns>
        private bool UpdateCameraRegistInfo(TreeNode targetNode, TreeNode srcNode)
        {
            // Stays false when the target is null, is not a group, or no per-projector update is
            // made; otherwise it holds the result of the last SetEWSNetworkCameraRegistUpdate
            // call.
            bool bRet = false;
            // Only target tags from 20000 up to 29999 go further; for example, "20500" proceeds
            // while "10500" or "30000" returns false. int.Parse throws on a tag that is not
            // numeric, and the same applies to the source tag.
            if (targetNode != null)
            {
                // グループの場合のみ動作する
                if (int.Parse((string)targetNode.Tag) < 20000 || 30000 <= int.Parse((string)targetNode.Tag)) { return bRet; }

                // グループノード情報取得
                ClsGroupInfo groupInfo = _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.GetGroupInfo((string)targetNode.Tag);

                // コピー元のタグからプロジェクター or グループ情報か判断する。
                int srcTagNumber = int.Parse((string)srcNode.Tag);
                // Set when the source group contains a projector that already has a non-empty
                // camera IP.
                bool bSrcParentRegist = false;
                // Set only while scanning that same projector's group chain, when some group on it
                // has a non-empty IP address, so it can be true only if bSrcParentRegist is also
                // true.
                bool bTargetParentRegist = false;
                // Only group sources are scanned here; a source tag of exactly 20000 skips this
                // scan, while the later branches test "< 20000" and treat it as a group.
                if (srcTagNumber > 20000)
                {
                    // 選ばれているグループにプロジェクターが含まれている場合は登録とする
                    List<ClsProjectorInfo> list = new List<ClsProjectorInfo>();
                    list = _BRIRORENMainControl.BRIRORENDataControl.GetProjInfoList((string)srcNode.Tag);
                    // Stops at the first projector with a camera IP; only that projector's group
                    // chain is examined.
                    foreach (ClsProjectorInfo projInfo in list)
                    {
                        // プロジェクターにが登録されているか確認
                        if (projInfo.NetworkCameraIP != string.Empty && projInfo.NetworkCameraIP != null)
                        {
                            bSrcParentRegist = true;
                            // The chain is read from its last element back to its first, and the
                            // first group with a non-empty IP sets the target flag and ends the
                            // walk.
                            String[] groupList = _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.GetGroupIndexRootGroupToSelectGroup(projInfo.ParentGroupIndex);
                            for (int i = 0; i < groupList.Length; i++)
                            {
                                ClsGroupInfo groupRootInfo = _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.GetGroupInfo(groupList[groupList.Length - i - 1]);
                                if (groupRootInfo.IPAddress != null && groupRootInfo.IPAddress.ToString() != string.Empty)
                                {
                                    bTargetParentRegist = true;
                                    break;
                                }
                            }
                            // Ends the projector scan once a registered projector has been
                            // examined, whether or not a group with an IP was found above it.
                            break;
                        }
                    }

                }

                // Treeにペーストする場合、DBIDで処理を判断する
                if (groupInfo.Index == "20000")
                {
                    //移動元がプロジェクター
                    if (srcTagNumber < 20000)
                    {
                        // 移動
                        ClsProjectorInfo targetProjInfo = _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.GetProjInfo((string)srcNode.Tag);
                        // Pasting a single projector onto group "20000" unregisters its camera,
                        // but only if it currently has a valid one.
                        if (targetProjInfo.ValidNetworkCamera)
                        {
                            // Passing false sends the projector down the delete path of
                            // SetEWSNetworkCameraRegistUpdate.
                            bRet = SetEWSNetworkCameraRegistUpdate(targetProjInfo, false);
                        }
                    }
                    else
                    {
                        //移動元がグループ
                        // 移動
                        List<ClsGroupInfo> list = _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.GetGroupListByGroup((string)srcNode.Tag);
                        // Becomes true if the source group itself, or any group that
                        // GetGroupListByGroup returns for it, has an IP address.
                        bool hierarchy = false;

                        // 選択されたグループ自体がRTSPグループ以下かどうかを見る。
                        // 選択された自分自身が最上位のRTSPグループかどうか見る。
                        // 上位のグループ構成はチェックしなくて良い。（閾値などが共通のため、配下に存在していれば問題ない）
                        ClsGroupInfo srcGroupInfo = _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.GetGroupInfo((string)srcNode.Tag);
                        // When the source group has its own IP, the list of groups under it is not
                        // examined at all.
                        if (srcGroupInfo.IPAddress != null && srcGroupInfo.IPAddress.ToString() != string.Empty)
                        {
                            hierarchy = true;
                        }
                        else
                        {
                            foreach (ClsGroupInfo info in list)
                            {
                                if (info.IPAddress != null && info.IPAddress.ToString() != string.Empty)
                                {
                                    hierarchy = true;
                                    break;
                                }
                            }
                        }

                        // Only when no group in the moved subtree carries a camera IP are its
                        // projectors unregistered. For example, moving a group whose child group
                        // has an IP leaves every projector under it unchanged.
                        if (!hierarchy)
                        {
                            // 配下のプロジェクターの登録情報をすべて削除
                            List<ClsProjectorInfo> projInfoList = _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.GetProjListByGroup((string)srcNode.Tag);
                            for (int i = 0; i < projInfoList.Count; i++)
                            {
                                // Projectors with no valid camera are skipped, and bRet keeps the
                                // last registered projector's result.
                                if (projInfoList[i].ValidNetworkCamera)
                                {
                                    bRet = SetEWSNetworkCameraRegistUpdate(projInfoList[i], false);
                                }
                            }
                        }

                    }

                }
                else
                {
                    bool bTargetHierarchy = false;

                    // 階層レベルを取得（Treeを分解する）
                    string separater = CheckSeparator(targetNode.FullPath);
                    TreeView_Main.PathSeparator = separater;
                    // Split uses every character of the separator string as a delimiter, and the
                    // number of parts is taken as the target's depth.
                    string[] nodePathString = targetNode.FullPath.Split(separater.ToCharArray());
                    // Holds the target group's index first, then its ancestors' indexes in upward
                    // order; slots beyond the topmost parent stay null.
                    string[] tBrother = new string[nodePathString.Length];

                    int hierarchyLevel = nodePathString.Length;
                    tBrother[0] = groupInfo.Index;

                    int tIndex = 0;
                    string tDBindex = groupInfo.Index;

                    // Runs at most depth minus one times, each step moving one parent up, and ends
                    // early when a group has no parent. For example, a three-part path fills
                    // tBrother as [target, parent, grandparent].
                    while (--hierarchyLevel > 0)
                    {
                        ClsGroupInfo groupInfoStreamTree = _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.GetGroupInfo(tDBindex);
                        if (groupInfoStreamTree.ParentGroupIndex == null)
                        {
                            break;
                        }
                        else
                        {
                            tBrother[++tIndex] = groupInfoStreamTree.ParentGroupIndex;
                            tDBindex = groupInfoStreamTree.ParentGroupIndex;
                        }
                    }

                    // 最上位階層チェックし、カテゴリが5つならば、IPアドレスをセットする
                    string tMostHigh = string.Empty;

                    // Scans from the target upward and takes the first group whose CategoryStatus
                    // is Camera, so the nearest such group wins, not the highest.
                    for (int i = 0; i < tBrother.Length; i++)
                    {
                        ClsGroupInfo groupInfo2 = _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.GetGroupInfo(tBrother[i]);
                        // The null check skips slots that hold no group, which includes the
                        // unfilled slots at the end of tBrother.
                        if (groupInfo2 != null && groupInfo2.CategoryStatus == (int)EnuCategoryStatus.Camera)
                        {
                            bTargetHierarchy = true;
                            tMostHigh = groupInfo2.Index;
                            break;
                        }
                    }

                    // 移動元のタグは有効かどうかを見る
                    if ((string)srcNode.Tag != string.Empty)
                    {
                        //移動元がプロジェクター
                        if (srcTagNumber < 20000)
                        {
                            // 登録削除情報を編集
                            ClsProjectorInfo targetProjInfo = _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.GetProjInfo((string)srcNode.Tag);

                            // With a camera group above the target, the projector takes that
                            // group's IP, user name and password; otherwise all three are cleared.
                            if (tMostHigh != string.Empty)
                            {
                                ClsGroupInfo tArgetGroup = _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.GetGroupInfo(tMostHigh);
                                targetProjInfo.NetworkCameraIP = tArgetGroup.IPAddress.ToString();
                                targetProjInfo.NetworkCameraUserName = tArgetGroup.UserName;
                                targetProjInfo.NetworkCameraPassword = tArgetGroup.Password;
                            }
                            else
                            {
                                // 上位にグループがいないため、設定されたプロジェクターからひも付きを削除する。
                                targetProjInfo.NetworkCameraIP = string.Empty;
                                targetProjInfo.NetworkCameraUserName = string.Empty;
                                targetProjInfo.NetworkCameraPassword = string.Empty;
                            }

                            // 移動先がグループの場合、登録か削除かどちらかの処理を行う
                            bRet = SetEWSNetworkCameraRegistUpdate(targetProjInfo, bTargetHierarchy);
                        }
                        else
                        {
                            // 移動元がグループ

                            // 配下のプロジェクターを探して、同じ作業を設定する
                            List<ClsProjectorInfo> projInfoList = _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.GetProjListByGroup((string)srcNode.Tag);
                            // Every projector under the source group gets the same decision; bRet
                            // ends up holding the last projector's result.
                            for (int i = 0; i < projInfoList.Count; i++)
                            {
                                // 移動先がRTSPグループ配下の場合
                                if (bTargetHierarchy)
                                {
                                    // 登録削除情報を編集
                                    if (tMostHigh != string.Empty)
                                    {
                                        // bTargetHierarchy and tMostHigh are set together, so this
                                        // branch always has a camera group to copy the credentials
                                        // from.
                                        ClsGroupInfo tArgetGroup = _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.GetGroupInfo(tMostHigh);
                                        projInfoList[i].NetworkCameraIP = tArgetGroup.IPAddress.ToString();
                                        projInfoList[i].NetworkCameraUserName = tArgetGroup.UserName;
                                        projInfoList[i].NetworkCameraPassword = tArgetGroup.Password;
                                    }
                                    // When the target is under a camera group, each projector is
                                    // registered with that group's credentials.
                                    bRet = SetEWSNetworkCameraRegistUpdate(projInfoList[i], bTargetHierarchy);
                                }
                                // 移動元も移動先もカメラ登録がない場合
                                else if (bSrcParentRegist == false && bTargetParentRegist == false)
                                {
                                    // With neither flag set and no camera group above the target,
                                    // false unregisters any projector that still has a valid
                                    // camera.
                                    bRet = SetEWSNetworkCameraRegistUpdate(projInfoList[i], bTargetHierarchy);

                                }
                                // 移動元が配下にRTSPを持っていたら
                                else if (bSrcParentRegist == true && bTargetParentRegist == false)
                                {
                                    // This branch is reached only when the source held a
                                    // registered projector but no group with an IP sits above it;
                                    // false unregisters each projector.
                                    bRet = SetEWSNetworkCameraRegistUpdate(projInfoList[i], bTargetHierarchy);

                                }
                                else
                                {
                                    // 移動元と移動先の登録状態から判断する
                                    bool bRegist = false;
                                    if (bSrcParentRegist)
                                    {
                                        // 両方とも場合は孫が設定ないことは無いので登録する
                                        if (bTargetParentRegist)
                                        {
                                            bRegist = true;
                                        }
                                    }
                                    // Only the case where both flags are true reaches here, so
                                    // bRegist is true; the projector is then registered with the
                                    // camera IP it already holds, or it falls to the delete path
                                    // if that IP is empty.
                                    bRet = SetEWSNetworkCameraRegistUpdate(projInfoList[i], bRegist);
                                }
                            }
                        }
                    }
                }
            }

            return bRet;
        }

        /// <summary>
        /// プロジェクター単位で登録削除を行う
        /// </summary>
        /// <param name="projInfo">プロジェクター情報</param>
        /// <param name="bRegist">組み込むかどうか。True:登録。False:削除</param>
        /// <returns>true:成功 false:失敗</returns>
        private bool SetEWSNetworkCameraRegistUpdate(ClsProjectorInfo projInfo, bool bRegist)
        {

            // DBを参照してプロジェクター情報から見つける
            TALTEREL.RemoteInterface.Data.ProjectorListInfo findProjListInfo = new TALTEREL.RemoteInterface.Data.ProjectorListInfo();
            // The full projector list is fetched on every call, and the projector is matched by
            // comparing IP address strings.
            List<TALTEREL.RemoteInterface.Data.ProjectorListInfo> projListInfo;
            TALTEREL.AppCommunicator.PJAWDatabaseSender.GetProjectorList(out projListInfo);
            // If no entry matches, nothing is sent to the service and the local projector info is
            // left as it was.
            bool bExist = false;
            if (projListInfo != null)
            {
                foreach (TALTEREL.RemoteInterface.Data.ProjectorListInfo info in projListInfo)
                {
                    // The first entry with the same IP string is used.
                    if (info.IpAddress == projInfo.IPAddressStr)
                    {
                        bExist = true;
                        findProjListInfo = info;
                        break;
                    }
                }
            }


            if (bExist)
            {
                TALTEREL.RemoteInterface.Data.RemoteProjectorInfo remoteProjInfo;
                // Reads the device's current details by DeviceId; its existing TargetId and camera
                // IP drive the choices below.
                TALTEREL.AppCommunicator.PJAWDatabaseSender.GetProjector(findProjListInfo.DeviceId, out remoteProjInfo);
                // A null result skips both the register and the delete path.
                if (remoteProjInfo != null)
                {
                    // 設定情報を格納するワーク
                    TALTEREL.RemoteInterface.Data.RemoteAroundDeviceInfo work = new TALTEREL.RemoteInterface.Data.RemoteAroundDeviceInfo();
                    // Registration needs both the flag and a non-empty camera IP; a false flag or
                    // an empty IP both lead to the delete path.
                    if (bRegist && string.IsNullOrEmpty(projInfo.NetworkCameraIP) == false)
                    {
                        // 登録
                        work.NetworkCameraInfo.Use = true;
                        work.NetworkCameraInfo.IpAddr = projInfo.NetworkCameraIP;
                        // Keeps the TargetId that the device currently stores in the change that
                        // is sent.
                        work.NetworkCameraInfo.TargetId = remoteProjInfo.AroundDeviceInfo.NetworkCameraInfo.TargetId;
                        work.NetworkCameraInfo.User = projInfo.NetworkCameraUserName;
                        work.NetworkCameraInfo.Password = projInfo.NetworkCameraPassword;

                        // A missing or different IP on the device clears the DIO settings. The
                        // local judgment is also marked invalid, so a later call with the same IP
                        // sends no DIO settings until the judgment becomes valid again.
                        if (remoteProjInfo.AroundDeviceInfo.NetworkCameraInfo.IpAddr == null || projInfo.NetworkCameraIP != remoteProjInfo.AroundDeviceInfo.NetworkCameraInfo.IpAddr.ToString())
                        {
                            // IPアドレスが異なっている場合は、DIO情報をクリア。但し、アラート設定情報は保持
                            work.NetworkCameraInfo.DioSetting = null;
                            projInfo.NetworkCameraJudgment.ValidJudgment = false;
                        }
                        else if (projInfo.NetworkCameraJudgment.ValidJudgment)
                        {
                            // DIO情報
                            work.NetworkCameraInfo.DioSetting = new TALTEREL.RemoteInterface.Data.RemoteDioSetting();
                            work.NetworkCameraInfo.DioSetting.Interval = projInfo.NetworkCameraJudgment.Interval;
                            work.NetworkCameraInfo.DioSetting.PersonDetMask = projInfo.NetworkCameraJudgment.PersonDetMask;
                            work.NetworkCameraInfo.DioSetting.PopupDet = projInfo.NetworkCameraJudgment.PopupDet;
                            TALTEREL.ProjectorInformation.DioLevel level;
                            // JudgmentLevel 0 maps to DIO_LEVEL7 and 1 through 7 map to the
                            // matching levels; any other value is cast directly. For example, 0
                            // gives LEVEL7, 3 gives LEVEL3 and 9 gives (DioLevel)9.
                            if (projInfo.NetworkCameraJudgment.JudgmentLevel == 0)
                            {
                                level = TALTEREL.ProjectorInformation.DioLevel.DIO_LEVEL7; //閾値(設定しない場合はレベル7)
                            }
                            else if (projInfo.NetworkCameraJudgment.JudgmentLevel == 1)
                            {
                                level = TALTEREL.ProjectorInformation.DioLevel.DIO_LEVEL1; //閾値(レベル1)
                            }
                            else if (projInfo.NetworkCameraJudgment.JudgmentLevel == 2)
                            {
                                level = TALTEREL.ProjectorInformation.DioLevel.DIO_LEVEL2; //閾値(レベル2)
                            }
                            else if (projInfo.NetworkCameraJudgment.JudgmentLevel == 3)
                            {
                                level = TALTEREL.ProjectorInformation.DioLevel.DIO_LEVEL3; //閾値(レベル3)
                            }
                            else if (projInfo.NetworkCameraJudgment.JudgmentLevel == 4)
                            {
                                level = TALTEREL.ProjectorInformation.DioLevel.DIO_LEVEL4; //閾値(レベル4)
                            }
                            else if (projInfo.NetworkCameraJudgment.JudgmentLevel == 5)
                            {
                                level = TALTEREL.ProjectorInformation.DioLevel.DIO_LEVEL5; //閾値(レベル5)
                            }
                            else if (projInfo.NetworkCameraJudgment.JudgmentLevel == 6)
                            {
                                level = TALTEREL.ProjectorInformation.DioLevel.DIO_LEVEL6; //閾値(レベル6)
                            }
                            else if (projInfo.NetworkCameraJudgment.JudgmentLevel == 7)
                            {
                                level = TALTEREL.ProjectorInformation.DioLevel.DIO_LEVEL7; //閾値(レベル7)
                            }
                            else
                            {
                                level = (TALTEREL.ProjectorInformation.DioLevel)projInfo.NetworkCameraJudgment.JudgmentLevel;
                            }

                            work.NetworkCameraInfo.DioSetting.Level = level;
                            // Point is a value type, so each Add stores its own copy; reusing one
                            // variable still yields four distinct corners, in the order top-left,
                            // top-right, bottom-left, bottom-right.
                            Point point = new Point();
                            work.NetworkCameraInfo.DioSetting.CutoutList = new List<Point>();
                            point.X = projInfo.NetworkCameraJudgment.TopLeft.X;
                            point.Y = projInfo.NetworkCameraJudgment.TopLeft.Y;
                            work.NetworkCameraInfo.DioSetting.CutoutList.Add(point);
                            point.X = projInfo.NetworkCameraJudgment.TopRight.X;
                            point.Y = projInfo.NetworkCameraJudgment.TopRight.Y;
                            work.NetworkCameraInfo.DioSetting.CutoutList.Add(point);
                            point.X = projInfo.NetworkCameraJudgment.BottomLeft.X;
                            point.Y = projInfo.NetworkCameraJudgment.BottomLeft.Y;
                            work.NetworkCameraInfo.DioSetting.CutoutList.Add(point);
                            point.X = projInfo.NetworkCameraJudgment.BottomRight.X;
                            point.Y = projInfo.NetworkCameraJudgment.BottomRight.Y;
                            work.NetworkCameraInfo.DioSetting.CutoutList.Add(point);
                        }
                        else
                        {
                            // アラート設定情報は保持
                            work.NetworkCameraInfo.DioSetting = null;
                        }

                        Guid targetID = new Guid();
                        // The third argument is false. On success the projector is re-read right
                        // after this call to pick up the TargetId the service assigned.
                        TALTEREL.ErrorId changeErrorId = TALTEREL.AppCommunicator.PJAWServiceSender.ChangeNetworkCameraInfo(findProjListInfo.DeviceId, work.NetworkCameraInfo, false, out targetID);
                        // On an error, the message text is looked up by the key "ErrorMessage."
                        // plus the error name, and the method returns without re-reading the
                        // device or storing the local info.
                        if (changeErrorId != TALTEREL.ErrorId.PJAW_ERR_NONE)
                        {
                            IxritecMessageBox.Show(
                                Resource.ClsZendaRa.GetString("ErrorMessage." + changeErrorId.ToString()),
                                TALTEREL.ApplicationInfo.GetAppName(),
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error
                                );
                            return true;
                        }
                        TALTEREL.RemoteInterface.Data.RemoteProjectorInfo remoteProjectorInfo;
                        TALTEREL.AppCommunicator.PJAWDatabaseSender.GetProjector(findProjListInfo.DeviceId, out remoteProjectorInfo);
                        // If the re-read fails, the service change stands but the local info,
                        // including ValidNetworkCamera, is not stored.
                        if (remoteProjectorInfo != null)
                        {
                            if (projInfo.NetworkCameraTargetID != remoteProjectorInfo.AroundDeviceInfo.NetworkCameraInfo.TargetId)
                            {
                                // The TargetId from the service replaces the local one whenever
                                // they differ.
                                projInfo.NetworkCameraTargetID = remoteProjectorInfo.AroundDeviceInfo.NetworkCameraInfo.TargetId;
                            }
                            projInfo.ValidNetworkCamera = true;
                            // Persists the projector info, including the new TargetId and the
                            // camera flag.
                            _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.UpdateProjectorInfo(projInfo);
                        }
                    }
                    else
                    {
                        // 親指定できかったら、削除する
                        if (projInfo.ValidNetworkCamera == false)
                        {
                            return true;
                        }
                        work.NetworkCameraInfo.Use = false;
                        work.NetworkCameraInfo.IpAddr = string.Empty;
                        work.NetworkCameraInfo.User = string.Empty;
                        work.NetworkCameraInfo.Password = string.Empty;
                        work.NetworkCameraInfo.DioSetting = null;
                        // The local camera fields and flags are cleared before the service call,
                        // so they are already cleared in memory even if the delete fails.
                        projInfo.NetworkCameraIP = string.Empty;
                        projInfo.NetworkCameraUserName = string.Empty;
                        projInfo.NetworkCameraPassword = string.Empty;
                        projInfo.NetworkCameraJudgment.ValidJudgment = false;
                        projInfo.ValidNetworkCamera = false;
                        // The service delete is sent only when the device holds a TargetId;
                        // otherwise only the cleared local info is stored.
                        if (remoteProjInfo.AroundDeviceInfo.NetworkCameraInfo.TargetId != Guid.Empty)
                        {
                            // The delete is addressed by the device's ID and the TargetId read
                            // from the device.
                            TALTEREL.ErrorId errorId = TALTEREL.AppCommunicator.PJAWServiceSender.DeleteNetworkCameraInfo(findProjListInfo.DeviceId, remoteProjInfo.AroundDeviceInfo.NetworkCameraInfo.TargetId);
                            if (errorId == TALTEREL.ErrorId.PJAW_ERR_NONE)
                            {
                                TALTEREL.RemoteInterface.Data.RemoteProjectorInfo remoteProjectorInfo;
                                // Re-reads the device after the delete so that its TargetId, as
                                // the service now reports it, is copied into the local info before
                                // storing.
                                TALTEREL.AppCommunicator.PJAWDatabaseSender.GetProjector(findProjListInfo.DeviceId, out remoteProjectorInfo);
                                if (remoteProjectorInfo != null)
                                {
                                    if (projInfo.NetworkCameraTargetID != remoteProjectorInfo.AroundDeviceInfo.NetworkCameraInfo.TargetId)
                                    {
                                        projInfo.NetworkCameraTargetID = remoteProjectorInfo.AroundDeviceInfo.NetworkCameraInfo.TargetId;
                                    }
                                    _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.UpdateProjectorInfo(projInfo);
                                }
                            }
                            else
                            {
                                // If the delete fails, an error message is shown and the cleared
                                // local info is not stored.
                                IxritecMessageBox.Show(
                                    Resource.ClsZendaRa.GetString("ErrorMessage." + errorId.ToString()),
                                    TALTEREL.ApplicationInfo.GetAppName(),
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error
                                    );
                            }

                        }
                        else
                        {
                            // With no TargetId on the device, only the local store is updated.
                            _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.UpdateProjectorInfo(projInfo);
                        }

                    }
                }
            }

            // Every path that reaches the end returns true, as do the early returns above.
            return true;
        }

        #region DataGridView

        /// <summary>
        /// ダブルクリックでWEBコントロール
        /// </summary>
        private void DataGridView_ProjectorInfo_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // The EWS target list is set to every projector, not to the selection, before the
            // double-click is handled.
            _BRIRORENThread.SetEWSTargetProjList(_BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.ProjectorList);
            // Header cells report negative row or column indexes and are ignored.
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {

                ClsProjectorInfo info = DataGridView_ProjectorInfo.GetSelectedProjInfo();

                // Web control opens only for projectors whose info status is OK.
                if (info != null && info.InfoStatus == EnuInfoStatus.OK)
                {
                    // Column 1's rightmost 30 pixels are the EWS icon area. A double-click there
                    // is ignored when the projector supports EWS registration; for example, with a
                    // width of 120, X from 90 to 119 is skipped and X of 89 opens web control.
                    int width = DataGridView_ProjectorInfo.Columns[1].Width;

                    if (e.X < width - 30
                        || width <= e.X
                        || !info.EWSRigistSupport)
                    {
                        // The device must also support web control before its window opens.
                        if (_BRIRORENMainControl.IsWebControlSupportingDevice(info))
                        {
                            _BRIRORENMainControl.ShowWebControlWindow(info);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// クリックで右メニュー
        /// </summary>
        private void DataGridView_ProjectorInfo_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // As with double-click, the EWS target list is reset to all projectors on every click.
            _BRIRORENThread.SetEWSTargetProjList(_BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.ProjectorList);
            // Clicks on the header row do nothing.
            if (e.RowIndex < 0)
            {
                return;
            }

            if (e.Button == MouseButtons.Right && e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                // The clicked row is selected before the selected projector is read, so the menu
                // reflects that row.
                DataGridView_ProjectorInfo.Rows[e.RowIndex].Selected = true;

                // These six items start disabled on every right-click, and each status case
                // re-enables only what applies; Visible flags are not reset here, so any flag a
                // case leaves unset keeps its value from the previous show.
                ContextMenu_ProjInfo_WebControl.Enabled = false;
                ContextMenu_ProjInfo_EcoSetting.Enabled = false;
                ContextMenu_ProjInfo_SignageSetting.Enabled = false;
                ContextMenu_ProjInfo_SignageScheduleDownload.Enabled = false;
                ContextMenu_ProjInfo_Cloning.Enabled = false;
                ContextMenu_ProjInfo_Property.Enabled = false;

                ClsProjectorInfo info = DataGridView_ProjectorInfo.GetSelectedProjInfo();

                if (info != null)
                {
                    // The model info may be null; in every case, that hides the Geometry group.
                    ClsBRIRORENModelInfo modelInfo = _BRIRORENMainControl.BRIRORENDataControl.ModelInfo.GetModelInfo(info.ModelName);
                    switch (info.InfoStatus)
                    {
                        // With status OK, Property is always enabled, and Eco and web control are
                        // enabled if the projector supports them.
                        case EnuInfoStatus.OK:

                            ContextMenu_ProjInfo_Property.Enabled = true;
                            if (_BRIRORENMainControl.IsEcoLevelSupportingProjector(info))
                            {
                                ContextMenu_ProjInfo_EcoSetting.Enabled = true;
                            }
                            if (_BRIRORENMainControl.IsWebControlSupportingDevice(info))
                            {
                                ContextMenu_ProjInfo_WebControl.Enabled = true;
                            }

                            // Signage items appear only when EWS is active and the projector
                            // supports signage; otherwise they and their separator are hidden.
                            if (_BRIRORENMainControl.BRIRORENDataControl.IsActiveEWS)
                            {
                                if (_BRIRORENMainControl.IsSignageSupportingProjector(info))
                                {
                                    ContextMenu_ProjInfo_SignageSetting.Visible = true;
                                    ContextMenu_ProjInfo_Separator2.Visible = true;
                                    ContextMenu_ProjInfo_SignageSetting.Enabled = true;
                                    ContextMenu_ProjInfo_SignageScheduleDownload.Visible = true;
                                    ContextMenu_ProjInfo_SignageScheduleDownload.Enabled = true;
                                }
                                else
                                {
                                    ContextMenu_ProjInfo_SignageSetting.Visible = false;
                                    ContextMenu_ProjInfo_Separator2.Visible = false;
                                    ContextMenu_ProjInfo_SignageScheduleDownload.Visible = false;
                                    ContextMenu_ProjInfo_SignageScheduleDownload.Enabled = false;
                                }
                            }
                            else
                            {
                                ContextMenu_ProjInfo_SignageSetting.Visible = false;
                                ContextMenu_ProjInfo_Separator2.Visible = false;
                                ContextMenu_ProjInfo_SignageScheduleDownload.Visible = false;
                                ContextMenu_ProjInfo_SignageScheduleDownload.Enabled = false;
                            }


                            // Cloning is shown for supporting devices but enabled only while no
                            // EWS processing is running.
                            if (_BRIRORENMainControl.IsCloningSupportingDevice(info))
                            {
                                ContextMenu_ProjInfo_Separator4.Visible = true;
                                ContextMenu_ProjInfo_Cloning.Visible = true;

                                // EWS実行中は有効にしない
                                if (_BRIRORENThread.IsEWSProcExecuting() == false)
                                {
                                    ContextMenu_ProjInfo_Cloning.Enabled = true;
                                }
                            }
                            else
                            {
                                ContextMenu_ProjInfo_Separator4.Visible = false;
                                ContextMenu_ProjInfo_Cloning.Visible = false;
                                ContextMenu_ProjInfo_Cloning.Enabled = false;
                            }


                            if (modelInfo != null)
                            {
                                if (modelInfo.CategoryStatus == EnuCategoryStatus.Projector)
                                {

                                    ContextMenu_ProjInfo_Separator3.Visible = true;
                                    ContextMenu_ProjInfo_Geometry.Visible = true;
                                    // A non-empty string from the install check enables Geometry;
                                    // an empty one disables it and sets a tooltip that explains
                                    // why.
                                    if (_BRIRORENMainControl.BRIRORENDataControl.IsInstalledGeometryManagerPro() != string.Empty)
                                    {
                                        ContextMenu_ProjInfo_Geometry.Enabled = true;
                                    }
                                    else
                                    {
                                        ContextMenu_ProjInfo_Geometry.Enabled = false;
                                        ContextMenu_ProjInfo_Geometry.ToolTipText = Resource.ClsZendaRa.GetString("FrmBRIRORENMain.ContextMenu_Tree.GeoTooltip");
                                    }

                                    // ビデオウォールは機能削除
                                    ContextMenu_ProjInfo_VideoWall.Visible = false;
                                }
                                else
                                {

                                    ContextMenu_ProjInfo_Separator3.Visible = false;
                                    ContextMenu_ProjInfo_Geometry.Visible = false;
                                    ContextMenu_ProjInfo_VideoWall.Visible = false;
                                }
                            }
                            else
                            {

                                ContextMenu_ProjInfo_Separator3.Visible = false;
                                ContextMenu_ProjInfo_Geometry.Visible = false;
                                ContextMenu_ProjInfo_VideoWall.Visible = false;
                            }
                            break;
                        // For these error statuses, items are shown according to support but kept
                        // disabled; only Property is enabled.
                        case EnuInfoStatus.NO_INFO:
                        case EnuInfoStatus.NETWORK_ERROR:
                        case EnuInfoStatus.AUTHENTICATION_ERROR:
                        case EnuInfoStatus.INFORMATION_ERROR:
                            if (_BRIRORENMainControl.BRIRORENDataControl.IsActiveEWS)
                            {
                                if (_BRIRORENMainControl.IsSignageSupportingProjector(info))
                                {
                                    ContextMenu_ProjInfo_SignageSetting.Visible = true;
                                    ContextMenu_ProjInfo_Separator2.Visible = true;
                                    ContextMenu_ProjInfo_SignageSetting.Enabled = false;
                                    ContextMenu_ProjInfo_SignageScheduleDownload.Visible = true;
                                    ContextMenu_ProjInfo_SignageScheduleDownload.Enabled = false;
                                }
                                else
                                {
                                    ContextMenu_ProjInfo_SignageSetting.Visible = false;
                                    ContextMenu_ProjInfo_Separator2.Visible = false;
                                    ContextMenu_ProjInfo_SignageScheduleDownload.Visible = false;
                                    ContextMenu_ProjInfo_SignageScheduleDownload.Enabled = false;
                                }
                            }
                            else
                            {
                                ContextMenu_ProjInfo_SignageSetting.Visible = false;
                                ContextMenu_ProjInfo_Separator2.Visible = false;
                                ContextMenu_ProjInfo_SignageScheduleDownload.Visible = false;
                                ContextMenu_ProjInfo_SignageScheduleDownload.Enabled = false;
                            }
                            ContextMenu_ProjInfo_Property.Enabled = true;
                            if (modelInfo != null)
                            {
                                if (modelInfo.CategoryStatus == EnuCategoryStatus.Projector)
                                {
                                    ContextMenu_ProjInfo_Separator3.Visible = true;
                                    ContextMenu_ProjInfo_Geometry.Visible = true;
                                    ContextMenu_ProjInfo_Geometry.Enabled = false;
                                    ContextMenu_ProjInfo_VideoWall.Visible = false;
                                    // Both tooltips are cleared here, so the Geometry tooltip set
                                    // in the OK case does not persist into these statuses.
                                    ContextMenu_ProjInfo_Geometry.ToolTipText = "";
                                    ContextMenu_ProjInfo_VideoWall.ToolTipText = "";
                                }
                                else
                                {
                                    ContextMenu_ProjInfo_Separator3.Visible = false;
                                    ContextMenu_ProjInfo_Geometry.Visible = false;
                                    ContextMenu_ProjInfo_VideoWall.Visible = false;
                                    ContextMenu_ProjInfo_Geometry.ToolTipText = "";
                                    ContextMenu_ProjInfo_VideoWall.ToolTipText = "";
                                }
                            }
                            else
                            {
                                ContextMenu_ProjInfo_Separator3.Visible = false;
                                ContextMenu_ProjInfo_Geometry.Visible = false;
                                ContextMenu_ProjInfo_VideoWall.Visible = false;
                                ContextMenu_ProjInfo_Geometry.ToolTipText = "";
                                ContextMenu_ProjInfo_VideoWall.ToolTipText = "";
                            }

                            if (_BRIRORENMainControl.IsCloningSupportingDevice(info))
                            {
                                ContextMenu_ProjInfo_Separator4.Visible = true;
                                ContextMenu_ProjInfo_Cloning.Visible = true;
                                ContextMenu_ProjInfo_Cloning.Enabled = false;
                            }
                            else
                            {
                                ContextMenu_ProjInfo_Separator4.Visible = false;
                                ContextMenu_ProjInfo_Cloning.Visible = false;
                                ContextMenu_ProjInfo_Cloning.Enabled = false;
                            }
                            break;
                        // Any other status only hides the Geometry group; the items reset above
                        // stay disabled, and the Signage and Cloning visibility keeps its earlier
                        // value.
                        default:
                            ContextMenu_ProjInfo_Separator3.Visible = false;
                            ContextMenu_ProjInfo_Geometry.Visible = false;
                            ContextMenu_ProjInfo_VideoWall.Visible = false;
                            break;
                    }

                }

                // The menu opens at the cursor's screen position, and it opens even when no
                // projector info was found.
                ContextMenu_ProjInfo.Show(Cursor.Position);
            }
            else if (e.Button == MouseButtons.Left)
            {
                // EWSカメライベント発生時に処理を分ける
                int width = DataGridView_ProjectorInfo.Columns[1].Width;
                Point mouseDownPoint = DataGridView_ProjectorInfo.PointToClient(Cursor.Position);
                int columnPositionCounta = 0;

                // カメライメージ
                for (int i = 0; i < DataGridView_ProjectorInfo.Columns.Count; i++)
                {
                    if (DataGridView_ProjectorInfo.Columns[i].Name == "CameraSupport")
                    {
                        int subwidth = DataGridView_ProjectorInfo.Columns[i].Width;
                        break;
                    }
                    else
                    {
                        columnPositionCounta += DataGridView_ProjectorInfo.Columns[i].Width;
                    }
                }

                // プレビュー画像
                int columnPositionCounta2 = 0;
                for (int i = 0; i < DataGridView_ProjectorInfo.Columns.Count; i++)
                {
                    if (DataGridView_ProjectorInfo.Columns[i].Name == "PreviewSupport")
                    {
                        int subwidth = DataGridView_ProjectorInfo.Columns[i].Width;
                        break;
                    }
                    else
                    {
                        columnPositionCounta2 += DataGridView_ProjectorInfo.Columns[i].Width;
                    }
                }


                // EWSアイコンサイズより判定
                if (e.X >= width - 30 && e.X < width)
                {
                    // The EWS window is reachable only when the EWS server setting is on and the
                    // row index is within range.
                    if (ClsAppConfig.EWSServerSetting)
                    {
                        if (e.RowIndex >= 0 && e.RowIndex < (DataGridView_ProjectorInfo.Rows.Count))
                        {

                            // 管理者パスワードが空の場合はアラームを上げる
                            if (_BRIRORENMainControl.BRIRORENDataControl.IsActiveEWS)
                            {
                                if (getAdministratorPassword() == string.Empty)
                                {
                                    IxritecMessageBox.Show(
                                        Resource.ClsZendaRa.GetString("FrmBRIRORENMain.EarlyWarning_AdminPasswordlabel"),
                                        TALTEREL.ApplicationInfo.GetAppName(),
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Warning
                                        );
                                    return;
                                }

                                DataGridView_ProjectorInfo.Rows[e.RowIndex].Selected = true;

                                ClsProjectorInfo info = DataGridView_ProjectorInfo.GetSelectedProjInfo();
                                // The EWS window opens only if the projector has an early-warning
                                // status other than None and supports EWS registration.
                                if (info.EalyWarningStatus != EnuEarlyWarningStatus.None && info.EWSRigistSupport)
                                {
                                    _BRIRORENMainControl.ShowEWSControlWindow(info);
                                }
                            }
                            else
                            {
                                DataGridView_ProjectorInfo.Rows[e.RowIndex].Selected = true;

                                ClsProjectorInfo info = DataGridView_ProjectorInfo.GetSelectedProjInfo();
                                if (info.EalyWarningStatus != EnuEarlyWarningStatus.None && info.EWSRigistSupport)
                                {
                                    _BRIRORENMainControl.ShowEWSControlWindow(info);
                                }
                            }

                            // Returns once the icon area was handled, whether or not a window
                            // opened.
                            return;
                        }
                    }
                }
                else
                {
                    // The column is taken from the grid's current cell, not from the event's
                    // column index.
                    int columnIndex = (DataGridView_ProjectorInfo.CurrentCell.ColumnIndex);

                    if (DataGridView_ProjectorInfo.Columns[columnIndex].Name.Equals("CameraSupport"))
                    {
                        DataGridView_ProjectorInfo.Rows[e.RowIndex].Selected = true;

                        ClsProjectorInfo info = DataGridView_ProjectorInfo.GetSelectedProjInfo();
                        // A projector with a camera IP opens the camera dialog for the first group
                        // whose IP address string matches that IP; with no match, nothing opens.
                        if (info.NetworkCameraIP != string.Empty)
                        {
                            for (int i = 0; i < _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.GroupList.Count; i++)
                            {
                                if (_BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.GroupList[i].IPAddress != null)
                                {
                                    if (info.NetworkCameraIP == _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.GroupList[i].IPAddress.ToString())
                                    {
                                        _subForm = new CameraImageSubForm();
                                        _subForm.SetGroupInfo(_BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.GroupList[i]);

                                        // Image fetching for the group starts before the modal
                                        // dialog is shown, and ShowDialog blocks this handler
                                        // until the dialog closes.
                                        _BRIRORENThread.GetCameraImage(_BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.GroupList[i]);

                                        _subForm.ShowDialog();

                                        return;
                                    }
                                }
                            }
                        }

                    }
                    else if (DataGridView_ProjectorInfo.Columns[columnIndex].Name.Equals("PreviewSupport"))
                    {
                        DataGridView_ProjectorInfo.Rows[e.RowIndex].Selected = true;

                        ClsProjectorInfo info = DataGridView_ProjectorInfo.GetSelectedProjInfo();
                        ClsBRIRORENModelInfo modelInfo = _BRIRORENMainControl.BRIRORENDataControl.ModelInfo.GetModelInfo(info.ModelName);
                        // Preview needs a known model with PreviewSupport equal to 1 and a status
                        // other than MODEL_DIFFERENT.
                        if (modelInfo != null && modelInfo.PreviewSupport == 1 && info.InfoStatus != EnuInfoStatus.MODEL_DIFFERENT)
                        {
                            for (int i = 0; i < _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.ProjectorList.Count; i++)
                            {
                                // The first projector in the list whose IPAddress equals the
                                // clicked one's is used for the preview.
                                if (_BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.ProjectorList[i].IPAddress == info.IPAddress)
                                {
                                    _sublanPreviewForm = new CameraImageSubForm();

                                    ClsProjectorInfo targetLanPreviewInfo = _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.ProjectorList[i];
                                    // The error count is set to 3 each time a preview opens,
                                    // before the projector is handed to the dialog and the thread.
                                    targetLanPreviewInfo.LANPreviewErrCount = 3;

                                    _sublanPreviewForm.SetLANPreviewInfo(targetLanPreviewInfo);
                                    // The preview fetch starts before the modal dialog opens, in
                                    // the same order as the camera image above.
                                    _BRIRORENThread.GetLANPreviewImage(targetLanPreviewInfo);

                                    _sublanPreviewForm.ShowDialog();
                                    return;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// ダブルクリックでプロパティ表示
        /// </summary>
        private void DataGridView_ErrorProjector_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                ClsProjectorInfo info = null;
                // The projector ID comes from the first selected row's Tag, not from the clicked
                // row index; a null or empty tag leaves info null, and nothing opens.
                string projectorId = (string)DataGridView_ErrorProjector.SelectedRows[0].Tag;
                if (!string.IsNullOrEmpty(projectorId))
                {
                    info = _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.GetProjInfo(projectorId);
                }

                // As in the main grid, web control opens only for projectors with status OK that
                // support it.
                if (info != null && info.InfoStatus == EnuInfoStatus.OK)
                {
                    if (_BRIRORENMainControl.IsWebControlSupportingDevice(info))
                    {
                        _BRIRORENMainControl.ShowWebControlWindow(info);
                    }
                }
            }
        }

        #endregion
    }
}
