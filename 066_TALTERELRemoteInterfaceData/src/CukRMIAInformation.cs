using System.Runtime.Serialization;

namespace TALTEREL.RemoteInterface.Data
{
    /// <summary>
    /// Cukに含まれるRMIAのバージョン情報を保持するクラス。
    /// </summary>
    [DataContract]
    public class CukRMIAInformation
    {
        /// <summary>
        /// RMIA_GeoPro。RMIA(Remote Display Interface Application)のバージョン。GeoProのバージョンとは無関係。
        /// </summary>
        [DataMember(Name = "RMIA_GeoPro")]
        public string RMIAGeoPro { get; set; }

        /// <summary>
        /// RMIA_CUK。RMIA(Remote Display Interface Application)のバージョン。
        /// </summary>
        [DataMember(Name="RMIA_CUK")]
        public string RMIACUK { get; set; }

        /// <summary>
        /// RMIA_WebService。RMIA(Remote Display Interface Application)のバージョン。
        /// </summary>
        [DataMember(Name = "RMIA_Web_Service")]
        public string RMIAWebService { get; set; }
    }

    /// <summary>
    /// Cukに含まれるRMIAのバージョンチェック結果を表す構造体。
    /// </summary>
    [DataContract]
    public class CukRMIAInformationResponse
    {
        /// <summary>
        /// RMIAのバージョン情報。
        /// </summary>
        [DataMember]
        public CukRMIAInformation Version { get; set; }

        /// <summary>
        /// 結果コード。
        /// </summary>
        [DataMember]
        public ErrorId Result { get; set; }
    }
}
