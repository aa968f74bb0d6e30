/*
 * LD2 overheat warning query. It takes all of its members from WarningInputAirTemperatureQuery and
 * only changes the wrapped PjHttp object.
 */
using System.Runtime.Serialization.Formatters;

namespace Privatra.Comm.Projector.NtControl
{
    /// <summary>
    /// LD2過熱検知取得を行うクラス。
    /// </summary>
    public class WarningLD2TemperatureQuery : WarningInputAirTemperatureQuery
    {

        /// <summary>
        /// LD2 過熱警告取得[光源ユニット]
        /// </summary>
        public WarningLD2TemperatureQuery()
        {
            // This runs after the base constructor, so it replaces any _query object that the base
            // constructor assigned.
            this._query = new PjHttp.WarningLD2TemperatureQuery();
        }
    }
}
