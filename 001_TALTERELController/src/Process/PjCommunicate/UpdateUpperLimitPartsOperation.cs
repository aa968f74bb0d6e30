/*
 * Builds error statuses for replacement parts that have an upper time limit.
 * GetInternalErrorStatus walks the internal data entries and keeps only upper-limit parts with the
 * PS001 or FP_PS001 ids. It looks up each part's definition and asks IsOverUpperThreshold whether
 * the part is over its limit. It then turns each part that is over into an error with
 * CreateUpperLimitOverError. The base IsOverUpperThreshold returns false, so the base class yields
 * no errors; subclass overrides supply the check, and they can get the limit from
 * TryGetUpperThreshold.
 */
using System;
using System.Collections.Generic;
using ModelInformation = TALTEREL.ModelInformation;
using ProjectorInformation = TALTEREL.ProjectorInformation;
using AdvanceWarningCalculator = TALTEREL.Controller.AdvanceWarning.Calculator;

namespace TALTEREL.Controller.Process.PjCommunicate
{
    /// <summary>
    /// 上限時間が設定された交換部品の更新操作。
    /// </summary>
    class UpdateUpperLimitPartsOperation : UpdateInfoOperation
    {
        #region public メソッド

        /// <summary>
        /// 値更新操作オブジェクトを初期化します。
        /// </summary>
        /// <param name="dataList">対象となる特殊データのリスト</param>
        public UpdateUpperLimitPartsOperation(List<ProjectorInformation.ProjectorInternalData> dataList)
            : base(dataList)
        {
        }

        /// <summary>
        /// 値更新操作オブジェクトを初期化します。
        /// </summary>
        /// <param name="dataList">対象となる特殊データのリスト</param>
        /// <param name="calculator">寿命計算クラス</param>
        public UpdateUpperLimitPartsOperation(List<ProjectorInformation.ProjectorInternalData> dataList, AdvanceWarningCalculator.CalculatorBase calculator)
            : base(dataList, calculator)
        {
        }

        #endregion

        #region protected/private メソッド

        /// <summary>
        /// エラーステータスを作成します。
        /// </summary>
        /// <param name="projectorInfo">プロジェクタ情報</param>
        /// <returns>エラーステータスのリスト</returns>
        protected override List<ProjectorInformation.ErrorStatus> GetInternalErrorStatus(ProjectorInformation.DeviceInfoBase projectorInfo)
        {
            // A new list is returned on every call, empty when no part is over its limit.
            List<ProjectorInformation.ErrorStatus> errorList = new List<ProjectorInformation.ErrorStatus>();

            foreach (ProjectorInformation.ProjectorInternalData internalData in _internalDataList)
            {
                ProjectorInformation.UpperLimitPartsData partsData = internalData as ProjectorInformation.UpperLimitPartsData;
                // Entries that are not upper-limit part data are skipped.
                if (partsData == null)
                    continue;
                // Only these two part ids are checked. Every other upper-limit part is ignored
                // here.
                if ("PS001" == partsData.PartsId || "FP_PS001" == partsData.PartsId)
                {
                    // The definition is matched by the part's definition id. The cast requires
                    // that any match is an upper-limit definition.
                    ModelInformation.UpperLimitPartsDefinition partsDef = (ModelInformation.UpperLimitPartsDefinition)projectorInfo.ModelInformation.Parts.List.Find(item => item.PartsDefinitionId.Equals(partsData.PartsDefId));
                    // Parts without a definition, or not marked available, produce no error.
                    if (partsDef != null && partsData.IsAvailableParts)
                    {
                        if (this.IsOverUpperThreshold(projectorInfo, partsData, partsDef))
                        {
                            ProjectorInformation.ErrorStatus err = this.CreateUpperLimitOverError(partsData, partsDef);
                            // A null result means the part type maps to no error type, so nothing
                            // is added.
                            if (err != null)
                            {
                                errorList.Add(err);
                            }
                        }
                    }
                }
            }

            return errorList;
        }

        /// <summary>
        /// 交換部品が上限時間を超えているかを判定します。
        /// </summary>
        /// <param name="partsData">判定対象交換部品</param>
        /// <param name="partsDef">交換部品定義</param>
        /// <returns>true:上限時間を超えている false:上限時間を超えていない</returns>
        protected virtual bool IsOverUpperThreshold(ProjectorInformation.DeviceInfoBase projectorInfo, ProjectorInformation.UpperLimitPartsData partsData, ModelInformation.UpperLimitPartsDefinition partsDef)
        {
            // The base class always answers false, so it never reports a part as over its limit.
            return false;
        }

        /// <summary>
        /// 条件に合わせた上限値を取得します。
        /// </summary>
        /// <param name="projectorInfo">プロジェクタ情報</param>
        /// <param name="partsDef">判定対象交換部品定義</param>
        /// <param name="threshold">上限値</param>
        /// <returns>true:成功、false:失敗</returns>
        protected bool TryGetUpperThreshold(ProjectorInformation.DeviceInfoBase projectorInfo, ModelInformation.UpperLimitPartsDefinition partsDef, out Double threshold)
        {
            bool isSuccess = true;
            // The definition's plain upper threshold is used unless threshold conditions are
            // defined.
            threshold = partsDef.UpperThreshold;
            if (partsDef.ThresholdConditions != null)
            {
                // When conditions exist, IsMatch against the projector decides both the threshold
                // and the success result.
                isSuccess = partsDef.ThresholdConditions.IsMatch(projectorInfo, out threshold);
            }
            return isSuccess;
        }

        /// <summary>
        /// 上限時間超えエラーステータスを作成します。
        /// </summary>
        /// <param name="partsData">エラー発生交換部品</param>
        /// <param name="partsDef">交換部品定義情報</param>
        /// <returns>上限時間超えエラーステータス</returns>
        protected virtual ProjectorInformation.ErrorStatus CreateUpperLimitOverError(ProjectorInformation.UpperLimitPartsData partsData, ModelInformation.UpperLimitPartsDefinition partsDef)
        {
            // An Undefined type produces no error status, and the caller skips the null result.
            ProjectorInformation.ErrorType type = this.GetErrorType(partsDef.Type);
            if (ProjectorInformation.ErrorType.Undefined != type)
            {
                return new ProjectorInformation.ErrorStatus(type, partsDef.DetailMessageId, partsDef.ProcedureMessageId, new ProjectorInformation.ErrorStatusValue(partsData));
            }
            return null;
        }

        /// <summary>
        /// エラータイプを取得します。
        /// </summary>
        /// <param name="partsType">交換部品タイプ</param>
        /// <returns>エラータイプ</returns>
        protected ProjectorInformation.ErrorType GetErrorType(ModelInformation.PartsType partsType)
        {
            // The part type is treated as bit flags. TYPE_06 is tested first, then TYPE_07, then
            // TYPE_08, so a type with both the 06 and 07 bits set gives Type06.
            if ((int)ModelInformation.PartsType.TYPE_06 == ((int)ModelInformation.PartsType.TYPE_06 & (int)partsType))
            {
                return ProjectorInformation.ErrorType.Type06;
            }
            else if ((int)ModelInformation.PartsType.TYPE_07 == ((int)ModelInformation.PartsType.TYPE_07 & (int)partsType))
            {
                return ProjectorInformation.ErrorType.Type07;
            }
            else if ((int)ModelInformation.PartsType.TYPE_08 == ((int)ModelInformation.PartsType.TYPE_08 & (int)partsType))
            {
                return ProjectorInformation.ErrorType.Type08;
            }

            // A type with none of the three bits set gives Undefined.
            return ProjectorInformation.ErrorType.Undefined;
        }
        #endregion
    }


}
