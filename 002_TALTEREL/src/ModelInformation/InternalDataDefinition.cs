/*
 * Holds one internal-data definition: its kind, its command control ID and a list of part IDs,
 * each formed as group ID, underscore, part ID. Values come from the constructor or the
 * properties, and Clone hands the whole object to Utility.DeepCopy.
 */
using System;
using System.Collections.Generic;

namespace TALTEREL.ModelInformation
{
    /// <summary>
    /// 内部データの定義
    /// </summary>
    [Serializable]
    public partial class InternalDataDefinition : ICloneable
    {
        /// <summary>
        /// 内部データ種別
        /// </summary>
        public InternalDataId InternalDataId
        {
            get { return this._internalDataId; }
            set { this._internalDataId = value; }
        }
        private InternalDataId _internalDataId;

        /// <summary>
        /// コマンド制御ID
        /// </summary>
        public CommandId CommandId
        {
            get { return this._commandId; }
            set { this._commandId = value; }
        }
        private CommandId _commandId;

        /// <summary>
        /// 構成部品ID一覧 ※PartsDefinition.csで当該部品を一意に表すID（「構成部品グループID」+「_」+「構成部品ID」）
        /// </summary>
        public List<string> PartsDefIdList
        {
            // The constructor stores its list argument as given, so the field can be null; the
            // getter then returns a new empty list on each call, and items added to that list are
            // not kept.
            get { return this._partsDefIdList ?? new List<string>(); }
            // A null assignment is stored as an empty list.
            set { this._partsDefIdList = value ?? new List<string>(); }
        }
        private List<string> _partsDefIdList = new List<string>();

        /// <summary>
        /// 関連データ
        /// </summary>
        public readonly static Dictionary<InternalDataId, AssociatedDataList> AssociatedDataList;

        /// <summary>
        /// Being private, it stops code outside the class from creating an instance without
        /// arguments.
        /// </summary>
        private InternalDataDefinition()
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="dataId">内部データ種別</param>
        /// <param name="commandId">コマンド制御ID</param>
        /// <param name="partsDefIdList">構成部品ID一覧</param>
        public InternalDataDefinition(InternalDataId dataId, CommandId commandId, List<string> partsDefIdList)
        {
            this._internalDataId = dataId;
            this._commandId = commandId;
            this._partsDefIdList = partsDefIdList;
        }

        /// <summary>
        /// インターフェースメソッド ICloneableを実装しこのメソッドをオーバーライドすることでクローンをつくることが可能になります。
        /// </summary>
        object ICloneable.Clone()
        {
            // Forwards to the typed Clone, so callers going through ICloneable get the same copy.
            return this.Clone();
        }

        /// <summary>
        /// ディープコピー
        /// </summary>
        public InternalDataDefinition Clone()
        {
            return Utility.DeepCopy(this);
        }
    }
}
