using System.Runtime.Serialization.Formatters;

namespace Privatra.Comm.Projector.NtControl
{
    /// <summary>
    /// ファンモード拡張状態取得
    /// [UQM7500-N] [UCM7500-N] [KW6530] [KW6520] [金華機種] を行うクラス。
    /// </summary>
    internal class FanModeExtensibleQuery : FanModeExtensibleQueryBase
    {
        /// <summary>
        /// CLog出力中取得結果を取得する
        /// </summary>
        public string CLogLevel
        {
            get
            {
                // This cast needs the PjHttp.FanModeExtensibleQuery type or a subclass of it;
                // FanModeExtensibleQueryForDZ680 relies on that.
                return ((PjHttp.FanModeExtensibleQuery)_query).CLogLevel;
            }
        }

        /// <summary>
        /// ファンではなく、パルスを制御しているか取得する
        /// </summary>
        public string Quiet
        {
            get
            {
                // The value is a string from the low-level query; no conversion to bool is done
                // here.
                return ((PjHttp.FanModeExtensibleQuery)_query).Quiet;
            }
        }

        /// <summary>
        /// ファンモード拡張状態取得[UQM7500-N] [UCM7500-N] [KW6530] [KW6520] [金華機種]  
        /// </summary>
        public FanModeExtensibleQuery()
        {
            // A subclass constructor runs after this one and may replace _query; its type must
            // still cast to PjHttp.FanModeExtensibleQuery.
            this._query = new PjHttp.FanModeExtensibleQuery();
        }
    }
}
