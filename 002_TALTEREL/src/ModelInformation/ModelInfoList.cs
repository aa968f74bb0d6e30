/*
 * Keeps a set of model records plus five shared pools of definition lists (self-check bits, parts,
 * internal data, response codes, error info), which the models point to by Guid id, and keeps
 * those pools in step with the models. Merge brings in models from another instance. It replaces a
 * held model only when the incoming build version is strictly higher, and it moves the attached
 * definitions into the pools. UpdateDefinitionList and RemoveUnusedDefinitions prune pool entries
 * that no remaining model refers to. ApplyDefinitionList copies the matching pool entries back
 * onto one model and builds that model's command subset from a master list. Every instance member
 * works on the lists inside lock(this), and the static RemoveDuplicateCommand filters a command
 * list by groups of alternative command ids.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TALTEREL.ModelInformation
{
    [Serializable()]
    public class ModelInfoList
    {

        #region member

        /// <summary>
        /// Model records, matched by ModelName in both Merge and RemoveUnusedDefinitions. The five
        /// properties below follow the same null-guarded, locked pattern, each for its own pool.
        /// </summary>
        public List<ModelInfo> ModelInfos
        {
            get
            {
                // Every member of the class locks this same instance, so reading the reference is
                // serialised with Merge and the pruning methods. The lock covers only fetching the
                // reference, not what the caller later does with the returned list.
                lock (this)
                {
                    // A non-null field is returned as the stored list itself, so adding to it or
                    // removing from it changes this object directly. If the field is null, a fresh
                    // empty list is returned but not stored, and anything added to that list is
                    // not kept.
                    return _modelInfos ?? new List<ModelInfo>();
                }
            }
            set
            {
                lock (this)
                {
                    // A null assignment becomes an empty list, so after any set the field is
                    // non-null and the methods below can call list methods on it directly. A
                    // non-null list is stored as given, so the caller and this object share the
                    // same list object.
                    _modelInfos = value != null ? value : new List<ModelInfo>();
                }
            }
        }

        /// <summary>
        /// Pool of self-check bit definitions, looked up by ModelInfo.SelfCheckBitDefinitionId.
        /// Merge fills it from ModelInfo.SelfCheckBitInfo, and ApplyDefinitionList writes the
        /// matching entry back into that same property.
        /// </summary>
        public List<SelfCheckBitDefinitionList> SelfCheckBitDefinitionLists
        {
            get
            {
                lock (this)
                {
                    return _selfCheckBitList ?? new List<SelfCheckBitDefinitionList>();
                }
            }
            set
            {
                lock (this)
                {
                    // Same null-to-empty rule as the ModelInfos setter. The pruning methods rely
                    // on the field being non-null.
                    _selfCheckBitList = value != null ? value : new List<SelfCheckBitDefinitionList>();
                }
            }
        }

        /// <summary>
        /// Pool of parts definitions, looked up through ModelInfo.PartsDefinitionId and attached to
        /// a model as ModelInfo.Parts.
        /// </summary>
        public List<PartsDefinitionList> PartsDefinitionLists
        {
            get
            {
                lock (this)
                {
                    return _partsList ?? new List<PartsDefinitionList>();
                }
            }
            set
            {
                lock (this)
                {
                    _partsList = value != null ? value : new List<PartsDefinitionList>();
                }
            }
        }

        /// <summary>
        /// Pool of internal data definitions, looked up through InternalDataDefinitionListId and
        /// attached as ModelInfo.InternalDataList. It is the only pool that CheckModelDefinition
        /// validates, and BuildCommandList derives a model's commands from it.
        /// </summary>
        public List<InternalDataDefinitionList> InternalDataDefinitionLists
        {
            get
            {
                lock (this)
                {
                    return _internalDataList ?? new List<InternalDataDefinitionList>();
                }
            }
            set
            {
                lock (this)
                {
                    _internalDataList = value != null ? value : new List<InternalDataDefinitionList>();
                }
            }
        }

        /// <summary>
        /// Pool of response code definitions, looked up through ResponseCodeDefinitionId and
        /// attached as ModelInfo.ResponseCodeList.
        /// </summary>
        public List<ResponseCodeDefinitionList> ResponseCodeDefinitionLists
        {
            get
            {
                lock (this)
                {
                    return _responseCodeList ?? new List<ResponseCodeDefinitionList>();
                }
            }
            set
            {
                lock (this)
                {
                    _responseCodeList = value != null ? value : new List<ResponseCodeDefinitionList>();
                }
            }
        }

        /// <summary>
        /// Pool of error info definitions, looked up through ErrorInfoDefinitionId and attached as
        /// ModelInfo.ErrorInfoDefinition.
        /// </summary>
        public List<ErrorInfoDefinitionList> ErrorInfoDefinitionLists
        {
            get
            {
                lock (this)
                {
                    return _errorInfoList ?? new List<ErrorInfoDefinitionList>();
                }
            }
            set
            {
                lock (this)
                {
                    _errorInfoList = value != null ? value : new List<ErrorInfoDefinitionList>();
                }
            }
        }

        /// <summary>
        /// All six backing lists start empty. The setters and the Distinct step in
        /// UpdateDefinitionList replace the list object rather than editing it, so a reference
        /// obtained earlier from a property can go stale.
        /// </summary>
        private List<ModelInfo> _modelInfos = new List<ModelInfo>();
        private List<PartsDefinitionList> _partsList = new List<PartsDefinitionList>();
        private List<SelfCheckBitDefinitionList> _selfCheckBitList = new List<SelfCheckBitDefinitionList>();
        private List<InternalDataDefinitionList> _internalDataList = new List<InternalDataDefinitionList>();
        private List<ResponseCodeDefinitionList> _responseCodeList = new List<ResponseCodeDefinitionList>();
        private List<ErrorInfoDefinitionList> _errorInfoList = new List<ErrorInfoDefinitionList>();
        #endregion

        /// <summary>
        /// Stamps ver.Build onto the BuildVersion of every model now held, including models that
        /// Merge added from elsewhere. Merge replaces a non-PjLink model only when the incoming
        /// BuildVersion is strictly higher, so the value set here is the bar that later incoming
        /// models must beat. Example: after SetVersion with Build 12, an incoming model with
        /// BuildVersion 12 is ignored and one with 13 replaces the held model. A System.Version
        /// built from only major and minor has Build -1. With no models held, ver is never read.
        /// </summary>
        public void SetVersion(Version ver)
        {
            lock (this)
            {
                // Works on the backing field directly, not the property, while the lock is held.
                _modelInfos.ForEach((item) => item.BuildVersion = ver.Build);
            }
        }

        /// <summary>
        /// Folds the models of modelList into this instance. Returns true when at least one model
        /// was added or replaced, and false for a null argument or when nothing changed. Pool
        /// entries that the replaced models no longer share are removed, and the pool entries
        /// attached to the new models are added.
        /// </summary>
        public bool Merge(ModelInfoList modelList)
        {
            // A null argument is reported as unchanged and returns before any lock is taken.
            if (modelList == null) return false;

            // Captured by the ForEach lambda below and set there. It is returned only after the
            // lock is released.
            var changed = false;

            lock (this)
            {
                // Reads modelList through its property, which takes modelList's own lock while
                // this instance's lock is held. If modelList's field is null, the property yields
                // an empty list and nothing changes.
                modelList.ModelInfos.ForEach(newItem =>
                {
                    // Per-item flag that decides whether this model's attached definitions get
                    // copied into the pools.
                    var isModelDefChanged = false;
                    // ModelName is compared with string.Equals, which is ordinal and
                    // case-sensitive, so "Abc" and "ABC" count as different models. Find returns
                    // the first match, so only the earliest held model with that name is compared
                    // and possibly replaced.
                    var oldItem = _modelInfos.Find(item => item.ModelName.Equals(newItem.ModelName));
                    if (oldItem == null)
                    {
                        // A name not yet held is appended whatever its BuildVersion or
                        // IsPjLinkModel value, so a PjLink model is still added the first time it
                        // appears.
                        _modelInfos.Add(newItem);
                        isModelDefChanged = true;
                    }
                    else if (!newItem.IsPjLinkModel && oldItem.BuildVersion < newItem.BuildVersion)
                    {
                        // The replacement goes in at the old model's index, so list order is kept.
                        // Example: a held "X" with BuildVersion 3 is replaced by an incoming "X"
                        // with 5. An incoming "X" with 3 or 2 leaves the held model and changes
                        // nothing. An incoming model with IsPjLinkModel set never replaces a held
                        // one, whatever its version.
                        _modelInfos[_modelInfos.IndexOf(oldItem)] = newItem;
                        isModelDefChanged = true;

                        // These five checks run after the replacement, so the incoming model
                        // already counts as a user of an id. If it keeps the old model's
                        // SelfCheckBitDefinitionId, the pool entry stays. Only when no held model
                        // still points at the old id are the pool entries with that id removed,
                        // including any repeated entries with the same id.
                        if (!_modelInfos.Exists(modelInfo => oldItem.SelfCheckBitDefinitionId == modelInfo.SelfCheckBitDefinitionId))
                            _selfCheckBitList.RemoveAll(item => item?.Id == oldItem.SelfCheckBitDefinitionId);

                        // Same rule for the internal data pool. A null pool entry gives a null
                        // item?.Id, which compares unequal to any Guid, so null entries are never
                        // removed here.
                        if (!_modelInfos.Exists(modelInfo => oldItem.InternalDataDefinitionListId == modelInfo.InternalDataDefinitionListId))
                            _internalDataList.RemoveAll(item => item?.Id == oldItem.InternalDataDefinitionListId);

                        // Example: models A and B both use parts id P, and A is replaced by a
                        // version that uses Q. P stays because B still refers to it, and the
                        // addition step further down then puts Q into the pool.
                        if (!_modelInfos.Exists(modelInfo => oldItem.PartsDefinitionId == modelInfo.PartsDefinitionId))
                            _partsList.RemoveAll(item => item?.Id == oldItem.PartsDefinitionId);

                        // Same rule for response codes, keyed by ResponseCodeDefinitionId.
                        if (!_modelInfos.Exists(modelInfo => oldItem.ResponseCodeDefinitionId == modelInfo.ResponseCodeDefinitionId))
                            _responseCodeList.RemoveAll(item => item?.Id == oldItem.ResponseCodeDefinitionId);

                        // Same rule for error info, keyed by ErrorInfoDefinitionId.
                        if (!_modelInfos.Exists(modelInfo => oldItem.ErrorInfoDefinitionId == modelInfo.ErrorInfoDefinitionId))
                            _errorInfoList.RemoveAll(item => item?.Id == oldItem.ErrorInfoDefinitionId);
                    }

                    // Runs for both appended and replaced models, so a new model's definitions are
                    // always offered to the pools.
                    if (isModelDefChanged)
                    {
                        // A model change alone sets the result to true, even if no pool entry is
                        // added or removed below.
                        changed = true;

                        // An attached definition is added only when no pool entry already has its
                        // Id. If an entry with that Id exists, the pool keeps its existing object
                        // and the incoming copy is not stored, so ApplyDefinitionList later hands
                        // out the pool's object. A null attachment adds nothing, and the model
                        // keeps its id for a later lookup that may resolve to null.
                        if (newItem.SelfCheckBitInfo != null && !_selfCheckBitList.Exists(item => item?.Id == newItem.SelfCheckBitInfo.Id))
                            _selfCheckBitList.Add(newItem.SelfCheckBitInfo);
                        if (newItem.InternalDataList != null && !_internalDataList.Exists(item => item?.Id == newItem.InternalDataList.Id))
                            _internalDataList.Add(newItem.InternalDataList);
                        // The duplicate test is by Id only, not by content, so two parts lists
                        // with the same Id and different contents never both end up in the pool
                        // from this step.
                        if (newItem.Parts != null && !_partsList.Exists(item => item?.Id == newItem.Parts.Id))
                            _partsList.Add(newItem.Parts);
                        if (newItem.ResponseCodeList != null && !_responseCodeList.Exists(item => item?.Id == newItem.ResponseCodeList.Id))
                            _responseCodeList.Add(newItem.ResponseCodeList);
                        // The last of the five additions. The order among them does not matter,
                        // because each one touches only its own pool.
                        if (newItem.ErrorInfoDefinition != null && !_errorInfoList.Exists(item => item?.Id == newItem.ErrorInfoDefinition.Id))
                            _errorInfoList.Add(newItem.ErrorInfoDefinition);
                    }
                });
            }
            // Returned outside the lock. The value covers all items of modelList, not just the
            // last one.
            return changed;
        }

        /// <summary>
        /// Checks every internal data pool entry against commandDefList. Each item's CommandId must
        /// resolve through GetDefinition to a non-null definition whose DataId equals the item's
        /// InternalDataId. Only that pool is checked. Models and the other four pools are not
        /// looked at.
        /// </summary>
        public bool CheckModelDefinition(CommandDefinitionList commandDefList)
        {
            lock (this)
            {
                // コマンド定義不整合チェック
                if (!_internalDataList.TrueForAll(list => list.List.TrueForAll(item =>
                {
                    // A null result means commandDefList has no definition for this command id,
                    // which fails the whole check.
                    var cmdDef = commandDefList.GetDefinition(item.CommandId);
                    if (cmdDef == null) return false;
                    // Example: an item with CommandId C and InternalDataId 4 passes only if the
                    // definition for C has DataId 4. A DataId of 5 makes the method return false,
                    // and the nested TrueForAll calls stop at that first failing item.
                    if (item.InternalDataId != cmdDef.DataId) return false;

                    return true;
                })))
                {
                    // Leaving through return releases the lock as the block exits.
                    return false;
                }
            }

            // Reached only when every item passed. An empty pool, or entries whose List is empty,
            // give true without commandDefList ever being read.
            return true;
        }

        /// <summary>
        /// Resolves modelInfo's five definition ids against the pools and stores the found objects
        /// on the model. It then sets the model's Commands to the subset of commandDefList that its
        /// internal data list uses. Only modelInfo is written. The pools are read but not changed.
        /// </summary>
        public void ApplyDefinitionList(ModelInfo modelInfo, CommandDefinitionList commandDefList)
        {
            // Skips the work when the model already has an internal data list and a non-empty
            // command list. If InternalDataList is null, && stops before Commands is read and the
            // model is always rebuilt. A model with InternalDataList set but zero commands is
            // rebuilt too.
            if (modelInfo.InternalDataList != null && modelInfo.Commands.List.Count != 0) return;

            lock (this)
            {
                // コマンド定義作成
                modelInfo.SelfCheckBitInfo = _selfCheckBitList.Find((item) => item.Id == modelInfo.SelfCheckBitDefinitionId);
                // Find returns null when no pool entry has the id, for example after
                // UpdateDefinitionList or RemoveUnusedDefinitions pruned it. That null overwrites
                // whatever reference the model held before, and the same holds for the three
                // assignments that follow.
                modelInfo.InternalDataList = _internalDataList.Find((item) => item.Id == modelInfo.InternalDataDefinitionListId);
                modelInfo.Parts = _partsList.Find((item) => item.Id == modelInfo.PartsDefinitionId);
                modelInfo.ResponseCodeList = _responseCodeList.Find((item) => item.Id == modelInfo.ResponseCodeDefinitionId);
                modelInfo.ErrorInfoDefinition = _errorInfoList.Find((item) => item.Id == modelInfo.ErrorInfoDefinitionId);

                // Has to come after the InternalDataList assignment above, because the command
                // subset is built from the list just looked up. If no internal data entry matched,
                // BuildCommandList returns an empty command list.
                var commandDef = BuildCommandList(modelInfo.InternalDataList, commandDefList);
                modelInfo.Commands = commandDef;
            }
        }

        /// <summary>
        /// Tidies the five pools in place in three steps each: drop null entries, drop repeated
        /// entries, then drop entries whose Id no held model refers to. Unlike
        /// RemoveUnusedDefinitions, it leaves the models alone and gives Guid.Empty no special
        /// treatment. An entry with an empty Id survives if some model carries an empty id of that
        /// kind.
        /// </summary>
        public void UpdateDefinitionList()
        {
            lock (this)
            {
                // Nulls go first because the third step reads Id without a null check.
                _selfCheckBitList.RemoveAll((item) => item == null);
                // Distinct keeps the first occurrence of each element under the element type's
                // default equality comparer. ToList builds a new list, so the field now points at
                // a different object than any list obtained earlier through
                // SelfCheckBitDefinitionLists.
                _selfCheckBitList = _selfCheckBitList.Distinct().ToList();
                // Example: models refer to self-check ids S1 and S2, and the pool holds S1 and S3.
                // S3 is removed. S2 has no entry, so ApplyDefinitionList would give those models a
                // null SelfCheckBitInfo.
                _selfCheckBitList.RemoveAll((itemSelfCheckList) =>
                    !_modelInfos.Exists((modelInfo) => itemSelfCheckList.Id == modelInfo.SelfCheckBitDefinitionId));

                // Same three steps for the parts pool, matched against PartsDefinitionId.
                _partsList.RemoveAll((item) => item == null);
                _partsList = _partsList.Distinct().ToList();
                _partsList.RemoveAll((itemPartsList) =>
                    !_modelInfos.Exists((modelInfo) => itemPartsList.Id == modelInfo.PartsDefinitionId));

                // Same three steps for the internal data pool, matched against
                // InternalDataDefinitionListId. CheckModelDefinition then only sees entries that
                // some model uses.
                _internalDataList.RemoveAll((item) => item == null);
                _internalDataList = _internalDataList.Distinct().ToList();
                _internalDataList.RemoveAll((itemIntDataList) =>
                    !_modelInfos.Exists((modelInfo) => itemIntDataList.Id == modelInfo.InternalDataDefinitionListId));

                // Same three steps for response codes, matched against ResponseCodeDefinitionId.
                _responseCodeList.RemoveAll((item) => item == null);
                _responseCodeList = _responseCodeList.Distinct().ToList();
                _responseCodeList.RemoveAll((itemResponseCodeList) =>
                    !_modelInfos.Exists((modelInfo) => itemResponseCodeList.Id == modelInfo.ResponseCodeDefinitionId));

                // Same three steps for error info, matched against ErrorInfoDefinitionId. The five
                // pools are independent, so their order here does not matter.
                _errorInfoList.RemoveAll((item) => item == null);
                _errorInfoList = _errorInfoList.Distinct().ToList();
                _errorInfoList.RemoveAll((itemErrorInfoDefinitionList) =>
                    !_modelInfos.Exists((modelInfo) => itemErrorInfoDefinitionList.Id == modelInfo.ErrorInfoDefinitionId));
            }
        }

        /// <summary>
        /// dataListが使用するコマンドのみのCommandDefinitionListを構築する
        /// </summary>
        /// <param name="dataList"></param>
        /// <param name="masterCommandList"></param>
        /// <returns></returns>
        private static CommandDefinitionList BuildCommandList(InternalDataDefinitionList dataList, CommandDefinitionList masterCommandList)
        {
            // ApplyDefinitionList ends up here when the model's internal data id matched no pool
            // entry.
            if (dataList == null) return new CommandDefinitionList(); // DataListが空の場合は空のCommandDefinitionListを返す

            // The set gives constant-time lookups in the filter below and collapses command ids
            // that appear more than once in the data list.
            var neededCommandIds = new HashSet<CommandId>(dataList.List.Select(item => item.CommandId));

            // The result follows the master list's order and its entries, so a command listed
            // twice in the master appears twice. Example: data list ids [A, C, C] and master [A,
            // B, C] give the set {A, C} and the result [A, C]. An id with no master entry adds
            // nothing.
            return new CommandDefinitionList
            {
                List = masterCommandList.List
                    .Where(cmd => neededCommandIds.Contains(cmd.Id))
                    .ToList()
            };
        }

        /// <summary>
        /// 指定されたモデル名リストに対応しない定義を削除し、メモリを解放可能にする
        /// </summary>
        /// <param name="usedModelNames">削除対象から外すモデル名リスト</param>
        public void RemoveUnusedDefinitions(IEnumerable<string> usedModelNames)
        {
            // A null argument returns before anything, including the forced collection at the end.
            // An empty sequence is different: it keeps only the PjLink model and empties every
            // pool that model does not use.
            if (usedModelNames == null) return;

            // HashSet<string> compares names ordinally and case-sensitively, matching the
            // string.Equals test in Merge, and ignores repeated names.
            var usedModelSet = new HashSet<string>(usedModelNames);
            // The PjLink model's name is always added, so that model survives whatever names the
            // caller passes.
            usedModelSet.Add(PjLinkModel.ModelName);

            lock (this)
            {
                // 1) 使用するモデルだけ残す
                var keptModels = _modelInfos
                    .Where(m => usedModelSet.Contains(m.ModelName))
                    .ToList();

                // 2) 残すモデルから、使われているIDを作成
                var usedPartsIds = new HashSet<Guid>();
                // One set per pool kind. They are filled only from models that stay, so ids used
                // only by removed models end up in no set.
                var usedSelfCheckIds = new HashSet<Guid>();
                var usedInternalDataIds = new HashSet<Guid>();
                var usedResponseIds = new HashSet<Guid>();
                var usedErrorIds = new HashSet<Guid>();

                // Example: models A (parts P1), B (parts P2) and the PjLink model (parts empty),
                // with usedModelNames ["A"]. A and the PjLink model stay, usedPartsIds is {P1},
                // and both P2 and any parts entry with an empty Id are removed.
                foreach (var m in keptModels)
                {
                    // Guid.Empty is never put into a set, so pool entries whose Id is Guid.Empty
                    // are removed below even when a kept model carries an empty id.
                    if (m.PartsDefinitionId != Guid.Empty)
                        usedPartsIds.Add(m.PartsDefinitionId);
                    if (m.SelfCheckBitDefinitionId != Guid.Empty)
                        usedSelfCheckIds.Add(m.SelfCheckBitDefinitionId);
                    if (m.InternalDataDefinitionListId != Guid.Empty)
                        usedInternalDataIds.Add(m.InternalDataDefinitionListId);
                    if (m.ResponseCodeDefinitionId != Guid.Empty)
                        usedResponseIds.Add(m.ResponseCodeDefinitionId);
                    if (m.ErrorInfoDefinitionId != Guid.Empty)
                        usedErrorIds.Add(m.ErrorInfoDefinitionId);
                }

                // 3) 関連リストから使われていないものを削除
                _modelInfos.RemoveAll(m => !usedModelSet.Contains(m.ModelName));
                // Each entry is dereferenced for Id, so the pools must hold no null entries at
                // this point, which is the state UpdateDefinitionList leaves them in. Entries are
                // kept by Id alone, so repeated entries with a used Id all stay.
                _partsList.RemoveAll(x => !usedPartsIds.Contains(x.Id));
                _selfCheckBitList.RemoveAll(x => !usedSelfCheckIds.Contains(x.Id));
                _internalDataList.RemoveAll(x => !usedInternalDataIds.Contains(x.Id));
                _responseCodeList.RemoveAll(x => !usedResponseIds.Contains(x.Id));
                _errorInfoList.RemoveAll(x => !usedErrorIds.Contains(x.Id));

                // TrimExcess lowers each list's capacity toward its count, so the larger backing
                // arrays left over from the removals can be collected by the forced collection
                // that runs after the lock is released.
                _modelInfos.TrimExcess();
                _partsList.TrimExcess();
                _selfCheckBitList.TrimExcess();
                _internalDataList.TrimExcess();
                _responseCodeList.TrimExcess();
                _errorInfoList.TrimExcess();
            }

            // 4) GC によるヒープ解放を促す（短時間の大量の削除後に効果あり）
            Utility.ForceCollect(true);
        }

        /// <summary>
        /// Filters commands by groups of interchangeable command ids. Whenever datalist refers to
        /// one member of a group, the other members are removed from commands.List. Removal depends
        /// only on datalist, which is never changed, so the order of the calls does not affect the
        /// result. If datalist refers to two members of one group, each rule removes the other and
        /// both disappear from commands. A group with no member in datalist leaves commands
        /// untouched, and the ref parameter is only modified in place, never reassigned.
        /// </summary>
        public static void RemoveDuplicateCommand(InternalDataDefinitionList datalist, ref CommandDefinitionList commands)
        {
            // Self-diagnosis group of eight: B_SelfDiag64, B_SelfDiag128, NB_SelfDiag64,
            // NB_SelfDiag128 and NM_SelfDiag64 through NM_SelfDiag512. Each line takes one member
            // as base and lists the other seven. Example: if datalist refers only to
            // NM_SelfDiag256, its line removes the other seven, and the remaining seven lines find
            // their base absent and do nothing.
            removeDuplicatedCommandDefinition(CommandId.B_SelfDiag64, new CommandId[] { CommandId.B_SelfDiag128, CommandId.NB_SelfDiag64, CommandId.NB_SelfDiag128, CommandId.NM_SelfDiag64, CommandId.NM_SelfDiag128, CommandId.NM_SelfDiag256, CommandId.NM_SelfDiag512 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.B_SelfDiag128, new CommandId[] { CommandId.B_SelfDiag64, CommandId.NB_SelfDiag64, CommandId.NB_SelfDiag128, CommandId.NM_SelfDiag64, CommandId.NM_SelfDiag128, CommandId.NM_SelfDiag256, CommandId.NM_SelfDiag512 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NB_SelfDiag64, new CommandId[] { CommandId.B_SelfDiag64, CommandId.B_SelfDiag128, CommandId.NB_SelfDiag128, CommandId.NM_SelfDiag64, CommandId.NM_SelfDiag128, CommandId.NM_SelfDiag256, CommandId.NM_SelfDiag512 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NB_SelfDiag128, new CommandId[] { CommandId.B_SelfDiag64, CommandId.B_SelfDiag128, CommandId.NB_SelfDiag64, CommandId.NM_SelfDiag64, CommandId.NM_SelfDiag128, CommandId.NM_SelfDiag256, CommandId.NM_SelfDiag512 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_SelfDiag64, new CommandId[] { CommandId.B_SelfDiag64, CommandId.B_SelfDiag128, CommandId.NB_SelfDiag64, CommandId.NB_SelfDiag128, CommandId.NM_SelfDiag128, CommandId.NM_SelfDiag256, CommandId.NM_SelfDiag512 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_SelfDiag128, new CommandId[] { CommandId.B_SelfDiag64, CommandId.B_SelfDiag128, CommandId.NB_SelfDiag64, CommandId.NB_SelfDiag128, CommandId.NM_SelfDiag64, CommandId.NM_SelfDiag256, CommandId.NM_SelfDiag512 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_SelfDiag256, new CommandId[] { CommandId.B_SelfDiag64, CommandId.B_SelfDiag128, CommandId.NB_SelfDiag64, CommandId.NB_SelfDiag128, CommandId.NM_SelfDiag64, CommandId.NM_SelfDiag128, CommandId.NM_SelfDiag512 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_SelfDiag512, new CommandId[] { CommandId.B_SelfDiag64, CommandId.B_SelfDiag128, CommandId.NB_SelfDiag64, CommandId.NB_SelfDiag128, CommandId.NM_SelfDiag64, CommandId.NM_SelfDiag128, CommandId.NM_SelfDiag256 }, datalist, ref commands);
            // Three-way group B_LD1OpeTime, NB_LD1OpeTime and NB_LD1OpeTime2, with each line
            // removing the other two. Example: datalist with NB_LD1OpeTime2 removes B_LD1OpeTime
            // and NB_LD1OpeTime from commands and leaves NB_LD1OpeTime2.
            removeDuplicatedCommandDefinition(CommandId.B_LD1OpeTime, new CommandId[] { CommandId.NB_LD1OpeTime, CommandId.NB_LD1OpeTime2 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NB_LD1OpeTime, new CommandId[] { CommandId.B_LD1OpeTime, CommandId.NB_LD1OpeTime2 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NB_LD1OpeTime2, new CommandId[] { CommandId.B_LD1OpeTime, CommandId.NB_LD1OpeTime }, datalist, ref commands);
            // The same three-way shape for B_LD2OpeTime, NB_LD2OpeTime and NB_LD2OpeTime2. It is
            // independent of the LD1 group, so an LD1 match never removes an LD2 command.
            removeDuplicatedCommandDefinition(CommandId.B_LD2OpeTime, new CommandId[] { CommandId.NB_LD2OpeTime, CommandId.NB_LD2OpeTime2 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NB_LD2OpeTime, new CommandId[] { CommandId.B_LD2OpeTime, CommandId.NB_LD2OpeTime2 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NB_LD2OpeTime2, new CommandId[] { CommandId.B_LD2OpeTime, CommandId.NB_LD2OpeTime }, datalist, ref commands);
            // Four-way group that mixes prefixes: B_SetRunTime, NB_SetRunTime, NB_SetRunTime2 and
            // P_SetRunTimeLamp. Example: datalist with P_SetRunTimeLamp removes the three
            // SetRunTime ids.
            removeDuplicatedCommandDefinition(CommandId.B_SetRunTime, new CommandId[] { CommandId.NB_SetRunTime, CommandId.NB_SetRunTime2, CommandId.P_SetRunTimeLamp }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NB_SetRunTime, new CommandId[] { CommandId.B_SetRunTime, CommandId.NB_SetRunTime2, CommandId.P_SetRunTimeLamp }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NB_SetRunTime2, new CommandId[] { CommandId.B_SetRunTime, CommandId.NB_SetRunTime, CommandId.P_SetRunTimeLamp }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.P_SetRunTimeLamp, new CommandId[] { CommandId.B_SetRunTime, CommandId.NB_SetRunTime, CommandId.NB_SetRunTime2 }, datalist, ref commands);
            // Three-way group B_PowerOnCount, NB_PowerOnCount and NB_PowerOnCount2, with each line
            // removing the other two.
            removeDuplicatedCommandDefinition(CommandId.B_PowerOnCount, new CommandId[] { CommandId.NB_PowerOnCount, CommandId.NB_PowerOnCount2 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NB_PowerOnCount, new CommandId[] { CommandId.B_PowerOnCount, CommandId.NB_PowerOnCount2 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NB_PowerOnCount2, new CommandId[] { CommandId.B_PowerOnCount, CommandId.NB_PowerOnCount }, datalist, ref commands);
            // Four separate pairs for indexes 1 to 4, each pairing B_LampShutTimeN with
            // NB_PJLampShutTimeN. A pair only removes its own partner, so datalist with
            // B_LampShutTime2 removes NB_PJLampShutTime2 and leaves the index 1, 3 and 4 commands
            // in place.
            removeDuplicatedCommandDefinition(CommandId.B_LampShutTime1, new CommandId[] { CommandId.NB_PJLampShutTime1 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NB_PJLampShutTime1, new CommandId[] { CommandId.B_LampShutTime1 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.B_LampShutTime2, new CommandId[] { CommandId.NB_PJLampShutTime2 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NB_PJLampShutTime2, new CommandId[] { CommandId.B_LampShutTime2 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.B_LampShutTime3, new CommandId[] { CommandId.NB_PJLampShutTime3 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NB_PJLampShutTime3, new CommandId[] { CommandId.B_LampShutTime3 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.B_LampShutTime4, new CommandId[] { CommandId.NB_PJLampShutTime4 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NB_PJLampShutTime4, new CommandId[] { CommandId.B_LampShutTime4 }, datalist, ref commands);
            // The same pairing for B_LampWarnTimeN and NB_PJLampWarnTimeN, indexes 1 to 4,
            // independent of the shut-time pairs above.
            removeDuplicatedCommandDefinition(CommandId.B_LampWarnTime1, new CommandId[] { CommandId.NB_PJLampWarnTime1 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NB_PJLampWarnTime1, new CommandId[] { CommandId.B_LampWarnTime1 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.B_LampWarnTime2, new CommandId[] { CommandId.NB_PJLampWarnTime2 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NB_PJLampWarnTime2, new CommandId[] { CommandId.B_LampWarnTime2 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.B_LampWarnTime3, new CommandId[] { CommandId.NB_PJLampWarnTime3 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NB_PJLampWarnTime3, new CommandId[] { CommandId.B_LampWarnTime3 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.B_LampWarnTime4, new CommandId[] { CommandId.NB_PJLampWarnTime4 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NB_PJLampWarnTime4, new CommandId[] { CommandId.B_LampWarnTime4 }, datalist, ref commands);
            // A single pair, M_SerialNumber and NM_SerialNumber. Whichever one datalist refers to,
            // the other leaves commands.
            removeDuplicatedCommandDefinition(CommandId.M_SerialNumber, new CommandId[] { CommandId.NM_SerialNumber }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_SerialNumber, new CommandId[] { CommandId.M_SerialNumber }, datalist, ref commands);
            // Pairs B_LampRemainTimeN with NB_PJLampRemainTimeN for indexes 1 to 4, following the
            // same rule as the shut and warn time pairs.
            removeDuplicatedCommandDefinition(CommandId.B_LampRemainTime1, new CommandId[] { CommandId.NB_PJLampRemainTime1 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NB_PJLampRemainTime1, new CommandId[] { CommandId.B_LampRemainTime1 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.B_LampRemainTime2, new CommandId[] { CommandId.NB_PJLampRemainTime2 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NB_PJLampRemainTime2, new CommandId[] { CommandId.B_LampRemainTime2 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.B_LampRemainTime3, new CommandId[] { CommandId.NB_PJLampRemainTime3 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NB_PJLampRemainTime3, new CommandId[] { CommandId.B_LampRemainTime3 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.B_LampRemainTime4, new CommandId[] { CommandId.NB_PJLampRemainTime4 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NB_PJLampRemainTime4, new CommandId[] { CommandId.B_LampRemainTime4 }, datalist, ref commands);
            // Three pairs, each an M_ id with its NM_PJ counterpart: AcfOpeTime, AcfWindCount and
            // AcfRemainTime. Each pair is independent, so a match in one pair never removes a
            // command from another.
            removeDuplicatedCommandDefinition(CommandId.M_AcfOpeTime, new CommandId[] { CommandId.NM_PJAcfOpeTime }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJAcfOpeTime, new CommandId[] { CommandId.M_AcfOpeTime }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.M_AcfWindCount, new CommandId[] { CommandId.NM_PJAcfWindCount }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJAcfWindCount, new CommandId[] { CommandId.M_AcfWindCount }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.M_AcfRemainTime, new CommandId[] { CommandId.NM_PJAcfRemainTime }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJAcfRemainTime, new CommandId[] { CommandId.M_AcfRemainTime }, datalist, ref commands);
            // Six-way group NB_PJLogData, NB_PJLogInfo, B_SystemLog2k, B_SystemLog4k,
            // B_SystemLog8k and NB_FPSystemLogSmall. Example: datalist with B_SystemLog4k removes
            // the other five. If datalist also refers to NB_PJLogInfo, B_SystemLog4k goes too, and
            // no member of this group is left.
            removeDuplicatedCommandDefinition(CommandId.NB_PJLogData, new CommandId[] { CommandId.NB_PJLogInfo, CommandId.B_SystemLog2k, CommandId.B_SystemLog4k, CommandId.B_SystemLog8k, CommandId.NB_FPSystemLogSmall }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NB_PJLogInfo, new CommandId[] { CommandId.NB_PJLogData, CommandId.B_SystemLog2k, CommandId.B_SystemLog4k, CommandId.B_SystemLog8k, CommandId.NB_FPSystemLogSmall }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.B_SystemLog2k, new CommandId[] { CommandId.NB_PJLogInfo, CommandId.NB_PJLogData, CommandId.B_SystemLog4k, CommandId.B_SystemLog8k, CommandId.NB_FPSystemLogSmall }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.B_SystemLog4k, new CommandId[] { CommandId.NB_PJLogInfo, CommandId.NB_PJLogData, CommandId.B_SystemLog2k, CommandId.B_SystemLog8k, CommandId.NB_FPSystemLogSmall }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.B_SystemLog8k, new CommandId[] { CommandId.NB_PJLogInfo, CommandId.NB_PJLogData, CommandId.B_SystemLog2k, CommandId.B_SystemLog4k, CommandId.NB_FPSystemLogSmall }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NB_FPSystemLogSmall, new CommandId[] { CommandId.NB_PJLogInfo, CommandId.NB_PJLogData, CommandId.B_SystemLog2k, CommandId.B_SystemLog4k, CommandId.B_SystemLog8k }, datalist, ref commands);
            // Fan voltage triples run in threes for indexes 1 through 22: M_FanVoltageN,
            // NM_PJFanVoltageN and NM_PJFanVoltage2_N. NM_PJFanVoltage2 belongs to the index-2
            // triple, and NM_PJFanVoltage2_1 belongs to index 1. Example: datalist with
            // NM_PJFanVoltage2_1 removes M_FanVoltage1 and NM_PJFanVoltage1 only.
            removeDuplicatedCommandDefinition(CommandId.M_FanVoltage1, new CommandId[] { CommandId.NM_PJFanVoltage1, CommandId.NM_PJFanVoltage2_1 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJFanVoltage1, new CommandId[] { CommandId.M_FanVoltage1, CommandId.NM_PJFanVoltage2_1 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJFanVoltage2_1, new CommandId[] { CommandId.M_FanVoltage1, CommandId.NM_PJFanVoltage1 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.M_FanVoltage2, new CommandId[] { CommandId.NM_PJFanVoltage2, CommandId.NM_PJFanVoltage2_2 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJFanVoltage2, new CommandId[] { CommandId.M_FanVoltage2, CommandId.NM_PJFanVoltage2_2 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJFanVoltage2_2, new CommandId[] { CommandId.M_FanVoltage2, CommandId.NM_PJFanVoltage2 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.M_FanVoltage3, new CommandId[] { CommandId.NM_PJFanVoltage3, CommandId.NM_PJFanVoltage2_3 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJFanVoltage3, new CommandId[] { CommandId.M_FanVoltage3, CommandId.NM_PJFanVoltage2_3 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJFanVoltage2_3, new CommandId[] { CommandId.M_FanVoltage3, CommandId.NM_PJFanVoltage3 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.M_FanVoltage4, new CommandId[] { CommandId.NM_PJFanVoltage4, CommandId.NM_PJFanVoltage2_4 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJFanVoltage4, new CommandId[] { CommandId.M_FanVoltage4, CommandId.NM_PJFanVoltage2_4 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJFanVoltage2_4, new CommandId[] { CommandId.M_FanVoltage4, CommandId.NM_PJFanVoltage4 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.M_FanVoltage5, new CommandId[] { CommandId.NM_PJFanVoltage5, CommandId.NM_PJFanVoltage2_5 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJFanVoltage5, new CommandId[] { CommandId.M_FanVoltage5, CommandId.NM_PJFanVoltage2_5 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJFanVoltage2_5, new CommandId[] { CommandId.M_FanVoltage5, CommandId.NM_PJFanVoltage5 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.M_FanVoltage6, new CommandId[] { CommandId.NM_PJFanVoltage6, CommandId.NM_PJFanVoltage2_6 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJFanVoltage6, new CommandId[] { CommandId.M_FanVoltage6, CommandId.NM_PJFanVoltage2_6 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJFanVoltage2_6, new CommandId[] { CommandId.M_FanVoltage6, CommandId.NM_PJFanVoltage6 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.M_FanVoltage7, new CommandId[] { CommandId.NM_PJFanVoltage7, CommandId.NM_PJFanVoltage2_7 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJFanVoltage7, new CommandId[] { CommandId.M_FanVoltage7, CommandId.NM_PJFanVoltage2_7 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJFanVoltage2_7, new CommandId[] { CommandId.M_FanVoltage7, CommandId.NM_PJFanVoltage7 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.M_FanVoltage8, new CommandId[] { CommandId.NM_PJFanVoltage8, CommandId.NM_PJFanVoltage2_8 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJFanVoltage8, new CommandId[] { CommandId.M_FanVoltage8, CommandId.NM_PJFanVoltage2_8 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJFanVoltage2_8, new CommandId[] { CommandId.M_FanVoltage8, CommandId.NM_PJFanVoltage8 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.M_FanVoltage9, new CommandId[] { CommandId.NM_PJFanVoltage9, CommandId.NM_PJFanVoltage2_9 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJFanVoltage9, new CommandId[] { CommandId.M_FanVoltage9, CommandId.NM_PJFanVoltage2_9 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJFanVoltage2_9, new CommandId[] { CommandId.M_FanVoltage9, CommandId.NM_PJFanVoltage9 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.M_FanVoltage10, new CommandId[] { CommandId.NM_PJFanVoltage10, CommandId.NM_PJFanVoltage2_10 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJFanVoltage10, new CommandId[] { CommandId.M_FanVoltage10, CommandId.NM_PJFanVoltage2_10 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJFanVoltage2_10, new CommandId[] { CommandId.M_FanVoltage10, CommandId.NM_PJFanVoltage10 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.M_FanVoltage11, new CommandId[] { CommandId.NM_PJFanVoltage11, CommandId.NM_PJFanVoltage2_11 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJFanVoltage11, new CommandId[] { CommandId.M_FanVoltage11, CommandId.NM_PJFanVoltage2_11 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJFanVoltage2_11, new CommandId[] { CommandId.M_FanVoltage11, CommandId.NM_PJFanVoltage11 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.M_FanVoltage12, new CommandId[] { CommandId.NM_PJFanVoltage12, CommandId.NM_PJFanVoltage2_12 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJFanVoltage12, new CommandId[] { CommandId.M_FanVoltage12, CommandId.NM_PJFanVoltage2_12 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJFanVoltage2_12, new CommandId[] { CommandId.M_FanVoltage12, CommandId.NM_PJFanVoltage12 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.M_FanVoltage13, new CommandId[] { CommandId.NM_PJFanVoltage13, CommandId.NM_PJFanVoltage2_13 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJFanVoltage13, new CommandId[] { CommandId.M_FanVoltage13, CommandId.NM_PJFanVoltage2_13 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJFanVoltage2_13, new CommandId[] { CommandId.M_FanVoltage13, CommandId.NM_PJFanVoltage13 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.M_FanVoltage14, new CommandId[] { CommandId.NM_PJFanVoltage14, CommandId.NM_PJFanVoltage2_14 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJFanVoltage14, new CommandId[] { CommandId.M_FanVoltage14, CommandId.NM_PJFanVoltage2_14 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJFanVoltage2_14, new CommandId[] { CommandId.M_FanVoltage14, CommandId.NM_PJFanVoltage14 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.M_FanVoltage15, new CommandId[] { CommandId.NM_PJFanVoltage15, CommandId.NM_PJFanVoltage2_15 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJFanVoltage15, new CommandId[] { CommandId.M_FanVoltage15, CommandId.NM_PJFanVoltage2_15 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJFanVoltage2_15, new CommandId[] { CommandId.M_FanVoltage15, CommandId.NM_PJFanVoltage15 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.M_FanVoltage16, new CommandId[] { CommandId.NM_PJFanVoltage16, CommandId.NM_PJFanVoltage2_16 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJFanVoltage16, new CommandId[] { CommandId.M_FanVoltage16, CommandId.NM_PJFanVoltage2_16 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJFanVoltage2_16, new CommandId[] { CommandId.M_FanVoltage16, CommandId.NM_PJFanVoltage16 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.M_FanVoltage17, new CommandId[] { CommandId.NM_PJFanVoltage17, CommandId.NM_PJFanVoltage2_17 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJFanVoltage17, new CommandId[] { CommandId.M_FanVoltage17, CommandId.NM_PJFanVoltage2_17 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJFanVoltage2_17, new CommandId[] { CommandId.M_FanVoltage17, CommandId.NM_PJFanVoltage17 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.M_FanVoltage18, new CommandId[] { CommandId.NM_PJFanVoltage18, CommandId.NM_PJFanVoltage2_18 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJFanVoltage18, new CommandId[] { CommandId.M_FanVoltage18, CommandId.NM_PJFanVoltage2_18 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJFanVoltage2_18, new CommandId[] { CommandId.M_FanVoltage18, CommandId.NM_PJFanVoltage18 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.M_FanVoltage19, new CommandId[] { CommandId.NM_PJFanVoltage19, CommandId.NM_PJFanVoltage2_19 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJFanVoltage19, new CommandId[] { CommandId.M_FanVoltage19, CommandId.NM_PJFanVoltage2_19 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJFanVoltage2_19, new CommandId[] { CommandId.M_FanVoltage19, CommandId.NM_PJFanVoltage19 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.M_FanVoltage20, new CommandId[] { CommandId.NM_PJFanVoltage20, CommandId.NM_PJFanVoltage2_20 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJFanVoltage20, new CommandId[] { CommandId.M_FanVoltage20, CommandId.NM_PJFanVoltage2_20 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJFanVoltage2_20, new CommandId[] { CommandId.M_FanVoltage20, CommandId.NM_PJFanVoltage20 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.M_FanVoltage21, new CommandId[] { CommandId.NM_PJFanVoltage21, CommandId.NM_PJFanVoltage2_21 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJFanVoltage21, new CommandId[] { CommandId.M_FanVoltage21, CommandId.NM_PJFanVoltage2_21 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJFanVoltage2_21, new CommandId[] { CommandId.M_FanVoltage21, CommandId.NM_PJFanVoltage21 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.M_FanVoltage22, new CommandId[] { CommandId.NM_PJFanVoltage22, CommandId.NM_PJFanVoltage2_22 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJFanVoltage22, new CommandId[] { CommandId.M_FanVoltage22, CommandId.NM_PJFanVoltage2_22 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJFanVoltage2_22, new CommandId[] { CommandId.M_FanVoltage22, CommandId.NM_PJFanVoltage22 }, datalist, ref commands);
            // Fan target speed triples run in threes for indexes 1 through 22: M_FanTargetRpmN,
            // NM_FanTargetRpmN and NM_FanTargetRpm2_N. The naming is read the same way as the fan
            // voltage triples, so NM_FanTargetRpm2 sits in index 2 and NM_FanTargetRpm2_2 sits
            // there too.
            removeDuplicatedCommandDefinition(CommandId.M_FanTargetRpm1, new CommandId[] { CommandId.NM_FanTargetRpm1, CommandId.NM_FanTargetRpm2_1 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_FanTargetRpm1, new CommandId[] { CommandId.M_FanTargetRpm1, CommandId.NM_FanTargetRpm2_1 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_FanTargetRpm2_1, new CommandId[] { CommandId.M_FanTargetRpm1, CommandId.NM_FanTargetRpm1 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.M_FanTargetRpm2, new CommandId[] { CommandId.NM_FanTargetRpm2, CommandId.NM_FanTargetRpm2_2 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_FanTargetRpm2, new CommandId[] { CommandId.M_FanTargetRpm2, CommandId.NM_FanTargetRpm2_2 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_FanTargetRpm2_2, new CommandId[] { CommandId.M_FanTargetRpm2, CommandId.NM_FanTargetRpm2 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.M_FanTargetRpm3, new CommandId[] { CommandId.NM_FanTargetRpm3, CommandId.NM_FanTargetRpm2_3 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_FanTargetRpm3, new CommandId[] { CommandId.M_FanTargetRpm3, CommandId.NM_FanTargetRpm2_3 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_FanTargetRpm2_3, new CommandId[] { CommandId.M_FanTargetRpm3, CommandId.NM_FanTargetRpm3 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.M_FanTargetRpm4, new CommandId[] { CommandId.NM_FanTargetRpm4, CommandId.NM_FanTargetRpm2_4 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_FanTargetRpm4, new CommandId[] { CommandId.M_FanTargetRpm4, CommandId.NM_FanTargetRpm2_4 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_FanTargetRpm2_4, new CommandId[] { CommandId.M_FanTargetRpm4, CommandId.NM_FanTargetRpm4 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.M_FanTargetRpm5, new CommandId[] { CommandId.NM_FanTargetRpm5, CommandId.NM_FanTargetRpm2_5 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_FanTargetRpm5, new CommandId[] { CommandId.M_FanTargetRpm5, CommandId.NM_FanTargetRpm2_5 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_FanTargetRpm2_5, new CommandId[] { CommandId.M_FanTargetRpm5, CommandId.NM_FanTargetRpm5 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.M_FanTargetRpm6, new CommandId[] { CommandId.NM_FanTargetRpm6, CommandId.NM_FanTargetRpm2_6 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_FanTargetRpm6, new CommandId[] { CommandId.M_FanTargetRpm6, CommandId.NM_FanTargetRpm2_6 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_FanTargetRpm2_6, new CommandId[] { CommandId.M_FanTargetRpm6, CommandId.NM_FanTargetRpm6 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.M_FanTargetRpm7, new CommandId[] { CommandId.NM_FanTargetRpm7, CommandId.NM_FanTargetRpm2_7 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_FanTargetRpm7, new CommandId[] { CommandId.M_FanTargetRpm7, CommandId.NM_FanTargetRpm2_7 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_FanTargetRpm2_7, new CommandId[] { CommandId.M_FanTargetRpm7, CommandId.NM_FanTargetRpm7 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.M_FanTargetRpm8, new CommandId[] { CommandId.NM_FanTargetRpm8, CommandId.NM_FanTargetRpm2_8 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_FanTargetRpm8, new CommandId[] { CommandId.M_FanTargetRpm8, CommandId.NM_FanTargetRpm2_8 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_FanTargetRpm2_8, new CommandId[] { CommandId.M_FanTargetRpm8, CommandId.NM_FanTargetRpm8 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.M_FanTargetRpm9, new CommandId[] { CommandId.NM_FanTargetRpm9, CommandId.NM_FanTargetRpm2_9 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_FanTargetRpm9, new CommandId[] { CommandId.M_FanTargetRpm9, CommandId.NM_FanTargetRpm2_9 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_FanTargetRpm2_9, new CommandId[] { CommandId.M_FanTargetRpm9, CommandId.NM_FanTargetRpm9 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.M_FanTargetRpm10, new CommandId[] { CommandId.NM_FanTargetRpm10, CommandId.NM_FanTargetRpm2_10 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_FanTargetRpm10, new CommandId[] { CommandId.M_FanTargetRpm10, CommandId.NM_FanTargetRpm2_10 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_FanTargetRpm2_10, new CommandId[] { CommandId.M_FanTargetRpm10, CommandId.NM_FanTargetRpm10 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.M_FanTargetRpm11, new CommandId[] { CommandId.NM_FanTargetRpm11, CommandId.NM_FanTargetRpm2_11 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_FanTargetRpm11, new CommandId[] { CommandId.M_FanTargetRpm11, CommandId.NM_FanTargetRpm2_11 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_FanTargetRpm2_11, new CommandId[] { CommandId.M_FanTargetRpm11, CommandId.NM_FanTargetRpm11 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.M_FanTargetRpm12, new CommandId[] { CommandId.NM_FanTargetRpm12, CommandId.NM_FanTargetRpm2_12 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_FanTargetRpm12, new CommandId[] { CommandId.M_FanTargetRpm12, CommandId.NM_FanTargetRpm2_12 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_FanTargetRpm2_12, new CommandId[] { CommandId.M_FanTargetRpm12, CommandId.NM_FanTargetRpm12 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.M_FanTargetRpm13, new CommandId[] { CommandId.NM_FanTargetRpm13, CommandId.NM_FanTargetRpm2_13 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_FanTargetRpm13, new CommandId[] { CommandId.M_FanTargetRpm13, CommandId.NM_FanTargetRpm2_13 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_FanTargetRpm2_13, new CommandId[] { CommandId.M_FanTargetRpm13, CommandId.NM_FanTargetRpm13 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.M_FanTargetRpm14, new CommandId[] { CommandId.NM_FanTargetRpm14, CommandId.NM_FanTargetRpm2_14 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_FanTargetRpm14, new CommandId[] { CommandId.M_FanTargetRpm14, CommandId.NM_FanTargetRpm2_14 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_FanTargetRpm2_14, new CommandId[] { CommandId.M_FanTargetRpm14, CommandId.NM_FanTargetRpm14 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.M_FanTargetRpm15, new CommandId[] { CommandId.NM_FanTargetRpm15, CommandId.NM_FanTargetRpm2_15 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_FanTargetRpm15, new CommandId[] { CommandId.M_FanTargetRpm15, CommandId.NM_FanTargetRpm2_15 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_FanTargetRpm2_15, new CommandId[] { CommandId.M_FanTargetRpm15, CommandId.NM_FanTargetRpm15 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.M_FanTargetRpm16, new CommandId[] { CommandId.NM_FanTargetRpm16, CommandId.NM_FanTargetRpm2_16 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_FanTargetRpm16, new CommandId[] { CommandId.M_FanTargetRpm16, CommandId.NM_FanTargetRpm2_16 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_FanTargetRpm2_16, new CommandId[] { CommandId.M_FanTargetRpm16, CommandId.NM_FanTargetRpm16 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.M_FanTargetRpm17, new CommandId[] { CommandId.NM_FanTargetRpm17, CommandId.NM_FanTargetRpm2_17 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_FanTargetRpm17, new CommandId[] { CommandId.M_FanTargetRpm17, CommandId.NM_FanTargetRpm2_17 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_FanTargetRpm2_17, new CommandId[] { CommandId.M_FanTargetRpm17, CommandId.NM_FanTargetRpm17 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.M_FanTargetRpm18, new CommandId[] { CommandId.NM_FanTargetRpm18, CommandId.NM_FanTargetRpm2_18 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_FanTargetRpm18, new CommandId[] { CommandId.M_FanTargetRpm18, CommandId.NM_FanTargetRpm2_18 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_FanTargetRpm2_18, new CommandId[] { CommandId.M_FanTargetRpm18, CommandId.NM_FanTargetRpm18 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.M_FanTargetRpm19, new CommandId[] { CommandId.NM_FanTargetRpm19, CommandId.NM_FanTargetRpm2_19 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_FanTargetRpm19, new CommandId[] { CommandId.M_FanTargetRpm19, CommandId.NM_FanTargetRpm2_19 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_FanTargetRpm2_19, new CommandId[] { CommandId.M_FanTargetRpm19, CommandId.NM_FanTargetRpm19 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.M_FanTargetRpm20, new CommandId[] { CommandId.NM_FanTargetRpm20, CommandId.NM_FanTargetRpm2_20 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_FanTargetRpm20, new CommandId[] { CommandId.M_FanTargetRpm20, CommandId.NM_FanTargetRpm2_20 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_FanTargetRpm2_20, new CommandId[] { CommandId.M_FanTargetRpm20, CommandId.NM_FanTargetRpm20 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.M_FanTargetRpm21, new CommandId[] { CommandId.NM_FanTargetRpm21, CommandId.NM_FanTargetRpm2_21 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_FanTargetRpm21, new CommandId[] { CommandId.M_FanTargetRpm21, CommandId.NM_FanTargetRpm2_21 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_FanTargetRpm2_21, new CommandId[] { CommandId.M_FanTargetRpm21, CommandId.NM_FanTargetRpm21 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.M_FanTargetRpm22, new CommandId[] { CommandId.NM_FanTargetRpm22, CommandId.NM_FanTargetRpm2_22 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_FanTargetRpm22, new CommandId[] { CommandId.M_FanTargetRpm22, CommandId.NM_FanTargetRpm2_22 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_FanTargetRpm2_22, new CommandId[] { CommandId.M_FanTargetRpm22, CommandId.NM_FanTargetRpm22 }, datalist, ref commands);
            // Fan speed groups run in fours for indexes 1 through 22: M_FanRpmN, NM_PJFanRpmN,
            // NM_PJFanRpm2_N and NM_FPFanRpm2_N. Example: datalist with NM_FPFanRpm2_1 removes
            // M_FanRpm1, NM_PJFanRpm1 and NM_PJFanRpm2_1, and leaves every index-2 and later
            // command alone.
            removeDuplicatedCommandDefinition(CommandId.M_FanRpm1, new CommandId[] { CommandId.NM_PJFanRpm1, CommandId.NM_PJFanRpm2_1, CommandId.NM_FPFanRpm2_1 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJFanRpm1, new CommandId[] { CommandId.M_FanRpm1, CommandId.NM_PJFanRpm2_1, CommandId.NM_FPFanRpm2_1 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJFanRpm2_1, new CommandId[] { CommandId.M_FanRpm1, CommandId.NM_PJFanRpm1, CommandId.NM_FPFanRpm2_1 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_FPFanRpm2_1, new CommandId[] { CommandId.M_FanRpm1, CommandId.NM_PJFanRpm1, CommandId.NM_PJFanRpm2_1 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.M_FanRpm2, new CommandId[] { CommandId.NM_PJFanRpm2, CommandId.NM_PJFanRpm2_2, CommandId.NM_FPFanRpm2_2 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJFanRpm2, new CommandId[] { CommandId.M_FanRpm2, CommandId.NM_PJFanRpm2_2, CommandId.NM_FPFanRpm2_2 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJFanRpm2_2, new CommandId[] { CommandId.M_FanRpm2, CommandId.NM_PJFanRpm2, CommandId.NM_FPFanRpm2_2 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_FPFanRpm2_2, new CommandId[] { CommandId.M_FanRpm2, CommandId.NM_PJFanRpm2, CommandId.NM_PJFanRpm2_2 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.M_FanRpm3, new CommandId[] { CommandId.NM_PJFanRpm3, CommandId.NM_PJFanRpm2_3, CommandId.NM_FPFanRpm2_3 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJFanRpm3, new CommandId[] { CommandId.M_FanRpm3, CommandId.NM_PJFanRpm2_3, CommandId.NM_FPFanRpm2_3 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJFanRpm2_3, new CommandId[] { CommandId.M_FanRpm3, CommandId.NM_PJFanRpm3, CommandId.NM_FPFanRpm2_3 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_FPFanRpm2_3, new CommandId[] { CommandId.M_FanRpm3, CommandId.NM_PJFanRpm3, CommandId.NM_PJFanRpm2_3 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.M_FanRpm4, new CommandId[] { CommandId.NM_PJFanRpm4, CommandId.NM_PJFanRpm2_4, CommandId.NM_FPFanRpm2_4 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJFanRpm4, new CommandId[] { CommandId.M_FanRpm4, CommandId.NM_PJFanRpm2_4, CommandId.NM_FPFanRpm2_4 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJFanRpm2_4, new CommandId[] { CommandId.M_FanRpm4, CommandId.NM_PJFanRpm4, CommandId.NM_FPFanRpm2_4 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_FPFanRpm2_4, new CommandId[] { CommandId.M_FanRpm4, CommandId.NM_PJFanRpm4, CommandId.NM_PJFanRpm2_4 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.M_FanRpm5, new CommandId[] { CommandId.NM_PJFanRpm5, CommandId.NM_PJFanRpm2_5, CommandId.NM_FPFanRpm2_5 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJFanRpm5, new CommandId[] { CommandId.M_FanRpm5, CommandId.NM_PJFanRpm2_5, CommandId.NM_FPFanRpm2_5 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJFanRpm2_5, new CommandId[] { CommandId.M_FanRpm5, CommandId.NM_PJFanRpm5, CommandId.NM_FPFanRpm2_5 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_FPFanRpm2_5, new CommandId[] { CommandId.M_FanRpm5, CommandId.NM_PJFanRpm5, CommandId.NM_PJFanRpm2_5 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.M_FanRpm6, new CommandId[] { CommandId.NM_PJFanRpm6, CommandId.NM_PJFanRpm2_6, CommandId.NM_FPFanRpm2_6 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJFanRpm6, new CommandId[] { CommandId.M_FanRpm6, CommandId.NM_PJFanRpm2_6, CommandId.NM_FPFanRpm2_6 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJFanRpm2_6, new CommandId[] { CommandId.M_FanRpm6, CommandId.NM_PJFanRpm6, CommandId.NM_FPFanRpm2_6 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_FPFanRpm2_6, new CommandId[] { CommandId.M_FanRpm6, CommandId.NM_PJFanRpm6, CommandId.NM_PJFanRpm2_6 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.M_FanRpm7, new CommandId[] { CommandId.NM_PJFanRpm7, CommandId.NM_PJFanRpm2_7, CommandId.NM_FPFanRpm2_7 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJFanRpm7, new CommandId[] { CommandId.M_FanRpm7, CommandId.NM_PJFanRpm2_7, CommandId.NM_FPFanRpm2_7 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJFanRpm2_7, new CommandId[] { CommandId.M_FanRpm7, CommandId.NM_PJFanRpm7, CommandId.NM_FPFanRpm2_7 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_FPFanRpm2_7, new CommandId[] { CommandId.M_FanRpm7, CommandId.NM_PJFanRpm7, CommandId.NM_PJFanRpm2_7 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.M_FanRpm8, new CommandId[] { CommandId.NM_PJFanRpm8, CommandId.NM_PJFanRpm2_8, CommandId.NM_FPFanRpm2_8 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJFanRpm8, new CommandId[] { CommandId.M_FanRpm8, CommandId.NM_PJFanRpm2_8, CommandId.NM_FPFanRpm2_8 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJFanRpm2_8, new CommandId[] { CommandId.M_FanRpm8, CommandId.NM_PJFanRpm8, CommandId.NM_FPFanRpm2_8 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_FPFanRpm2_8, new CommandId[] { CommandId.M_FanRpm8, CommandId.NM_PJFanRpm8, CommandId.NM_PJFanRpm2_8 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.M_FanRpm9, new CommandId[] { CommandId.NM_PJFanRpm9, CommandId.NM_PJFanRpm2_9, CommandId.NM_FPFanRpm2_9 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJFanRpm9, new CommandId[] { CommandId.M_FanRpm9, CommandId.NM_PJFanRpm2_9, CommandId.NM_FPFanRpm2_9 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJFanRpm2_9, new CommandId[] { CommandId.M_FanRpm9, CommandId.NM_PJFanRpm9, CommandId.NM_FPFanRpm2_9 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_FPFanRpm2_9, new CommandId[] { CommandId.M_FanRpm9, CommandId.NM_PJFanRpm9, CommandId.NM_PJFanRpm2_9 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.M_FanRpm10, new CommandId[] { CommandId.NM_PJFanRpm10, CommandId.NM_PJFanRpm2_10, CommandId.NM_FPFanRpm2_10 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJFanRpm10, new CommandId[] { CommandId.M_FanRpm10, CommandId.NM_PJFanRpm2_10, CommandId.NM_FPFanRpm2_10 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJFanRpm2_10, new CommandId[] { CommandId.M_FanRpm10, CommandId.NM_PJFanRpm10, CommandId.NM_FPFanRpm2_10 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_FPFanRpm2_10, new CommandId[] { CommandId.M_FanRpm10, CommandId.NM_PJFanRpm10, CommandId.NM_PJFanRpm2_10 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.M_FanRpm11, new CommandId[] { CommandId.NM_PJFanRpm11, CommandId.NM_PJFanRpm2_11, CommandId.NM_FPFanRpm2_11 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJFanRpm11, new CommandId[] { CommandId.M_FanRpm11, CommandId.NM_PJFanRpm2_11, CommandId.NM_FPFanRpm2_11 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJFanRpm2_11, new CommandId[] { CommandId.M_FanRpm11, CommandId.NM_PJFanRpm11, CommandId.NM_FPFanRpm2_11 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_FPFanRpm2_11, new CommandId[] { CommandId.M_FanRpm11, CommandId.NM_PJFanRpm11, CommandId.NM_PJFanRpm2_11 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.M_FanRpm12, new CommandId[] { CommandId.NM_PJFanRpm12, CommandId.NM_PJFanRpm2_12, CommandId.NM_FPFanRpm2_12 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJFanRpm12, new CommandId[] { CommandId.M_FanRpm12, CommandId.NM_PJFanRpm2_12, CommandId.NM_FPFanRpm2_12 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJFanRpm2_12, new CommandId[] { CommandId.M_FanRpm12, CommandId.NM_PJFanRpm12, CommandId.NM_FPFanRpm2_12 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_FPFanRpm2_12, new CommandId[] { CommandId.M_FanRpm12, CommandId.NM_PJFanRpm12, CommandId.NM_PJFanRpm2_12 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.M_FanRpm13, new CommandId[] { CommandId.NM_PJFanRpm13, CommandId.NM_PJFanRpm2_13, CommandId.NM_FPFanRpm2_13 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJFanRpm13, new CommandId[] { CommandId.M_FanRpm13, CommandId.NM_PJFanRpm2_13, CommandId.NM_FPFanRpm2_13 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJFanRpm2_13, new CommandId[] { CommandId.M_FanRpm13, CommandId.NM_PJFanRpm13, CommandId.NM_FPFanRpm2_13 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_FPFanRpm2_13, new CommandId[] { CommandId.M_FanRpm13, CommandId.NM_PJFanRpm13, CommandId.NM_PJFanRpm2_13 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.M_FanRpm14, new CommandId[] { CommandId.NM_PJFanRpm14, CommandId.NM_PJFanRpm2_14, CommandId.NM_FPFanRpm2_14 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJFanRpm14, new CommandId[] { CommandId.M_FanRpm14, CommandId.NM_PJFanRpm2_14, CommandId.NM_FPFanRpm2_14 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJFanRpm2_14, new CommandId[] { CommandId.M_FanRpm14, CommandId.NM_PJFanRpm14, CommandId.NM_FPFanRpm2_14 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_FPFanRpm2_14, new CommandId[] { CommandId.M_FanRpm14, CommandId.NM_PJFanRpm14, CommandId.NM_PJFanRpm2_14 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.M_FanRpm15, new CommandId[] { CommandId.NM_PJFanRpm15, CommandId.NM_PJFanRpm2_15, CommandId.NM_FPFanRpm2_15 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJFanRpm15, new CommandId[] { CommandId.M_FanRpm15, CommandId.NM_PJFanRpm2_15, CommandId.NM_FPFanRpm2_15 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJFanRpm2_15, new CommandId[] { CommandId.M_FanRpm15, CommandId.NM_PJFanRpm15, CommandId.NM_FPFanRpm2_15 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_FPFanRpm2_15, new CommandId[] { CommandId.M_FanRpm15, CommandId.NM_PJFanRpm15, CommandId.NM_PJFanRpm2_15 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.M_FanRpm16, new CommandId[] { CommandId.NM_PJFanRpm16, CommandId.NM_PJFanRpm2_16, CommandId.NM_FPFanRpm2_16 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJFanRpm16, new CommandId[] { CommandId.M_FanRpm16, CommandId.NM_PJFanRpm2_16, CommandId.NM_FPFanRpm2_16 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJFanRpm2_16, new CommandId[] { CommandId.M_FanRpm16, CommandId.NM_PJFanRpm16, CommandId.NM_FPFanRpm2_16 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_FPFanRpm2_16, new CommandId[] { CommandId.M_FanRpm16, CommandId.NM_PJFanRpm16, CommandId.NM_PJFanRpm2_16 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.M_FanRpm17, new CommandId[] { CommandId.NM_PJFanRpm17, CommandId.NM_PJFanRpm2_17, CommandId.NM_FPFanRpm2_17 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJFanRpm17, new CommandId[] { CommandId.M_FanRpm17, CommandId.NM_PJFanRpm2_17, CommandId.NM_FPFanRpm2_17 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJFanRpm2_17, new CommandId[] { CommandId.M_FanRpm17, CommandId.NM_PJFanRpm17, CommandId.NM_FPFanRpm2_17 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_FPFanRpm2_17, new CommandId[] { CommandId.M_FanRpm17, CommandId.NM_PJFanRpm17, CommandId.NM_PJFanRpm2_17 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.M_FanRpm18, new CommandId[] { CommandId.NM_PJFanRpm18, CommandId.NM_PJFanRpm2_18, CommandId.NM_FPFanRpm2_18 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJFanRpm18, new CommandId[] { CommandId.M_FanRpm18, CommandId.NM_PJFanRpm2_18, CommandId.NM_FPFanRpm2_18 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJFanRpm2_18, new CommandId[] { CommandId.M_FanRpm18, CommandId.NM_PJFanRpm18, CommandId.NM_FPFanRpm2_18 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_FPFanRpm2_18, new CommandId[] { CommandId.M_FanRpm18, CommandId.NM_PJFanRpm18, CommandId.NM_PJFanRpm2_18 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.M_FanRpm19, new CommandId[] { CommandId.NM_PJFanRpm19, CommandId.NM_PJFanRpm2_19, CommandId.NM_FPFanRpm2_19 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJFanRpm19, new CommandId[] { CommandId.M_FanRpm19, CommandId.NM_PJFanRpm2_19, CommandId.NM_FPFanRpm2_19 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJFanRpm2_19, new CommandId[] { CommandId.M_FanRpm19, CommandId.NM_PJFanRpm19, CommandId.NM_FPFanRpm2_19 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_FPFanRpm2_19, new CommandId[] { CommandId.M_FanRpm19, CommandId.NM_PJFanRpm19, CommandId.NM_PJFanRpm2_19 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.M_FanRpm20, new CommandId[] { CommandId.NM_PJFanRpm20, CommandId.NM_PJFanRpm2_20, CommandId.NM_FPFanRpm2_20 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJFanRpm20, new CommandId[] { CommandId.M_FanRpm20, CommandId.NM_PJFanRpm2_20, CommandId.NM_FPFanRpm2_20 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJFanRpm2_20, new CommandId[] { CommandId.M_FanRpm20, CommandId.NM_PJFanRpm20, CommandId.NM_FPFanRpm2_20 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_FPFanRpm2_20, new CommandId[] { CommandId.M_FanRpm20, CommandId.NM_PJFanRpm20, CommandId.NM_PJFanRpm2_20 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.M_FanRpm21, new CommandId[] { CommandId.NM_PJFanRpm21, CommandId.NM_PJFanRpm2_21, CommandId.NM_FPFanRpm2_21 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJFanRpm21, new CommandId[] { CommandId.M_FanRpm21, CommandId.NM_PJFanRpm2_21, CommandId.NM_FPFanRpm2_21 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJFanRpm2_21, new CommandId[] { CommandId.M_FanRpm21, CommandId.NM_PJFanRpm21, CommandId.NM_FPFanRpm2_21 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_FPFanRpm2_21, new CommandId[] { CommandId.M_FanRpm21, CommandId.NM_PJFanRpm21, CommandId.NM_PJFanRpm2_21 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.M_FanRpm22, new CommandId[] { CommandId.NM_PJFanRpm22, CommandId.NM_PJFanRpm2_22, CommandId.NM_FPFanRpm2_22 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJFanRpm22, new CommandId[] { CommandId.M_FanRpm22, CommandId.NM_PJFanRpm2_22, CommandId.NM_FPFanRpm2_22 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJFanRpm2_22, new CommandId[] { CommandId.M_FanRpm22, CommandId.NM_PJFanRpm22, CommandId.NM_FPFanRpm2_22 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_FPFanRpm2_22, new CommandId[] { CommandId.M_FanRpm22, CommandId.NM_PJFanRpm22, CommandId.NM_PJFanRpm2_22 }, datalist, ref commands);
            // Six temperature pairs, each an M_ id with its NM_PJ counterpart: InAirTemp,
            // ExAirTemp and OptModTemp, each in C and F. C and F are separate pairs, so datalist
            // with M_InAirTempC removes NM_PJInAirTempC but not NM_PJInAirTempF.
            removeDuplicatedCommandDefinition(CommandId.M_InAirTempC, new CommandId[] { CommandId.NM_PJInAirTempC }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJInAirTempC, new CommandId[] { CommandId.M_InAirTempC }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.M_InAirTempF, new CommandId[] { CommandId.NM_PJInAirTempF }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJInAirTempF, new CommandId[] { CommandId.M_InAirTempF }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.M_ExAirTempC, new CommandId[] { CommandId.NM_PJExAirTempC }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJExAirTempC, new CommandId[] { CommandId.M_ExAirTempC }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.M_ExAirTempF, new CommandId[] { CommandId.NM_PJExAirTempF }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJExAirTempF, new CommandId[] { CommandId.M_ExAirTempF }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.M_OptModTempC, new CommandId[] { CommandId.NM_PJOptModTempC }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJOptModTempC, new CommandId[] { CommandId.M_OptModTempC }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.M_OptModTempF, new CommandId[] { CommandId.NM_PJOptModTempF }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJOptModTempF, new CommandId[] { CommandId.M_OptModTempF }, datalist, ref commands);
            // Pair M_LampPowerState and NM_PJLampPowerState. It is separate from the eight-way
            // LampPower group further down.
            removeDuplicatedCommandDefinition(CommandId.M_LampPowerState, new CommandId[] { CommandId.NM_PJLampPowerState }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJLampPowerState, new CommandId[] { CommandId.M_LampPowerState }, datalist, ref commands);
            // Pair M_AltitudeMode and NM_PJAltitudeMode.
            removeDuplicatedCommandDefinition(CommandId.M_AltitudeMode, new CommandId[] { CommandId.NM_PJAltitudeMode }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJAltitudeMode, new CommandId[] { CommandId.M_AltitudeMode }, datalist, ref commands);
            // Pair M_FilterTypeInfo and NM_PJFilterTypeInfo.
            removeDuplicatedCommandDefinition(CommandId.M_FilterTypeInfo, new CommandId[] { CommandId.NM_PJFilterTypeInfo }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJFilterTypeInfo, new CommandId[] { CommandId.M_FilterTypeInfo }, datalist, ref commands);
            // Four-way group M_Installation, M_Installation2, NM_PJInstallation and
            // NM_PJInstallation2, with each line removing the other three.
            removeDuplicatedCommandDefinition(CommandId.M_Installation, new CommandId[] { CommandId.M_Installation2, CommandId.NM_PJInstallation, CommandId.NM_PJInstallation2 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.M_Installation2, new CommandId[] { CommandId.M_Installation, CommandId.NM_PJInstallation, CommandId.NM_PJInstallation2 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJInstallation, new CommandId[] { CommandId.M_Installation, CommandId.M_Installation2, CommandId.NM_PJInstallation2 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJInstallation2, new CommandId[] { CommandId.M_Installation, CommandId.M_Installation2, CommandId.NM_PJInstallation }, datalist, ref commands);
            // Eight-way group of M_LampPower, M_LampPower2 to 4, NM_PJLampPower and
            // NM_PJLampPower2 to 4. Example: datalist with NM_PJLampPower3 removes the other seven
            // from commands.
            removeDuplicatedCommandDefinition(CommandId.M_LampPower, new CommandId[] { CommandId.M_LampPower2, CommandId.M_LampPower3, CommandId.M_LampPower4, CommandId.NM_PJLampPower, CommandId.NM_PJLampPower2, CommandId.NM_PJLampPower3, CommandId.NM_PJLampPower4 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.M_LampPower2, new CommandId[] { CommandId.M_LampPower, CommandId.M_LampPower3, CommandId.M_LampPower4, CommandId.NM_PJLampPower, CommandId.NM_PJLampPower2, CommandId.NM_PJLampPower3, CommandId.NM_PJLampPower4 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.M_LampPower3, new CommandId[] { CommandId.M_LampPower, CommandId.M_LampPower2, CommandId.M_LampPower4, CommandId.NM_PJLampPower, CommandId.NM_PJLampPower2, CommandId.NM_PJLampPower3, CommandId.NM_PJLampPower4 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.M_LampPower4, new CommandId[] { CommandId.M_LampPower, CommandId.M_LampPower2, CommandId.M_LampPower3, CommandId.NM_PJLampPower, CommandId.NM_PJLampPower2, CommandId.NM_PJLampPower3, CommandId.NM_PJLampPower4 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJLampPower, new CommandId[] { CommandId.M_LampPower, CommandId.M_LampPower2, CommandId.M_LampPower3, CommandId.M_LampPower4, CommandId.NM_PJLampPower2, CommandId.NM_PJLampPower3, CommandId.NM_PJLampPower4 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJLampPower2, new CommandId[] { CommandId.M_LampPower, CommandId.M_LampPower2, CommandId.M_LampPower3, CommandId.M_LampPower4, CommandId.NM_PJLampPower, CommandId.NM_PJLampPower3, CommandId.NM_PJLampPower4 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJLampPower3, new CommandId[] { CommandId.M_LampPower, CommandId.M_LampPower2, CommandId.M_LampPower3, CommandId.M_LampPower4, CommandId.NM_PJLampPower, CommandId.NM_PJLampPower2, CommandId.NM_PJLampPower4 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJLampPower4, new CommandId[] { CommandId.M_LampPower, CommandId.M_LampPower2, CommandId.M_LampPower3, CommandId.M_LampPower4, CommandId.NM_PJLampPower, CommandId.NM_PJLampPower2, CommandId.NM_PJLampPower3 }, datalist, ref commands);
            // Four-way group that joins the dual and quad variants: M_LampSelectDual,
            // M_LampSelectQuad, NM_PJLampSelectDual and NM_PJLampSelectQuad. A dual id in datalist
            // therefore removes the quad ids as well.
            removeDuplicatedCommandDefinition(CommandId.M_LampSelectDual, new CommandId[] { CommandId.M_LampSelectQuad, CommandId.NM_PJLampSelectDual, CommandId.NM_PJLampSelectQuad }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.M_LampSelectQuad, new CommandId[] { CommandId.M_LampSelectDual, CommandId.NM_PJLampSelectDual, CommandId.NM_PJLampSelectQuad }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJLampSelectDual, new CommandId[] { CommandId.M_LampSelectDual, CommandId.M_LampSelectQuad, CommandId.NM_PJLampSelectQuad }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJLampSelectQuad, new CommandId[] { CommandId.M_LampSelectDual, CommandId.M_LampSelectQuad, CommandId.NM_PJLampSelectDual }, datalist, ref commands);
            // Eight-way group of M_FanMode1 to 4 and NM_PJFanMode1 to 4. Unlike the fan voltage
            // and speed triples, the numbered fan modes are not separate groups: datalist with
            // M_FanMode2 removes M_FanMode1, 3 and 4 as well.
            removeDuplicatedCommandDefinition(CommandId.M_FanMode1, new CommandId[] { CommandId.M_FanMode2, CommandId.M_FanMode3, CommandId.M_FanMode4, CommandId.NM_PJFanMode1, CommandId.NM_PJFanMode2, CommandId.NM_PJFanMode3, CommandId.NM_PJFanMode4 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.M_FanMode2, new CommandId[] { CommandId.M_FanMode1, CommandId.M_FanMode3, CommandId.M_FanMode4, CommandId.NM_PJFanMode1, CommandId.NM_PJFanMode2, CommandId.NM_PJFanMode3, CommandId.NM_PJFanMode4 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.M_FanMode3, new CommandId[] { CommandId.M_FanMode1, CommandId.M_FanMode2, CommandId.M_FanMode4, CommandId.NM_PJFanMode1, CommandId.NM_PJFanMode2, CommandId.NM_PJFanMode3, CommandId.NM_PJFanMode4 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.M_FanMode4, new CommandId[] { CommandId.M_FanMode1, CommandId.M_FanMode2, CommandId.M_FanMode3, CommandId.NM_PJFanMode1, CommandId.NM_PJFanMode2, CommandId.NM_PJFanMode3, CommandId.NM_PJFanMode4 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJFanMode1, new CommandId[] { CommandId.M_FanMode1, CommandId.M_FanMode2, CommandId.M_FanMode3, CommandId.M_FanMode4, CommandId.NM_PJFanMode2, CommandId.NM_PJFanMode3, CommandId.NM_PJFanMode4 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJFanMode2, new CommandId[] { CommandId.M_FanMode1, CommandId.M_FanMode2, CommandId.M_FanMode3, CommandId.M_FanMode4, CommandId.NM_PJFanMode1, CommandId.NM_PJFanMode3, CommandId.NM_PJFanMode4 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJFanMode3, new CommandId[] { CommandId.M_FanMode1, CommandId.M_FanMode2, CommandId.M_FanMode3, CommandId.M_FanMode4, CommandId.NM_PJFanMode1, CommandId.NM_PJFanMode2, CommandId.NM_PJFanMode4 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJFanMode4, new CommandId[] { CommandId.M_FanMode1, CommandId.M_FanMode2, CommandId.M_FanMode3, CommandId.M_FanMode4, CommandId.NM_PJFanMode1, CommandId.NM_PJFanMode2, CommandId.NM_PJFanMode3 }, datalist, ref commands);
            // Four-way group joining M_LampModeDual, M_LampModeQuad, NM_PJLampModeDual and
            // NM_PJLampModeQuad, built the same way as the lamp select group.
            removeDuplicatedCommandDefinition(CommandId.M_LampModeDual, new CommandId[] { CommandId.M_LampModeQuad, CommandId.NM_PJLampModeDual, CommandId.NM_PJLampModeQuad }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.M_LampModeQuad, new CommandId[] { CommandId.M_LampModeDual, CommandId.NM_PJLampModeDual, CommandId.NM_PJLampModeQuad }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJLampModeDual, new CommandId[] { CommandId.M_LampModeDual, CommandId.M_LampModeQuad, CommandId.NM_PJLampModeQuad }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJLampModeQuad, new CommandId[] { CommandId.M_LampModeDual, CommandId.M_LampModeQuad, CommandId.NM_PJLampModeDual }, datalist, ref commands);
            // Four-way group P_PJInputSelect, B_InputChannel, NB_InputChannel and
            // NB_InputChannel2, with each line removing the other three.
            removeDuplicatedCommandDefinition(CommandId.P_PJInputSelect, new CommandId[] { CommandId.B_InputChannel, CommandId.NB_InputChannel, CommandId.NB_InputChannel2 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.B_InputChannel, new CommandId[] { CommandId.P_PJInputSelect, CommandId.NB_InputChannel, CommandId.NB_InputChannel2 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NB_InputChannel, new CommandId[] { CommandId.P_PJInputSelect, CommandId.B_InputChannel, CommandId.NB_InputChannel2 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NB_InputChannel2, new CommandId[] { CommandId.P_PJInputSelect, CommandId.B_InputChannel, CommandId.NB_InputChannel }, datalist, ref commands);
            // Three-way group B_RegisterSignalName, NB_RegisterSignalName and
            // NB_RegisterSignalName2.
            removeDuplicatedCommandDefinition(CommandId.B_RegisterSignalName, new CommandId[] { CommandId.NB_RegisterSignalName, CommandId.NB_RegisterSignalName2 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NB_RegisterSignalName, new CommandId[] { CommandId.B_RegisterSignalName, CommandId.NB_RegisterSignalName2 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NB_RegisterSignalName2, new CommandId[] { CommandId.B_RegisterSignalName, CommandId.NB_RegisterSignalName }, datalist, ref commands);
            // Three-way group B_HorizontalClockNumber, NB_HorizontalClockNumber and
            // NB_HorizontalClockNumber2.
            removeDuplicatedCommandDefinition(CommandId.B_HorizontalClockNumber, new CommandId[] { CommandId.NB_HorizontalClockNumber, CommandId.NB_HorizontalClockNumber2 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NB_HorizontalClockNumber, new CommandId[] { CommandId.B_HorizontalClockNumber, CommandId.NB_HorizontalClockNumber2 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NB_HorizontalClockNumber2, new CommandId[] { CommandId.B_HorizontalClockNumber, CommandId.NB_HorizontalClockNumber }, datalist, ref commands);
            // Three-way group B_VerticalClockNumber, NB_VerticalClockNumber and
            // NB_VerticalClockNumber2, separate from the horizontal group.
            removeDuplicatedCommandDefinition(CommandId.B_VerticalClockNumber, new CommandId[] { CommandId.NB_VerticalClockNumber, CommandId.NB_VerticalClockNumber2 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NB_VerticalClockNumber, new CommandId[] { CommandId.B_VerticalClockNumber, CommandId.NB_VerticalClockNumber2 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NB_VerticalClockNumber2, new CommandId[] { CommandId.B_VerticalClockNumber, CommandId.NB_VerticalClockNumber }, datalist, ref commands);
            // Warning and shut temperature pairs for InAir, ExAir and OptMod, each B_ id paired
            // with its NB_PJ counterpart, C and F apart. The ExAir lines list the pairs in a
            // different sequence from the InAir lines. That has no effect, because the calls'
            // order never changes the result.
            removeDuplicatedCommandDefinition(CommandId.B_InAirWarningTempC, new CommandId[] { CommandId.NB_PJInAirWarningTempC }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NB_PJInAirWarningTempC, new CommandId[] { CommandId.B_InAirWarningTempC }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.B_InAirWarningTempF, new CommandId[] { CommandId.NB_PJInAirWarningTempF }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NB_PJInAirWarningTempF, new CommandId[] { CommandId.B_InAirWarningTempF }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.B_InAirShutTempC, new CommandId[] { CommandId.NB_PJInAirShutTempC }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NB_PJInAirShutTempC, new CommandId[] { CommandId.B_InAirShutTempC }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.B_InAirShutTempF, new CommandId[] { CommandId.NB_PJInAirShutTempF }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NB_PJInAirShutTempF, new CommandId[] { CommandId.B_InAirShutTempF }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.B_ExAirWarningTempC, new CommandId[] { CommandId.NB_PJExAirWarningTempC }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NB_PJExAirWarningTempC, new CommandId[] { CommandId.B_ExAirWarningTempC }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.B_ExAirShutTempC, new CommandId[] { CommandId.NB_PJExAirShutTempC }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NB_PJExAirShutTempC, new CommandId[] { CommandId.B_ExAirShutTempC }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.B_ExAirWarningTempF, new CommandId[] { CommandId.NB_PJExAirWarningTempF }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NB_PJExAirWarningTempF, new CommandId[] { CommandId.B_ExAirWarningTempF }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.B_ExAirShutTempF, new CommandId[] { CommandId.NB_PJExAirShutTempF }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NB_PJExAirShutTempF, new CommandId[] { CommandId.B_ExAirShutTempF }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.B_OptModWarningTempC, new CommandId[] { CommandId.NB_PJOptModWarningTempC }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NB_PJOptModWarningTempC, new CommandId[] { CommandId.B_OptModWarningTempC }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.B_OptModShutTempC, new CommandId[] { CommandId.NB_PJOptModShutTempC }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NB_PJOptModShutTempC, new CommandId[] { CommandId.B_OptModShutTempC }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.B_OptModWarningTempF, new CommandId[] { CommandId.NB_PJOptModWarningTempF }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NB_PJOptModWarningTempF, new CommandId[] { CommandId.B_OptModWarningTempF }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.B_OptModShutTempF, new CommandId[] { CommandId.NB_PJOptModShutTempF }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NB_PJOptModShutTempF, new CommandId[] { CommandId.B_OptModShutTempF }, datalist, ref commands);
            // Pair B_FilterClogging and NB_PJFilterClogging.
            removeDuplicatedCommandDefinition(CommandId.B_FilterClogging, new CommandId[] { CommandId.NB_PJFilterClogging }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NB_PJFilterClogging, new CommandId[] { CommandId.B_FilterClogging }, datalist, ref commands);
            // Fan error judge flag pairs for indexes 1 through 22, each B_FanErrJudgeFlgN with
            // NB_PJFanErrJudgeFlgN. Each index is its own pair, so a flag-3 match removes only
            // NB_PJFanErrJudgeFlg3 or B_FanErrJudgeFlg3.
            removeDuplicatedCommandDefinition(CommandId.B_FanErrJudgeFlg1, new CommandId[] { CommandId.NB_PJFanErrJudgeFlg1 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NB_PJFanErrJudgeFlg1, new CommandId[] { CommandId.B_FanErrJudgeFlg1 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.B_FanErrJudgeFlg2, new CommandId[] { CommandId.NB_PJFanErrJudgeFlg2 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NB_PJFanErrJudgeFlg2, new CommandId[] { CommandId.B_FanErrJudgeFlg2 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.B_FanErrJudgeFlg3, new CommandId[] { CommandId.NB_PJFanErrJudgeFlg3 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NB_PJFanErrJudgeFlg3, new CommandId[] { CommandId.B_FanErrJudgeFlg3 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.B_FanErrJudgeFlg4, new CommandId[] { CommandId.NB_PJFanErrJudgeFlg4 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NB_PJFanErrJudgeFlg4, new CommandId[] { CommandId.B_FanErrJudgeFlg4 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.B_FanErrJudgeFlg5, new CommandId[] { CommandId.NB_PJFanErrJudgeFlg5 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NB_PJFanErrJudgeFlg5, new CommandId[] { CommandId.B_FanErrJudgeFlg5 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.B_FanErrJudgeFlg6, new CommandId[] { CommandId.NB_PJFanErrJudgeFlg6 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NB_PJFanErrJudgeFlg6, new CommandId[] { CommandId.B_FanErrJudgeFlg6 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.B_FanErrJudgeFlg7, new CommandId[] { CommandId.NB_PJFanErrJudgeFlg7 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NB_PJFanErrJudgeFlg7, new CommandId[] { CommandId.B_FanErrJudgeFlg7 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.B_FanErrJudgeFlg8, new CommandId[] { CommandId.NB_PJFanErrJudgeFlg8 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NB_PJFanErrJudgeFlg8, new CommandId[] { CommandId.B_FanErrJudgeFlg8 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.B_FanErrJudgeFlg9, new CommandId[] { CommandId.NB_PJFanErrJudgeFlg9 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NB_PJFanErrJudgeFlg9, new CommandId[] { CommandId.B_FanErrJudgeFlg9 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.B_FanErrJudgeFlg10, new CommandId[] { CommandId.NB_PJFanErrJudgeFlg10 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NB_PJFanErrJudgeFlg10, new CommandId[] { CommandId.B_FanErrJudgeFlg10 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.B_FanErrJudgeFlg11, new CommandId[] { CommandId.NB_PJFanErrJudgeFlg11 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NB_PJFanErrJudgeFlg11, new CommandId[] { CommandId.B_FanErrJudgeFlg11 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.B_FanErrJudgeFlg12, new CommandId[] { CommandId.NB_PJFanErrJudgeFlg12 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NB_PJFanErrJudgeFlg12, new CommandId[] { CommandId.B_FanErrJudgeFlg12 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.B_FanErrJudgeFlg13, new CommandId[] { CommandId.NB_PJFanErrJudgeFlg13 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NB_PJFanErrJudgeFlg13, new CommandId[] { CommandId.B_FanErrJudgeFlg13 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.B_FanErrJudgeFlg14, new CommandId[] { CommandId.NB_PJFanErrJudgeFlg14 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NB_PJFanErrJudgeFlg14, new CommandId[] { CommandId.B_FanErrJudgeFlg14 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.B_FanErrJudgeFlg15, new CommandId[] { CommandId.NB_PJFanErrJudgeFlg15 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NB_PJFanErrJudgeFlg15, new CommandId[] { CommandId.B_FanErrJudgeFlg15 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.B_FanErrJudgeFlg16, new CommandId[] { CommandId.NB_PJFanErrJudgeFlg16 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NB_PJFanErrJudgeFlg16, new CommandId[] { CommandId.B_FanErrJudgeFlg16 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.B_FanErrJudgeFlg17, new CommandId[] { CommandId.NB_PJFanErrJudgeFlg17 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NB_PJFanErrJudgeFlg17, new CommandId[] { CommandId.B_FanErrJudgeFlg17 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.B_FanErrJudgeFlg18, new CommandId[] { CommandId.NB_PJFanErrJudgeFlg18 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NB_PJFanErrJudgeFlg18, new CommandId[] { CommandId.B_FanErrJudgeFlg18 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.B_FanErrJudgeFlg19, new CommandId[] { CommandId.NB_PJFanErrJudgeFlg19 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NB_PJFanErrJudgeFlg19, new CommandId[] { CommandId.B_FanErrJudgeFlg19 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.B_FanErrJudgeFlg20, new CommandId[] { CommandId.NB_PJFanErrJudgeFlg20 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NB_PJFanErrJudgeFlg20, new CommandId[] { CommandId.B_FanErrJudgeFlg20 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.B_FanErrJudgeFlg21, new CommandId[] { CommandId.NB_PJFanErrJudgeFlg21 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NB_PJFanErrJudgeFlg21, new CommandId[] { CommandId.B_FanErrJudgeFlg21 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.B_FanErrJudgeFlg22, new CommandId[] { CommandId.NB_PJFanErrJudgeFlg22 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NB_PJFanErrJudgeFlg22, new CommandId[] { CommandId.B_FanErrJudgeFlg22 }, datalist, ref commands);
            // Four-way group P_PJMainVersion, P_FPMainVersion, NM_PJMainVersion and
            // NM_FPMainVersion, with each line removing the other three.
            removeDuplicatedCommandDefinition(CommandId.P_PJMainVersion, new CommandId[] { CommandId.P_FPMainVersion, CommandId.NM_PJMainVersion, CommandId.NM_FPMainVersion }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.P_FPMainVersion, new CommandId[] { CommandId.P_PJMainVersion, CommandId.NM_PJMainVersion, CommandId.NM_FPMainVersion }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJMainVersion, new CommandId[] { CommandId.P_PJMainVersion, CommandId.P_FPMainVersion, CommandId.NM_FPMainVersion }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_FPMainVersion, new CommandId[] { CommandId.P_PJMainVersion, CommandId.P_FPMainVersion, CommandId.NM_PJMainVersion }, datalist, ref commands);
            // Three-way group P_PJNetworkVersion, P_FPNetworkVersion and NM_PJNetworkVersion, with
            // each line removing the other two.
            removeDuplicatedCommandDefinition(CommandId.P_PJNetworkVersion, new CommandId[] { CommandId.P_FPNetworkVersion, CommandId.NM_PJNetworkVersion }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.P_FPNetworkVersion, new CommandId[] { CommandId.P_PJNetworkVersion, CommandId.NM_PJNetworkVersion }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJNetworkVersion, new CommandId[] { CommandId.P_PJNetworkVersion, CommandId.P_FPNetworkVersion }, datalist, ref commands);
            // Three independent pairs, M_PJ against NM_PJ, for WirelessSetting, OsdMenuSetting and
            // ClosedCaption.
            removeDuplicatedCommandDefinition(CommandId.M_PJWirelessSetting, new CommandId[] { CommandId.NM_PJWirelessSetting }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJWirelessSetting, new CommandId[] { CommandId.M_PJWirelessSetting }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.M_PJOsdMenuSetting, new CommandId[] { CommandId.NM_PJOsdMenuSetting }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJOsdMenuSetting, new CommandId[] { CommandId.M_PJOsdMenuSetting }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.M_PJClosedCaption, new CommandId[] { CommandId.NM_PJClosedCaption }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PJClosedCaption, new CommandId[] { CommandId.M_PJClosedCaption }, datalist, ref commands);
            // Five-way group NB_PJSubVersion1, NB_PJSubVersion2, B_SubVersion1, B_SubVersion2 and
            // NM_FPSubVersion. Unlike the fan indexes, the numbered sub versions share one group,
            // so datalist with B_SubVersion1 also removes B_SubVersion2.
            removeDuplicatedCommandDefinition(CommandId.NB_PJSubVersion1, new CommandId[] { CommandId.NB_PJSubVersion2, CommandId.B_SubVersion1, CommandId.B_SubVersion2, CommandId.NM_FPSubVersion }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NB_PJSubVersion2, new CommandId[] { CommandId.NB_PJSubVersion1, CommandId.B_SubVersion1, CommandId.B_SubVersion2, CommandId.NM_FPSubVersion }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.B_SubVersion1, new CommandId[] { CommandId.NB_PJSubVersion1, CommandId.NB_PJSubVersion2, CommandId.B_SubVersion2, CommandId.NM_FPSubVersion }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.B_SubVersion2, new CommandId[] { CommandId.NB_PJSubVersion1, CommandId.NB_PJSubVersion2, CommandId.B_SubVersion1, CommandId.NM_FPSubVersion }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_FPSubVersion, new CommandId[] { CommandId.NB_PJSubVersion1, CommandId.NB_PJSubVersion2, CommandId.B_SubVersion1, CommandId.B_SubVersion2 }, datalist, ref commands);
            // Three-way group P_PjName, NM_PjName and NM_FPName.
            removeDuplicatedCommandDefinition(CommandId.P_PjName, new CommandId[] { CommandId.NM_PjName, CommandId.NM_FPName }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PjName, new CommandId[] { CommandId.P_PjName, CommandId.NM_FPName }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_FPName, new CommandId[] { CommandId.P_PjName, CommandId.NM_PjName }, datalist, ref commands);
            // Three-way group P_ModelName, NM_ModelName and NM_FPModelName.
            removeDuplicatedCommandDefinition(CommandId.P_ModelName, new CommandId[] { CommandId.NM_ModelName, CommandId.NM_FPModelName }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_ModelName, new CommandId[] { CommandId.P_ModelName, CommandId.NM_FPModelName }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_FPModelName, new CommandId[] { CommandId.P_ModelName, CommandId.NM_ModelName }, datalist, ref commands);
            // Four-way group P_PowerState, NM_PowerState, NM_PowerState_1 and NM_FPPowerState.
            removeDuplicatedCommandDefinition(CommandId.P_PowerState, new CommandId[] { CommandId.NM_PowerState, CommandId.NM_PowerState_1, CommandId.NM_FPPowerState }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PowerState, new CommandId[] { CommandId.P_PowerState, CommandId.NM_PowerState_1, CommandId.NM_FPPowerState }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PowerState_1, new CommandId[] { CommandId.P_PowerState, CommandId.NM_PowerState, CommandId.NM_FPPowerState }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_FPPowerState, new CommandId[] { CommandId.P_PowerState, CommandId.NM_PowerState, CommandId.NM_PowerState_1 }, datalist, ref commands);
            // Lamp operating time groups by index. Indexes 1 and 2 are triples, with
            // P_LampOpeTimeN, NM_LampOpeTime_N and NM_LampNOpeTime. Indexes 3 and 4 are only
            // P_LampOpeTimeN and NM_LampOpeTime_N pairs. Example: datalist with NM_Lamp1OpeTime
            // removes P_LampOpeTime1 and NM_LampOpeTime_1.
            removeDuplicatedCommandDefinition(CommandId.P_LampOpeTime1, new CommandId[] { CommandId.NM_LampOpeTime_1, CommandId.NM_Lamp1OpeTime }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_LampOpeTime_1, new CommandId[] { CommandId.P_LampOpeTime1, CommandId.NM_Lamp1OpeTime }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_Lamp1OpeTime, new CommandId[] { CommandId.P_LampOpeTime1, CommandId.NM_LampOpeTime_1 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.P_LampOpeTime2, new CommandId[] { CommandId.NM_LampOpeTime_2, CommandId.NM_Lamp2OpeTime }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_LampOpeTime_2, new CommandId[] { CommandId.P_LampOpeTime2, CommandId.NM_Lamp2OpeTime }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_Lamp2OpeTime, new CommandId[] { CommandId.P_LampOpeTime2, CommandId.NM_LampOpeTime_2 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.P_LampOpeTime3, new CommandId[] { CommandId.NM_LampOpeTime_3 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_LampOpeTime_3, new CommandId[] { CommandId.P_LampOpeTime3 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.P_LampOpeTime4, new CommandId[] { CommandId.NM_LampOpeTime_4 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_LampOpeTime_4, new CommandId[] { CommandId.P_LampOpeTime4 }, datalist, ref commands);
            // Pairs P_LampStatusN and NM_LampStatusN for indexes 1 and 2.
            removeDuplicatedCommandDefinition(CommandId.P_LampStatus1, new CommandId[] { CommandId.NM_LampStatus1 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_LampStatus1, new CommandId[] { CommandId.P_LampStatus1 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.P_LampStatus2, new CommandId[] { CommandId.NM_LampStatus2 }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_LampStatus2, new CommandId[] { CommandId.P_LampStatus2 }, datalist, ref commands);
            // Three-way group P_AvMuteState, NM_AvMuteState and NM_FPAvMuteState.
            removeDuplicatedCommandDefinition(CommandId.P_AvMuteState, new CommandId[] { CommandId.NM_AvMuteState, CommandId.NM_FPAvMuteState }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_AvMuteState, new CommandId[] { CommandId.P_AvMuteState, CommandId.NM_FPAvMuteState }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_FPAvMuteState, new CommandId[] { CommandId.P_AvMuteState, CommandId.NM_AvMuteState }, datalist, ref commands);
            // Three-way group P_PowerOn, NM_PowerOn and NM_FPPowerOn. It is kept apart from the
            // power-off group, so a power-on match never removes a power-off command.
            removeDuplicatedCommandDefinition(CommandId.P_PowerOn, new CommandId[] { CommandId.NM_PowerOn, CommandId.NM_FPPowerOn }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PowerOn, new CommandId[] { CommandId.P_PowerOn, CommandId.NM_FPPowerOn }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_FPPowerOn, new CommandId[] { CommandId.P_PowerOn, CommandId.NM_PowerOn }, datalist, ref commands);
            // Three-way group P_PowerOff, NM_PowerOff and NM_FPPowerOff.
            removeDuplicatedCommandDefinition(CommandId.P_PowerOff, new CommandId[] { CommandId.NM_PowerOff, CommandId.NM_FPPowerOff }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_PowerOff, new CommandId[] { CommandId.P_PowerOff, CommandId.NM_FPPowerOff }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_FPPowerOff, new CommandId[] { CommandId.P_PowerOff, CommandId.NM_PowerOff }, datalist, ref commands);
            // Three-way group P_AvMuteOn, NM_AvMuteOn and NM_FPAvMuteOn.
            removeDuplicatedCommandDefinition(CommandId.P_AvMuteOn, new CommandId[] { CommandId.NM_AvMuteOn, CommandId.NM_FPAvMuteOn }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_AvMuteOn, new CommandId[] { CommandId.P_AvMuteOn, CommandId.NM_FPAvMuteOn }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_FPAvMuteOn, new CommandId[] { CommandId.P_AvMuteOn, CommandId.NM_AvMuteOn }, datalist, ref commands);
            // Three-way group P_AvMuteOff, NM_AvMuteOff and NM_FPAvMuteOff, separate from the
            // mute-on group.
            removeDuplicatedCommandDefinition(CommandId.P_AvMuteOff, new CommandId[] { CommandId.NM_AvMuteOff, CommandId.NM_FPAvMuteOff }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_AvMuteOff, new CommandId[] { CommandId.P_AvMuteOff, CommandId.NM_FPAvMuteOff }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_FPAvMuteOff, new CommandId[] { CommandId.P_AvMuteOff, CommandId.NM_AvMuteOff }, datalist, ref commands);
            // Pair NM_PictureMode and NM_FPPictureMode. This group has no P_ member.
            removeDuplicatedCommandDefinition(CommandId.NM_PictureMode, new CommandId[] { CommandId.NM_FPPictureMode }, datalist, ref commands);
            removeDuplicatedCommandDefinition(CommandId.NM_FPPictureMode, new CommandId[] { CommandId.NM_PictureMode }, datalist, ref commands);

            // The brightness sensor pairs are filtered only when ApplicationInfo.Mode is
            // ApplicationMode.Lamplife. In any other mode, both members of each pair stay in
            // commands even if datalist refers to one of them.
            if (ApplicationMode.Lamplife == ApplicationInfo.Mode)
            {
                // Eight pairs, each B_BrightnessSensor_X with NB_BrightnessSensor_X, for R, G, B,
                // IR, SX, SY, LY and LY_MAX. LY and LY_MAX are separate pairs, so an LY match does
                // not remove either LY_MAX command.
                removeDuplicatedCommandDefinition(CommandId.B_BrightnessSensor_R, new CommandId[] { CommandId.NB_BrightnessSensor_R }, datalist, ref commands);
                removeDuplicatedCommandDefinition(CommandId.NB_BrightnessSensor_R, new CommandId[] { CommandId.B_BrightnessSensor_R }, datalist, ref commands);
                removeDuplicatedCommandDefinition(CommandId.B_BrightnessSensor_G, new CommandId[] { CommandId.NB_BrightnessSensor_G }, datalist, ref commands);
                removeDuplicatedCommandDefinition(CommandId.NB_BrightnessSensor_G, new CommandId[] { CommandId.B_BrightnessSensor_G }, datalist, ref commands);
                removeDuplicatedCommandDefinition(CommandId.B_BrightnessSensor_B, new CommandId[] { CommandId.NB_BrightnessSensor_B }, datalist, ref commands);
                removeDuplicatedCommandDefinition(CommandId.NB_BrightnessSensor_B, new CommandId[] { CommandId.B_BrightnessSensor_B }, datalist, ref commands);
                removeDuplicatedCommandDefinition(CommandId.B_BrightnessSensor_IR, new CommandId[] { CommandId.NB_BrightnessSensor_IR }, datalist, ref commands);
                removeDuplicatedCommandDefinition(CommandId.NB_BrightnessSensor_IR, new CommandId[] { CommandId.B_BrightnessSensor_IR }, datalist, ref commands);
                removeDuplicatedCommandDefinition(CommandId.B_BrightnessSensor_SX, new CommandId[] { CommandId.NB_BrightnessSensor_SX }, datalist, ref commands);
                removeDuplicatedCommandDefinition(CommandId.NB_BrightnessSensor_SX, new CommandId[] { CommandId.B_BrightnessSensor_SX }, datalist, ref commands);
                removeDuplicatedCommandDefinition(CommandId.B_BrightnessSensor_SY, new CommandId[] { CommandId.NB_BrightnessSensor_SY }, datalist, ref commands);
                removeDuplicatedCommandDefinition(CommandId.NB_BrightnessSensor_SY, new CommandId[] { CommandId.B_BrightnessSensor_SY }, datalist, ref commands);
                removeDuplicatedCommandDefinition(CommandId.B_BrightnessSensor_LY, new CommandId[] { CommandId.NB_BrightnessSensor_LY }, datalist, ref commands);
                removeDuplicatedCommandDefinition(CommandId.NB_BrightnessSensor_LY, new CommandId[] { CommandId.B_BrightnessSensor_LY }, datalist, ref commands);
                removeDuplicatedCommandDefinition(CommandId.B_BrightnessSensor_LY_MAX, new CommandId[] { CommandId.NB_BrightnessSensor_LY_MAX }, datalist, ref commands);
                removeDuplicatedCommandDefinition(CommandId.NB_BrightnessSensor_LY_MAX, new CommandId[] { CommandId.B_BrightnessSensor_LY_MAX }, datalist, ref commands);
            }
        }

        /// <summary>
        /// Applies one rule. If any datalist item has baseCommand as its CommandId, every entry of
        /// commands.List whose Id is in removeCommands is removed. If baseCommand is absent,
        /// commands stays unchanged even when it holds members of removeCommands. The base id
        /// itself is removed only if removeCommands names it.
        /// </summary>
        private static void removeDuplicatedCommandDefinition(CommandId baseCommand, CommandId[] removeCommands, InternalDataDefinitionList datalist, ref CommandDefinitionList commands)
        {
            // A linear scan of datalist for each rule. The check looks only at datalist, never at
            // commands, so whether baseCommand is still in commands plays no part.
            if (datalist.List.Exists(item => item.CommandId == baseCommand))
            {
                // Contains is a linear scan of the small removeCommands array for each command
                // entry. RemoveAll drops every matching entry, including repeated ones, and leaves
                // the other entries in their order.
                commands.List.RemoveAll(item => removeCommands.Contains(item.Id));
            }
        }
    }
}
