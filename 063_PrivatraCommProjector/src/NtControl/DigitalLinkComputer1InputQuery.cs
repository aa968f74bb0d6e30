/*
 * Reports the DIGITAL LINK COMPUTER1 input state as a number by wrapping a
 * PjHttp.DigitalLinkComputer1InputQuery. The constructor stores that object in _query, and
 * Computer1Input reads it back.
 */
using System.Runtime.Serialization.Formatters;

namespace Privatra.Comm.Projector.NtControl
{
    /// <summary>
    /// COMPUTER1入力取得を行うクラス。
    /// </summary>
    public class DigitalLinkComputer1InputQuery : NtControlMisCommandBase
    {
        /// <summary>
        /// COMPUTER1入力状態を取得する
        /// </summary>
        public uint Computer1Input
        {
            get
            {
                // The value comes straight from the wrapped query. A _query of any other type
                // would throw InvalidCastException on this cast.
                return ((PjHttp.DigitalLinkComputer1InputQuery)_query).Computer1Input;
            }
        }

        /// <summary>
        /// COMPUTER1入力取得[デジタルリンク] 
        /// </summary>
        public DigitalLinkComputer1InputQuery()
        {
            this._query = new PjHttp.DigitalLinkComputer1InputQuery();
        }
    }
}
