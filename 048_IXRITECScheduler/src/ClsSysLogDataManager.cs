/*
 * Keeps scheduler log entries in an XmlDocument and mirrors them in a list of
 * ClsSchedulerLogDataInfo objects. CreateLogData numbers a new entry, appends a LogData element
 * under /Scheduler/LogDataInfo, and adds a matching list item. GetLogDataList rebuilds the list
 * from the LogData elements already in the document and advances the log number once per element.
 * Nothing here loads or saves the document, so the caller must use the XmlDocument property to
 * fill it with a LogDataInfo node before CreateLogData is called.
 */
using System.Collections.Generic;
using System.Text;	// Encoding.Unicode用
using System.Xml;					// system.xml用
using System.Security.Principal;

namespace IXRITECScheduler
{
    /// <summary>
    /// Scheduler syslog data information management class .
    /// </summary>
    public class ClsSysLogDataManager
    {
        #region Constant value declaration
        // Scheduler log data file name.
        private const string XML_FILE = @"IXRITECSchedulerLogData.xml";
        // Xpath setting
        private const string XPATH_LOGDATAINFO = @"/Scheduler/LogDataInfo";
        /// <summary>
        /// Matches every LogData child of LogDataInfo, which GetLogDataList reads one by one.
        /// </summary>
        private const string XPATH_LOGDATA = @"/Scheduler/LogDataInfo/LogData";
        // XML elements
        private const string ELEMENT_LOGDATA = @"LogData";
        /// <summary>
        /// These child names are both written by CreateLogData and read back by GetLogDataList, so
        /// they must stay in step.
        /// </summary>
        private const string ELEMENT_NUMBER = @"Number";
        private const string ELEMENT_CHECKEDTIME = @"CheckedTime";
        private const string ELEMENT_MESSAGE = @"Message";
        // ログ番号の書式指定（8桁表示になるようにゼロパディング）
        public const string ZERO_PADDING_8DIGIT = @"D8";
        #endregion

        #region Define property
        /// <summary>
        /// Access log data file name of the member.
        /// </summary>
        public string XmlFileName
        {
            get { return XML_FILE; }
        }

        /// <summary>
        ///  Xml document data set for the member access.
        /// </summary>
        public XmlDocument XmlDocument
        {
            get { return _xmlDocument; }
        }

        /// <summary>
        /// Systemログデータに格納したリスト情報取得.
        /// </summary>
        public List<ClsSchedulerLogDataInfo> GetSchedulerLodDataList
        {
            get { return _lstLogData; }
        }

        /// <summary>
        /// ログ番号.
        /// </summary>
        private int LogNumber
        {
            get { return _logNumber; }
            set { _logNumber = value; }
        }
        #endregion Define property

        #region Instance variable declaration area
        /// <summary>
        /// Starts at 0 and is shared: GetLogDataList raises it once per loaded entry, and
        /// GetLogNumberStr raises it again before issuing each new number.
        /// </summary>
        private int _logNumber;                                                 // ログ番号
        // XML document declaration
        private XmlDocument _xmlDocument = new XmlDocument();
        // メッセージ情報のリスト
        private List<ClsSchedulerLogDataInfo> _lstLogData = new List<ClsSchedulerLogDataInfo>();
        #endregion

        #region public メソッド

        /// <summary>
        /// Scheudler log data save.
        /// </summary>
        /// <param name="checkedTime">Checked Time</param>
        /// <param name="message">メッセージ</param>
        public XmlDocument CreateLogData(string checkedTime, string message)
        {
            // ノード作成
            XmlNode nod = null;
            XmlNode ndNo = null;
            // The number is taken once so that the XML node and the list item hold the same
            // string.
            string no = GetLogNumberStr();      // ログ番号の書式指定がされた文字列がかえってくる

            // ログデータノード作成
            nod = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_LOGDATA, "");
            // ログ番号ノード作成
            ndNo = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_NUMBER, "");
            ndNo.InnerText = no;
            nod.AppendChild(ndNo);
            // チェック時刻ノード作成
            ndNo = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_CHECKEDTIME, "");
            ndNo.InnerText = checkedTime;
            nod.AppendChild(ndNo);
            // メッセージノード作成
            ndNo = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_MESSAGE, "");
            ndNo.InnerText = message;
            nod.AppendChild(ndNo);

            // ログデータ情報ノードに追加
            _xmlDocument.SelectSingleNode(XPATH_LOGDATAINFO).AppendChild(nod);
            // ログデータ情報を構造体でも作っておく
            ClsSchedulerLogDataInfo logData = new ClsSchedulerLogDataInfo();
            // データ設定
            logData.Number = no;
            logData.CheckedTime = checkedTime;
            logData.Message = message;
            // The list gets the entry at the same time as the document, so the two stay aligned
            // without calling GetLogDataList.
            _lstLogData.Add(logData);

            // Returns the manager's own document field, so a caller saving it writes the new entry
            // too.
            return _xmlDocument;
        }

        /// <summary>
        /// Scheudler log data fetch.
        /// </summary>
        public void GetLogDataList()
        {
            // 一覧表の中身をいったん全部クリア
            _lstLogData.Clear();
            // もう設定済みのXMLドキュメントから値を取得するだけ
            // LogData情報のリストを回して値を取り出す
            foreach (XmlNode nod in _xmlDocument.SelectNodes(XPATH_LOGDATA))
            {
                // A new object per node keeps the list items independent of each other.
                ClsSchedulerLogDataInfo work = new ClsSchedulerLogDataInfo();

                // 値取り出し
                work.Number = GetNodeInnerText(nod, ELEMENT_NUMBER);
                work.CheckedTime = GetNodeInnerText(nod, ELEMENT_CHECKEDTIME);
                work.Message = GetNodeInnerText(nod, ELEMENT_MESSAGE);
                // ログ番号は、出力されたログデータの中で常に最大値
                LogNumber++;

                // For example, three loaded LogData nodes leave LogNumber at 3 when it started at
                // 0, so the next CreateLogData issues "00000004".
                _lstLogData.Add(work);
            }
        }
        #endregion

        #region private メソッド
        /// <summary>
        /// 指定したノードの要素からInnerText取得
        /// </summary>
        /// <param name="node">親ノード</param>
        /// <param name="xpath">InnerText取得するノードのXPath</param>
        /// <returns>InnerText取得した値、取得できないときは空文字</returns>
        private string GetNodeInnerText(XmlNode node, string xpath)
        {
            XmlNode wk = null;
            string value = string.Empty;

            // The xpath is a bare child name such as "Number", so only a direct child element of
            // this LogData node is found.
            wk = node.SelectSingleNode(xpath);
            if (wk != null)
            {
                // 値のセット（xpathで取得したデータ）
                value = wk.InnerText;
            }
            // A missing child yields an empty string rather than null, so list properties are
            // never null from this path.
            return value;
        }

        // ログのフォーマットに書式を指定して8桁表示になるようにゼロパディング
        // 8桁で表示できなかった場合はそのまま
        // Getでインクリメント（連番用文字列をとるときは、採番するから）
        private string GetLogNumberStr()
        {
            // Incrementing before formatting means the first number issued from a fresh counter is
            // 1, not 0.
            LogNumber++;
            int num = LogNumber;
            // "D8" pads to eight digits, so 4 becomes "00000004", while a value with more digits,
            // such as 123456789, is written in full.
            return num.ToString(ZERO_PADDING_8DIGIT);
        }
        #endregion
    }
}
