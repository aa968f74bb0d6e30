//--------------------------------------------------------
// 「投写レンズボード温度」プロパティ文字列変換クラス
//--------------------------------------------------------
using System;
using BRIROREN.Resource;

namespace BRIROREN.Data.Convert
{
    /// <summary>
    /// Produces the display text for a board temperature taken from the projector info.
    /// </summary>
    public class BoardTempStringConverter : IStringConverter
    {
        private ClsProjectorInfo _projInfo;

        //--------------------------------------------------------
        // コンストラクタ
        //--------------------------------------------------------
        public BoardTempStringConverter(ClsProjectorInfo projInfo)
        {
            _projInfo = projInfo;
        }

        //--------------------------------------------------------
        // 文字列変換処理
        //--------------------------------------------------------
        public string Convert()
        {
            // Index 0 selects the first board temperature only. The text shown is whatever
            // ClsBRIRORENMisc.GetStr returns for that value, so any placeholder rule follows that
            // helper.
            return ClsBRIRORENMisc.GetStr(_projInfo.GetBoardTemp(0));
        }
    }
}
