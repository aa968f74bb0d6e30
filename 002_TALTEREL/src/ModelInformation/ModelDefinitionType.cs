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
    }
}
