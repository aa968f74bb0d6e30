/*
 * Reports the remaining ACF time in minutes. It wraps a PjHttp.ACFRemainTimeQuery, which the
 * constructor stores in the inherited _query field and which RemainTime reads.
 */
using System.Runtime.Serialization.Formatters;

namespace Privatra.Comm.Projector.NtControl
{
    /// <summary>
    /// ACF 交換時期時間算出問い合わせを行うクラス。
    /// </summary>
    public class ACFRemainTimeQuery : NtControlMisCommandBase
    {
        /// <summary>
        /// ACF残時間(分)を取得する
        /// </summary>
        public uint RemainTime
        {
            get
            {
                // The cast targets the type that the constructor creates. If _query is ever set to
                // another type, this getter throws InvalidCastException.
                return ((PjHttp.ACFRemainTimeQuery)_query).RemainTime;
            }
        }

        /// <summary>
        /// ACF 交換時期時間算出問い合わせ[情報状態] 
        /// </summary>
        public ACFRemainTimeQuery()
        {
            this._query = new PjHttp.ACFRemainTimeQuery();
        }
    }
}
