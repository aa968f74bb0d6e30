/*
 * Reports the high-altitude mode state as a string by wrapping a PjHttp.AltitudeModeQuery. The
 * class is internal, so only code in this assembly can create it.
 */
using System.Runtime.Serialization.Formatters;

namespace Privatra.Comm.Projector.NtControl
{
    /// <summary>
    /// 高地気圧モード状態取得を行うクラス。
    /// </summary>
    internal class AltitudeModeQuery : NtControlMisCommandBase
    {
        /// <summary>
        /// 文字列型の取得状態を取得する
        /// </summary>
        public string AltitudeMode
        {
            get
            {
                // The string is passed through as the wrapped query holds it. No parsing or null
                // check happens here.
                return ((PjHttp.AltitudeModeQuery)_query).AltitudeMode;
            }
        }

        /// <summary>
        /// 高地気圧モード状態取得[プロジェクタ] 
        /// </summary>
        public AltitudeModeQuery()
        {
            this._query = new PjHttp.AltitudeModeQuery();
        }
    }
}
