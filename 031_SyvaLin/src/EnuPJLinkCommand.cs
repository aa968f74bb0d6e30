namespace SyvaLin
{
    /// <summary>
    /// 實際投影機命令操作語法
    /// <see cref="SyvaLin.EnuPJLinkCommand"/>
    /// </summary>
    public enum EnuPJLinkCommand
    {
        /// <summary>
        /// Zero is the default value of the enum, so an uninitialised or unrecognised command reads
        /// as UNKNOWN rather than as a real operation.
        /// </summary>
        UNKNOWN = 0,

        /// <summary>
        /// Values are grouped by tens per command family, so the tens digit marks the group; a new
        /// member must keep a free number inside its group's range.
        /// </summary>
        POWER_ON = 11,
        POWER_OFF = 12,
        POWER_INFO = 13,

        INPUT_RGB = 21,
        INPUT_VIDEO = 22,
        INPUT_DIGITAL = 23,
        INPUT_STORAGE = 24,
        INPUT_NETWORK = 25,
        INPUT_INFO = 26,

        AVMUTE_VIDEO = 31,
        AVMUTE_VIDEO_OFF = 32,
        AVMUTE_AUDIO = 33,
        AVMUTE_AUDIO_OFF = 34,
        AVMUTE_AVBOTH = 35,
        AVMUTE_AVBOTH_OFF = 36,
        AVMUTE_FROM_BUTTON = 37,
        AVMUTE_FROM_BUTTON_OFF = 38,
        AVMUTE_INFO = 39,

        ERROR_INFO = 41,
        LAMP_INFO = 42,

        INPUT_LIST_INFO = 43,
        NAME_INFO = 44,
        DEVELOPER_INFO = 45,
        MODEL_INFO = 46,
        OTHER_INFO = 47,
        CLASS_INFO = 48,
        PJLINK_2 = 49,
        CH_CTRL_BUTTON = 51,


        BRIGHTNESS_CONTROL = 101,

        IMAGE_DISTINATION_SEND = 111, //画像送出先設定
        IMAGE_DISTINATION_CLEAR = 112, //画像送出先削除

        /// <summary>
        /// Values from 1000 upward stand outside the numbered PJLink groups above, each feature
        /// taking its own thousand block.
        /// </summary>
        DL_BOX_CTRL_BTN = 1001,
        ORDER_COMMAND = 2001, // 発行命令リスト取得

        COMMAND_LIST = 2002,	// 発行命令リスト取得

        SEND_CONTENTS = 3001, //コンテンツ送受信
        SIGNAGE_UPLOAD = 3002, //サイネージ紐づけ
        SIGNAGE_DOWNLOAD = 3003, //サイネージダウンロード
        SIGNAGE_DAY_SCHEDULE = 3004,
        SIGNAGE_WEEKDAY_SCHEDULE = 3005,


        SEND_FLAT_CONTENTS = 4001, //ブラウザコンテンツ送受信

        LIGHTID_COMMAND = 5001,  // ライティング識別コマンド

        // 映像テロップ送信コマンド
        TELOP_COMMAND = 6001, // 映像テロップ送信コマンド
        TELOP_COMMAND_CLEAR = 6002, // 映像テロップ送信コマンド中止

        //クローニング配布
        CLONING_SEND = 7001

        //ファームウェア更新
       , FIRMWARE_UPDATE = 8001
        
    }
}
