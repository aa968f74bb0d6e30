//--------------------------------------------------------
// 「AVミュート情報」プロパティ文字列変換クラス
//--------------------------------------------------------
using System;
using BRIROREN.Resource;

namespace BRIROREN.Data.Convert
{
    /// <summary>
    /// Maps the AV mute code to a label looked up by key. Any code outside the four accepted ones
    /// gives "---".
    /// </summary>
    public class AvMuteStatusStringConverter : IStringConverter 
    {
        private ClsProjectorInfo _projInfo;

        //--------------------------------------------------------
        // コンストラクタ
        //--------------------------------------------------------
        public AvMuteStatusStringConverter(ClsProjectorInfo projInfo)
        {
            _projInfo = projInfo;
        }

        //--------------------------------------------------------
        // 文字列変換処理
        //--------------------------------------------------------
        public string Convert()
        {
            string string_value = string.Empty;
            // Compared as exact strings, so a null code, or one with extra spaces, falls through
            // to "---".
            string avMuteInfo = _projInfo.AVMuteInfo;

            // AVミュートがＯＦＦ状態であること + 正式な値
            if (avMuteInfo == "11" ||
                avMuteInfo == "21" ||
                avMuteInfo == "31" ||
                avMuteInfo == "30")
            {
                // The key is the prefix plus the raw code, so "30" looks up "AVMuteInfo30". Each
                // of the four accepted codes needs a matching resource entry.
                string_value = ClsZendaRa.GetString(String.Format("AVMuteInfo{0}", _projInfo.AVMuteInfo));
            }
            else
            {
                string_value = "---";
            }
            return string_value;
        }
    }
}
