using System;
using TALTEREL.ModelInformation;

namespace TALTEREL.ProjectorInformation
{
    /// <summary>
    /// 輝度劣化ログ（ランプログ送信要求で読み出すログのバイナリ）。
    /// </summary>
    [Serializable]
    public class BrightDeteriorationLogData : ProjectorInternalData
    {
        public BrightDeteriorationLogData()
            : base(InternalDataId.BrightDeteriorationLogData)
        {
        }
    }
}
