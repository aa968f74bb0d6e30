/*
 * Reports the closed-caption on/off state as a string by wrapping a PjHttp.ClosedCaptionQuery. The
 * constructor stores that object in _query, and State reads it back.
 */
using System.Runtime.Serialization.Formatters;

namespace Privatra.Comm.Projector.NtControl
{
    /// <summary> 
    /// CCタイトル表示ON/OFF状態取得を行うクラス。
    /// </summary>
    public class ClosedCaptionQuery : NtControlMisCommandBase
    {
        /// <summary>
        /// CCタイトル表示状態を取得する
        /// </summary>
        public string State
        {
            get
            {
                // The state string is returned unparsed. Callers must interpret its values
                // themselves.
                return ((PjHttp.ClosedCaptionQuery)_query).State;
            }
        }

        /// <summary>
        /// CCタイトル表示ON/OFF状態取得[クローズドキャプション] 
        /// </summary>
        public ClosedCaptionQuery()
        {
            this._query = new PjHttp.ClosedCaptionQuery();
        }
    }
}
