namespace BRIROREN
{

    /// <summary>
    /// テロップ表示文字サイズ列挙型
    /// </summary>
    public enum TelopFontSize
    {
        /// <summary>大</summary>
        Large,
        /// <summary>小</summary>
        Small,
    }

    /// <summary>
    /// テロップ表示位置列挙型
    /// </summary>
    public enum TelopScrollPosition
    {
        /// <summary>左</summary>
        Left,
        /// <summary>中央</summary>
        Middle,
        /// <summary>右</summary>
        Right,
    }

    /// <summary>
    /// テロップ表示速度列挙型
    /// </summary>
    public enum TelopScrollSpeed
    {
        /// <summary>遅</summary>
        Low,
        /// <summary>通常</summary>
        Normal,
        /// <summary>速</summary>
        Fast,
    }
}

namespace BRIROREN.Proc.FlatContentProcess
{
    /// <summary>
    /// パブリックデータ処理結果列挙型
    /// </summary>
    public enum FPProcessResults
    {
        /// <summary> 0:正常完了 </summary>
        Completed = 0,
        /// <summary> 1:中止 </summary>
        Aborted,

        /// <summary> 2:エラー 未実行 </summary>
        Error_Unexecuted,
        /// <summary> 3:エラー プロジェクタ指定不正 </summary>
        Error_UnknownProjector,
        /// <summary> 4:エラー パブリックデータ未対応 </summary>
        Error_SignageNotSupport,
        /// <summary> 5:エラー 機種違い </summary>
        Error_ModelDifferent,

        /// <summary> 利用しない!!
        /// 6:エラー コンテンツパス指定不正
        /// </summary>
        Error_ContentNotFound,

        /// <summary> 7:エラー コンテンツ容量超過 </summary>
        Error_CapacityOver,
        /// <summary> 8:エラー 容量不足 </summary>
        Error_NoFreeSpace,

        /// <summary> 9:エラー コンテンツ動作不正 </summary>
        Error_ContentInvalid,
        /// <summary> 10:エラー 途中終了 </summary>
        Error_Incompleted,

        /// <summary>
        /// Error_Invalid takes the value 11 because it follows Error_Incompleted (10) with no
        /// explicit value. Inserting a member above it would shift its number, and stored or
        /// compared numeric results would then change meaning. Undifined is pinned to 99, so
        /// members added before it cannot collide with it as long as they stay below 99.
        /// </summary>
        Error_Invalid,

        /// <summary> 99:不定 </summary>
        Undifined = 99,
    }
}

namespace BRIROREN.Proc.SignageProcess
{
    /// <summary>
    /// パブリックデータ処理結果列挙型
    /// </summary>
    public enum ProcessResults
    {
        /// <summary> 0:正常完了 </summary>
        Completed = 0,
        /// <summary> 1:中止 </summary>
        Aborted,

        /// <summary> 2:エラー 未実行 </summary>
        Error_Unexecuted,
        /// <summary> 3:エラー プロジェクタ指定不正 </summary>
        Error_UnknownProjector,
        /// <summary> 4:エラー パブリックデータ未対応 </summary>
        Error_SignageNotSupport,
        /// <summary> 5:エラー 機種違い </summary>
        Error_ModelDifferent,

        /// <summary> 利用しない!!
        /// 6:エラー コンテンツパス指定不正
        /// </summary>
        Error_ContentNotFound,

        /// <summary> 7:エラー コンテンツ容量超過 </summary>
        Error_CapacityOver,
        /// <summary> 8:エラー 容量不足 </summary>
        Error_NoFreeSpace,

        /// <summary> 9:エラー コンテンツ動作不正 </summary>
        Error_ContentInvalid,
        /// <summary> 10:エラー 途中終了 </summary>
        Error_Incompleted,

        /// <summary>
        /// This enum keeps the same members and numbering as FPProcessResults and
        /// TelopProcessResults: Completed 0 through Error_Incompleted 10, Error_Invalid implicitly
        /// 11, and Undifined 99. Code that maps one result type to another by number relies on
        /// that. Add or remove members in all three together, or give new members explicit values.
        /// </summary>
        Error_Invalid,

        /// <summary> 99:不定 </summary>
        Undifined = 99,
    }
}

namespace BRIROREN.Proc.TelopProcess
{
    /// <summary>
    /// テロップ処理結果列挙型
    /// </summary> 
    public enum TelopProcessResults
    {
        /// <summary> 0:正常完了 </summary>
        Completed = 0,
        /// <summary> 1:中止 </summary>
        Aborted,

        /// <summary> 2:エラー 未実行 </summary>
        Error_Unexecuted,
        /// <summary> 3:エラー プロジェクタ指定不正 </summary>
        Error_UnknownProjector,
        /// <summary> 4:エラー テロップ未対応 </summary>
        Error_TelopNotSupport,
        /// <summary> 5:エラー 機種違い </summary>
        Error_ModelDifferent,

        /// <summary> 利用しない!!
        /// 6:エラー コンテンツパス指定不正
        /// </summary>
        Error_ContentNotFound,

        /// <summary> 7:エラー コンテンツ容量超過 </summary>
        Error_CapacityOver,
        /// <summary> 8:エラー 容量不足 </summary>
        Error_NoFreeSpace,

        /// <summary> 9:エラー コンテンツ動作不正 </summary>
        Error_ContentInvalid,
        /// <summary> 10:エラー 途中終了 </summary>
        Error_Incompleted,

        /// <summary>
        /// Error_Invalid is implicitly 11, one above Error_Incompleted. Error_TelopNotSupport holds
        /// slot 4, where the signage result enums hold Error_SignageNotSupport, so the numbers
        /// still line up with those enums.
        /// </summary>
        Error_Invalid,

        /// <summary> 99:不定 </summary>
        Undifined = 99,
    }
}
