/*
 * Keeps the device tree's icons in step with projector and group status, and answers model
 * capability questions for the main control. When a projector or group icon changes, the group
 * methods recompute the parent group's icon from its children and from the group's projector
 * records, then call themselves one level up, so every ancestor group is recomputed in turn. On
 * the way they refresh each projector child's extra icon slots through the UpdateSchedule methods.
 * The Info variants carry one remote tree, fetched by the caller, through the whole climb, while
 * the Image variants fetch it again for each node. Other methods add tree nodes for newly listed
 * projectors, query the model table for feature flags, and build the cloning file dialogs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Windows.Forms;

using Privatra.Windows.Forms;

using TALTEREL.AppCommunicator;
using TALTEREL.RemoteInterface.Data;
using BRIROREN.Resource;

namespace BRIROREN
{
    public partial class ClsBRIRORENMainControl
    {
        /// <summary>
        /// Raises the icon of a moved node's new parent group when the moved node shows an error or
        /// warning. The parent is never lowered here: a move whose node shows no problem leaves a
        /// projector-category parent at whatever icon it had. The computed state is handed on to
        /// UpdateGroupTreeImageMoveNode only when it is not NORMAL.
        /// </summary>
        public void ChangeParentGroupTreeImageMoveNode(TreeNode moveNode)
        {
            ClsBRIRORENMainControl.EnuTreeImageInfo changeState = ClsBRIRORENMainControl.EnuTreeImageInfo.NORMAL;
            TreeNode pNode = moveNode.Parent;
            // A parent tagged "20000" is left alone, and nothing is passed on from it.
            if ((string)pNode.Tag == "20000")
            {
                return;
            }
            switch (ClsBRIRORENMisc.GetTreeKind((string)moveNode.Tag))
            {
                // A projector at 7 counts as ERROR only if the parent isn't already at the group
                // error icon 5, and one at 8 counts as WARNING only if the parent shows 1. So a
                // parent already at 5 or 6 yields NORMAL and is not rewritten.
                case EnuTreeKind.PROJECTOR:
                    // Projector
                    if (moveNode.ImageIndex == 7)
                    {
                        // 移動したノードがプロジェクタエラー
                        if (pNode.ImageIndex != 5)
                        {
                            // 親がエラーでない
                            changeState = ClsBRIRORENMainControl.EnuTreeImageInfo.ERROR;
                        }
                    }
                    else if (moveNode.ImageIndex == 8)
                    {
                        // 移動したノードがプロジェクタ警告
                        if (pNode.ImageIndex == 1)
                        {
                            // 親が正常
                            changeState = ClsBRIRORENMainControl.EnuTreeImageInfo.WARNING;
                        }
                    }

                    break;

                // A moved group follows the same rule with group icons: 5 raises any parent not
                // already at 5, and 6 raises only a parent at 1.
                case EnuTreeKind.GROUP:
                    // Group
                    if (moveNode.ImageIndex == 5)
                    {
                        // 移動したノードがグループエラー
                        if (pNode.ImageIndex != 5)
                        {
                            // 親がエラーでない
                            changeState = ClsBRIRORENMainControl.EnuTreeImageInfo.ERROR;
                        }
                    }
                    else if (moveNode.ImageIndex == 6)
                    {
                        // 移動したノードがグループ警告
                        if (pNode.ImageIndex == 1)
                        {
                            // 親が正常
                            changeState = ClsBRIRORENMainControl.EnuTreeImageInfo.WARNING;
                        }
                    }
                    break;

                default:
                    break;
            }

            // The parent's tag must resolve to a group record, because CategoryStatus is read from
            // the result directly. That category decides whether the icon follows changeState or
            // the group's ErrorInfo.
            ClsGroupInfo groupInfo = _brirorenDataControl.ProjectorInfo.GetGroupInfo((string)pNode.Tag);
            if (groupInfo.CategoryStatus == (int)EnuCategoryStatus.Projector)
            {
                // For projector-category parents only ERROR (icon 5) or WARNING (icon 6) rewrites
                // the icon. For example, a parent at 1 that receives a projector at 8 becomes 6,
                // while a NORMAL result keeps the old icon.
                if (changeState == ClsBRIRORENMainControl.EnuTreeImageInfo.ERROR)
                {
                    pNode.ImageIndex = 5;
                    pNode.SelectedImageIndex = 5;
                }
                else if (changeState == ClsBRIRORENMainControl.EnuTreeImageInfo.WARNING)
                {
                    pNode.ImageIndex = 6;
                    pNode.SelectedImageIndex = 6;
                }
            }
            else
            {
                // Other categories ignore changeState when choosing the icon. "NoImage" maps to
                // WARNING, "AuthenticationError" or "Error" to ERROR, and any other text to
                // NORMAL, and GetCameraGroupImageIndex turns that state into the index.
                ClsBRIRORENMainControl.EnuTreeImageInfo groupErrorInfoState = ClsBRIRORENMainControl.EnuTreeImageInfo.NORMAL;
                if (groupInfo.ErrorInfo == "NoImage")
                {
                    groupErrorInfoState = ClsBRIRORENMainControl.EnuTreeImageInfo.WARNING;
                }
                else if (groupInfo.ErrorInfo == "AuthenticationError" || groupInfo.ErrorInfo == "Error")
                {
                    groupErrorInfoState = ClsBRIRORENMainControl.EnuTreeImageInfo.ERROR;
                }
                pNode.ImageIndex = GetCameraGroupImageIndex(groupErrorInfoState);
                pNode.SelectedImageIndex = GetCameraGroupImageIndex(groupErrorInfoState);
            }

            // The decision to pass the state on rests on changeState alone. A camera group whose
            // ErrorInfo reads "Error" is therefore not passed on when the moved node itself was
            // normal.
            if (changeState != EnuTreeImageInfo.NORMAL)
            {
                UpdateGroupTreeImageMoveNode(pNode, changeState);
            }
        }

        /// <summary>
        /// Recomputes the icon of baseNode's parent group, refreshing the extra slots of its
        /// projector children on the way, then calls itself with that parent. Each call climbs one
        /// level and the chain ends at a parent tagged "20000", so the groups being updated must
        /// sit below such a node.
        /// </summary>
        public void UpdateGroupTreeImageUpdateNode(TreeNode baseNode)
        {
            ClsBRIRORENMainControl.EnuTreeImageInfo changeState = ClsBRIRORENMainControl.EnuTreeImageInfo.NORMAL;
            TreeNode pNode = baseNode.Parent;
            if ((string)pNode.Tag == "20000")
            {
                return;
            }
            // Each child whose icon the code classifies overwrites changeState, and children with
            // other icons leave it as it is. The result is therefore the last classified child
            // unless an error child stops the scan: children [8, 25] give INFO, while [25, 7, 8]
            // stop at 7 with ERROR.
            foreach (TreeNode trNode in pNode.Nodes)
            {
                switch (ClsBRIRORENMisc.GetTreeKind((string)trNode.Tag))
                {
                    case EnuTreeKind.PROJECTOR:
                        // Projector
                        if (trNode.ImageIndex == 7 ||
                            trNode.ImageIndex == 20 ||
                            trNode.ImageIndex == 17 ||
                            trNode.ImageIndex == 23)
                        {
                            changeState = ClsBRIRORENMainControl.EnuTreeImageInfo.ERROR;
                        }
                        else if (trNode.ImageIndex == 8 ||
                            trNode.ImageIndex == 21 ||
                            trNode.ImageIndex == 18 ||
                            trNode.ImageIndex == 24)
                        {
                            changeState = ClsBRIRORENMainControl.EnuTreeImageInfo.WARNING;
                        }
                        else if (trNode.ImageIndex == 25 ||
                            trNode.ImageIndex == 26 ||
                            trNode.ImageIndex == 27 ||
                            trNode.ImageIndex == 29)
                        {
                            changeState = ClsBRIRORENMainControl.EnuTreeImageInfo.INFO;
                        }
                        // Every projector child that is visited gets its slots refreshed, and each
                        // of those calls fetches the remote tree itself. Children after an error
                        // child are not reached in this call.
                        UpdateScheduleTreeImage(trNode);
                        break;

                    case EnuTreeKind.GROUP:
                        // Group
                        if (trNode.ImageIndex == 5)
                        {
                            changeState = ClsBRIRORENMainControl.EnuTreeImageInfo.ERROR;
                        }
                        else if (trNode.ImageIndex == 6)
                        {
                            changeState = ClsBRIRORENMainControl.EnuTreeImageInfo.WARNING;
                        }
                        else if (trNode.ImageIndex == 28)
                        {
                            changeState = ClsBRIRORENMainControl.EnuTreeImageInfo.INFO;
                        }
                        break;

                    default:
                        break;
                }
                if (changeState == ClsBRIRORENMainControl.EnuTreeImageInfo.ERROR)
                {
                    break;
                }
            }
            ClsGroupInfo groupInfo = _brirorenDataControl.ProjectorInfo.GetGroupInfo((string)pNode.Tag);
            // For projector-category groups the child scan is only a starting value, and the
            // group's projector records decide the final state.
            if (groupInfo.CategoryStatus == (int)EnuCategoryStatus.Projector)
            {
                List<ClsProjectorInfo> pjList = _brirorenDataControl.ProjectorInfo.GetProjListByGroup((string)pNode.Tag);
                // An empty group is NORMAL whatever the scan found, so it ends at icon 1.
                if (pjList.Count == 0)
                {
                    changeState = ClsBRIRORENMainControl.EnuTreeImageInfo.NORMAL;
                }
                // The loop stops at the first Error or Warning record. With EWS active, an
                // Information record is skipped while the state is WARNING or NORMAL, and
                // otherwise it sets INFO and stops; without EWS it sets NORMAL and stops. Any
                // other record sets NORMAL and the loop goes on. Example with EWS active:
                // [Information, Warning] after a NORMAL scan skips the first record and ends
                // WARNING (icon 6), but after an INFO scan it stops at the first record with INFO
                // (icon 28).
                for (int index = 0; index < pjList.Count; index++)
                {
                    if (pjList[index].ErrorState == EnuErrorStates.Error)
                    {
                        changeState = ClsBRIRORENMainControl.EnuTreeImageInfo.ERROR;
                        break;
                    }
                    if (pjList[index].ErrorState == EnuErrorStates.Warning)
                    {
                        changeState = ClsBRIRORENMainControl.EnuTreeImageInfo.WARNING;
                        break;
                    }
                    if (pjList[index].ErrorState == EnuErrorStates.Information)
                    {
                        if (_brirorenDataControl.IsActiveEWS)
                        {
                            if (changeState == ClsBRIRORENMainControl.EnuTreeImageInfo.WARNING || changeState == ClsBRIRORENMainControl.EnuTreeImageInfo.NORMAL)
                            {
                                continue;
                            }
                            changeState = ClsBRIRORENMainControl.EnuTreeImageInfo.INFO;
                            break;
                        }
                        else
                        {
                            changeState = ClsBRIRORENMainControl.EnuTreeImageInfo.NORMAL;
                            break;
                        }
                    }

                    changeState = ClsBRIRORENMainControl.EnuTreeImageInfo.NORMAL;
                }

                // Projector groups map the state to an icon as NORMAL 1, WARNING 6, ERROR 5 and
                // INFO 28. The normal and the selected index are both set, so the node keeps its
                // icon while selected.
                if (changeState == EnuTreeImageInfo.NORMAL)
                {
                    pNode.ImageIndex = 1;
                    pNode.SelectedImageIndex = 1;
                }
                else if (changeState == EnuTreeImageInfo.WARNING)
                {
                    pNode.ImageIndex = 6;
                    pNode.SelectedImageIndex = 6;
                }
                else if (changeState == EnuTreeImageInfo.ERROR)
                {
                    pNode.ImageIndex = 5;
                    pNode.SelectedImageIndex = 5;
                }
                else if (changeState == EnuTreeImageInfo.INFO)
                {
                    pNode.ImageIndex = 28;
                    pNode.SelectedImageIndex = 28;
                }
            }
            else
            {
                // Non-projector groups take their icon from ErrorInfo alone, so the child scan
                // above only served to refresh the projector children's slots.
                ClsBRIRORENMainControl.EnuTreeImageInfo groupErrorInfoState = ClsBRIRORENMainControl.EnuTreeImageInfo.NORMAL;
                if (groupInfo.ErrorInfo == "NoImage")
                {
                    groupErrorInfoState = ClsBRIRORENMainControl.EnuTreeImageInfo.WARNING;
                }
                else if (groupInfo.ErrorInfo == "AuthenticationError" || groupInfo.ErrorInfo == "Error")
                {
                    groupErrorInfoState = ClsBRIRORENMainControl.EnuTreeImageInfo.ERROR;
                }
                pNode.ImageIndex = GetCameraGroupImageIndex(groupErrorInfoState);
                pNode.SelectedImageIndex = GetCameraGroupImageIndex(groupErrorInfoState);
            }
            // pNode becomes the base of the next call, so the icon just set on it takes part in
            // its own parent's child scan.
            UpdateGroupTreeImageUpdateNode(pNode);
        }

        /// <summary>
        /// Performs the same upward recomputation as UpdateGroupTreeImageUpdateNode, but refreshes
        /// projector children through UpdateScheduleTreeInfo with the given remote tree. The one
        /// RemoteTreeNode object is thus reused for every child at every level. A null tree returns
        /// before any icon changes.
        /// </summary>
        public void UpdateGroupTreeInfoUpdateNode(TreeNode baseNode, RemoteTreeNode tree)
        {
            if (tree == null)
            {
                return;
            }
            ClsBRIRORENMainControl.EnuTreeImageInfo changeState = ClsBRIRORENMainControl.EnuTreeImageInfo.NORMAL;
            TreeNode pNode = baseNode.Parent;
            if ((string)pNode.Tag == "20000")
            {
                return;
            }
            // The scan rules match UpdateGroupTreeImageUpdateNode: the last classified child wins,
            // and an error child ends the scan, so later children get no slot refresh in this
            // call.
            foreach (TreeNode trNode in pNode.Nodes)
            {
                switch (ClsBRIRORENMisc.GetTreeKind((string)trNode.Tag))
                {
                    case EnuTreeKind.PROJECTOR:
                        // Projector
                        if (trNode.ImageIndex == 7 ||
                            trNode.ImageIndex == 20 ||
                            trNode.ImageIndex == 17 ||
                            trNode.ImageIndex == 23)
                        {
                            changeState = ClsBRIRORENMainControl.EnuTreeImageInfo.ERROR;
                        }
                        else if (trNode.ImageIndex == 8 ||
                            trNode.ImageIndex == 21 ||
                            trNode.ImageIndex == 18 ||
                            trNode.ImageIndex == 24)
                        {
                            changeState = ClsBRIRORENMainControl.EnuTreeImageInfo.WARNING;
                        }
                        else if (trNode.ImageIndex == 25 ||
                            trNode.ImageIndex == 26 ||
                            trNode.ImageIndex == 27 ||
                            trNode.ImageIndex == 29)
                        {
                            changeState = ClsBRIRORENMainControl.EnuTreeImageInfo.INFO;
                        }
                        UpdateScheduleTreeInfo(trNode, tree);
                        break;

                    case EnuTreeKind.GROUP:
                        // Group
                        if (trNode.ImageIndex == 5)
                        {
                            changeState = ClsBRIRORENMainControl.EnuTreeImageInfo.ERROR;
                        }
                        else if (trNode.ImageIndex == 6)
                        {
                            changeState = ClsBRIRORENMainControl.EnuTreeImageInfo.WARNING;
                        }
                        else if (trNode.ImageIndex == 28)
                        {
                            changeState = ClsBRIRORENMainControl.EnuTreeImageInfo.INFO;
                        }
                        break;

                    default:
                        break;
                }
                if (changeState == ClsBRIRORENMainControl.EnuTreeImageInfo.ERROR)
                {
                    break;
                }
            }
            ClsGroupInfo groupInfo = _brirorenDataControl.ProjectorInfo.GetGroupInfo((string)pNode.Tag);
            // The projector records override the scan exactly as in
            // UpdateGroupTreeImageUpdateNode, and an empty group ends NORMAL with icon 1.
            if (groupInfo.CategoryStatus == (int)EnuCategoryStatus.Projector)
            {
                List<ClsProjectorInfo> pjList = _brirorenDataControl.ProjectorInfo.GetProjListByGroup((string)pNode.Tag);
                if (pjList.Count == 0)
                {
                    changeState = ClsBRIRORENMainControl.EnuTreeImageInfo.NORMAL;
                }
                for (int index = 0; index < pjList.Count; index++)
                {
                    if (pjList[index].ErrorState == EnuErrorStates.Error)
                    {
                        changeState = ClsBRIRORENMainControl.EnuTreeImageInfo.ERROR;
                        break;
                    }
                    if (pjList[index].ErrorState == EnuErrorStates.Warning)
                    {
                        changeState = ClsBRIRORENMainControl.EnuTreeImageInfo.WARNING;
                        break;
                    }
                    if (pjList[index].ErrorState == EnuErrorStates.Information)
                    {
                        if (_brirorenDataControl.IsActiveEWS)
                        {
                            if (changeState == ClsBRIRORENMainControl.EnuTreeImageInfo.WARNING || changeState == ClsBRIRORENMainControl.EnuTreeImageInfo.NORMAL)
                            {
                                continue;
                            }
                            changeState = ClsBRIRORENMainControl.EnuTreeImageInfo.INFO;
                            break;
                        }
                        else
                        {
                            changeState = ClsBRIRORENMainControl.EnuTreeImageInfo.NORMAL;
                            break;
                        }
                    }

                    changeState = ClsBRIRORENMainControl.EnuTreeImageInfo.NORMAL;
                }

                if (changeState == EnuTreeImageInfo.NORMAL)
                {
                    pNode.ImageIndex = 1;
                    pNode.SelectedImageIndex = 1;
                }
                else if (changeState == EnuTreeImageInfo.WARNING)
                {
                    pNode.ImageIndex = 6;
                    pNode.SelectedImageIndex = 6;
                }
                else if (changeState == EnuTreeImageInfo.ERROR)
                {
                    pNode.ImageIndex = 5;
                    pNode.SelectedImageIndex = 5;
                }
                else if (changeState == EnuTreeImageInfo.INFO)
                {
                    pNode.ImageIndex = 28;
                    pNode.SelectedImageIndex = 28;
                }
            }
            else
            {
                ClsBRIRORENMainControl.EnuTreeImageInfo groupErrorInfoState = ClsBRIRORENMainControl.EnuTreeImageInfo.NORMAL;
                if (groupInfo.ErrorInfo == "NoImage")
                {
                    groupErrorInfoState = ClsBRIRORENMainControl.EnuTreeImageInfo.WARNING;
                }
                else if (groupInfo.ErrorInfo == "AuthenticationError" || groupInfo.ErrorInfo == "Error")
                {
                    groupErrorInfoState = ClsBRIRORENMainControl.EnuTreeImageInfo.ERROR;
                }
                pNode.ImageIndex = GetCameraGroupImageIndex(groupErrorInfoState);
                pNode.SelectedImageIndex = GetCameraGroupImageIndex(groupErrorInfoState);
            }

            // The same tree object goes up with the parent, so every ancestor level reads the same
            // remote tree.
            UpdateGroupTreeInfoUpdateNode(pNode, tree);
        }

        /// <summary>
        /// Returns the first node whose Tag equals index anywhere below nodes, or null if none
        /// matches or nodes is null. Each call checks its own collection first, then searches each
        /// child's subtree in order. Tag and index are compared through object.Equals, so a string
        /// tag matches by value.
        /// </summary>
        public TreeNode GetProjectorTreeNode(TreeNodeCollection nodes, string index)
        {
            TreeNode projNode = null;
            if (nodes == null)
            {
                return null;
            }
            for (int cntnodeRange = 0; cntnodeRange < nodes.Count; cntnodeRange++)
            {
                if (object.Equals(nodes[cntnodeRange].Tag, index))
                {
                    return nodes[cntnodeRange];
                }
            }

            // projNode is still null at this point, so the subtree search always runs when the
            // current level had no match.
            if (projNode == null)
            {
                for (int cntnodeList = 0; cntnodeList < nodes.Count; cntnodeList++)
                {
                    projNode = GetProjectorTreeNode(nodes[cntnodeList].Nodes, index);
                    if (projNode != null)
                    {
                        return projNode;
                    }
                }
            }
            return projNode;
        }

        /// <summary>
        /// Finds the projector's node anywhere below parentNode, sets its normal and selected icon
        /// from GetProjectorImageIndex, then recomputes the groups above it. If no node carries the
        /// projector's index, nothing changes.
        /// </summary>
        public void UpdateProjectorTreeImage(TreeNode parentNode, ClsProjectorInfo projInfo)
        {
            TreeNode projNode = null;
            projNode = GetProjectorTreeNode(parentNode.Nodes, projInfo.Index);
            if (projNode == null)
            {
                return;
            }
            // アイコン変更
            int projImage = GetProjectorImageIndex(projInfo);
            projNode.ImageIndex = projImage;
            projNode.SelectedImageIndex = projImage;

            // Starting the climb at the projector node makes its parent the first group
            // recomputed, with the new icon already in place for that group's child scan.
            UpdateGroupTreeImageUpdateNode(projNode);
        }

        /// <summary>
        /// Batch form of UpdateProjectorTreeImage. The remote tree is fetched once and handed to
        /// each climb, instead of being fetched in every slot refresh. If the fetch yields null, no
        /// projector icon in the list is changed.
        /// </summary>
        public void UpdateProjectorTreeInfo(TreeNode parentNode, List<ClsProjectorInfo> lstProjInfo)
        {
            TreeNode projNode = null;
            int projImage;
            RemoteTreeNode tree;

            PJAWDatabaseSender.GetProjectorTree(out tree);

            if (tree == null)
            {
                return;
            }

            for (var idxProj = 0; idxProj < lstProjInfo.Count; idxProj++)
            {
                var projInfo = lstProjInfo[idxProj];
                projNode = GetProjectorTreeNode(parentNode.Nodes, projInfo.Index);
                // A projector without a tree node is skipped. Later entries in the list are still
                // updated.
                if (projNode == null)
                {
                    continue;
                }

                // アイコン変更
                projImage = GetProjectorImageIndex(projInfo);
                projNode.ImageIndex = projImage;
                projNode.SelectedImageIndex = projImage;

                // Every projector starts its own full climb, so an ancestor shared by several
                // projectors is recomputed once per projector, and the last climb leaves the final
                // icons.
                UpdateGroupTreeInfoUpdateNode(projNode, tree);
            }
        }

        /// <summary>
        /// Walks the tree in pre-order, refreshing each node before its descendants. A null
        /// collection simply ends that branch.
        /// </summary>
        public void UpdateScheduleTreeImage(TreeNodeCollection nodes)
        {
            if (nodes == null)
            {
                return;
            }
            foreach (TreeNode node in nodes)
            {
                UpdateScheduleTreeImage(node);
                UpdateScheduleTreeImage(node.Nodes);
            }
        }

        /// <summary>
        /// Sets the extra icon slots of a TreeNodeEx; plain TreeNode objects are ignored. Slot 2
        /// gets 13 when the Schedule holds the node's tag. The 36 icon goes to slot 3, or to slot 2
        /// when there is no schedule, for a projector with EWSRigistSupport whose remote device has
        /// both UseNetworkCamera and DioEnabled set. Nodes without a projector record have their
        /// group icon re-derived instead.
        /// </summary>
        public void UpdateScheduleTreeImage(TreeNode node)
        {
            TreeNodeEx updateNode = node as TreeNodeEx;
            if (updateNode != null)
            {
                #region EWS#3_ver2.0_20161002

                RemoteTreeNode tree;

                // get remote tree
                PJAWDatabaseSender.GetProjectorTree(out tree);

                if (tree == null)
                {
                    return;
                }

                List<RemoteTreeNode> treeSubNode = tree.Sub_node;

                // Tag must be non-null for ToString. A null projector record sends the node to the
                // group branch further down.
                ClsProjectorInfo myProjInfo = _brirorenDataControl.ProjectorInfo.GetProjInfo(node.Tag.ToString());
                Boolean dioEnabled = false;
                Boolean useNetworkCamera = false;

                #region Search DioEnabled

                // Only the top-level sub nodes are iterated. Each is matched by Id and then
                // searched through GetRemoteCurrentIDChildNode, and the first hit supplies both
                // flags. With no hit both flags stay false, so 36 is not shown.
                if (myProjInfo != null)
                {
                    foreach (RemoteTreeNode rtNode in treeSubNode)
                    {
                        if (rtNode.Id.ToString() == myProjInfo.EWSDeviceID)
                        {
                            dioEnabled = rtNode.DioEnabled;
                            useNetworkCamera = rtNode.UseNetworkCamera;
                            break;
                        }

                        RemoteTreeNode dioTree;
                        dioTree = _brirorenDataControl.GetRemoteCurrentIDChildNode(myProjInfo.EWSDeviceID, rtNode);
                        if (dioTree != null)
                        {
                            dioEnabled = dioTree.DioEnabled;
                            useNetworkCamera = dioTree.UseNetworkCamera;
                            break;
                        }
                    }
                }
                #endregion
                #endregion

                // A scheduled node always shows 13 in slot 2, so a 36 icon must use slot 3. For a
                // scheduled node without a projector record, ThreeImageEnabled is not touched and
                // keeps its earlier value.
                if (_brirorenDataControl.Schedule.ContainsBySettingIndex(node.Tag.ToString()))
                {
                    updateNode.ImageIndex2 = 13;
                    updateNode.TwoImageEnabled = true;
                    if (myProjInfo != null)
                    {
                        #region EWS#3_ver2.0_20161002
                        if (myProjInfo.EWSRigistSupport)
                        {
                            if (useNetworkCamera)
                            {
                                if (dioEnabled != false)
                                {
                                    // edit image 
                                    updateNode.ImageIndex3 = 36;
                                    updateNode.ThreeImageEnabled = true;
                                }
                                else
                                {
                                    updateNode.ThreeImageEnabled = false;
                                }
                            }
                            else
                            {
                                updateNode.ThreeImageEnabled = false;
                            }
                        }
                        else
                        {
                            updateNode.ThreeImageEnabled = false;
                        }
                        #endregion
                    }
                }
                else
                {
                    // With no schedule, slot 2 is free, so 36 goes there and slot 3 is always
                    // turned off for projectors.
                    if (myProjInfo != null)
                    {
                        #region EWS#3_ver2.0_20161002
                        if (myProjInfo.EWSRigistSupport)
                        {
                            if (useNetworkCamera)
                            {
                                if (dioEnabled != false)
                                {
                                    // edit image
                                    updateNode.ImageIndex2 = 36;
                                    updateNode.TwoImageEnabled = true;
                                }
                                else
                                {
                                    updateNode.TwoImageEnabled = false;
                                }
                            }
                            else
                            {
                                updateNode.TwoImageEnabled = false;
                            }
                        }
                        else
                        {
                            updateNode.TwoImageEnabled = false;
                        }
                        #endregion

                        updateNode.ThreeImageEnabled = false;
                    }
                    else
                    {
                        // Non-projector nodes lose both extra slots before the group icon is
                        // re-evaluated.
                        updateNode.TwoImageEnabled = false;
                        updateNode.ThreeImageEnabled = false;
                        List<ClsProjectorInfo> pjList = _brirorenDataControl.ProjectorInfo.GetProjListByGroup((string)updateNode.Tag);

                        // Any tag other than "20000" must parse as an int, because int.Parse
                        // throws on other text. Only tags above 20000 go on, and groups whose
                        // record has category Camera are left alone.
                        if ((string)updateNode.Tag != "20000" && int.Parse((string)updateNode.Tag) > 20000)
                        {
                            ClsGroupInfo groupInfo = _brirorenDataControl.ProjectorInfo.GetGroupInfo((string)updateNode.Tag);
                            if (groupInfo == null || groupInfo.CategoryStatus != (int)EnuCategoryStatus.Camera)
                            {
                                // An empty group drops an error (5), warning (6) or info (28) icon
                                // back to 1, and any other icon stays.
                                if (pjList.Count == 0)
                                {
                                    if (updateNode.ImageIndex == 5 || updateNode.ImageIndex == 6 || updateNode.ImageIndex == 28)
                                    {
                                        updateNode.ImageIndex = 1;
                                    }
                                }
                                else
                                {
                                    // Unlike the loop in UpdateGroupTreeImageUpdateNode, a Warning
                                    // does not stop this scan. Error sets 5 and stops, and Warning
                                    // sets 6. With EWS active, Information keeps the value when it
                                    // is 6 or 1; without EWS, or for any other state, the value
                                    // returns to 1. Later records therefore decide the result:
                                    // [Warning, Information] with EWS gives 6, while [Warning,
                                    // none] gives 1.
                                    int nGroupState = 1;
                                    for (int index = 0; index < pjList.Count; index++)
                                    {
                                        if (pjList[index].ErrorState == EnuErrorStates.Error)
                                        {
                                            nGroupState = 5;
                                            break;
                                        }
                                        else if (pjList[index].ErrorState == EnuErrorStates.Warning)
                                        {
                                            nGroupState = 6;
                                        }
                                        else if (pjList[index].ErrorState == EnuErrorStates.Information)
                                        {
                                            if (_brirorenDataControl.IsActiveEWS)
                                            {
                                                if (nGroupState != 6 && nGroupState != 1)
                                                {
                                                    nGroupState = 28;
                                                }
                                            }
                                            else
                                            {
                                                nGroupState = 1;
                                            }
                                        }
                                        else
                                        {
                                            nGroupState = 1;
                                        }
                                    }

                                    // Only ImageIndex is changed here, and SelectedImageIndex
                                    // keeps its earlier value.
                                    if (updateNode.ImageIndex != nGroupState)
                                    {
                                        updateNode.ImageIndex = nGroupState;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Applies the same slot and group-icon rules as UpdateScheduleTreeImage(TreeNode), but
        /// uses the tree the caller supplies instead of fetching one. A null tree returns before
        /// any slot changes.
        /// </summary>
        public void UpdateScheduleTreeInfo(TreeNode node, RemoteTreeNode tree)
        {
            if (tree == null)
            {
                return;
            }

            TreeNodeEx updateNode = node as TreeNodeEx;
            if (updateNode != null)
            {
                List<RemoteTreeNode> treeSubNode = tree.Sub_node;

                ClsProjectorInfo myProjInfo = _brirorenDataControl.ProjectorInfo.GetProjInfo(node.Tag.ToString());
                Boolean dioEnabled = false;
                Boolean useNetworkCamera = false;
                #region Search DioEnabled

                // The device lookup matches UpdateScheduleTreeImage: the first top-level match, by
                // Id or through GetRemoteCurrentIDChildNode, supplies both flags.
                if (myProjInfo != null)
                {
                    foreach (RemoteTreeNode rtNode in treeSubNode)
                    {
                        if (rtNode.Id.ToString() == myProjInfo.EWSDeviceID)
                        {
                            dioEnabled = rtNode.DioEnabled;
                            useNetworkCamera = rtNode.UseNetworkCamera;
                            break;
                        }

                        RemoteTreeNode dioTree;
                        dioTree = _brirorenDataControl.GetRemoteCurrentIDChildNode(myProjInfo.EWSDeviceID, rtNode);
                        if (dioTree != null)
                        {
                            dioEnabled = dioTree.DioEnabled;
                            useNetworkCamera = dioTree.UseNetworkCamera;
                            break;
                        }
                    }
                }
                #endregion

                // Slot placement follows UpdateScheduleTreeImage: 13 goes in slot 2 when
                // scheduled, and 36 in slot 3 if scheduled or in slot 2 otherwise.
                if (_brirorenDataControl.Schedule.ContainsBySettingIndex(node.Tag.ToString()))
                {
                    updateNode.ImageIndex2 = 13;
                    updateNode.TwoImageEnabled = true;
                    if (myProjInfo != null)
                    {
                        #region EWS#3_ver2.0_20161002
                        if (myProjInfo.EWSRigistSupport)
                        {
                            if (useNetworkCamera)
                            {
                                if (dioEnabled != false)
                                {
                                    // edit image 
                                    updateNode.ImageIndex3 = 36;
                                    updateNode.ThreeImageEnabled = true;
                                }
                                else
                                {
                                    updateNode.ThreeImageEnabled = false;
                                }
                            }
                            else
                            {
                                updateNode.ThreeImageEnabled = false;
                            }
                        }
                        else
                        {
                            updateNode.ThreeImageEnabled = false;
                        }
                        #endregion
                    }
                }
                else
                {
                    if (myProjInfo != null)
                    {
                        #region EWS#3_ver2.0_20161002
                        if (myProjInfo.EWSRigistSupport)
                        {
                            if (useNetworkCamera)
                            {
                                if (dioEnabled != false)
                                {
                                    // edit image
                                    updateNode.ImageIndex2 = 36;
                                    updateNode.TwoImageEnabled = true;
                                }
                                else
                                {
                                    updateNode.TwoImageEnabled = false;
                                }
                            }
                            else
                            {
                                updateNode.TwoImageEnabled = false;
                            }
                        }
                        else
                        {
                            updateNode.TwoImageEnabled = false;
                        }
                        #endregion

                        updateNode.ThreeImageEnabled = false;
                    }
                    else
                    {
                        updateNode.TwoImageEnabled = false;
                        updateNode.ThreeImageEnabled = false;
                        List<ClsProjectorInfo> pjList = _brirorenDataControl.ProjectorInfo.GetProjListByGroup((string)updateNode.Tag);

                        // This group re-evaluation repeats UpdateScheduleTreeImage, including the
                        // int.Parse rule on the tag and the loop in which later records decide.
                        if ((string)updateNode.Tag != "20000" && int.Parse((string)updateNode.Tag) > 20000)
                        {
                            ClsGroupInfo groupInfo = _brirorenDataControl.ProjectorInfo.GetGroupInfo((string)updateNode.Tag);
                            if (groupInfo == null || groupInfo.CategoryStatus != (int)EnuCategoryStatus.Camera)
                            {
                                if (pjList.Count == 0)
                                {
                                    if (updateNode.ImageIndex == 5 || updateNode.ImageIndex == 6 || updateNode.ImageIndex == 28)
                                    {
                                        updateNode.ImageIndex = 1;
                                    }
                                }
                                else
                                {
                                    int nGroupState = 1;
                                    for (int index = 0; index < pjList.Count; index++)
                                    {
                                        if (pjList[index].ErrorState == EnuErrorStates.Error)
                                        {
                                            nGroupState = 5;
                                            break;
                                        }
                                        else if (pjList[index].ErrorState == EnuErrorStates.Warning)
                                        {
                                            nGroupState = 6;
                                        }
                                        else if (pjList[index].ErrorState == EnuErrorStates.Information)
                                        {
                                            if (_brirorenDataControl.IsActiveEWS)
                                            {
                                                if (nGroupState != 6 && nGroupState != 1)
                                                {
                                                    nGroupState = 28;
                                                }
                                            }
                                            else
                                            {
                                                nGroupState = 1;
                                            }
                                        }
                                        else
                                        {
                                            nGroupState = 1;
                                        }
                                    }

                                    if (updateNode.ImageIndex != nGroupState)
                                    {
                                        updateNode.ImageIndex = nGroupState;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns true only when the projector record for index has InfoStatus MODEL_DIFFERENT.
        /// index must name a projector that GetProjInfo finds, since InfoStatus is read from the
        /// result directly.
        /// </summary>
        public bool IsModelDifferentProjector(string index)
        {
            bool isModelDifferent = false;
            ClsProjectorInfo projInfo = _brirorenDataControl.ProjectorInfo.GetProjInfo(index);
            if (EnuInfoStatus.MODEL_DIFFERENT == projInfo.InfoStatus)
            {
                isModelDifferent = true;
            }
            else
            {
                isModelDifferent = false;
            }
            return isModelDifferent;
        }

        /// <summary>
        /// Returns false for a null info or for a model name the model table does not know.
        /// Otherwise it is true only when the model's EcoSupport equals Supporting.
        /// </summary>
        public bool IsEcoLevelSupportingProjector(ClsProjectorInfo info)
        {
            bool supportLevel = false;
            if (info == null)
            {
                supportLevel = false;
            }
            else
            {
                ClsBRIRORENModelInfo modelInfo = _brirorenDataControl.ModelInfo.GetModelInfo(info.ModelName);
                if (modelInfo == null)
                {
                    supportLevel = false;
                }
                else
                {
                    if (EnuEcoSupport.Supporting == modelInfo.EcoSupport)
                    {
                        supportLevel = true;
                    }
                    else
                    {
                        supportLevel = false;
                    }
                }
            }

            return supportLevel;
        }

        /// <summary>
        /// Classifies the device from its model entry when one exists, and otherwise from the
        /// numeric CategoryStatus stored on info. A null info gives Other.
        /// </summary>
        public EnuCategoryStatus IsCategoryStatus(ClsProjectorInfo info)
        {
            EnuCategoryStatus nDeviceType = EnuCategoryStatus.Projector;
            if (info == null)
            {
                nDeviceType = EnuCategoryStatus.Other;
            }
            else
            {
                ClsBRIRORENModelInfo modelInfo = _brirorenDataControl.ModelInfo.GetModelInfo(info.ModelName);
                // In the fallback the stored int is compared with Projector, FlatPanel and
                // InfoLite, and any other value gives Other.
                if (modelInfo == null)
                {
                    if (info.CategoryStatus == Convert.ToInt32(EnuCategoryStatus.Projector))
                    {
                        nDeviceType = EnuCategoryStatus.Projector;
                    }
                    else if (info.CategoryStatus == Convert.ToInt32(EnuCategoryStatus.FlatPanel))
                    {
                        nDeviceType = EnuCategoryStatus.FlatPanel;
                    }
                    else if (info.CategoryStatus == Convert.ToInt32(EnuCategoryStatus.InfoLite))
                    {
                        nDeviceType = EnuCategoryStatus.InfoLite;
                    }
                    else
                    {
                        nDeviceType = EnuCategoryStatus.Other;
                    }
                }
                else
                {
                    // With a known model, FlatPanel and InfoLite map to themselves, and any other
                    // category is reported as Projector, the opposite default from the fallback.
                    // For example, a device whose category is Camera is reported as Projector when
                    // its model has an entry, but as Other without one.
                    if (EnuCategoryStatus.Projector == modelInfo.CategoryStatus)
                    {
                        // FMPの場合は他機種としてハンドリングする
                        if (info.ModelName.IndexOf("FMP") >= 0)
                            nDeviceType = EnuCategoryStatus.Other;
                        else
                            nDeviceType = EnuCategoryStatus.Projector;
                    }
                    else if (EnuCategoryStatus.FlatPanel == modelInfo.CategoryStatus)
                    {
                        nDeviceType = EnuCategoryStatus.FlatPanel;
                    }
                    else if (EnuCategoryStatus.InfoLite == modelInfo.CategoryStatus)
                    {
                        nDeviceType = EnuCategoryStatus.InfoLite;
                    }
                    else
                    {
                        nDeviceType = EnuCategoryStatus.Projector;
                    }
                }
            }

            return nDeviceType;
        }

        /// <summary>
        /// The feature is stored as an int flag and only exactly 1 counts, so 0 or any other value
        /// gives false. A null info or an unknown model also gives false.
        /// </summary>
        public bool IsSignageSupportingProjector(ClsProjectorInfo info)
        {
            bool supportLevel = false;
            if (info == null)
            {
                supportLevel = false;
            }
            else
            {
                ClsBRIRORENModelInfo modelInfo = _brirorenDataControl.ModelInfo.GetModelInfo(info.ModelName);
                if (modelInfo == null)
                {
                    supportLevel = false;
                }
                else
                {
                    if (1 == modelInfo.SignageSupport)
                    {
                        supportLevel = true;
                    }
                    else
                    {
                        supportLevel = false;
                    }
                }
            }

            return supportLevel;
        }

        /// <summary>
        /// Follows the IsSignageSupportingProjector pattern with WebControlSupport: true only for a
        /// known model whose flag is 1.
        /// </summary>
        public bool IsWebControlSupportingDevice(ClsProjectorInfo info)
        {
            bool supportLevel = false;
            if (info == null)
            {
                supportLevel = false;
            }
            else
            {
                ClsBRIRORENModelInfo modelInfo = _brirorenDataControl.ModelInfo.GetModelInfo(info.ModelName);
                if (modelInfo == null)
                {
                    supportLevel = false;
                }
                else
                {
                    if (1 == modelInfo.WebControlSupport)
                    {
                        supportLevel = true;
                    }
                    else
                    {
                        supportLevel = false;
                    }
                }
            }

            return supportLevel;
        }

        /// <summary>
        /// Follows the same pattern with LightIDSupport: a null info, an unknown model or any flag
        /// other than 1 gives false.
        /// </summary>
        public bool IsLightIDSupportingDevice(ClsProjectorInfo info)
        {
            bool supportLevel = false;
            if (info == null)
            {
                supportLevel = false;
            }
            else
            {
                ClsBRIRORENModelInfo modelInfo = _brirorenDataControl.ModelInfo.GetModelInfo(info.ModelName);
                if (modelInfo == null)
                {
                    supportLevel = false;
                }
                else
                {
                    if (1 == modelInfo.LightIDSupport)
                    {
                        supportLevel = true;
                    }
                    else
                    {
                        supportLevel = false;
                    }
                }
            }

            return supportLevel;
        }

        /// <summary>
        /// Follows the same pattern with DisplayRecallCmdSupport, and only a flag of exactly 1
        /// returns true.
        /// </summary>
        public bool IsDisplayRecallCmdSupportingDevice(ClsProjectorInfo info)
        {
            bool supportLevel = false;
            if (info == null)
            {
                supportLevel = false;
            }
            else
            {
                ClsBRIRORENModelInfo modelInfo = _brirorenDataControl.ModelInfo.GetModelInfo(info.ModelName);
                if (modelInfo == null)
                {
                    supportLevel = false;
                }
                else
                {
                    if (1 == modelInfo.DisplayRecallCmdSupport)
                    {
                        supportLevel = true;
                    }
                    else
                    {
                        supportLevel = false;
                    }
                }
            }

            return supportLevel;
        }


        /// <summary>
        /// Follows the same pattern with CloningSupport: true only for a known model whose flag is
        /// 1.
        /// </summary>
        public bool IsCloningSupportingDevice(ClsProjectorInfo info)
        {
            bool supportLevel = false;
            if (info == null)
            {
                supportLevel = false;
            }
            else
            {
                ClsBRIRORENModelInfo modelInfo = _brirorenDataControl.ModelInfo.GetModelInfo(info.ModelName);
                if (modelInfo == null)
                {
                    supportLevel = false;
                }
                else
                {
                    if (1 == modelInfo.CloningSupport)
                    {
                        supportLevel = true;
                    }
                    else
                    {
                        supportLevel = false;
                    }
                }
            }

            return supportLevel;
        }

        /// <summary>
        /// Adds nodes for projectors in ProjectorList that the tree does not show yet; nodes
        /// already present are not renamed or re-iconed. Each new node goes under the group found
        /// by its ParentGroupIndex and is skipped when no such group node exists. Afterwards every
        /// group that received nodes is expanded, the last one is selected, and the tree is sorted.
        /// </summary>
        public void UpdateTreeViewAtProjectorList(TreeViewEx treeView_Main)
        {
            treeView_Main.BeginUpdate();
            // The field is rebuilt on each call from the projector nodes now in the tree, so it
            // reflects only the current tree.
            _dictProjIndexInTreeView = new Dictionary<string, Object>();
            addProjIndexDictByProjctorNode(treeView_Main.Nodes);

            TreeNodeEx lastSelect = null;
            // Serves as a set, since the values are null and only the keys matter, so each parent
            // group is expanded once however many projectors it received.
            Dictionary<TreeNodeEx, Object> _dictUpdateProjParentGroup = new Dictionary<TreeNodeEx, Object>();

            foreach (ClsProjectorInfo info in _brirorenDataControl.ProjectorInfo.ProjectorList)
            {
                if (!_dictProjIndexInTreeView.ContainsKey(info.Index))
                {
                    TreeNodeEx parentGroupNode = ClsBRIRORENMisc.GetNodeByIndex(treeView_Main, info.ParentGroupIndex);
                    if (parentGroupNode != null)
                    {
                        // アイコン変更
                        int projImage = GetProjectorImageIndex(info);
                        // The name becomes both the text and the tooltip. Tag holds the projector
                        // index, which GetProjectorTreeNode and the schedule methods later match
                        // on.
                        TreeNodeEx projNode = new TreeNodeEx(info.Name);
                        projNode.ToolTipText = projNode.Text;
                        projNode.ImageIndex = projImage;
                        projNode.SelectedImageIndex = projImage;
                        projNode.Tag = info.Index;
                        parentGroupNode.Nodes.Add(projNode);

                        lastSelect = parentGroupNode;

                        if (!_dictUpdateProjParentGroup.ContainsKey(parentGroupNode))
                        {
                            _dictUpdateProjParentGroup.Add(parentGroupNode, null);
                        }
                    }
                }
            }

            treeView_Main.EndUpdate();

            foreach (TreeNodeEx key in _dictUpdateProjParentGroup.Keys)
            {
                key.Expand();
            }

            // Clearing the selection first makes the following assignment a change. If no
            // projector was added, lastSelect is null and the tree ends with nothing selected.
            treeView_Main.SelectedNode = null;
            treeView_Main.SelectedNode = lastSelect;

            SortTreeView_Main(treeView_Main);
        }

        /// <summary>
        /// Recursively records the tag of every projector node in nodes and below into
        /// _dictProjIndexInTreeView, skipping tags already present. The foreach casts each node to
        /// TreeNodeEx, so every node must be one, and every Tag must be non-null for ToString. A
        /// node's children are visited only when it has at least one direct child.
        /// </summary>
        private void addProjIndexDictByProjctorNode(TreeNodeCollection nodes)
        {
            foreach (TreeNodeEx node in nodes)
            {
                if (EnuTreeKind.PROJECTOR == ClsBRIRORENMisc.GetTreeKind(node.Tag.ToString()))
                {
                    if (!_dictProjIndexInTreeView.ContainsKey(node.Tag.ToString()))
                    {
                        _dictProjIndexInTreeView.Add(node.Tag.ToString(), null);
                    }
                }
                if (node.GetNodeCount(false) != 0)
                {
                    addProjIndexDictByProjctorNode(node.Nodes);
                }
            }
        }

        /// <summary>
        /// Both status setters pass the message unchanged to SetStatusLabelForPass.
        /// </summary>
        public void setFlatContentsStatusLabel(string msg)
        {
            SetStatusLabelForPass(msg);
        }

        public void setTelopStatusLabel(string msg)
        {
            SetStatusLabelForPass(msg);
        }

        /// <summary>
        /// Asks for a save path for a cloning file, starting in the user's Personal folder. The
        /// suggested name comes from the first target: model ModelA and serial 0001 give
        /// ModelA_0001.cdf, so the list must hold at least one entry. Returns the chosen path, or
        /// null when SaveFile reports false.
        /// </summary>
        public string GetDataCloning(List<ClsProjectorInfo> lstTargetPJInfo)
        {
            String cloningFile = String.Format("{0}_{1}.cdf", lstTargetPJInfo[0].ModelName, lstTargetPJInfo[0].SerialNumber);
            String caption = ClsZendaRa.GetString("ClsBRIRORENMainControl.GetCloningCaption");
            String initialPath = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            String filter = createCloningFileFilter();
            String saveFilePath = String.Empty;

            bool ret = DialogFunctions.SaveFile(cloningFile, initialPath, filter, out saveFilePath);
            if (!ret)
            {
                return null;
            }

            return saveFilePath;
        }

        /// <summary>
        /// Opens a multi-select file dialog with the same filter and Personal start folder. Returns
        /// the chosen files, or null when MultiSelectFile reports false.
        /// </summary>
        public List<String> SetDataCloning()
        {
            String caption = ClsZendaRa.GetString("ClsBRIRORENMainControl.SetCloningCaption");
            String initialPath = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            String filter = createCloningFileFilter();
            List<String> multiFiles = new List<string>();

            bool ret = DialogFunctions.MultiSelectFile(caption, initialPath, filter, out multiFiles, out initialPath);
            if (!ret)
            {
                return null;
            }

            return multiFiles;
        }

        /// <summary>
        /// Builds a dialog filter of the form "caption (patterns)|patterns" from
        /// GetSupportCloningFileExtensionList. Each extension is prefixed with "*" and the results
        /// are joined by ";": exts {".a", ".b"} give "*.a;*.b" and the filter "caption
        /// (*.a;*.b)|*.a;*.b". An empty list yields the lone pattern "*".
        /// </summary>
        private String createCloningFileFilter()
        {
            String caption = ClsZendaRa.GetString("ClsBRIRORENMainControl.CloningFile");
            String[] exts = GetSupportCloningFileExtensionList();
            String wildCard = String.Format("*{0}", String.Join(";*", exts));
            String filter = String.Format("{0} ({1})|{1}", caption, wildCard);
            return filter;
        }

    }
}
