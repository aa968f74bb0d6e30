/*
 * Reports the input signal resolution of one DIGITAL LINK input by wrapping a
 * PjHttp.DigitalLinkSignalInputQuery. The caller picks the input through No, which lives only in
 * the wrapped object, and reads the result from SignalInput.
 */
using System.Runtime.Serialization.Formatters;

namespace Privatra.Comm.Projector.NtControl
{
    /// <summary>
    /// デジタルリンクの入力信号解像度状態取得[デジタルリンク] を行うクラス。
    /// </summary>
    public class DigitalLinkSignalInputQuery : NtControlMisCommandBase
    {
        /// <summary>
        /// 入力No
        /// 入力No 1 ～ 2 
        /// </summary>
        public char No
        {
            // This wrapper keeps no copy of the value. Both accessors go straight to the wrapped
            // query object.
            get
            {
                // The getter returns whatever the wrapped object holds, including a value that was
                // never set.
                return ((PjHttp.DigitalLinkSignalInputQuery)_query).No;
            }
            // No range check is done here. Because the value is a char, '1' and (char)1 are
            // different values, and either one is passed on unchanged.
            set
            {
                ((PjHttp.DigitalLinkSignalInputQuery)_query).No = value;
            }
        }

        /// <summary>
        /// 文字列型の取得状態を取得する
        /// </summary>
        public string SignalInput
        {
            get
            {
                // The resolution is returned as a raw string. It is not parsed here.
                return ((PjHttp.DigitalLinkSignalInputQuery)_query).SignalInput;
            }
        }

        /// <summary>
        /// デジタルリンクの入力信号解像度状態取得 
        /// </summary>
        public DigitalLinkSignalInputQuery()
        {
            this._query = new PjHttp.DigitalLinkSignalInputQuery();
        }
    }
}
