/*
 * Defines one numbering for projector commands: PJLink-style power, input, AV-mute and query
 * commands use small grouped codes, device features use codes from 101 upward, and a block from
 * 9001 adds more names. Many of those later names are aliases that share an earlier member's
 * value. ToString or Enum.GetName on a shared value may return any of its names. A switch cannot
 * list two aliases of one value as separate cases.
 */
namespace SyvaLin
{
    /// <summary>
    /// 實際投影機命令操作語法
    /// <see cref="SyvaLin.EnuPJLinkCommand"/>
    /// </summary>
    public enum EnuPJLinkCommand
    {
        /// <summary>
        /// UNKNOWN is 0, so it is the value a default-initialised field or variable of this type
        /// holds until a command is assigned.
        /// </summary>
        UNKNOWN = 0,

        /// <summary>
        /// Codes are grouped by tens: 11-13 power, 21-26 input, 31-39 AV mute, and 41-49 mostly
        /// status queries.
        /// </summary>
        POWER_ON = 11,
        POWER_OFF = 12,
        POWER_INFO = 13,

        /// <summary>
        /// Each of 21-25 also has three alias names below, e.g. 21 is also CmdInputSelect, INPT_1
        /// and INPUT_CH1, and Enum.Parse of any of those names yields 21.
        /// </summary>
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
       , FIRMWARE_UPDATE = 8001,

        // Names the GUI (062) uses for its schedule, log and control commands. The input
        // channels (and a schedule's input switches, in the order of its input list) are the
        // PJLink input types; a schedule's power and action commands are the
        // numbers above, which its list, its executor and the scheduler (048, 2002) store and
        // read; the others are numbered from 9001.
        AVMUTE0_OFF = 9001,
        AVMUTE0_ON = 9002,
        AVMUTE1_OFF = 9003,
        AVMUTE1_ON = 9004,
        AVMUTE2_ON = 9005,
        AVMUTE3_ON = 9006,
        AVMUTE4_ON = 9007,
        AVMUTE5_ON = 9008,
        CLEAR_CONTENT_DATA = 9009,
        /// <summary>
        /// A number slot taken by an alias stays unassigned: CLEAR_TELOP_DATA is 6002 rather than
        /// 9010, so (EnuPJLinkCommand)9010 compiles but Enum.IsDefined reports it as undefined.
        /// </summary>
        CLEAR_TELOP_DATA = TELOP_COMMAND_CLEAR,
        CLONING = 9011,
        CONTENT_DATA_RESET = 9012,
        CmdAVMuteAudioIsOFF = 9013,
        CmdAVMuteAudioIsON = 9014,
        CmdAVMuteOFFForAudioAndVideo = 9015,
        CmdAVMuteONForAudioAndVideo = 9016,
        CmdAVMuteVideoShutterIsOFF = 9017,
        CmdAVMuteVideoShutterIsON = 9018,
        CmdAVMuteVideoShutterOFF = 9019,
        CmdAVMuteVideoShutterON = 9020,
        /// <summary>
        /// CmdAutoAdjustment shares 101 with BRIGHTNESS_CONTROL, so a comparison against either
        /// name matches both.
        /// </summary>
        CmdAutoAdjustment = BRIGHTNESS_CONTROL,
        CmdDirectButtonDigitalLinkBox = 9022,
        CmdFlatContentsDistribution = SEND_FLAT_CONTENTS,
        CmdImageDelete = IMAGE_DISTINATION_CLEAR,
        CmdImageDistribution = IMAGE_DISTINATION_SEND,
        CmdInputSelect = INPUT_RGB,
        CmdInputSelect1 = INPUT_VIDEO,
        CmdInputSelect2 = INPUT_DIGITAL,
        CmdInputSelect3 = INPUT_STORAGE,
        CmdInputSelect4 = INPUT_NETWORK,
        CmdInputSelectDirect = 9031,
        CmdLightIDControl = LIGHTID_COMMAND,
        CmdNone = 9033,
        CmdOrderCommand = ORDER_COMMAND,
        CmdPowerOFF = POWER_OFF,
        CmdPowerON = POWER_ON,
        /// <summary>
        /// CmdReservationMultiInOne and CommandListOperation resolve to COMMAND_LIST (2002), which
        /// is distinct from ORDER_COMMAND (2001) and its aliases.
        /// </summary>
        CmdReservationMultiInOne = COMMAND_LIST,
        CmdSendContents = SEND_CONTENTS,
        CmdTelopDelete = TELOP_COMMAND_CLEAR,
        CmdTelopTransfer = TELOP_COMMAND,
        CommandListOperation = COMMAND_LIST,
        DELETE = 9042,
        DIRECT_BUTTONS = 9043,
        DOWNLOAD = 9044,
        Download_Contents = 9045,
        ECOIND = 9046,
        ECOMODE = 9047,
        FREEZE_CTRL_1 = 9048,
        /// <summary>
        /// Aliases can chain: FlatOperation equals CmdFlatContentsDistribution, which equals
        /// SEND_FLAT_CONTENTS, so all three are 4001.
        /// </summary>
        FlatOperation = CmdFlatContentsDistribution,
        Get_DaySchedules = 9050,
        Get_WeekdaySchedules = 9051,
        IMAGE_POWER_ON = 9052,
        IMAGE_SEND = IMAGE_DISTINATION_SEND,
        IMAGE_SEND_CLEAR = IMAGE_DISTINATION_CLEAR,
        IMGDISTSET = CmdImageDistribution,
        INPT_1 = INPUT_RGB,
        INPT_2 = INPUT_VIDEO,
        INPT_3 = INPUT_DIGITAL,
        INPT_4 = INPUT_STORAGE,
        INPT_5 = INPUT_NETWORK,
        INPUT_CH1 = INPUT_RGB,
        INPUT_CH2 = INPUT_VIDEO,
        INPUT_CH3 = INPUT_DIGITAL,
        INPUT_CH4 = INPUT_STORAGE,
        INPUT_CH5 = INPUT_NETWORK,
        INST_STILL = 9061,
        ImageDist = CmdImageDistribution,
        LIGHT_ID = LIGHTID_COMMAND,
        LOWER_THE_BRIGHTNESS = 9064,
        LightID_ControlStyle = CmdLightIDControl,
        M1_CableSwInput = 9066,
        MLD_OFF = 9067,
        MLD_ON = 9068,
        OnlyTelopOperation = 9069,
        OrderCommand = CmdOrderCommand,
        /// <summary>
        /// POWR is its own value, 9071, while POWR_1 is POWER_ON (11), so the two never compare
        /// equal.
        /// </summary>
        POWR = 9071,
        POWR_1 = POWER_ON,
        REPEAT_SWITCHING_OPTION = 9073,
        REQUEST_STORED_CONTENTS = 9074,
        SEND_CONTENT_DATA = SEND_CONTENTS,
        SEND_FPCONTENTS_LIST = SEND_FLAT_CONTENTS,
        SEND_TELOP_DATA = TELOP_COMMAND,
        SendContent = CmdSendContents,
        SendContent_1_4B_USB = 9079,
        Send_Contents_Damedection = 9080,
        Send_Order_Command = 9081,
        TelopOperation = CmdTelopTransfer,
        UPDAT = 9083,
        /// <summary>
        /// Get_DaySchedules and Get_WeekdaySchedules (9050, 9051) are separate from
        /// SIGNAGE_DAY_SCHEDULE and SIGNAGE_WEEKDAY_SCHEDULE (3004, 3005).
        /// </summary>
        Upload_Schedules = 9084,
        
    }
}
