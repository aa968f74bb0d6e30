/*
 * Fan-mode query for DZ680. It reuses every member of FanModeExtensibleQuery and only changes
 * which PjHttp object is wrapped.
 */
using System.Runtime.Serialization.Formatters;

namespace Privatra.Comm.Projector.NtControl
{
    /// <summary>
    /// DZ680専用のファンモード拡張状態取得 を行うクラス。
    /// </summary>
    internal class FanModeExtensibleQueryForDZ680 : FanModeExtensibleQuery
    {
        /// <summary>
        /// DZ680専用のファンモード拡張状態取得
        /// </summary>
        public FanModeExtensibleQueryForDZ680()
        {
            // The base constructor runs first and assigns a PjHttp.FanModeExtensibleQuery, which
            // this line replaces. The inherited CLogLevel and Quiet getters cast to that base
            // type, so this object must be castable to it.
            this._query = new PjHttp.FanModeExtensibleQueryForDZ680();
        }
    }
}
