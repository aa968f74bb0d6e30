using TALTEREL.ModelInformation;
using System;

namespace TALTEREL.ProjectorInformation
{
    /// <summary>
    /// システムログ情報クラス
    /// </summary>
    [Serializable]
    public class SystemLogData : ProjectorInternalData
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SystemLogData() : base(InternalDataId.SystemLog) { }
    }
}
