/*
 * Reports the target speed of fan 1 or 2 by wrapping a PjHttp.FanTargetRpmQuery. The caller
 * chooses the fan through the char FanNo and reads the target speed from RPM.
 */
using System.Runtime.Serialization.Formatters;

namespace Privatra.Comm.Projector.NtControl
{
    /// <summary>
    /// ファンの目標回転数取得を行うクラス。
    /// </summary>
    public class FanTargetRpmQuery : NtControlMisCommandBase
    {
        /// <summary>
        /// ファンNo
        /// ファンNo １ or ２
        /// </summary>
        public char FanNo
        {
            // FanNo is stored only in the wrapped object, so reading it back returns what the
            // query object holds.
            get
            {
                return ((PjHttp.FanTargetRpmQuery)_query).FanNo;
            }
            // No check limits the value here. As a char, '1' and (char)1 are different values, and
            // either one is passed on unchanged.
            set
            {
                ((PjHttp.FanTargetRpmQuery)_query).FanNo = value;
            }
        }

        /// <summary>
        /// 回転数を取得する
        /// </summary>
        public uint RPM
        {
            get
            {
                // This is the target speed, not the measured one. FanRpmQuery reports the measured
                // speed.
                return ((PjHttp.FanTargetRpmQuery)_query).RPM;
            }
        }


        /// <summary>
        /// ファンの目標回転数取得 
        /// </summary>
        public FanTargetRpmQuery()
        {
            this._query = new PjHttp.FanTargetRpmQuery();
        }
    }
}
