/*
 * Reports which DIGITAL LINK input channel is selected, as a string, by wrapping a
 * PjHttp.DigitalLinkSelectInputChannelQuery. The constructor stores that object in _query, and
 * SelectInputChannel reads it back.
 */
using System.Runtime.Serialization.Formatters;

namespace Privatra.Comm.Projector.NtControl
{
    /// <summary>
    /// デジタルリンク入力選択状態を取得を行うクラス。
    /// </summary>
    public class DigitalLinkSelectInputChannelQuery : NtControlMisCommandBase
    {
        /// <summary>
        /// 文字列型の取得状態を取得する
        /// </summary>
        public string SelectInputChannel
        {
            get
            {
                // The string is passed through unparsed. Callers must map it to a channel
                // themselves.
                return ((PjHttp.DigitalLinkSelectInputChannelQuery)_query).SelectInputChannel;
            }
        }

        /// <summary>
        /// デジタルリンク入力選択状態を取得[デジタルリンク] 
        /// </summary>
        public DigitalLinkSelectInputChannelQuery()
        {
            this._query = new PjHttp.DigitalLinkSelectInputChannelQuery();
        }
    }
}
