using System.Xml.Serialization;

namespace FlatContentXml
{
    /// <summary>
    /// 画質設定
    /// </summary>
    public enum ColorConfig
    {
        /// <summary>
        /// An empty element or attribute maps to Empty; a code that is not listed makes
        /// deserialization fail.
        /// </summary>
        [XmlEnum("")]
        Empty,
        /// <summary>
        /// 画質
        /// </summary>
        [XmlEnum("0")]
        High,
        /// <summary>
        /// 標準
        /// </summary>
        [XmlEnum("1")]
        Mid,
        /// <summary>
        /// 低反射表示
        /// </summary>
        [XmlEnum("2")]
        Low,
        /// <summary>
        /// ユーザー設定（製品固有カラー再現設定値）
        /// </summary>
        [XmlEnum("3")]
        UserP,
        /// <summary>
        /// プラズマ高輝度パターン
        /// </summary>
        [XmlEnum("64")]
        Full,
        /// <summary>
        /// プラズマ高コントラスト温度6500K
        /// </summary>
        [XmlEnum("65")]
        ColorTemperature6500K,
        /// <summary>
        /// プラズマ高コントラスト温度5000K
        /// </summary>
        [XmlEnum("66")]
        ColorTemperature5000K,
        /// <summary>
        /// プラズマ高コントラスト温度4200K
        /// </summary>
        [XmlEnum("67")]
        ColorTemperature4200K,
        /// <summary>
        /// プラズマ高コントラスト温度3500K
        /// </summary>
        [XmlEnum("68")]
        ColorTemperature3500K,
        /// <summary>
        /// プラズマ高コントラスト温度3000K
        /// </summary>
        [XmlEnum("69")]
        ColorTemperature3000K,
        /// <summary>
        /// プラズマ高コントラスト赤色強調
        /// </summary>
        [XmlEnum("70")]
        Red,
        /// <summary>
        /// プラズマ高コントラスト緑色強調
        /// </summary>
        [XmlEnum("71")]
        Green,
        /// <summary>
        /// プラズマ高コントラスト青色強調
        /// </summary>
        [XmlEnum("72")]
        Blue,
        /// <summary>
        /// プラズマ高コントラスト黄色強調
        /// </summary>
        [XmlEnum("73")]
        Yellow,
        /// <summary>
        /// プラズマ高コントラストシアン強調
        /// </summary>
        [XmlEnum("74")]
        Cyan,
        /// <summary>
        /// プラズマ高コントラストマゼンダ強調
        /// </summary>
        [XmlEnum("75")]
        Magenta,
        /// <summary>
        /// 液晶輝度調整 製品固有カラー再現パターン1
        /// </summary>
        [XmlEnum("76")]
        UserL1,
        /// <summary>
        /// 液晶輝度調整 製品固有カラー再現パターン2
        /// </summary>
        [XmlEnum("77")]
        UserL2,
        /// <summary>
        /// 液晶輝度調整 製品固有カラー再現パターン3
        /// </summary>
        [XmlEnum("78")]
        UserL3,
        /// <summary>
        /// 液晶輝度調整 製品固有カラー再現パターン4
        /// </summary>
        [XmlEnum("79")]
        UserL4,
        /// <summary>
        /// 液晶輝度調整 製品固有カラー再現パターン5
        /// </summary>
        [XmlEnum("80")]
        UserL5,
    }
}
