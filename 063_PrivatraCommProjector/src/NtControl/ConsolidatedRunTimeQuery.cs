/*
 * Reports the light source's cumulative usage time by wrapping a PjHttp.ConsolidatedRunTimeQuery.
 * The constructor stores that object in _query, and UsedTime reads it back unchanged.
 */
using System.Runtime.Serialization.Formatters;

namespace Privatra.Comm.Projector.NtControl
{
    /// <summary>
    /// 光源累計使用時間状態取得を行うクラス。
    /// </summary>
    public class ConsolidatedRunTimeQuery : NtControlMisCommandBase
    {
        /// <summary>
        /// 光源累計使用時間を取得する
        /// </summary>
        public uint UsedTime
        {
            get
            {
                // The cast only succeeds while _query still holds the type created in the
                // constructor.
                return ((PjHttp.ConsolidatedRunTimeQuery)_query).UsedTime;
            }
        }

        /// <summary>
        /// 光源累計使用時間状態取得[プロジェクタ] 
        /// </summary>
        public ConsolidatedRunTimeQuery()
        {
            this._query = new PjHttp.ConsolidatedRunTimeQuery();
        }
    }
}
