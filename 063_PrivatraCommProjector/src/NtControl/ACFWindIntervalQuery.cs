/*
 * Reports the ACF replaceable count by wrapping a PjHttp.ACFWindIntervalQuery. The constructor
 * stores that object in _query, and WindInterval reads it back unchanged.
 */
using System.Runtime.Serialization.Formatters;

namespace Privatra.Comm.Projector.NtControl
{
    /// <summary>
    /// ACF交換可能回数取得を行うクラス。
    /// </summary>
    public class ACFWindIntervalQuery : NtControlMisCommandBase
    {
        /// <summary>
        /// 交換可能回数を取得する
        /// </summary>
        public uint WindInterval
        {
            get
            {
                // The value is read from the wrapped object on each call, so no separate copy is
                // kept in this class.
                return ((PjHttp.ACFWindIntervalQuery)_query).WindInterval;
            }
        }

        /// <summary>
        /// ACF交換可能回数取得[情報状態] 
        /// </summary>
        public ACFWindIntervalQuery()
        {
            this._query = new PjHttp.ACFWindIntervalQuery();
        }
    }
}
