/*
 * Exhaust air overheat warning query. It takes all of its members from
 * WarningInputAirTemperatureQuery and only changes the wrapped PjHttp object.
 */
using System.Runtime.Serialization.Formatters;

namespace Privatra.Comm.Projector.NtControl
{
    /// <summary>
    /// 排気口温度過熱検知取得を行うクラス。
    /// </summary>
    public class WarningOutputAirTemperatureQuery : WarningInputAirTemperatureQuery
    {

        /// <summary>
        /// 排気口温度過熱警告取得[排気口温度]
        /// </summary>
        public WarningOutputAirTemperatureQuery()
        {
            // This runs after the base constructor, so it replaces any _query object that the base
            // constructor assigned.
            this._query = new PjHttp.WarningOutputAirTemperatureQuery();
        }
    }
}
