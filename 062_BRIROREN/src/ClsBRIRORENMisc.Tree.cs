using System.Windows.Forms;
using Privatra.Windows.Forms;

namespace BRIROREN
{
    /// <summary>
    /// Tree-node keys and status image indexes shared by the trees and grids.
    /// </summary>
    /// <remarks>
    /// Node tags are numeric strings: projectors 10001-19999, the group root 20000 and groups
    /// (cameras among them) above it, the keyword root 30000 and keywords above it, the
    /// brightness-control root 40000 and its patterns above it (see the root indexes of
    /// ClsBRIRORENMainControl and ProjectorInfoDataManager.GetUnusedProjIndex).
    /// </remarks>
    public static partial class ClsBRIRORENMisc
    {
        #region ツリー

        /// <summary>
        /// ノードのタグから種類を返す
        /// </summary>
        public static EnuTreeKind GetTreeKind(string index)
        {
            int number;
            if (string.IsNullOrEmpty(index) || !int.TryParse(index, out number))
            {
                return EnuTreeKind.NONE;
            }
            if (number > 10000 && number < 20000)
            {
                return EnuTreeKind.PROJECTOR;
            }
            if (number == 20000)
            {
                return EnuTreeKind.GROUP_ROOT;
            }
            if (number > 20000 && number < 30000)
            {
                return EnuTreeKind.GROUP;
            }
            if (number == 30000)
            {
                return EnuTreeKind.KEYWORD_ROOT;
            }
            if (number > 30000 && number < 40000)
            {
                return EnuTreeKind.KEYWORD;
            }
            if (number == 40000)
            {
                return EnuTreeKind.BRIGHTNESSCONTROL_ROOT;
            }
            if (number > 40000 && number < 50000)
            {
                return EnuTreeKind.BRIGHTNESSCONTROL;
            }
            return EnuTreeKind.NONE;
        }

        /// <summary>
        /// ツリー最上位のうちタグが rootIndex のノードを返す(なければ null)
        /// </summary>
        public static TreeNodeEx GetRootNode(string rootIndex, TreeView treeView)
        {
            foreach (TreeNode node in treeView.Nodes)
            {
                if (object.Equals(node.Tag, rootIndex))
                {
                    return node as TreeNodeEx;
                }
            }
            return null;
        }

        /// <summary>
        /// ツリー全体からタグが index のノードを返す(なければ null)
        /// </summary>
        public static TreeNodeEx GetNodeByIndex(TreeView treeView, string index)
        {
            return FindNode(treeView.Nodes, index) as TreeNodeEx;
        }

        private static TreeNode FindNode(TreeNodeCollection nodes, string index)
        {
            foreach (TreeNode node in nodes)
            {
                if (object.Equals(node.Tag, index))
                {
                    return node;
                }
                TreeNode found = FindNode(node.Nodes, index);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        #endregion

        #region 状態画像

        /// <summary>情報未取得の画像</summary>
        public static int GetNoInformationImageIndex()
        {
            return (int)EnuStatusImageIndex.NO_INFORMATION;
        }

        /// <summary>通信エラーの画像</summary>
        public static int GetNetworkErrorImageIndex()
        {
            return (int)EnuStatusImageIndex.NETWORK_ERROR;
        }

        /// <summary>機種違いの画像</summary>
        public static int GetModelDifferentImageIndex()
        {
            return (int)EnuStatusImageIndex.MODEL_DIFFERENT;
        }

        /// <summary>電源状態の画像</summary>
        public static int GetPowerStatusImageIndex(EnmPowerInfos powerInfo)
        {
            switch (powerInfo)
            {
                case EnmPowerInfos.POWER_ON:
                    return (int)EnuStatusImageIndex.POWER_ON;
                case EnmPowerInfos.POWER_OFF:
                    return (int)EnuStatusImageIndex.POWER_OFF;
                case EnmPowerInfos.POWER_COOLING:
                    return (int)EnuStatusImageIndex.POWER_COOLING;
                case EnmPowerInfos.POWER_WARMUP:
                    return (int)EnuStatusImageIndex.POWER_WARMUP;
                default:
                    return (int)EnuStatusImageIndex.NO_INFORMATION;
            }
        }

        /// <summary>
        /// AVミュート状態(PJLink AVMT の応答: 11 映像, 21 音声, 31 両方)の画像
        /// </summary>
        public static int GetAVMuteStatusImageIndex(string avMuteInfo)
        {
            switch (avMuteInfo)
            {
                case "11":
                    return (int)EnuStatusImageIndex.MUTE_VIDEO;
                case "21":
                    return (int)EnuStatusImageIndex.MUTE_AUDIO;
                case "31":
                    return (int)EnuStatusImageIndex.MUTE_AVBOTH;
                default:
                    return (int)EnuStatusImageIndex.MUTE_NOTHING;
            }
        }

        /// <summary>EWS状態の画像</summary>
        public static int GetEWSImageIndex(EnuEarlyWarningStatus status)
        {
            switch (status)
            {
                case EnuEarlyWarningStatus.Warning:
                    return (int)EnuStatusImageIndex.EWS_Warning;
                case EnuEarlyWarningStatus.Error:
                    return (int)EnuStatusImageIndex.EWS_Error;
                case EnuEarlyWarningStatus.Information:
                    return (int)EnuStatusImageIndex.EWS_Info;
                default:
                    return (int)EnuStatusImageIndex.EWS;
            }
        }

        #endregion
    }
}
