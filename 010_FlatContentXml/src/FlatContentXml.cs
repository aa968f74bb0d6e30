/*
 * Declares enums whose members carry XmlEnum attributes, so that XmlSerializer writes and reads
 * the given text in place of the member name. They cover the root tag kind, the visual effect, the
 * content kind, the live input, the login type, the error codes and the weekday digits. Most enums
 * open with Empty mapped to the empty string. Because it is the first member, its value is 0, so a
 * field left at its default is written as an empty value. LoginType has no such member, so its
 * default is Administrator. WeekdayCode's digits "0" to "6" match the members' own integer values,
 * Sunday 0 to Saturday 6.
 */
using System;
using System.Xml.Serialization;

namespace FlatContentXml {
    /// <summary>roortタグの属性</summary>
    public enum XmlRoot {

        /// <summary>roortタグの属性(規定値)</summary>
        [XmlEnum("")]
        Empty,

        /// <summary>コンテンツアイテムの場合はitem</summary>
        [XmlEnum("item")]
        Item,

        /// <summary>プレイリストの場合はplaylist</summary>
        [XmlEnum("playlist")]
        PlayList,

        /// <summary>デイパターンの場合 は day</summary>
        [XmlEnum("day")]
        Day,

        /// <summary>スケジュール情報の場合はschedule</summary>
        [XmlEnum("schedule")]
        Schedule,

        /// <summary>週名パターンの場合 は weekday</summary>
        [XmlEnum("weekday")]
        Weekday,

        /// <summary>割り込みアイテムの場合は interrupt</summary>
        [XmlEnum("interrupt")]
        Interrupt,

        /// <summary>ログイン情報の場合は loginaccount</summary>
        [XmlEnum("loginaccount")]
        LoginAccount,

        /// <summary>設定環境情報の場合は environment</summary>
        [XmlEnum("environment")]
        Environment,

        /// <summary>起動時動作設定の場合は default</summary>
        [XmlEnum("default")]
        Default,
    }

    /// <summary>effectタグの属性</summary>
    public enum VisualEffectConfig {

        /// <summary>規定値</summary>
        [XmlEnum("")]
        Empty,

        /// <summary>OFF</summary>
        [XmlEnum("off")]
        Off,

        /// <summary>ランダム</summary>
        [XmlEnum("random")]
        Random,

        /// <summary>ワイプ（左）</summary>
        [XmlEnum("wipe_left")]
        WipeLeft,

        /// <summary>ワイプ（右）</summary>
        [XmlEnum("wipe_right")]
        WipeRight,

        /// <summary>ワイプ（下）</summary>
        [XmlEnum("wipe_down")]
        WipeDown,

        /// <summary>分割</summary>
        [XmlEnum("split")]
        Split,

        /// <summary>ズームアウト</summary>
        [XmlEnum("zoom_out")]
        ZoomOut,

        /// <summary>フェード</summary>
        [XmlEnum("fade")]
        Fade,

        /// <summary>ブラインド</summary>
        [XmlEnum("blind")]
        Blind,

        /// <summary>市松ワイプ</summary>
        [XmlEnum("checker_wipe")]
        CheckerWipe,

        /// <summary>スライドイン</summary>
        [XmlEnum("slide_in")]
        SlideIn,

        /// <summary>スライドアウト</summary>
        [XmlEnum("slide_out")]
        SlideOut,
    }

    /// <summary>コンテンツ種別の属性</summary>
    public enum ItemTypeAttribute {

        /// <summary>規定値</summary>
        [XmlEnum("")]
        Empty,

        /// <summary>静止画像</summary>
        [XmlEnum("still")]
        still,

        /// <summary>ムービー</summary>
        [XmlEnum("video")]
        video,

        /// <summary>オーディオ</summary>
        [XmlEnum("audio")]
        Audio,

        /// <summary>ライブ</summary>
        [XmlEnum("live")]
        Live,

        /// <summary>照明</summary>
        [XmlEnum("lighting")]
        Lighting,

        /// <summary>ブラックバック明るさ設定</summary>
        [XmlEnum("brightness")]
        Brightness,

        /// <summary>電源設定</summary>
        [XmlEnum("power")]
        Power,

        /// <summary>プレゼン用ブランクスクリーン</summary>
        [XmlEnum("blank")]
        Blank,

        /// <summary>プレイリスト</summary>
        [XmlEnum("list")]
        List,

        /// <summary>
        /// Written and read as lowercase "other". Without the attribute, XmlSerializer would use
        /// the member name "Other", and an incoming "other" would not match it. Counting from Empty
        /// at 0, this member's value is 10. POWERPOINT through Operation follow as 11 to 14.
        /// </summary>
        [XmlEnum("other")]
        Other,

        /// <summary>パワーポイント</summary>
        [XmlEnum("powerpoint")]
        POWERPOINT,

        /// <summary>ミュート</summary>
        [XmlEnum("mute")]
        mute,

        /// <summary>出力トリガー</summary>
        [XmlEnum("outputTrigger")]
        outputTrigger,

        /// <summary>操作</summary>
        [XmlEnum("operation")]
        Operation,

        // Other names of the kinds above, as the data managers (011, 069) use them; each carries
        // the XML text of the kind it names. Still and video have one name only, because the data
        // managers write that name into content URLs ("./contents/video/...").
        [XmlEnum("")] NOSET = Empty,
        /// <summary>
        /// None has the value 0, the same as Empty and NOSET. So a test such as x ==
        /// ItemTypeAttribute.None is true exactly when x == ItemTypeAttribute.Empty, and
        /// default(ItemTypeAttribute) equals all of them. Choosing one of these names over another
        /// changes nothing at run time, because only the integer is stored.
        /// </summary>
        [XmlEnum("")] None = Empty,
        /// <summary>
        /// null_value is a fourth name for 0. When several members share a value, Enum.ToString may
        /// return any one of those names. Code that needs a stable text for 0 should take the
        /// XmlEnum text "" rather than rely on which name ToString prints.
        /// </summary>
        [XmlEnum("")] null_value = Empty,
        /// <summary>
        /// unknown is the last of the five names for 0, all marked with the empty text. When
        /// XmlSerializer reads an empty value, whichever of these members it matches, the stored
        /// integer is 0. The result therefore compares equal to Empty.
        /// </summary>
        [XmlEnum("")] unknown = Empty,
        /// <summary>
        /// audio equals Audio. Empty is 0, still 1, video 2, so Audio is 3, and this name is 3 as
        /// well. C# accepts names that differ only in letter case. So a case-sensitive Enum.Parse
        /// of either "audio" or "Audio" gives 3, and both names write as "audio".
        /// </summary>
        [XmlEnum("audio")] audio = Audio,
        /// <summary>
        /// live equals Live, which is 4 (Audio 3 plus one). Both names carry the text "live", so a
        /// value written through either name reads back as 4.
        /// </summary>
        [XmlEnum("live")] live = Live,
        /// <summary>
        /// brightness equals Brightness. That is 6, after Live 4 and Lighting 5. Both carry the
        /// text "brightness", so either name gives the same XML output.
        /// </summary>
        [XmlEnum("brightness")] brightness = Brightness,
        /// <summary>
        /// power equals Power, which is 7 (Brightness 6 plus one), and this is the last member. The
        /// aliases set their values explicitly, so no later member takes an implicit number from
        /// them. A member appended here without an explicit value would become 8 (power 7 plus
        /// one), the same value as Blank.
        /// </summary>
        [XmlEnum("power")] power = Power,
    }

    /// <summary>ライブ入力の属性</summary>
    public enum LiveType {

        /// <summary>規定値</summary>
        [XmlEnum("")]
        Empty,

        /// <summary>ノーマルHDMI</summary>
        [XmlEnum("hdmi")]
        Hdmi,

        /// <summary>miracast</summary>
        [XmlEnum("miracast")]
        Miracast,
    }

    /// <summary>ログイン情報のタイプ属性</summary>
    public enum LoginType {

        /// <summary>管理者</summary>
        [XmlEnum("administrator")]
        Administrator,

        /// <summary>ユーザーレベル</summary>
        [XmlEnum("user")]
        User,
    }

    /// <summary>エラーコードの属性</summary>
    public enum ErrorCode {

        /// <summary>規定値</summary>
        [XmlEnum("")]
        Empty,

        /// <summary>認証ユーザー(ログイン者)ヌル</summary>
        [XmlEnum("NULL_AUTH_USER")]
        NullAuthUser,

        /// <summary>ログイン名不正</summary>
        [XmlEnum("INVALID_LOGIN_NAME")]
        InvalidLoginName,

        /// <summary>セッション有効時間が過ぎている</summary>
        [XmlEnum("SESSION_TIMEOUT")]
        SessionTimeout,

        /// <summary>すでにアドミニストレータでログインされている</summary>
        [XmlEnum("ALREADY_ADMIN_LOGIN")]
        AlreadyAdminLogin,

        /// <summary>種別が未設定</summary>
        [XmlEnum("NULL_TYPE")]
        NullType,

        /// <summary>ファイル名が未設定</summary>
        [XmlEnum("NULL_FILE_NAME")]
        NullFileName,

        /// <summary>ファイルサイズが未設定</summary>
        [XmlEnum("NULL_FILE_SIZE")]
        NullFileSize,

        /// <summary>種別不正</summary>
        [XmlEnum("INVALID_TYPE")]
        InvalidType,

        /// <summary>ファイルサイズ不正</summary>
        [XmlEnum("INVALID_FILE_SIZE")]
        InvalidFileSize,

        /// <summary>ファイル情報不正</summary>
        [XmlEnum("INVALID_CONTENT")]
        InvalidContent,

        /// <summary>ファイルがすでに存在する</summary>
        [XmlEnum("ALREADY_EXIST_CONTENT")]
        AlreadyExistContent,

        /// <summary>情報がすでに登録済み</summary>
        [XmlEnum("ALREADY_EXIST_INFO")]
        AlreadyExistInfo,

        /// <summary>プロジェクタの空き容量不足</summary>
        [XmlEnum("EMPTY_SPACE")]
        EmptySpace,

        /// <summary>容量オーバー</summary>
        [XmlEnum("CONTENTS_IS_BIG")]
        ContentIsBig,

        /// <summary>情報が未設定</summary>
        [XmlEnum("NULL_ITEM_INFO")]
        NullItemInfo,

        /// <summary>contentが未設定</summary>
        [XmlEnum("NULL_CONTENT")]
        NullContent,

        /// <summary>ファイルサイズよりcontentが大きい</summary>
        [XmlEnum("FILESIZE_OVER_CONTENT")]
        FileSizeOverContent,

        /// <summary>情報不正</summary>
        [XmlEnum("INVALID_ITEM_INFO")]
        InvalidItemInfo,

        /// <summary>lableが未設定</summary>
        [XmlEnum("NULL_LABEL")]
        NullLabel,

        /// <summary>プレゼン用コンテンツアイテムコピー失敗</summary>
        [XmlEnum("UPLOAD_FAILED_CONTENT")]
        UploadFailedContent,

        /// <summary>再生時間不正</summary>
        [XmlEnum("INVALID_DURATION")]
        InvalidDuration,

        /// <summary>度合い不正</summary>
        [XmlEnum("INVALID_BRIGHTNESS")]
        InvalidBrightness,

        /// <summary>登録の際に問題が発生</summary>
        [XmlEnum("UNABLE_REG")]
        UnableRegister,

        /// <summary>種別の専用項目が未設定</summary>
        [XmlEnum("NULL_THUMBNAIL")]
        NullThumbnail,

        /// <summary>サイズ不正</summary>
        [XmlEnum("INVALID_SIZE")]
        InvalidSize,

        /// <summary>色不正</summary>
        [XmlEnum("INVALID_COLOR")]
        InvalidColor,

        /// <summary>オリジナルかライブラリコンテンツかの状態不正</summary>
        [XmlEnum("INVALID_ORIGINAL")]
        InvalidOriginal,

        /// <summary>情報のパスが未設定</summary>
        [XmlEnum("NULL_ITEM_INFO_PATH")]
        NullItemInfoPath,

        /// <summary>すでに削除されているコンテンツ</summary>
        [XmlEnum("ALREADY_DELETED")]
        AlreadyDeleted,

        /// <summary>利用中のコンテンツであるので削除不可</summary>
        [XmlEnum("NOW_USED")]
        NowUsed,

        /// <summary>削除が禁止されています</summary>
        [XmlEnum("PROHIBIT_DELETE")]
        ProhibitDelete,

        /// <summary>割り込み情報が未設定</summary>
        [XmlEnum("NULL_INTERRUPT_INFO")]
        NullInterruptInfo,

        /// <summary>割り込み情報不正</summary>
        [XmlEnum("INVALID_INTERRUPT_INFO")]
        InvalidInterruptInfo,

        /// <summary>再生時間が未設定</summary>
        [XmlEnum("NULL_START_TIME")]
        NullStartTime,

        /// <summary>再生時間不正</summary>
        [XmlEnum("INVALID_START_TIME")]
        InvalidStartTime,

        /// <summary>終了時間が未設定</summary>
        [XmlEnum("NULL_END_TIME")]
        NullEndTime,

        /// <summary>終了時間不正</summary>
        [XmlEnum("INVALID_END_TIME")]
        InvalidEndTime,

        /// <summary>対象とするファイルが存在しない</summary>
        [XmlEnum("NOTEXIST_ITEM_INFO")]
        NotExistItemInfo,

        /// <summary>対象とする情報が存在しない</summary>
        [XmlEnum("NOTFOUND_ITEM_INFO")]
        NotFoundItemInfo,

        /// <summary>拡張情報のコピー時にエラー</summary>
        [XmlEnum("UPLOAD_FAILED_INTERRUPT")]
        UploadFailedInterrupt,

        /// <summary>再生時間フィールドが0</summary>
        [XmlEnum("DURATION_IS_ZERO")]
        DurationIsZero,

        /// <summary>時間が重複</summary>
        [XmlEnum("OVERLAPPING")]
        Overlapping,

        /// <summary>SDルートの情報不正</summary>
        [XmlEnum("SD_ROOT_INVALID")]
        SdRootInvalid,

        /// <summary>割り込みアイテムが設定中 または Spotで登録済み</summary>
        [XmlEnum("ALREADY_EXIST_INTERRUPT")]
        AlreadyExistInterrupt,

        /// <summary>開始時間(日付)がフィールドが非常に後(2009年の時)</summary>
        [XmlEnum("AFTER_START_TIME")]
        AfterStartTime,

        /// <summary>切り替えタイミングと重複</summary>
        [XmlEnum("OVERLAPED_DAY_CHANGE")]
        OverlapedDayChange,

        /// <summary>再生時間が短すぎる</summary>
        [XmlEnum("DURATION_IS_SHORT")]
        DurationIsShort,

        /// <summary>情報(aplx)の更新時にエラー</summary>
        [XmlEnum("UPDATE_FAILED_INTERRUPT")]
        UpdateFailedInterrupt,

        /// <summary>ターゲットが未設定</summary>
        [XmlEnum("NULL_TARGET_INFO")]
        NullTargetInfo,

        /// <summary>削除対象であるファイルからの情報がない</summary>
        [XmlEnum("FAILED_DELETE_INFO")]
        FailedDeleteInfo,

        /// <summary>ログイン情報が未設定</summary>
        [XmlEnum("NULL_LOGIN_INFO")]
        NullLoginInfo,

        /// <summary>ログイン情報不正</summary>
        [XmlEnum("INVALID_LOGIN_INFO")]
        InvalidLoginInfo,

        /// <summary>管理者名不正</summary>
        [XmlEnum("INVALID_ADMIN_NAME")]
        InvalidAdminName,

        /// <summary>ユーザ名不正</summary>
        [XmlEnum("INVALID_USER_NAME")]
        InvalidUserName,

        /// <summary>管理者パスワード不正</summary>
        [XmlEnum("INVALID_ADMIN_PASSWD")]
        InvalidAdminPassword,

        /// <summary>ユーザパスワード不正</summary>
        [XmlEnum("INVALID_USER_PASSWD")]
        InvalidUserPassword,

        /// <summary>管理者名とuser名が同一</summary>
        [XmlEnum("SAME_LOGIN_NAME")]
        SameLoginName,

        /// <summary>loginaccountの更新時にエラー</summary>
        [XmlEnum("UPDATE_FAILED_LOGIN")]
        UpdateFailedLogin,

        /// <summary>環境設定が未設定</summary>
        [XmlEnum("NULL_ENVIRONMENT_INFO")]
        NullEnvironmentInfo,

        /// <summary>環境設定不正</summary>
        [XmlEnum("INVALID_ENVIRONMENT_INFO")]
        InvalidEnvironmentInfo,

        /// <summary>デイ切り替えタイミングが不正</summary>
        [XmlEnum("INVALID_DAYCHANGE")]
        InvalidDayChange,

        /// <summary>スケジュール始点曜日が不正</summary>
        [XmlEnum("INVALID_START_WEEK")]
        InvalidStartWeek,

        /// <summary>終日スケジュール開始日時が不正</summary>
        [XmlEnum("INVALID_SIGNAGE_START")]
        InvalidSignageStart,

        /// <summary>終日スケジュール終了日時が不正</summary>
        [XmlEnum("INVALID_SIGNAGE_END")]
        InvalidSignageEnd,

        /// <summary>終日スケジュールの時間が矛盾</summary>
        [XmlEnum("INCONSISTENCY_SIGNAGE_TIME")]
        InconsistencySignageTime,

        /// <summary>環境設定(environment)の更新時にエラー</summary>
        [XmlEnum("UPDATE_FAILED_ENVIRONMENT")]
        UpdateFailedEnvironment,

        /// <summary>終日スケジュールの時間が矛盾</summary>
        [XmlEnum("INVALID_SIGNAGE_TIME")]
        InvalidSignageTime,

        /// <summary>起動時動作情報が未設定</summary>
        [XmlEnum("NULL_DEFAULT_INFO")]
        NullDefaultInfo,

        /// <summary>起動時動作情報不正</summary>
        [XmlEnum("INVALID_DEFAULT_INFO")]
        InvalidDefaultInfo,

        /// <summary>バックカラータグが不正</summary>
        [XmlEnum("INVALID_BACKCOLOR_TAG")]
        InvalidBackColorTag,

        /// <summary>red値が不正</summary>
        [XmlEnum("INVALID_BACKCOLOR_RED")]
        InvalidBackColorRed,

        /// <summary>green値が不正</summary>
        [XmlEnum("INVALID_BACKCOLOR_GREEN")]
        InvalidBackColorGreen,

        /// <summary>blue値が不正</summary>
        [XmlEnum("INVALID_BACKCOLOR_BLUE")]
        InvalidBackColorBlue,

        /// <summary>背景音楽タグが不正</summary>
        [XmlEnum("INVALID_BACKMUSIC_TAG")]
        InvalidBackMusicTag,

        /// <summary>背景音楽タグが存在しない</summary>
        [XmlEnum("NOTEXIST_BACKMUSIC_TAG")]
        NotExistBackMusicTag,

        /// <summary>
        /// Written and read as NOTEXIST_BACKMUSIC_FILE, the file counterpart of
        /// NotExistBackMusicTag just above. The text must match the incoming code character for
        /// character. XmlSerializer compares it case-sensitively, so "notexist_backmusic_file"
        /// would not map to this member.
        /// </summary>
        [XmlEnum("NOTEXIST_BACKMUSIC_FILE")]
        NotExistBackMusicFile,

        /// <summary>エフェクトタグが不正</summary>
        [XmlEnum("INVALID_EFFECT_TAG")]
        InvalidEffectTag,

        /// <summary>エフェクトタイプが不正</summary>
        [XmlEnum("INVALID_EFFECT_TYPE")]
        InvalidEffectType,

        /// <summary>再生時間タグが不正</summary>
        [XmlEnum("INVALID_DURATION_TAG")]
        InvalidDurationTag,

        /// <summary>静止画像再生時間が不正</summary>
        [XmlEnum("INVALID_DURATION_STILL")]
        InvalidDurationStill,

        /// <summary>ライブディスプレイ時間が不正</summary>
        [XmlEnum("INVALID_DURATION_LIVE")]
        InvalidDurationLive,

        /// <summary>ブラックバック明るさ再生時間が不正</summary>
        [XmlEnum("INVALID_DURATION_BRIGHTNESS")]
        InvalidDurationBrightness,

        /// <summary>電源再生時間が不正</summary>
        [XmlEnum("INVALID_DURATION_POWER")]
        InvalidDurationPower,

        /// <summary>プレビューがヌル</summary>
        [XmlEnum("NULL_PREVIEW_FILENAME")]
        NullPreviewFileName,

        /// <summary>電源ONのモード状態を表す数値が不正</summary>
        [XmlEnum("INVALID_SIGNAGE_MODE")]
        InvalidSignageMode,

        /// <summary>電源ONのモード状態を表す数値が不正</summary>
        [XmlEnum("INVALID_PREVIEW_MODE")]
        InvalidPreviewMode,

        /// <summary>プロジェクタで処理の実行時に失敗した</summary>
        [XmlEnum("FAILED_EXECUTE")]
        FailedExecute,

        /// <summary>プレビューなどスタートされている</summary>
        [XmlEnum("ALREADY_START")]
        AlreadyStart,

        /// <summary>何もスタートしていない</summary>
        [XmlEnum("ALREADY_STOP")]
        AlreadyStop,

        /// <summary>プレビュー対象ファイルが存在しない</summary>
        [XmlEnum("NOTFOUND_PREVIEW_FILE")]
        NotFoundPreviewFile,

        /// <summary>プレビュー対象のファイルが不正</summary>
        [XmlEnum("INVALID_PREVIEW_FILE")]
        InvalidPreviewFile,

        /// <summary>切り替え対象ファイルが存在しない</summary>
        [XmlEnum("NOTFOUND_CHANGED_FILE")]
        NotFoundChangedFile,

        /// <summary>切り替え対象ファイルが不正</summary>
        [XmlEnum("INVALID_CHANGED_FILE")]
        InvalidChangedFile,

        /// <summary>プレイリストが未設定</summary>
        [XmlEnum("NULL_PLAYLIST_INFO")]
        NullPlayListInfo,

        /// <summary>プレイリストが不正</summary>
        [XmlEnum("INVALID_PLAYLIST_INFO")]
        InvalidPlayListInfo,

        /// <summary>プレイリストからの情報作成時にエラー</summary>
        [XmlEnum("UPLOAD_FAILED_PLAYLIST")]
        UploadFailedPlayList,

        /// <summary>プレイリストが既に存在</summary>
        [XmlEnum("ALREADY_EXIST_PLAYLIST")]
        AlreadyExistPlayList,

        /// <summary>ファイルリスト取得時のエラー</summary>
        [XmlEnum("FAILED_GET_FILELIST")]
        FailedGetFileList,

        /// <summary>パスが設定されていない</summary>
        [XmlEnum("NULL_PLAYLIST_INFO_PATH")]
        NullPlayListInfoPath,

        /// <summary>デイパターンが未設定</summary>
        [XmlEnum("NULL_DAY_INFO")]
        NullDayInfo,

        /// <summary>デイパターン不正</summary>
        [XmlEnum("INVALID_DAY_INFO")]
        InvalidDayInfo,

        /// <summary>id名称が未設定</summary>
        [XmlEnum("NO_EMPTY_ID")]
        NoEmptyId,

        /// <summary>デイパターン情報登録失敗</summary>
        [XmlEnum("FAILED_REG_DAY_INFO")]
        FailedRegisterDayInfo,

        /// <summary>アイテム要素のitem-typeの値が不正</summary>
        [XmlEnum("INVALID_ITEM_ITEM_TYPE")]
        InvalidItemItemType,

        /// <summary>item属性のtypeの値が不正</summary>
        [XmlEnum("INVALID_AUDIO_ITEM_TYPE")]
        InvalidAudioItemType,

        /// <summary>item属性のtypeの値が不正</summary>
        [XmlEnum("INVALID_BRIGHTNESS_ITEM_TYPE")]
        InvalidBrightnessItemType,

        /// <summary>item属性のtypeの値が不正</summary>
        [XmlEnum("INVALID_POWER_ITEM_TYPE")]
        InvalidPowerItemType,

        /// <summary>電源パラメータ不正</summary>
        [XmlEnum("INVALID_POWER")]
        InvalidPower,

        /// <summary>デイパターン名が未設定</summary>
        [XmlEnum("NO_DAY_NAME")]
        NoDayName,

        /// <summary>キーワード「デイパターン情報のパス」未設定</summary>
        [XmlEnum("NULL_DAY_INFO_PATH")]
        NullDayInfoPath,

        /// <summary>「開始日づけ」フィールド不正</summary>
        [XmlEnum("INVALID_STARTDATE")]
        InvalidStartDate,

        /// <summary>「終了日づけ」フィールド不正</summary>
        [XmlEnum("INVALID_ENDDATE")]
        InvalidEndDate,

        /// <summary>「終了日づけ」フィールドが「開始日づけ」フィールドより前になっている</summary>
        [XmlEnum("LARGE_STARTDATE")]
        LargeStartDate,

        /// <summary>スケジュール情報が未設定</summary>
        [XmlEnum("NULL_SCHEDULE_INFO")]
        NullScheduleInfo,

        /// <summary>スケジュール情報不正</summary>
        [XmlEnum("INVALID_SCHEDULE_INFO")]
        InvalidScheduleInfo,

        /// <summary>スケジュール情報登録失敗</summary>
        [XmlEnum("FAILED_REG_SCHEDULE_INFO")]
        FailedRegisterScheduleInfo,

        /// <summary>キーワード「スケジュール」未設定</summary>
        [XmlEnum("NULL_SCHEDULE_INFO_PATH")]
        NullScheduleInfoPath,

        /// <summary>週名パターンが未設定</summary>
        [XmlEnum("NULL_WEEKDAY_INFO")]
        NullWeekdayInfo,

        /// <summary>週名パターン不正</summary>
        [XmlEnum("INVALID_WEEKDAY_INFO")]
        InvalidWeekdayInfo,

        /// <summary>週名パターン情報登録失敗</summary>
        [XmlEnum("FAILED_REG_WEEKDAY_INFO")]
        FailedRegisterWeekdayInfo,

        /// <summary>週ID不正</summary>
        [XmlEnum("INVALID_WEEK_ID")]
        InvalidWeekId,

        /// <summary>週ID未設定</summary>
        [XmlEnum("NULL_WEEK_ID")]
        NullWeekId,

        /// <summary>キーワード「週パターン」未設定</summary>
        [XmlEnum("NULL_WEEKDAY_INFO_PATH")]
        NullWeekdayInfoPath,

        /// <summary>ファイルリスト(スケジュール)取得時のエラー</summary>
        [XmlEnum("FAILED_GET_SCHEDULELIST")]
        FailedGetScheduleList,

        /// <summary>ファイルリスト(スケジュール・週パターン)取得時のエラー</summary>
        [XmlEnum("FAILED_GET_WEEKDAYLIST")]
        FailedGetWeekdayList,

        /// <summary>スケジュールファイル取得時のエラー</summary>
        [XmlEnum("FAILED_GET_SCHEDULEFILE")]
        FailedGetScheduleFile,

        /// <summary>スケジュールパターンファイル取得時のエラー</summary>
        [XmlEnum("FAILED_GET_WEEKDAYFILE")]
        FailedGetWeekdayFile,

        /// <summary>スケジュールファイル不正</summary>
        [XmlEnum("INVALID_SCHEDULEFILE")]
        InvalidScheduleFile,

        /// <summary>スケジュールパターンファイル不正</summary>
        [XmlEnum("INVALID_WEEKDAYFILE")]
        InvalidWeekdayFile,

        /// <summary>SDフォルダが不正</summary>
        [XmlEnum("SD_PATH_INVALID")]
        SdPathInvalid,

        /// <summary>現在時刻不正</summary>
        [XmlEnum("INVALID_CURRENT_TIME")]
        InvalidCurrentTime,

        /// <summary>現在時刻未設定</summary>
        [XmlEnum("NULL_CURRENT_TIME")]
        NullCurrentTime,

        /// <summary>終日スケジュールモード未設定</summary>
        [XmlEnum("NULL_SIGNAGE_MODE")]
        NullSignageMode,

        /// <summary>SDルートフォルダ未設定</summary>
        [XmlEnum("NULL_SD_ROOT_INFO")]
        NullSdRootInfo,

        /// <summary>スライドショー情報の表示方法が不正</summary>
        [XmlEnum("INVALID_SLIDESHOW_MODE_INFO")]
        InvalidSlideshowModeInfo,

        /// <summary>「プロジェクタID」のフィールド不正</summary>
        [XmlEnum("INVALID_PJID_INFO")]
        InvalidPjIdInfo,

        /// <summary>ゲットパラメータ不正</summary>
        [XmlEnum("UNMATCH_PARAMETER")]
        UnmatchParameter,

        /// <summary>プロジェクタ情報取得情エラー</summary>
        [XmlEnum("FAILED_GET_PRO_INFO")]
        FailedGetProInfo,

        /// <summary>SDカードが刺さっていない</summary>
        [XmlEnum("NO_SDCARD")]
        NoSdCard,

        /// <summary>ネットワークスタンバイ中</summary>
        [XmlEnum("NETWORK_STANDBY")]
        NetworkStandby,

        /// <summary>ネットワークスタンバイ情報が不正</summary>
        [XmlEnum("INVALID_NETWORK_STANDBY_INFO")]
        InvalidNetworkStandbyInfo,

        /// <summary>ネットワークスタンバイ情報が未設定</summary>
        [XmlEnum("NULL_NETWORK_STANDBY_INFO")]
        Null_NetworkStandbyInfo,

        /// <summary>SDカードがロックモードになっている</summary>
        [XmlEnum("SD_LOCKED")]
        SdLocked,

        /// <summary>プロジェクタ名称情報が不正</summary>
        [XmlEnum("INVALID_PROJECTOR_NAME_INFO")]
        InvalidProjectorNameInfo,

        /// <summary>SDロック情報が不正</summary>
        [XmlEnum("INVALID_SD_LOCK_INFO")]
        InvalidSdLockInfo,

        /// <summary>電源状態情報が不正</summary>
        [XmlEnum("INVALID_POWER_STATUS_INFO")]
        InvalidPowerStatusInfo,

        /// <summary>必須パラメータなし</summary>
        [XmlEnum("NULL_XMLARG")]
        Null_XmlArg,

        /// <summary>システムエラー</summary>
        [XmlEnum("SERVER_ERROR")]
        Server_Error,

        /// <summary>転送: 転送先が存在しない</summary>
        [XmlEnum("ERR_TRANSFER_NONEXIST")]
        ERR_TRANSFER_NONEXIST,

        /// <summary>転送: 転送先の空き容量不足</summary>
        [XmlEnum("ERR_TRANSFER_FULL")]
        ERR_TRANSFER_FULL,

        /// <summary>転送: 転送速度不足</summary>
        [XmlEnum("ERR_TRANSFER_LOWSPEED")]
        ERR_TRANSFER_LOWSPEED,

        /// <summary>アプリケーション: 使用中</summary>
        [XmlEnum("ERR_AP_BUSY")]
        ERR_AP_BUSY,

        /// <summary>アプリケーション: 認証失敗</summary>
        [XmlEnum("ERR_AP_AUTHEN")]
        ERR_AP_AUTHEN,

        /// <summary>アプリケーション: リセット中</summary>
        [XmlEnum("ERR_AP_RESET")]
        ERR_AP_RESET,

        /// <summary>テロップ: 222</summary>
        [XmlEnum("E_222")]
        E_222,

        /// <summary>テロップ: 223</summary>
        [XmlEnum("E_223")]
        E_223,

        /// <summary>テロップ: 226</summary>
        [XmlEnum("E_226")]
        E_226,
    }

    /// <summary>スケジュール情報に登録する曜日を表すコード
    /// /// </summary>
    public enum WeekdayCode {

        /// <summary>日曜日</summary>
        [XmlEnum("0")]
        Sunday,

        /// <summary>月曜日</summary>
        [XmlEnum("1")]
        Monday,

        /// <summary>火曜日</summary>
        [XmlEnum("2")]
        Tuesday,

        /// <summary>水曜日</summary>
        [XmlEnum("3")]
        Wednesday,

        /// <summary>木曜日</summary>
        [XmlEnum("4")]
        Thursday,

        /// <summary>金曜日</summary>
        [XmlEnum("5")]
        Friday,

        /// <summary>土曜日</summary>
        [XmlEnum("6")]
        Saturday,
    }
}
