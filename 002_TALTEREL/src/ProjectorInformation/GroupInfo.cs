/*
 * Represents a group node in a tree of groups and devices. A group keeps its child nodes in
 * SubNodes, and each child can be another group or a DeviceInfoBase entry. Child lists are built
 * by filtering SubNodes by type. The All* members recurse through nested groups, so each of those
 * lists covers the whole subtree below this group. Add stamps the parent's id and name onto a
 * child before storing it, Find searches the subtree depth-first, and CheckParam validates a name
 * and memo. The derived lists are marked XmlIgnore, so they are rebuilt on each read and are not
 * serialized.
 */
using TALTEREL.ModelInformation;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TALTEREL.ProjectorInformation
{
    /// <summary>
    /// グループ情報クラス
    /// </summary>
    [Serializable]
    public class GroupInfo : TreeNodeBase
    {
        #region 【定数】
        /// <summary>
        /// グループ名の最小文字数
        /// </summary>
        public const int MIN_LENGTH_NAME = 1;
        /// <summary>
        /// グループ名の最大文字数
        /// </summary>
        public new const int MAX_LENGTH_NAME = 128;
        #endregion

        #region 【メンバ変数】
        /// <summary>
        /// カメラ格納グループかどうか
        /// </summary>
        protected bool _isCamera;
        /// <summary>
        /// Neither constructor sets this field, so it stays null until assigned through
        /// networkCameraInfo.
        /// </summary>
        protected NetworkCameraInfo _networkCamera;
        // IPアドレス.
        protected string _ipAddress = "";
        // カテゴリ.
        protected int _category = 99;
        #endregion

        #region 【プロパティ】
        /// <summary>
        /// コンストラクタ
        /// </summary>
        protected GroupInfo() { }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="name">グループ名</param>
        /// <param name="memo">メモ</param>
        /// <param name="isCamera">カメラ格納グループかどうか</param>
        public GroupInfo(string name, string memo, bool isCamera)
            : base(Guid.NewGuid(), name, memo) 
        {
            _isCamera = isCamera;
        }
        /// <summary>
        /// This overload sets the address and category but leaves the camera flag false. The other
        /// constructor does the reverse: the address stays empty and the category stays at 99.
        /// </summary>
        public GroupInfo(string name, string memo, string ipAddress, int category)
            : base(Guid.NewGuid(), name, memo)
        {
            _ipAddress = ipAddress;
            _category = category;
        }
        /// <summary>
        /// カメラ格納グループかどうか
        /// </summary>
        public bool IsCamera
        {
            get { return _isCamera; }
            set { _isCamera = value; }
        }
        public NetworkCameraInfo networkCameraInfo
        {
            get { return _networkCamera; }
            set { _networkCamera = value; }
        }

        /// <summary>
        /// ＩＰアドレス
        /// </summary>
        public string IPAddress
        {
            get { return _ipAddress; }
            set { _ipAddress = value; }
        }

        /// <summary>
        /// カテゴリ
        /// </summary>
        public int Category
        {
            get { return _category; }
            set { _category = value; }
        }

        /// <summary>
        /// 削除が可能か調べる
        /// </summary>
        public override bool CanDelete
        {
            // A group can be deleted only while it has no child nodes at all, whether groups or
            // devices.
            get { return (0 >= SubNodes.Count) ? true : false; }
        }
        /// <summary>
        /// グループノードかどうか
        /// </summary>
        public override bool IsGroup
        {
            get { return true; }
        }
        /// <summary>
        /// 現在のノードのプロジェクターリスト
        /// </summary>
        [XmlIgnore]
        public List<DeviceInfoBase> ProjectorList
        {
            get
            {
                // Builds a new list on each read holding only the direct children that are
                // devices. Devices inside nested groups are not included.
                List<TreeNodeBase> nodeList = SubNodes.FindAll((item) =>
                    {
                        return item is DeviceInfoBase;
                    });
                List<DeviceInfoBase> infoList =
                    nodeList.ConvertAll<DeviceInfoBase>((info) =>
                    {
                        return (DeviceInfoBase)info;
                    });
                return infoList;
            }
        }

        /// <summary>
        /// 現在のノードの全プロジェクターリスト
        /// </summary>
        [XmlIgnore]
        public List<DeviceInfoBase> AllProjectorList
        {
            get { return GetAllProjectorList(); }
        }

        /// <summary>
        /// 現在のノードの全プロジェクター数
        /// </summary>
        [XmlIgnore]
        public int AllProjectorCount
        {
            get { return AllProjectorList.Count; }
        }



        /// <summary>
        /// Returns direct child groups only, built the same way as ProjectorList.
        /// </summary>
        [XmlIgnore]
        public List<GroupInfo> GroupList
        {
            get
            {
                List<TreeNodeBase> nodeList = SubNodes.FindAll((item) =>
                {
                    return item is GroupInfo;
                });
                List<GroupInfo> infoList =
                    nodeList.ConvertAll<GroupInfo>((info) =>
                    {
                        return (GroupInfo)info;
                    });
                return infoList;
            }
        }

        /// <summary>
        /// 現在のノードの全グループリスト
        /// </summary>
        [XmlIgnore]
        public List<GroupInfo> AllGroupList
        {
            get { return GetAllGroupList(); }
        }
        /// <summary>
        /// 現在のノードの全グループ数
        /// </summary>
        [XmlIgnore]
        public int AllGroupCount
        {
            get { return AllGroupList.Count; }
        }


        /// <summary>
        /// 異常状態を持つプロジェクターのリスト
        /// </summary>
        [XmlIgnore]
        public List<DeviceInfoBase> ErrorProjectorList
        {
            // Only direct device children are checked here. GetAllErrorProjectorList extends the
            // same check to the whole subtree.
            get { return ProjectorList.FindAll((item) => { return item.IsExistAnyInformation; }); }
        }
        #endregion

        #region 【メソッド】
        /// <summary>
        /// 要素ノードを追加。
        /// </summary>
        /// <param name="node">追加する要素ノード。</param>
        public override void Add(TreeNodeBase node)
        {
            // The child's parent id and name are set before it is stored, so the back-reference
            // matches this group. Remove does not clear them.
            node.ParentId = Id;
            node.ParentName = Name;
            SubNodes.Add(node);
        }
        /// <summary>
        /// 要素ノードを削除。
        /// </summary>
        /// <param name="node">削除する要素ノード。</param>
        /// <returns>削除の成否。</returns>
        public override bool Remove(TreeNodeBase node)
        {
            return SubNodes.Remove(node);
        }
        /// <summary>
        /// 指定したＩＤを子要素から再帰的に探して、発見したら要素を返す。
        /// </summary>
        /// <param name="id">探索したいＩＤ。</param>
        /// <returns>発見した場合は該当する要素。それ以外はnullを返す。</returns>
        public override TreeNodeBase Find(Guid id)
        {
            // Searches depth-first: this node first, then each child in order. Each child's own
            // Find handles its part of the search, so both device and group nodes take part. The
            // first match is returned, and null comes back when nothing matches.
            TreeNodeBase target = null;
            if (id == Id)
            {
                return this;
            }
            foreach (TreeNodeBase node in SubNodes)
            {
                target = node.Find(id);
                if (target != null)
                {
                    return target;
                }
            }
            return target;
        }
        /// <summary>
        /// グループ情報のチェック
        /// </summary>
        /// <param name="name">グループ名</param>
        /// <param name="memo">メモ</param>
        /// <returns>チェック結果</returns>
        public static ErrorId CheckParam(string name, string memo)
        {
            // The checks run in a fixed order: minimum name length, maximum name length, then memo
            // length. An empty name is therefore reported even if the memo is also too long. A
            // 129-character name, for example, gives E3005_MAX_LENGTH. A null name or memo throws
            // when its Length is read.
            if (name.Length < MIN_LENGTH_NAME)
            {
                return ErrorId.E3006_MIN_LENGTH;
            }
            if (MAX_LENGTH_NAME < name.Length)
            {
                return ErrorId.E3005_MAX_LENGTH;
            }
            if (MAX_LENGTH_MEMO < memo.Length)
            {
                return ErrorId.E3007_MEMO_MAX_LENGTH;
            }
            return ErrorId.OK;
        }
        /// <summary>
        /// 指定したノードが自分の中に有るかどうかをチェックする
        /// </summary>
        /// <param name="item">検索するノード</param>
        /// <param name="recursive">対象の階層を再帰的に検索するかどうか</param>
        /// <returns>自身に同じノードが存在するかどうか</returns>
        public bool Contains(TreeNodeBase item, bool recursive)
        {
            // When recursive is false, only direct children are searched; otherwise every node
            // from GetAllNodeList is searched. Nodes match by Id, and a node whose Id is the
            // all-nines GUID never counts as contained.
            List<TreeNodeBase> list = new List<TreeNodeBase>();
            if(!recursive)
            {
                list = this.SubNodes;
            }
            else
            {
                list = this.GetAllNodeList();
            }
            return list.Exists((node) => { return node.Id == item.Id && node.Id != new Guid("99999999-9999-9999-9999-999999999999"); });
        }

        /// <summary>
        /// 全プロジェクター取得メソッド(再帰)
        /// </summary>
        public List<DeviceInfoBase> GetAllProjectorList()
        {
            // Starts from a fresh list of direct devices and appends each child group's recursive
            // result. This group's own devices come first, followed by those of each child group
            // in turn. A group with two devices and one child group holding three returns five
            // entries.
            List<DeviceInfoBase> allProjectorList = ProjectorList;
            foreach (TreeNodeBase node in SubNodes)
            {
                if (node is GroupInfo)
                {
                    GroupInfo nextGroupInfo = (GroupInfo)node;
                    allProjectorList.AddRange(nextGroupInfo.GetAllProjectorList());
                }
            }
            return allProjectorList;
        }

        /// <summary>
        /// 全グループ取得メソッド(再帰)
        /// </summary>
        public List<GroupInfo> GetAllGroupList()
        {
            // Uses the same pattern for groups: direct child groups first, then each child group's
            // descendants appended, so every nested group appears once.
            List<GroupInfo> allGroupList = GroupList;
            foreach (TreeNodeBase node in SubNodes)
            {
                if (node is GroupInfo)
                {
                    GroupInfo nextGroupInfo = (GroupInfo)node;
                    allGroupList.AddRange(nextGroupInfo.GetAllGroupList());
                }
            }
            return allGroupList;
        }

        /// <summary>
        /// 異常プロジェクターの全取得メソッド(再帰)
        /// </summary>
        public List<DeviceInfoBase> GetAllErrorProjectorList()
        {
            // Uses the same pattern for error devices: this group's direct error devices first,
            // then those found in each nested group.
            List<DeviceInfoBase> allErrorPJList = ErrorProjectorList;
            foreach (TreeNodeBase node in SubNodes)
            {
                if (node is GroupInfo)
                {
                    GroupInfo nextGroupInfo = (GroupInfo)node;
                    allErrorPJList.AddRange(nextGroupInfo.GetAllErrorProjectorList());
                }
            }
            return allErrorPJList;
        }
        /// <summary>
        /// 自身の各データを入力データと合わせる
        /// </summary>
        /// <param name="newInfo">入力データ</param>
        public override void ChangeInfo(TreeNodeBase newInfo)
        {
            // The base copies its shared fields first. Address and category are copied only when
            // the source is also a group, and the camera flag and network camera stay unchanged.
            base.ChangeInfo(newInfo);
            if (newInfo is GroupInfo)
            {
                GroupInfo groupNew = (GroupInfo)newInfo;
                this._ipAddress = groupNew._ipAddress;
                this._category = groupNew._category;
            }
        }
        #endregion
    }

}
