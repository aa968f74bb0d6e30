//--------------------------------------------------------
// 「カメラ接続情報」プロパティ文字列変換クラス
//--------------------------------------------------------
using System;
using BRIROREN.Resource;

namespace BRIROREN.Data.Convert
{
    /// <summary>
    /// Produces the display text for the network camera IP held in the projector info.
    /// </summary>
    public class CameraSupportStringConverter : IStringConverter
    {
        private ClsProjectorInfo _projInfo;

        //--------------------------------------------------------
        // コンストラクタ
        //--------------------------------------------------------
        public CameraSupportStringConverter(ClsProjectorInfo projInfo)
        {
            _projInfo = projInfo;
        }

        //--------------------------------------------------------
        // 文字列変換処理
        //--------------------------------------------------------
        public string Convert()
        {
            // Does no formatting of its own: NetworkCameraIP goes through ClsBRIRORENMisc.GetStr,
            // the same helper the board temperature converter calls. Any rule for empty or missing
            // values therefore comes from that helper.
            return ClsBRIRORENMisc.GetStr(_projInfo.NetworkCameraIP);
        }
    }
}
