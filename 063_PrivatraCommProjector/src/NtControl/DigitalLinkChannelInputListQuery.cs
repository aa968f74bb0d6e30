/*
 * Reports the DIGITAL LINK input channel list as one string by wrapping a
 * PjHttp.DigitalLinkChannelInputListQuery. The constructor stores that object in _query, and
 * ChannelInputList reads it back.
 */
using System.Runtime.Serialization.Formatters;

namespace Privatra.Comm.Projector.NtControl
{
    /// <summary>
    /// デジタルリンク入力チャンネルリスト状態取得を行うクラス。
    /// </summary>
    public class DigitalLinkChannelInputListQuery : NtControlMisCommandBase
    {
        /// <summary>
        /// 文字列型の取得状態を取得する
        /// </summary>
        public string ChannelInputList
        {
            get
            {
                // The list comes back as a single raw string. It is not split into channels here,
                // so callers must parse it.
                return ((PjHttp.DigitalLinkChannelInputListQuery)_query).ChannelInputList;
            }
        }

        /// <summary>
        /// デジタルリンク入力チャンネルリスト状態取得[デジタルリンク] 
        /// </summary>
        public DigitalLinkChannelInputListQuery()
        {
            this._query = new PjHttp.DigitalLinkChannelInputListQuery();
        }
    }
}
