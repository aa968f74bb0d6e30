/*
 * Turns a reply's result element into typed values: result_cd and protected as bool, error_cd as
 * the ErrorCode enum from FlatContentXml, remain as int, and signage as text.
 */
using System.Xml.Serialization;
using FlatContentXml;

namespace TelopXml.Response 
{
    /// <summary>
    /// SSPにコマンドを送信した時に返ってくる応答のresultタグの読み込みと取得を行う
    /// </summary>
    public class Result : XmlBase 
    {

        private string _signagedflag = string.Empty;
        /// <summary>
        /// Read as xs:boolean, so only "true", "false", "1" or "0" is accepted; any other text
        /// fails the whole deserialization, which ReadStream catches and ignores.
        /// </summary>
        private bool _resultCode;
        /// <summary>
        /// Holds the enum's zero value until an error_cd element is read.
        /// </summary>
        private ErrorCode _errorCode;
        /// <summary>
        /// Needs whole-number text within int range, such as "1024"; empty or decimal text fails
        /// the deserialization in the same way.
        /// </summary>
        private int _remainsize;
        private bool _protectflag;

        /// <summary>
        /// 操作完了後に返ってくる結果
        /// </summary>
        [XmlElement("result_cd")]
        public bool ResultCode
        {
                get { return _resultCode; }
                set { _resultCode = value; }
            }

        /// <summary>
        /// SSPがテロップ操作を受け付けた時に返ってくる
        /// </summary>
        [XmlElement("error_cd")]
        public ErrorCode ErrorCode
        {
            get { return _errorCode; }
            set { _errorCode = value; }
        }

        /// <summary>
        /// SSPがUSBメモリの設定情報結果を返ってく
        /// </summary>
        [XmlElement("remain")]
        public int Remain
        {
            get { return _remainsize; }
            set { _remainsize = value; }
        }

        /// <summary>
        /// USBメモリの設定情報結果がProtectになったら帰ってくる、USBメモリ側の制御情報はFalseが常状態になっていて、USBメモリ書き込み制御ぼたんを押したら、TrueYにかわる
        /// </summary>
        [XmlElement("protected")]
        public bool ProtectFlag
        {
            get { return _protectflag; }
            set { _protectflag = value; }
        }

        /// <summary>
        /// SIGNAGEの設定情報結果がProtectになったら帰ってくる
        /// </summary>
        [XmlElement("signage")]
        public string SignageFlag
        {
            get { return _signagedflag; }
            set { _signagedflag = value; }
        }
    }
}
