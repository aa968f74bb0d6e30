/*
 * Holds the product of content delivery creation: the source file path, the content info XML, and
 * the interrupt info XML, which stays null when the delivery copies content only.
 */
using SignageXml;

namespace SignageDataManager
{
    /// <summary>
    /// コンテンツ配布情報
    /// </summary>
    public class ContentDeliveryInfo
    {
        private string _file_path;                      // ファイルパス
        private XmlBase _content_info;
        private XmlBase _interrupt_info;

        /// <summary>
        /// ファイルパス
        /// </summary>
        public string FilePath
        {
            get { return _file_path; }
            set { _file_path = value; }
        }

        /// <summary>
        /// コンテンツ情報
        /// </summary>
        public XmlBase ContentInfo
        {
            get { return _content_info; }
            set { _content_info = value; }
        }

        /// <summary>
        /// 割り込み情報
        /// </summary>
        public XmlBase InterruptInfo
        {
            get { return _interrupt_info; }
            set { _interrupt_info = value; }
        }
    }
}
