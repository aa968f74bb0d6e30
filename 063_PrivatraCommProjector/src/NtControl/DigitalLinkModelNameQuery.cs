/*
 * Reports the model name over DIGITAL LINK by wrapping a PjHttp.DigitalLinkModelNameQuery. The
 * constructor stores that object in _query, and ModelName reads the string back.
 */
using System.Runtime.Serialization.Formatters;

namespace Privatra.Comm.Projector.NtControl
{
    /// <summary>
    /// モデル名取得を行うクラス。
    /// </summary>
    public class DigitalLinkModelNameQuery : NtControlMisCommandBase
    {
        /// <summary>
        /// 文字列型の取得状態を取得する
        /// </summary>
        public string ModelName
        {
            get
            {
                // The name is returned as the wrapped query holds it. No trimming or null check is
                // done here.
                return ((PjHttp.DigitalLinkModelNameQuery)_query).ModelName;
            }
        }

        /// <summary>
        /// モデル名取得[デジタルリンク] 
        /// </summary>
        public DigitalLinkModelNameQuery()
        {
            this._query = new PjHttp.DigitalLinkModelNameQuery();
        }
    }
}
