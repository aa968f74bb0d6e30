/*
 * Reports the speed of fan 1 or 2 by wrapping a PjHttp.FanRpmQuery. The caller chooses the fan
 * through the char FanNo and reads the result from RPM.
 */
using System.Runtime.Serialization.Formatters;

namespace Privatra.Comm.Projector.NtControl
{
    /// <summary>
    /// ファン速度状態取得を行うクラス。
    /// </summary>
    public class FanRpmQuery : NtControlMisCommandBase
    {
        /// <summary>
        /// ファンNo
        /// ファンNo １ or ２ 
        /// </summary>
        public char FanNo
        {
            // Both accessors go straight to the wrapped query, so this wrapper holds no state of
            // its own.
            get
            {
                return ((PjHttp.FanRpmQuery)_query).FanNo;
            }
            // No check limits the value here. As a char, '1' and (char)1 are different values, and
            // either one is passed on unchanged.
            set
            {
                ((PjHttp.FanRpmQuery)_query).FanNo = value;
            }
        }

        /// <summary>
        /// 回転数/秒*100を取得する
        /// </summary>
        public uint RPM
        {
            get
            {
                // The value is returned exactly as the wrapped query holds it. No scaling is
                // applied here.
                return ((PjHttp.FanRpmQuery)_query).RPM;
            }
        }

        /// <summary>
        /// ファン速度状態取得 
        /// </summary>
        public FanRpmQuery()
        {
            this._query = new PjHttp.FanRpmQuery();
        }
    }
}
