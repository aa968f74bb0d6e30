/*
 * LD3 overheat warning query. It takes all of its members from WarningInputAirTemperatureQuery and
 * only changes the wrapped PjHttp object.
 */
using System.Runtime.Serialization.Formatters;

namespace Privatra.Comm.Projector.NtControl
{
    /// <summary>
    /// LD3過熱検知取得を行うクラス。
    /// </summary>
    public class WarningLD3TemperatureQuery : WarningInputAirTemperatureQuery
    {

        /// <summary>
        /// LD3 過熱警告取得[光源ユニット]
        /// </summary>
        public WarningLD3TemperatureQuery()
        {
            // This runs after the base constructor, so it replaces any _query object that the base
            // constructor assigned.
            this._query = new PjHttp.WarningLD3TemperatureQuery();
        }
    }
}
