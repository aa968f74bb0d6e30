using System.Xml;

namespace BRIROREN.Data
{
    /// <summary>
    /// 操作ログ（ログ一覧の行）の管理: 保持中の一覧と、その保存先 LogData.xml
    /// （/BRIROREN/LogData/Log、暗号化して保存）。
    /// </summary>
    public class LogDataInfoManager : BRIRORENDataManager
    {
        private const string XML_FILE = "LogData.xml";
        private const string BAK_XML_FILE = "LogData_bak.xml";

        private const string ELEMENT_ROOT = "BRIROREN";
        private const string ELEMENT_LOGDATA = "LogData";
        private const string ELEMENT_LOG = "Log";
        private const string ELEMENT_NUMBER = "Number";
        private const string ELEMENT_CHECKEDTIME = "CheckedTime";
        private const string ELEMENT_DEVICENAME = "DeviceName";
        private const string ELEMENT_COMMAND = "Command";
        private const string ELEMENT_MESSAGE = "Message";
        private const string ELEMENT_RESULT = "Result";

        private const string XPATH_LOG = "/BRIROREN/LogData/Log";

        private LogDataInfoList _logDataList = new LogDataInfoList();

        public LogDataInfoManager(ClsBRIRORENDataControl brirorenDataControl)
            : base(brirorenDataControl)
        {
        }

        public override string XmlFile
        {
            get { return XML_FILE; }
        }

        public override string BackupXmlFile
        {
            get { return BAK_XML_FILE; }
        }

        /// <summary>保持中のログ一覧</summary>
        public LogDataInfoList LogDataList
        {
            get { return _logDataList; }
        }

        /// <summary>LogData.xml のログをすべて削除して保存する</summary>
        public void DeleteAllLogData()
        {
            foreach (XmlNode node in _xmlDocument.SelectNodes(XPATH_LOG))
            {
                node.ParentNode.RemoveChild(node);
            }
            _brirorenDataControl.SaveBRIRORENFile(_xmlDocument, _xmlFilePath, true);
        }

        /// <summary>ログの先頭 size 件を LogData.xml に追加して保存する</summary>
        public void CreateLogInfo(ClsLogDataInfo[] logData, int size)
        {
            appendLogs(_xmlDocument, logData, size);
            _brirorenDataControl.SaveBRIRORENFile(_xmlDocument, _xmlFilePath, true);
        }

        /// <summary>ログの先頭 count 件を指定した文書に追加し、filePath に保存する</summary>
        public void CreateBackupLogInfo(XmlDocument xmlDoc, string filePath, ClsLogDataInfo[] logData, int count)
        {
            appendLogs(xmlDoc, logData, count);
            _brirorenDataControl.SaveBRIRORENFile(xmlDoc, filePath, true);
        }

        /// <summary>LogData.xml のログを保持中の一覧に読み込む</summary>
        public void GetLogDataInfoList()
        {
            foreach (ClsLogDataInfo info in GetLogDataTargetList(_xmlDocument).ToArray())
            {
                _logDataList.Add(info);
            }
        }

        /// <summary>指定した文書のログを一覧にして返す</summary>
        public LogDataInfoList GetLogDataTargetList(XmlDocument xmlDoc)
        {
            LogDataInfoList list = new LogDataInfoList();
            foreach (XmlNode node in xmlDoc.SelectNodes(XPATH_LOG))
            {
                ClsLogDataInfo info = new ClsLogDataInfo();
                info.Number = getNodeInnerText(node, ELEMENT_NUMBER);
                info.CheckedTime = getNodeInnerText(node, ELEMENT_CHECKEDTIME);
                info.DeviceName = getNodeInnerText(node, ELEMENT_DEVICENAME);
                info.Command = getNodeInnerText(node, ELEMENT_COMMAND);
                info.Message = getNodeInnerText(node, ELEMENT_MESSAGE);
                info.Result = getNodeInnerText(node, ELEMENT_RESULT);
                list.Add(info);
            }
            return list;
        }

        private void appendLogs(XmlDocument xmlDoc, ClsLogDataInfo[] logData, int count)
        {
            XmlNode root = xmlDoc.DocumentElement;
            if (root == null)
            {
                root = xmlDoc.AppendChild(xmlDoc.CreateElement(ELEMENT_ROOT));
            }
            XmlNode parent = root.SelectSingleNode(ELEMENT_LOGDATA);
            if (parent == null)
            {
                parent = root.AppendChild(xmlDoc.CreateElement(ELEMENT_LOGDATA));
            }
            for (int i = 0; i < count && i < logData.Length; i++)
            {
                ClsLogDataInfo info = logData[i];
                if (info == null)
                {
                    continue;
                }
                XmlNode node = xmlDoc.CreateElement(ELEMENT_LOG);
                addChild(xmlDoc, node, ELEMENT_NUMBER, info.Number);
                addChild(xmlDoc, node, ELEMENT_CHECKEDTIME, info.CheckedTime);
                addChild(xmlDoc, node, ELEMENT_DEVICENAME, info.DeviceName);
                addChild(xmlDoc, node, ELEMENT_COMMAND, info.Command);
                addChild(xmlDoc, node, ELEMENT_MESSAGE, info.Message);
                addChild(xmlDoc, node, ELEMENT_RESULT, info.Result);
                parent.AppendChild(node);
            }
        }

        private static void addChild(XmlDocument xmlDoc, XmlNode parent, string name, string value)
        {
            XmlNode child = xmlDoc.CreateElement(name);
            child.InnerText = value ?? string.Empty;
            parent.AppendChild(child);
        }
    }
}
