/*
 * Base for the internal fan-mode queries. It adds no constructor, so each subclass must put into
 * _query an object castable to PjHttp.FanModeExtensibleQueryBase. Argv then writes the request
 * argument into that object, and FanMode reads the result back.
 */
using System.Runtime.Serialization.Formatters;

namespace Privatra.Comm.Projector.NtControl
{
    /// <summary>
    /// ファンモード拡張状態取得[UQM7500-N] [UCM7500-N] [CF1020a] [RZ470] [金華機種] を行うクラス。
    /// </summary>
    internal abstract class FanModeExtensibleQueryBase : NtControlMisCommandBase
    {
        /// <summary>
        /// 固定で１の指定
        /// 引数１　１ ～ ３ 
        /// </summary>
        public char Argv
        {
            // Argv is held only in the wrapped object, not in this class.
            get
            {
                return ((PjHttp.FanModeExtensibleQueryBase)_query).Argv;
            }
            // The value is written through without a range check. A subclass whose _query is not
            // castable to the base PjHttp type makes this throw InvalidCastException.
            set
            {
                ((PjHttp.FanModeExtensibleQueryBase)_query).Argv = value;
            }
        }

        /// <summary>
        /// ファンモードの状態取得結果を取得する
        /// </summary>
        public string FanMode
        {
            get
            {
                // This cast uses the base PjHttp type, so it works for every subclass that wraps a
                // derived query type.
                return ((PjHttp.FanModeExtensibleQueryBase)_query).FanMode;
            }
        }
    }
}
