/*
 * Fan-mode query for RZ470. It wraps a PjHttp.FanModeExtensibleQueryForRZ470 and adds the Alt
 * result to the Argv and FanMode members inherited from FanModeExtensibleQueryBase.
 */
using System.Runtime.Serialization.Formatters;

namespace Privatra.Comm.Projector.NtControl
{
    /// <summary>
    /// RZ470専用のファンモード拡張状態取得 を行うクラス。
    /// </summary>
    internal class FanModeExtensibleQueryForRZ470 : FanModeExtensibleQueryBase
    {
        /// <summary>
        /// 動作高度状態取得結果を取得する
        /// </summary>
        public string Alt
        {
            get
            {
                // This casts to the RZ470 type, while the inherited members cast to the base
                // PjHttp type. The object created below must therefore satisfy both casts.
                return ((PjHttp.FanModeExtensibleQueryForRZ470)_query).Alt;
            }
        }

        /// <summary>
        /// RZ470専用のファンモード拡張状態取得
        /// </summary>
        public FanModeExtensibleQueryForRZ470()
        {
            // This is the only assignment of _query in this class. The abstract base sets none.
            this._query = new PjHttp.FanModeExtensibleQueryForRZ470();
        }
    }
}
