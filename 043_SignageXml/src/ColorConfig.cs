using System.Xml.Serialization;

namespace SignageXml
{
    /// <summary>
    /// 色再現の設定値
    /// </summary>
    public enum ColorConfig
    {
        /// <summary>空：色再現なしの映像を再生</summary>
        [XmlEnum("")]
        Empty,
        /// <summary>Less：0</summary>
        [XmlEnum("0")]
        High,
        /// <summary>Mid：1</summary>
        [XmlEnum("1")]
        Mid,
        /// <summary>More：2 </summary>
        [XmlEnum("2")]
        Low,
        /// <summary>ユーザ設定Personal：3</summary>
        [XmlEnum("3")]
        UserP,
        /// <summary>标准:64</summary>
        [XmlEnum("64")]
        Full,
        /// <summary>色温度初期値6500K:65</summary>
        [XmlEnum("65")]
        ColorTemperature6500K,
        /// <summary>色温度5000K:66</summary>
        [XmlEnum("66")]
        ColorTemperature5000K,
        /// <summary>色温度4200K:67</summary>
        [XmlEnum("67")]
        ColorTemperature4200K,
        /// <summary>色温度3500K:68</summary>
        [XmlEnum("68")]
        ColorTemperature3500K,
        /// <summary>色温度3000K:69</summary>
        [XmlEnum("69")]
        ColorTemperature3000K,
        /// <summary>红色:70</summary>
        [XmlEnum("70")]
        Red,
        /// <summary>绿色:71</summary>
        [XmlEnum("71")]
        Green,
        /// <summary>蓝色:72</summary>
        [XmlEnum("72")]
        Blue,
        /// <summary>黄色:73</summary>
        [XmlEnum("73")]
        Yellow,
        /// <summary>蓝绿色:74</summary>
        [XmlEnum("74")]
        Cyan,
        /// <summary>低红色:75</summary>
        [XmlEnum("75")]
        Magenta,
        /// <summary>User1:76</summary>
        [XmlEnum("76")]
        UserL1,
        /// <summary>User2:77</summary>
        [XmlEnum("77")]
        UserL2,
        /// <summary>User3:78</summary>
        [XmlEnum("78")]
        UserL3,
        /// <summary>User4:79</summary>
        [XmlEnum("79")]
        UserL4,
        /// <summary>User5:80</summary>
        [XmlEnum("80")]
        UserL5
    }
}
