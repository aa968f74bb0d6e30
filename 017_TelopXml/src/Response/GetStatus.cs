/*
 * Models the status part of a response: a usb element with ready, ready_info, remain and protected
 * texts, and a target element whose signage child holds the signage text. Everything stays text,
 * unlike the typed remain and protected values in Result, so callers interpret the values
 * themselves.
 */
using System.Xml.Serialization;

namespace TelopXml.Response
{
    /// <summary>
    /// USBとSIGNAGEの操作で呈示される情報の読み込みと出力を行う
    /// </summary>
    public class GetStatus
    {
        /// <summary>
        /// Both children are created up front, so UsbInfo and SinageInfo are not null after
        /// construction or after reading a reply that omits them. Writing therefore emits both
        /// elements, with their empty strings as empty elements.
        /// </summary>
        private USBInfo _usbinfo = new USBInfo();
        private Signage _signage = new Signage();

        /// <summary>
        /// USBメモリ操作で返ってくる内容
        /// </summary>
        [XmlElement("usb")]
        public USBInfo UsbInfo
        {
            get { return _usbinfo; }
            set { _usbinfo = value; }
        }

        /// <summary>
        /// SIGNAGEに関わる操作で返ってくる内容
        /// </summary>
        [XmlElement("target")]
        public Signage SinageInfo
        {
            get { return _signage; }
            set { _signage = value; }
        }
    }

    /// <summary>
    /// USBメモリ操作で返ってくる情報一式
    /// </summary>
    public class USBInfo
    {
        private string _ready = string.Empty;

        private string _ready_info = string.Empty;

        private string _remain = string.Empty;

        private string _protected = string.Empty;

        /// <summary>
        /// USBメモリ操作を受け付け出来る状態になったか
        /// </summary>
        [XmlElement("ready")]
        public string Ready
        {
            get { return _ready; }
            set { _ready = value; }
        }

        /// <summary>
        /// USBメモリ操作可能状態ではない時に呈示される理由
        /// </summary>
        [XmlElement("ready_info")]
        public string Ready_Info
        {
            get { return _ready_info; }
            set { _ready_info = value; }
        }

        /// <summary>
        /// USBメモリの残り容量
        /// </summary>
        [XmlElement("remain")]
        public string Remain
        {
            get { return _remain; }
            set { _remain = value; }
        }

        /// <summary>
        /// USBメモリの書き込み制御
        /// </summary>
        [XmlElement("protected")]
        public string Protected
        {
            get { return _protected; }
            set { _protected = value; }
        }


    }

    /// <summary>
    /// SIGNAGEのステータスかテロップのUPDATEを読み込む
    /// </summary>
    public class Signage
    {
        /// <summary>
        /// Backs the signage element, one level below the target element that SinageInfo maps to.
        /// </summary>
        private string _signage = string.Empty;

        /// <summary>
        /// コマンドの種類によって返ってくる情報が変わるのでわわる文字列
        /// </summary>
        [XmlElement("signage")]
        public string SignageInfo
        {
            get { return _signage; }
            set { _signage = value; }
        }
    }
}
