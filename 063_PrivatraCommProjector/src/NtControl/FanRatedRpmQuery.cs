/*
 * Reports the rated speed of one fan by wrapping a PjHttp.FanRatedRpmQuery. The caller chooses the
 * fan through FanNo, which is stored only in the wrapped object, and reads the result from RPM.
 */
using System.Runtime.Serialization.Formatters;

namespace Privatra.Comm.Projector.NtControl
{
    /// <summary>
    /// 定格回転数の取得を行うクラス。
    /// </summary>
    public class FanRatedRpmQuery : NtControlMisCommandBase
    {
        /// <summary>
        /// ファンNo
        /// ファンNo １ ～ ２ 
        /// </summary>
        public char FanNo
        {
            // Both accessors go straight to the wrapped query, so this wrapper holds no state of
            // its own.
            get
            {
                return ((PjHttp.FanRatedRpmQuery)_query).FanNo;
            }
            // No range check is done here. As a char, '1' and (char)1 are different values, and
            // either one is passed on unchanged.
            set
            {
                ((PjHttp.FanRatedRpmQuery)_query).FanNo = value;
            }
        }

        /// <summary>
        /// 定格回転数を取得する
        /// </summary>
        public uint RPM
        {
            get
            {
                // The rated speed is returned as a uint with no conversion in this class.
                return ((PjHttp.FanRatedRpmQuery)_query).RPM;
            }
        }

        /// <summary>
        /// 定格回転数の取得 
        /// </summary>
        public FanRatedRpmQuery()
        {
            this._query = new PjHttp.FanRatedRpmQuery();
        }
    }
}
