/*
 * Reports the ACF used air-volume time by wrapping a PjHttp.ACFTimeFromWindQuery. The constructor
 * stores that object in _query, and UsedTime reads it back.
 */
using System.Runtime.Serialization.Formatters;

namespace Privatra.Comm.Projector.NtControl
{
    /// <summary>
    /// ACF使用済み風量時間取得を行うクラス。
    /// </summary>
    public class ACFTimeFromWindQuery : NtControlMisCommandBase
    {
        /// <summary>
        /// 使用時間を取得する
        /// </summary>
        public uint UsedTime
        {
            get
            {
                // No conversion is done here; the value comes straight from the wrapped query. A
                // _query of any other type would throw InvalidCastException on this cast.
                return ((PjHttp.ACFTimeFromWindQuery)_query).UsedTime;
            }
        }

        /// <summary>
        /// ACF使用済み風量時間取得[情報状態] 
        /// </summary>
        public ACFTimeFromWindQuery()
        {
            this._query = new PjHttp.ACFTimeFromWindQuery();
        }
    }
}
