namespace TALTEREL.Controller.Notification.Mail
{
    /// <summary>
    /// カメラキャリブレーションの調整項目(ビットの組み合わせ)
    /// </summary>
    internal enum CukAdjustItems
    {
        CUKADJ_ITEM_NONE = 0,
        /// <summary>エッジブレンディング</summary>
        CUKADJ_ITEM_EDGE = 0x01,
        /// <summary>カラーマッチング</summary>
        CUKADJ_ITEM_COLOR = 0x02,
        /// <summary>ホワイトバランス</summary>
        CUKADJ_ITEM_WB = 0x04,
        /// <summary>ブラックレベル</summary>
        CUKADJ_ITEM_BL = 0x08,
        /// <summary>オートフォーカス</summary>
        CUKADJ_ITEM_AFOCUS = 0x10,
    }

    /// <summary>
    /// ファン部品の管理種別(エラー状態の部品種別で見分ける)
    /// </summary>
    internal enum ManageType
    {
        /// <summary>電圧で管理するファン</summary>
        Voltage = (int)ModelInformation.PartsType.VoltageWarning,
        /// <summary>回転数で管理するファン</summary>
        FanPsu = (int)ModelInformation.PartsType.SimpleVoltageWarning,
        /// <summary>自己診断ビットで管理するシロッコファン</summary>
        SirocoFanR = (int)ModelInformation.PartsType.SelfBitVoltageWarning,
    }
}
