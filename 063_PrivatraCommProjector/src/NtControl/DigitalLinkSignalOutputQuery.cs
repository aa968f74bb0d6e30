/*
 * Reports the output signal resolution of one DIGITAL LINK output by wrapping a
 * PjHttp.DigitalLinkSignalOutputQuery. The caller picks the output through No, which lives only in
 * the wrapped object, and reads the result from SignalOutput.
 */
using System.Runtime.Serialization.Formatters;

namespace Privatra.Comm.Projector.NtControl
{
    /// <summary>
    /// デジタルリンクの出力信号解像度状態取得[デジタルリンク] を行うクラス。
    /// </summary>
    public class DigitalLinkSignalOutputQuery : NtControlMisCommandBase
    {
        /// <summary>
        /// 出力No
        /// 出力No 1 ～ 2 
        /// </summary>
        public char No
        {
            // This wrapper keeps no copy of the value. Both accessors go straight to the wrapped
            // query object.
            get
            {
                return ((PjHttp.DigitalLinkSignalOutputQuery)_query).No;
            }
            // No range check is done here. Because the value is a char, '1' and (char)1 are
            // different values, and either one is passed on unchanged.
            set
            {
                ((PjHttp.DigitalLinkSignalOutputQuery)_query).No = value;
            }
        }
        /// <summary>
        /// 文字列型の取得状態を取得する
        /// </summary>
        public string SignalOutput
        {
            get
            {
                // The resolution is returned as a raw string. It is not parsed here.
                return ((PjHttp.DigitalLinkSignalOutputQuery)_query).SignalOutput;
            }
        }

        /// <summary>
        /// デジタルリンクの出力信号解像度状態取得 
        /// </summary>
        public DigitalLinkSignalOutputQuery()
        {
            this._query = new PjHttp.DigitalLinkSignalOutputQuery();
        }
    }
}
