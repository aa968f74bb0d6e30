namespace TALTEREL.ModelInformation
{
    /// <summary>
    /// モデル定義の種別を示す列挙体。
    /// </summary>
    public enum ModelDefinitionType
    {
        /// <summary>
        /// 定義されたモデルであることを示す値。
        /// </summary>
        DefinedModel,

        /// <summary>
        /// プロジェクタのPJLinkの応答から推定されたモデルであることを示す値。
        /// </summary>
        PjLinkModel,

        /// <summary>
        /// 該当する機種が見つからなかったことを示す値。
        /// </summary>
        UnsupportedModel,

        // Names that other versions of the callers use for the same values.
        Standard = DefinedModel, DEFINED = DefinedModel, Pjlink = PjLinkModel, PJLink = PjLinkModel,
        Unknown = UnsupportedModel, UNUSABLE = UnsupportedModel, DefNone = UnsupportedModel, Noncompliant = UnsupportedModel,

        /// <summary>
        /// 機種名が空であることを示す値。
        /// </summary>
        NILL = 3,

        /// <summary>
        /// PJLinkの定義で監視中で、機種定義の更新を待つモデルであることを示す値。
        /// </summary>
        PjMonitor = 4,
        Updated = PjMonitor,
    }
}
