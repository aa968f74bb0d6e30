/*
 * Reports the speed of one fan from an extended range by wrapping a PjHttp.FanRpmExtensibleQuery.
 * The caller chooses the fan through the int FanNo and reads the result from RPM.
 */
using System.Runtime.Serialization.Formatters;

namespace Privatra.Comm.Projector.NtControl
{
    /// <summary>
    /// ファン速度拡張状態取得を行うクラス。
    /// </summary>
    public class FanRpmExtensibleQuery : NtControlMisCommandBase
    {
        /// <summary>
        /// ファンNo
        /// 01～69
        /// </summary>
        public int FanNo
        {
            // FanNo is stored only in the wrapped object, and this class keeps no copy.
            get
            {
                return ((PjHttp.FanRpmExtensibleQuery)_query).FanNo;
            }
            // As an int, the value carries no leading zero, so 01 and 1 are the same number here.
            // No range check is done in this setter.
            set
            {
                ((PjHttp.FanRpmExtensibleQuery)_query).FanNo = value;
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
                return ((PjHttp.FanRpmExtensibleQuery)_query).RPM;
            }
        }

        /// <summary>
        /// ファン速度拡張状態取得 
        /// </summary>
        public FanRpmExtensibleQuery()
        {
            this._query = new PjHttp.FanRpmExtensibleQuery();
        }
    }
}
