/*
 * Overheat warning query for the light source unit. It takes all of its members from
 * WarningInputAirTemperatureQuery and only changes the wrapped PjHttp object.
 */
using System.Runtime.Serialization.Formatters;

namespace Privatra.Comm.Projector.NtControl
{
    /// <summary>
    /// 光源ユニットの吸気口温度過熱検知取得を行うクラス。
    /// </summary>
    public class WarningOpticsModuleTemperatureQuery : WarningInputAirTemperatureQuery
    {

        /// <summary>
        /// 光源ユニット過熱警告取得[光源ユニット]
        /// </summary>
        public WarningOpticsModuleTemperatureQuery()
        {
            // This runs after the base constructor, so it replaces any _query object that the base
            // constructor assigned.
            this._query = new PjHttp.WarningOpticsModuleTemperatureQuery();
        }
    }
}
