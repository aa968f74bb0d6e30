/*
 * Builds the list of runtime internal-data objects from a model's design definitions.
 * CreateInternalDataList walks every definition of the model, asks CreateInternalData for the
 * objects that one definition yields, and folds each batch into a single result with
 * UnionInternalDataList. CreateInternalData returns a dedicated object for three specific ids.
 * Otherwise it expands a parts-linked definition through createPartsInternalData and
 * createAssociatedData, or falls back to one plain ProjectorInternalData. During the merge, a
 * specialized subclass wins over a plain entry with the same Id.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using TALTEREL.ProjectorInformation;
using TALTEREL.ModelInformation;

namespace TALTEREL.Definition
{
    public class InternalDataFactory
    {
        /// <summary>
        /// InternalDataList(設計情報のデータリスト)から通常用のInternalDataListを作る
        /// </summary>
        public static List<ProjectorInternalData> CreateInternalDataList(ModelInfo modelInfo)
        {
            List<ProjectorInternalData> _ans = new List<ProjectorInternalData>();
            // A null model yields an empty list rather than an exception.
            if (modelInfo != null)
            {
                foreach (InternalDataDefinition _data in modelInfo.InternalDataList.List)
                {
                    List<ProjectorInternalData> _internalDataList = CreateInternalData(_data, modelInfo);
                    // Merging after each definition means a later plain entry cannot displace an
                    // earlier specialized one with the same Id, while a later specialized entry
                    // replaces an earlier plain one.
                    UnionInternalDataList(ref _ans, _internalDataList);
                }
            }

            return _ans;
        }


        /// <summary>
        /// 内部データ定義から内部データを作る
        /// </summary>
        public static List<ProjectorInternalData> CreateInternalData(InternalDataDefinition definition, ModelInfo model)
        {
            List<ProjectorInternalData> _ans = new List<ProjectorInternalData>();

            try
            {
                // The marker is checked before the id dispatch below, so one definition can yield
                // both a runtime entry and the objects from a later branch; the marker also counts
                // toward PartsDefIdList.Count.
                if (definition.PartsDefIdList.Contains("__SETRUNTIME__"))
                {
                    //同種のものが含まれてしまう可能性があるため、どちらか一方にしぼる
                    if (CommandId.P_SetRunTimeLamp == definition.CommandId)
                    {
                        // Only one runtime entry is made per definition, its kind chosen by
                        // CommandId; both kinds use Id RUNTIMECOUNTER_ERROR, threshold
                        // double.MaxValue and false.
                        _ans.Add(new SetRuntimeLampPartsData(InternalDataId.RUNTIMECOUNTER_ERROR,
                                                     "__SETRUNTIME__", PartsType.Undefined, double.MaxValue, false));
                    }
                    else
                    {
                        _ans.Add(new PreWarningPartsData(InternalDataId.RUNTIMECOUNTER_ERROR,
                                                    "__SETRUNTIME__", PartsType.Undefined, double.MaxValue, false));
                    }
                }

                // These three ids map to dedicated objects whatever their parts list holds; the
                // definition's InternalDataId is not passed to their constructors.
                if (InternalDataId.CAL_ERROR == definition.InternalDataId)
                {
                    _ans.Add(new SelfCheckBitData());
                }
                else if (InternalDataId.SYSTEMLOGSEND_REQ == definition.InternalDataId)
                {
                    _ans.Add(new SystemLogData());
                }
                else if (InternalDataId.LAMPLOGSEND_REQ == definition.InternalDataId)
                {
                    _ans.Add(new BrightDeteriorationLogData());
                }
                else if (0 < definition.PartsDefIdList.Count)
                {
                    // Parts objects come first, followed by plain objects for each id associated
                    // with this definition.
                    _ans.AddRange(createPartsInternalData(definition, model));
                    _ans.AddRange(createAssociatedData(definition.InternalDataId));
                }
                else
                {
                    // A definition with no parts and no special id becomes one plain object
                    // carrying its own id.
                    _ans.Add(new ProjectorInternalData(definition.InternalDataId));
                }
            }
            catch (Exception e)
            {
                // Failures are logged, and whatever was added before the exception is still
                // returned, so the caller may get a partial list.
                Logger.Instance.WriteTrace(e);
            }
            
            return _ans;
        }

        /// <summary>
        /// Turns the parts definitions named by a definition into typed parts objects, all carrying
        /// that definition's InternalDataId.
        /// </summary>
        private static List<ProjectorInternalData> createPartsInternalData(InternalDataDefinition definition, ModelInfo model)
        {
            List<ProjectorInternalData> _ans = new List<ProjectorInternalData>();

            try
            {
                // Only parts whose PartsDefinitionId appears in the definition's list are used;
                // listed ids with no matching part are ignored.
                List<PartsDefinition> _partsDefList = model.Parts.List.FindAll(item => { return definition.PartsDefIdList.Contains(item.PartsDefinitionId); });
                // GetType equality matches the exact class, so subclasses of either definition
                // class, and parts of any other class, are left out.
                List<UpperLimitPartsDefinition> _partsThList = _partsDefList.FindAll(item => item.GetType().Equals(typeof(UpperLimitPartsDefinition))).Cast<UpperLimitPartsDefinition>().ToList();
                List<PreWarningPartsDefinition> _prevPartsList = _partsDefList.FindAll(item => item.GetType().Equals(typeof(PreWarningPartsDefinition))).Cast<PreWarningPartsDefinition>().ToList();

                // Seven Type values have their own data class, so each of those groups is split
                // out here.
                List<UpperLimitPartsDefinition> _fanWarningDefsList = _partsThList.FindAll(item => item.Type.Equals(PartsType.FANWARNING_PARTS));
                List<UpperLimitPartsDefinition> _clogWarningDefsList = _partsThList.FindAll(item => item.Type.Equals(PartsType.FILTERCLOGWARNING_PARTS));
                List<UpperLimitPartsDefinition> _simpleFanWarningDefsList = _partsThList.FindAll(item => item.Type.Equals(PartsType.SIMPLEFANWARNING_PARTS));
                List<UpperLimitPartsDefinition> _temparatureDefsList = _partsThList.FindAll(item => item.Type.Equals(PartsType.TEMPARATURE_PARTS));
                List<UpperLimitPartsDefinition> _contOpeInfoDefsList = _partsThList.FindAll(item => item.Type.Equals(PartsType.CONTINUOUS_OPE_INFO_PARTS));
                List<UpperLimitPartsDefinition> _selfBitFanWarningDefsList = _partsThList.FindAll(item => item.Type.Equals(PartsType.SELF_BIT_FANWARNING_PARTS));
                List<UpperLimitPartsDefinition> _featureRemotePreviewDefsList = _partsThList.FindAll(item => item.Type.Equals(PartsType.FEATURE_REMOTE_PREVIEW_PARTS));

                // Removing the seven groups leaves only upper-limit parts of other Types for
                // generic UpperLimitPartsData; without this, those parts would be emitted twice.
                _partsThList.RemoveAll(item => _fanWarningDefsList.Exists(d => d.Equals(item)));
                _partsThList.RemoveAll(item => _clogWarningDefsList.Exists(d => d.Equals(item)));
                _partsThList.RemoveAll(item => _simpleFanWarningDefsList.Exists(d => d.Equals(item)));
                _partsThList.RemoveAll(item => _temparatureDefsList.Exists(d => d.Equals(item)));
                _partsThList.RemoveAll(item => _contOpeInfoDefsList.Exists(d => d.Equals(item)));
                _partsThList.RemoveAll(item => _selfBitFanWarningDefsList.Exists(d => d.Equals(item)));
                _partsThList.RemoveAll(item => _featureRemotePreviewDefsList.Exists(d => d.Equals(item)));

                // Example: one part of Type TEMPARATURE_PARTS and one of an unlisted Type give one
                // TemperaturePartsData and one UpperLimitPartsData, both with
                // definition.InternalDataId.
                List<UpperLimitPartsData> _partsThDataList = _partsThList.ConvertAll(item => new UpperLimitPartsData(definition.InternalDataId, item.PartsId, item.Type, item.UpperThreshold));
                // Only pre-warning parts pass UseReset through; the other kinds take just the id,
                // PartsId, Type and UpperThreshold.
                List<PreWarningPartsData> _prevDataList = _prevPartsList.ConvertAll(item => new PreWarningPartsData(definition.InternalDataId, item.PartsId, item.Type, item.UpperThreshold, item.UseReset));
                List<FanPartsData> _fanDataList = _fanWarningDefsList.ConvertAll(item => new FanPartsData(definition.InternalDataId, item.PartsId, item.Type, item.UpperThreshold));
                List<FilterClogPartsData> _clogDataList = _clogWarningDefsList.ConvertAll(item => new FilterClogPartsData(definition.InternalDataId, item.PartsId, item.Type, item.UpperThreshold));
                List<SimpleFanPartsData> _simpleFanDataList = _simpleFanWarningDefsList.ConvertAll(item => new SimpleFanPartsData(definition.InternalDataId, item.PartsId, item.Type, item.UpperThreshold));
                List<TemperaturePartsData> _temparatureDataList = _temparatureDefsList.ConvertAll(item => new TemperaturePartsData(definition.InternalDataId, item.PartsId, item.Type, item.UpperThreshold));
                List<ContinuousOperationPartsData> _contOpeInfoDataList = _contOpeInfoDefsList.ConvertAll(item => new ContinuousOperationPartsData(definition.InternalDataId, item.PartsId, item.Type, item.UpperThreshold));
                List<SelfBitFanPartsData> _sbFanDataList = _selfBitFanWarningDefsList.ConvertAll(item => new SelfBitFanPartsData(definition.InternalDataId, item.PartsId, item.Type, item.UpperThreshold));
                List<FeatureRemotePreviewPartsData> _featureRemotePreviewDataList = _featureRemotePreviewDefsList.ConvertAll(item => new FeatureRemotePreviewPartsData(definition.InternalDataId, item.PartsId, item.Type, item.UpperThreshold));

                // Output order is fixed: generic upper-limit, pre-warning, fan, filter-clog,
                // simple fan, temperature, continuous operation, self-bit fan, remote preview.
                // These objects share one Id and none is a plain ProjectorInternalData, so the
                // merge keeps them all.
                _ans.AddRange(_partsThDataList.Cast<ProjectorInternalData>());
                _ans.AddRange(_prevDataList.Cast<ProjectorInternalData>());
                _ans.AddRange(_fanDataList.Cast<ProjectorInternalData>());
                _ans.AddRange(_clogDataList.Cast<ProjectorInternalData>());
                _ans.AddRange(_simpleFanDataList.Cast<ProjectorInternalData>());
                _ans.AddRange(_temparatureDataList.Cast<ProjectorInternalData>());
                _ans.AddRange(_contOpeInfoDataList.Cast<ProjectorInternalData>());
                _ans.AddRange(_sbFanDataList.Cast<ProjectorInternalData>());
                _ans.AddRange(_featureRemotePreviewDataList.Cast<ProjectorInternalData>());
            }
            catch(Exception e)
            {
                // Results are appended only at the end, so a failure while filtering or converting
                // returns an empty list.
                Logger.Instance.WriteTrace(e);
            }
            return _ans;
        }

        /// <summary>
        /// 関連データがあるものは対応する内部データを作る
        /// </summary>
        private static List<ProjectorInternalData> createAssociatedData(InternalDataId dataId)
        {
            List<ProjectorInternalData> _ans = new List<ProjectorInternalData>();

            try
            {
                // Ids with no entry in the static AssociatedDataList yield an empty list.
                if (InternalDataDefinition.AssociatedDataList.Keys.Contains(dataId))
                {
                    List<InternalDataId> _idList = InternalDataDefinition.AssociatedDataList[dataId].ConvertAll(item => item.Id);
                    // Associated ids become plain objects, so in the merge they never replace a
                    // specialized object with the same Id.
                    _ans.AddRange(_idList.ConvertAll(item => new ProjectorInternalData(item)));
                }
            }
            catch (Exception e)
            {
                Logger.Instance.WriteTrace(e);
            }

            return _ans;
        }

        /// <summary>
        /// 許可された内部データを結合する
        /// </summary>
        private static void UnionInternalDataList(ref List<ProjectorInternalData> targetList, List<ProjectorInternalData> addData)
        {
            // Each incoming item is compared by Id against targetList: a plain item is dropped if
            // the Id exists, a subclass replaces an existing plain entry, and two subclasses with
            // the same Id are both kept. Example: target holds plain Id A; adding a FanPartsData
            // with Id A removes the plain one and appends the new one at the end.
            foreach (ProjectorInternalData data in addData)
            {
                // Find returns only the first entry with that Id, so when several exist only that
                // one is checked or removed.
                ProjectorInternalData _find = targetList.Find(item => item.Id.Equals(data.Id));
                if (null != _find)
                {
                    // The exact type comparison means any subclass, however derived, counts as
                    // specialized.
                    if (data.GetType().Equals(typeof(ProjectorInternalData)))
                    {
                        continue;
                    }
                    else if (_find.GetType().Equals(typeof(ProjectorInternalData)))
                    {
                        targetList.Remove(_find);
                    }
                }

                // Reached when the Id is new, when a plain entry was just removed, or when both
                // entries are specialized.
                targetList.Add(data);
            }
        }

    }

}
