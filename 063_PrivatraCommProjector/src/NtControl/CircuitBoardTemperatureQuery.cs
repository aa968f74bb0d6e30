/*
 * Reads the internal circuit board temperature. All reading logic is inherited from
 * FPTemperatureQueryBase, and this class only picks which PjHttp query object gets wrapped.
 */
using System.Runtime.Serialization.Formatters;

namespace Privatra.Comm.Projector.NtControl
{
    /// <summary>
    /// 内部回路基板温度取得を行うクラス。
    /// </summary>
    public class CircuitBoardTemperatureQuery : FPTemperatureQueryBase
    {

        /// <summary>
        /// 内部回路基板温度取得
        /// </summary>
        public CircuitBoardTemperatureQuery()
        {
            // This runs after the base constructor, so it replaces any _query that the base
            // constructor assigned.
            this._query = new PjHttp.CircuitBoardTemperatureQuery();
        }
    }
}
