/*
 * Builds a sorted list of device ids for the data API from a device tree. CreateInfo walks the
 * tree depth-first and keeps each device leaf whose client type covers every requested flag. It
 * records only the device's id and then sorts the list by that id. List returns null until
 * CreateInfo has run.
 */
using System.Collections.Generic;
using System.Linq;
using TALTEREL.RemoteInterface.Data.Data_API;
using TALTEREL.ProjectorInformation;
using TALTEREL.Resource;

namespace TALTEREL.RemoteServer
{
    /// <summary>
    /// 機器ID一覧情報取得（DATA-API用）向けリスト作成クラス
    /// </summary>
    internal class DeviceIdListCreator
    {
        /// <summary>
        /// 機器情報リスト
        /// </summary>
        public List<DeviceIdInfo> List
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
        private List<DeviceIdInfo> _assetList;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="type">クライアントコードタイプ</param>
        /// <param name="tree">ツリー情報</param>
        public DeviceIdListCreator(ClientSoftwareType type, TreeNodeBase tree)
        {
            _type = type;
            _tree = tree;
        }

        /// <summary>
        /// 機器ID一覧を作成する
        /// </summary>
        /// <returns>処理結果</returns>
        public ErrorId CreateInfo()
        {
            // Rebuilt from scratch on each call, so the list never holds entries from an earlier
            // run.
            _assetList = new List<DeviceIdInfo>();
            this.setProjectorList(_type, _tree, _assetList);

            // ソート
            this.sortProjectorList(ref _assetList);

            return ErrorId.NORMAL;
        }

        /// <summary>
        /// ツリー情報から機器リストを格納する。
        /// </summary>
        /// <param name="type">クライアント情報</param>
        /// <param name="tree">ツリー情報</param>
        /// <param name="list">機器リスト</param>
        private void setProjectorList(ClientSoftwareType type, TreeNodeBase tree, List<DeviceIdInfo> list)
        {
            // 子ノードがあるか確認
            if (0 < tree.SubNodes.Count)
            {
                // 子ノードがある場合は、ループを続ける
                foreach (TreeNodeBase item in tree.SubNodes)
                {
                    // Nodes with children serve only as containers; only leaf nodes that are
                    // DeviceInfoBase become entries, and other leaves are ignored.
                    this.setProjectorList(type, item, list);
                }
            }
            else if (tree is DeviceInfoBase)
            {
                DeviceInfoBase device = tree as DeviceInfoBase;
                // All bits of type must be set in the device's ClientType, so a device matching
                // only some of the flags is left out.
                if (type != (device.ClientType & type))
                {
                    // クライアント情報が違うので処理しない
                    return;
                }

                var info = new DeviceIdInfo();
                info.DeviceId = device.Id;

                list.Add(info);
            }
        }

        /// <summary>
        /// リストの並び替える
        /// </summary>
        /// <param name="list">機器リスト</param>
        private void sortProjectorList(ref List<DeviceIdInfo> list)
        {
            // Sorts by device id with the default comparer into a new list, which replaces the
            // field's list through ref.
            list = list.OrderBy(item => item.DeviceId).ToList();
        }
    }
}
