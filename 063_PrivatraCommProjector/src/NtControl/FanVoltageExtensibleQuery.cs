/*
 * Reports the voltage of one fan from an extended range by wrapping a
 * PjHttp.FanVoltageExtensibleQuery. The caller chooses the fan through the int FanNo and reads the
 * result from FanVoltage.
 */
using System.Runtime.Serialization.Formatters;

namespace Privatra.Comm.Projector.NtControl
{
    /// <summary>
    /// ファン電圧状態取得を行うクラス。
    /// </summary>
    public class FanVoltageExtensibleQuery : NtControlMisCommandBase
    {
        /// <summary>
        /// ファンNo
        /// 01～69
        /// </summary>
        public int FanNo
        {
            // Both accessors go straight to the wrapped query, so this wrapper holds no state of
            // its own.
            get
            {
                return ((PjHttp.FanVoltageExtensibleQuery)_query).FanNo;
            }
            // As an int, the value carries no leading zero, so 01 and 1 are the same number here.
            // No range check is done in this setter.
            set
            {
                ((PjHttp.FanVoltageExtensibleQuery)_query).FanNo = value;
            }
        }

        /// <summary>
        /// ファン電圧を取得する
        /// </summary>
        public uint FanVoltage
        {
            get
            {
                // The voltage is returned as a uint with no unit conversion in this class.
                return ((PjHttp.FanVoltageExtensibleQuery)_query).FanVoltage;
            }
        }
        /// <summary>
        /// ファン電圧状態取得 
        /// </summary>
        public FanVoltageExtensibleQuery()
        {
            this._query = new PjHttp.FanVoltageExtensibleQuery();
        }
    }
}
