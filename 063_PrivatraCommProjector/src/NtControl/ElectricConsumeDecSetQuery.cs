/*
 * Reports the power-consumption decimal-point setting as a string by wrapping a
 * PjHttp.ElectricConsumeDecSetQuery. The constructor stores that object in _query, and DecSet
 * reads it back.
 */
using System.Runtime.Serialization.Formatters;

namespace Privatra.Comm.Projector.NtControl
{
    /// <summary>
    /// 電力消費状態取得の照会と小数点位置を取得する
    /// [進歩型機種機器プロジェクタ] 
    /// </summary>
    public class ElectricConsumeDecSetQuery : NtControlMisCommandBase
    {
        /// <summary>
        /// 電力消費 / 小数点位置
        /// </summary>
        public string DecSet
        {
            get
            {
                // The string is returned unparsed, so any use of the decimal position happens
                // outside this class.
                return ((PjHttp.ElectricConsumeDecSetQuery)_query).DecSet;
            }
        }

        /// <summary>
        /// 電力消費状態取得の照会と小数点位置を取得する[進歩型機種機器プロジェクタ] 
        /// </summary>
        public ElectricConsumeDecSetQuery()
        {
            this._query = new PjHttp.ElectricConsumeDecSetQuery();
        }
    }
}
