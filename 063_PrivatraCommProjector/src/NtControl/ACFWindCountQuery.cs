/*
 * Reports the ACF used wind count by wrapping a PjHttp.ACFWindCountQuery. The constructor stores
 * that object in _query, and WindCount reads it back unchanged.
 */
using System.Runtime.Serialization.Formatters;

namespace Privatra.Comm.Projector.NtControl
{
    /// <summary>
    /// ACF使用済み風速回数(使用量予測基準)取得を行うクラス。
    /// </summary>
    public class ACFWindCountQuery : NtControlMisCommandBase
    {
        /// <summary>
        /// 風量カウントを取得する
        /// </summary>
        public uint WindCount
        {
            get
            {
                // The cast depends on the constructor's choice of type. Replacing _query with any
                // other type would make this throw InvalidCastException.
                return ((PjHttp.ACFWindCountQuery)_query).WindCount;
            }
        }

        /// <summary>
        /// ACF使用済み風速回数(使用量予測基準)取得[情報状態] 
        /// </summary>
        public ACFWindCountQuery()
        {
            this._query = new PjHttp.ACFWindCountQuery();
        }
    }
}
