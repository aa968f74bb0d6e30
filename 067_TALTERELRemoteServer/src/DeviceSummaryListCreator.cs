/*
 * Builds a summary list of devices, holding id, model, name, IP address and serial number, from a
 * device tree, optionally limited to devices whose model has certain parts. CreateInfo without
 * arguments passes a null filter. Both overloads replace the list, walk the tree depth-first
 * through the four-argument setProjectorList and sort the result by device id.
 */
using System.Collections.Generic;
using System.Linq;
using TALTEREL.RemoteInterface.Data;
using TALTEREL.ProjectorInformation;
using TALTEREL.Resource;
using TALTEREL.ModelInformation;

namespace TALTEREL.RemoteServer
{
    /// <summary>
    /// 機器一括処理向けリスト作成クラス
    /// </summary>
    internal class DeviceSummaryListCreator
    {
        /// <summary>
        /// 機器情報リスト
        /// </summary>
        public List<DeviceSummaryListInfo> List
        {
            get { return _assetList; }
        }

        /// <summary>
        /// クライアントコードタイプ
        /// </summary>
        private ClientSoftwareType _type;

        /// <summary>
        /// ツリー情報
        /// </summary>
        private TreeNodeBase _tree;

        /// <summary>
        /// 機器情報リスト
        /// </summary>
        private List<DeviceSummaryListInfo> _assetList;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="type">クライアントコードタイプ</param>
        /// <param name="tree">ツリー情報</param>
        public DeviceSummaryListCreator(ClientSoftwareType type, TreeNodeBase tree)
        {
            _type = type;
            _tree = tree;
        }

        /// <summary>
        /// アセット情報を作成する
        /// </summary>
        /// <returns>処理結果</returns>
        public ErrorId CreateInfo()
        {
            // A null filter turns the parts check off, so every device of the client type is
            // listed.
            return this.CreateInfo(null);
        }

        /// <summary>
        /// 部品フィルター付きアセット情報を作成する
        /// </summary>
        /// <returns>処理結果</returns>
        public ErrorId CreateInfo(List<PartsType> partsTypes)
        {
            _assetList = new List<DeviceSummaryListInfo>();
            this.setProjectorList(_type, _tree, _assetList, partsTypes);

            // 最終的なリストを生成
            this.sortProjectorList(ref _assetList);

            return ErrorId.NORMAL;
        }

        /// <summary>
        /// ツリー情報から機器リストを格納する。
        /// </summary>
        /// <param name="type">クライアント情報</param>
        /// <param name="tree">ツリー情報</param>
        /// <param name="list">機器リスト</param>
        private void setProjectorList(ClientSoftwareType type, TreeNodeBase tree, List<DeviceSummaryListInfo> list)
        {
            setProjectorList(type, tree, list, null);
        }

        /// <summary>
        /// ツリー情報から機器リストを格納する。
        /// </summary>
        /// <param name="type">クライアント情報</param>
        /// <param name="tree">ツリー情報</param>
        /// <param name="list">機器リスト</param>
        private void setProjectorList(ClientSoftwareType type, TreeNodeBase tree, List<DeviceSummaryListInfo> list, List<PartsType> partsTypes)
        {
            // 子ノードがあるか確認
            if (0 < tree.SubNodes.Count)
            {
                // 子ノードがある場合は、ループを続ける
                foreach (TreeNodeBase item in tree.SubNodes)
                {
                    // The filter is passed down unchanged, so every leaf is tested against the
                    // same set of part types.
                    this.setProjectorList(type, item, list, partsTypes);
                }
            }
            else if (tree is DeviceInfoBase)
            {
                DeviceInfoBase device = tree as DeviceInfoBase;
                // Every flag in type must be present in the device's ClientType; otherwise the
                // device is left out.
                if (type != (device.ClientType & type))
                {
                    // クライアント情報が違うので処理しない
                    return;
                }

                // 互換部品のフィルタ
                if (partsTypes?.Count > 0)
                {
                    // Reached only for a filter with entries, since partsTypes?.Count is null for
                    // a null filter and null > 0 is false; the device must have every requested
                    // part type, so with a filter of X and Y a model listing only X fails on Y and
                    // is not added.
                    foreach (var partsType in partsTypes)
                    {
                        if (!device.ModelInformation.Parts.List.Exists(item => item.Type == partsType))
                        {
                            return;
                        }
                    }
                }

                var info = new DeviceSummaryListInfo();
                info.DeviceId = device.Id;
                info.ModelName = device.ModelName;
                info.Name = device.Name;
                info.IpAddress = device.IpAddress;
                // Values are copied as they are, without the "---" placeholders used by the asset
                // list, so missing values stay null or empty.
                info.SerialNumber = device.SerialNumber;

                list.Add(info);
            }
        }

        /// <summary>
        /// リストの並び替える
        /// </summary>
        /// <param name="list">機器リスト</param>
        private void sortProjectorList(ref List<DeviceSummaryListInfo> list)
        {
            // Sorts into a new list ordered by device id, which replaces the field's list through
            // ref.
            list = list.OrderBy(item => item.DeviceId).ToList();
        }
    }
}
