/*
 * Reports the DIGITAL LINK closed-caption setting as a number by wrapping a
 * PjHttp.DigitalLinkClosedCaptionQuery. The constructor stores that object in _query, and
 * ClosedCaption reads it back.
 */
using System.Runtime.Serialization.Formatters;

namespace Privatra.Comm.Projector.NtControl
{
    /// <summary>
    /// CC クローズドキャプション取得を行うクラス。
    /// </summary>
    public class DigitalLinkClosedCaptionQuery : NtControlMisCommandBase
    {
        /// <summary>
        /// CC クローズドキャプション状態を取得する
        /// </summary>
        public uint ClosedCaption
        {
            get
            {
                // The value is returned as a uint, unlike ClosedCaptionQuery, which returns a
                // string state.
                return ((PjHttp.DigitalLinkClosedCaptionQuery)_query).ClosedCaption;
            }
        }

        /// <summary>
        /// CC クローズドキャプション取得[デジタルリンク] 
        /// </summary>
        public DigitalLinkClosedCaptionQuery()
        {
            this._query = new PjHttp.DigitalLinkClosedCaptionQuery();
        }
    }
}
