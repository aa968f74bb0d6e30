/*
 * Reports the DIGITAL LINK output channel list as one string by wrapping a
 * PjHttp.DigitalLinkChannelOutputListQuery. The constructor stores that object in _query, and
 * ChannelOutputList reads it back.
 */
using System.Runtime.Serialization.Formatters;

namespace Privatra.Comm.Projector.NtControl
{
    /// <summary>
    /// デジタルリンク出力チャンネルリスト状態取得を行うクラス。
    /// </summary>
    public class DigitalLinkChannelOutputListQuery : NtControlMisCommandBase
    {
        /// <summary>
        /// 文字列型の取得状態を取得する
        /// </summary>
        public string ChannelOutputList
        {
            get
            {
                // The list comes back as a single raw string. It is not split into channels here,
                // so callers must parse it.
                return ((PjHttp.DigitalLinkChannelOutputListQuery)_query).ChannelOutputList;
            }
        }

        /// <summary>
        /// デジタルリンク出力チャンネルリスト状態取得[デジタルリンク] 
        /// </summary>
        public DigitalLinkChannelOutputListQuery()
        {
            this._query = new PjHttp.DigitalLinkChannelOutputListQuery();
        }
    }
}
