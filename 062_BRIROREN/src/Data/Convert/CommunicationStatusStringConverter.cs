//--------------------------------------------------------
// ｢通信状態｣プロパティ文字列変換クラス
//--------------------------------------------------------
using System;
using BRIROREN.Resource;

namespace BRIROREN.Data.Convert
{
    /// <summary>
    /// Turns the projector's info status into a message. It is blank when fine, a looked-up error
    /// text for two error states, and "---" otherwise.
    /// </summary>
    public class CommunicationStatusStringConverter : IStringConverter 
    {
        private ClsProjectorInfo _projInfo;

        //--------------------------------------------------------
        // コンストラクタ
        //--------------------------------------------------------
        public CommunicationStatusStringConverter(ClsProjectorInfo projInfo)
        {
            _projInfo = projInfo;
        }

        //--------------------------------------------------------
        // 文字列変換処理
        //--------------------------------------------------------
        public string Convert()
        {
            string result = string.Empty;

            EnuInfoStatus infoStatus = _projInfo.InfoStatus;

            switch (infoStatus)
            {
                // OK yields an empty string, so nothing is shown when communication succeeded.
                case EnuInfoStatus.OK:
                    result = string.Empty;
                    break;

                case EnuInfoStatus.NETWORK_ERROR:
                case EnuInfoStatus.MODEL_DIFFERENT:
                    // The key is built from the enum member name, so NETWORK_ERROR looks up
                    // "EnuInfoStatus.NETWORK_ERROR". Renaming an enum member changes the key it
                    // needs.
                    result = ClsZendaRa.GetString("EnuInfoStatus." + _projInfo.InfoStatus.ToString());
                    break;

                case EnuInfoStatus.NO_INFO:
                // NO_INFO and any unlisted status share the "---" placeholder, so a new enum value
                // shows it until it is given its own case.
                default:
                    result = "---";
                    break;
            }

            return result;
        }
    }
}
