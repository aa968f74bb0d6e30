/*
 * Reports the ACF used time in minutes by wrapping a PjHttp.ACFUsedTimeQuery. The constructor
 * stores that object in _query, and UsedTime reads it back.
 */
using System.Runtime.Serialization.Formatters;

namespace Privatra.Comm.Projector.NtControl
{
    /// <summary>
    /// ACF使用時間数取得処理を行うクラス。
    /// </summary>
    public class ACFUsedTimeQuery : NtControlMisCommandBase
    {
        /// <summary>
        /// ACF使用済み時間(分)を取得する
        /// </summary>
        public uint UsedTime
        {
            get
            {
                // The value is returned unchanged from the wrapped query. The cast only succeeds
                // while _query still holds the type created below.
                return ((PjHttp.ACFUsedTimeQuery)_query).UsedTime;
            }
        }

        /// <summary>
        /// ACF使用時間数取得[情報状態] 
        /// </summary>
        public ACFUsedTimeQuery()
        {
            this._query = new PjHttp.ACFUsedTimeQuery();
        }
    }
}
