//--------------------------------------------------------
// ｢クローズドキャプション｣プロパティ文字列変換クラス
//--------------------------------------------------------
using System;
using BRIROREN.Resource;

namespace BRIROREN.Data.Convert
{
    /// <summary>
    /// Produces the closed caption text for display.
    /// </summary>
    public class ClosedCaptionStringConverter : IStringConverter 
    {
        private ClsProjectorInfo _projInfo;

        //--------------------------------------------------------
        // コンストラクタ
        //--------------------------------------------------------
        public ClosedCaptionStringConverter(ClsProjectorInfo projInfo)
        {
            _projInfo = projInfo;
        }

        //--------------------------------------------------------
        // 文字列変換処理
        //--------------------------------------------------------
        public string Convert()
        {
            // All mapping from the stored ClosedCaption value to text is done by
            // ClsBRIRORENMisc.GetClosedCaption. This converter only supplies the current value on
            // each call, so a change to the projector object appears on the next call.
            return ClsBRIRORENMisc.GetClosedCaption(_projInfo.ClosedCaption);
        }
    }
}
