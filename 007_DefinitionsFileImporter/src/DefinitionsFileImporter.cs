using TALTEREL;

namespace DefinitionsFileImporter
{
    /// <summary>
    /// 定義ファイルエラー通知イベントのデリゲート
    /// </summary>
    public delegate void ErrorEventHandler(object sender, ErrorEventArgs e);

    /// <summary>
    /// インポート時の進捗状況を表す列挙型。
    /// </summary>
    public enum ImportStatus
    {
        /// <summary>
        /// 開始待ち。
        /// </summary>
        StartWait,

        /// <summary>
        /// 解凍中。
        /// </summary>
        Decompress,

        /// <summary>
        /// バージョンチェック中。
        /// </summary>
        CompareVersion,

        /// <summary>
        /// 定義ファイル読み込み中。
        /// </summary>
        ReadDefinitionsFile,

        /// <summary>
        /// PJAW停止中。
        /// </summary>
        StopPJAWService,

        /// <summary>
        /// PJAW開始中（初回）。
        /// </summary>
        StartPJAWServiceFirstTimes,

        /// <summary>
        /// PJAW開始中（再度）。
        /// </summary>
        StartPJAWServiceSecondTimes,

        /// <summary>
        /// 完了。
        /// </summary>
        Finish
    };

    /// <summary>
    /// 進捗状況変更イベントのデリゲート
    /// </summary>
    public delegate void ProgressChangedEventHandler(object sender, ProgressChangedEventArgs e);
}
