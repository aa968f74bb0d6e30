namespace TALTEREL.ProjectorInformation
{
    using System;
    using System.IO.Ports;
    using System.Xml.Serialization;
    using TALTEREL.ModelInformation;

    /// <summary>
    /// 機能リモコン部品情報クラスです。
    /// </summary>
    [Serializable]
    public class FeatureRemotePreviewPartsData : UpperLimitPartsData
    {
        /// <summary>
        /// デフォルトコンストラクタの使用を禁止する。
        /// </summary>
        private FeatureRemotePreviewPartsData()
        {
        }

        /// <summary>
        /// 初期化付きコンストラクタ
        /// </summary>
        /// <param name="id">内部情報ID</param>
        /// <param name="partsId">部品ID（プロジェクター上でのデバイスのID）</param>
        /// <param name="type">部品の種類</param>
        /// <param name="threshold">しきい値</param>
        public FeatureRemotePreviewPartsData(InternalDataId id, string partsId, PartsType type, double threshold)
            : base(id, partsId, type, threshold)
        {
        }
    }
}
