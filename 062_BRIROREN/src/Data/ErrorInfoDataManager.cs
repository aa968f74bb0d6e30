// SYSTEM
using System;
using System.Xml;
// BRADEFEN

namespace BRIROREN.Data
{
    /// <summary>
    /// Keeps the projector error log in ErrorInfo.xml as ErrorLog elements under /BRIROREN/ErrorInfo,
    /// and fills three lists from it. Every change is written to the file at once.
    /// </summary>
    public class ErrorInfoDataManager : BRIRORENDataManager     
    {
        #region Constants
        /// <summary>
        /// Absolute paths from the document root. The first is the parent that every new entry is
        /// appended to, and the second selects every entry in document order.
        /// </summary>
        private const string XPATH_ERRORINFO = "/BRIROREN/ErrorInfo";
        private const string XPATH_ERRORLOG = "/BRIROREN/ErrorInfo/ErrorLog";
        private const string ELEMENT_ERRORLOG = "ErrorLog";
        private const string ELEMENT_PROJINDEX = "ProjIndex";
        private const string ELEMENT_PROJNAME = "ProjName";
        private const string ELEMENT_GROUPNAME = "GroupName";
        private const string ELEMENT_CHECKEDTIME = "CheckedTime";
        private const string ELEMENT_ERRORSTATUS = "ErrorStatus";
        private const string ELEMENT_SELFDIAGNOSIS = "SelfDiagnosis";
        private const string ELEMENT_DETAILINFO = "DetailInfo";
        private const string ELEMENT_SELFTEST = "SelfTest";
        /// <summary>
        /// Entries without a SerialNo child are read back with "---" in its place by each of the
        /// three list builders.
        /// </summary>
        private const string ELEMENT_SERIALNO = "SerialNo";

        private const string XML_FILE = "ErrorInfo.xml";
        private const string BAK_XML_FILE = "ErrorInfo_bak.xml";
        #endregion Constants

        #region Member Variables
        /// <summary>
        /// Filled only by GetErrorProjectorList from the loaded document. The write and delete
        /// methods here never touch it, so it stays stale until that method runs again.
        /// </summary>
        private ErrorProjInfoList _errProjInfoList = new ErrorProjInfoList();
        /// <summary>
        /// Filled by GetErrorProjectorList with the same entries as _errProjInfoList, or by
        /// GetErrorProjectorOrgList from a document the caller passes, in which case it can differ
        /// from _errProjInfoList.
        /// </summary>
        private ErrorProjInfoList _errProjInfoListOrg = new ErrorProjInfoList();
        /// <summary>
        /// Filled only by GetTargetErrorProjectorList from a caller's document; no other method
        /// here clears or reads it.
        /// </summary>
        private ErrorProjInfoList _errTargetProjInfoList = new ErrorProjInfoList();
        #endregion Member Variables

        #region Constructor
        public ErrorInfoDataManager(ClsBRIRORENDataControl brirorenDataControl) : base(brirorenDataControl)
        {
        }
        #endregion Constructor

        #region Properties
        public override string XmlFile                  { get { return XML_FILE;}}
        public override string BackupXmlFile            { get { return BAK_XML_FILE; } }
        /// <summary>
        /// These properties hand out the lists themselves, so subscribers to their events see every
        /// Clear and Add made by the list builders.
        /// </summary>
        public ErrorProjInfoList ErrProjList            { get { return _errProjInfoList; } }
        public ErrorProjInfoList ErrProjListOrg         { get { return _errProjInfoListOrg; } }
        public ErrorProjInfoList ErrTargetProjList      { get { return _errTargetProjInfoList; } }
        #endregion Properties

        #region Public Methods
        /// <summary>
        /// Removes every ErrorLog entry, then writes the file even when there was nothing to
        /// remove.
        /// </summary>
        public void ClearErrorLogInfo()
        {
            XmlNodeList xmlNodeList = _xmlDocument.SelectNodes(XPATH_ERRORLOG);

            foreach (XmlNode er in xmlNodeList)
            {
                er.ParentNode.RemoveChild(er);
            }
            // The empty ErrorInfo element itself stays, so later calls to CreateErrorLogInfo can
            // still find /BRIROREN/ErrorInfo.
            _brirorenDataControl.SaveBRIRORENFile(_xmlDocument, _xmlFilePath, true);
        }

        /// <summary>
        /// Adds one entry and saves the file. /BRIROREN/ErrorInfo must already exist, or the append
        /// fails with a null reference.
        /// </summary>
        public void CreateErrorLogInfo(ClsErrorProjectorInfo errorInfo)
        {
            XmlNode ErrorInfo;
            XmlNode warn;
            // Elements are created with an empty namespace, which matches the unprefixed names
            // used by the XPath lookups and SelectSingleNode calls.
            ErrorInfo = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_ERRORLOG, "");
            warn = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_PROJINDEX, "");
            warn.InnerText = errorInfo.ProjIndex;
            ErrorInfo.AppendChild(warn);
            warn = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_PROJNAME, "");
            warn.InnerText = errorInfo.ProjName;
            ErrorInfo.AppendChild(warn);
            warn = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_GROUPNAME, "");
            warn.InnerText = errorInfo.GroupName;
            ErrorInfo.AppendChild(warn);
            warn = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_CHECKEDTIME, "");
            warn.InnerText = errorInfo.CheckedTime;
            ErrorInfo.AppendChild(warn);
            warn = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_ERRORSTATUS, "");
            warn.InnerText = errorInfo.ErrorStatus;
            ErrorInfo.AppendChild(warn);
            warn = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_SELFDIAGNOSIS, "");
            warn.InnerText = errorInfo.SelfDiagnosis;
            ErrorInfo.AppendChild(warn);
            // SelfTest is written before DetailInfo; the readers look up children by name, so this
            // order does not matter to them.
            warn = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_SELFTEST, "");
            warn.InnerText = errorInfo.SelfTest;
            ErrorInfo.AppendChild(warn);
            warn = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_DETAILINFO, "");
            warn.InnerText = errorInfo.DetailInfo;
            ErrorInfo.AppendChild(warn);
            warn = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_SERIALNO, "");
            warn.InnerText = errorInfo.SerialNo;
            ErrorInfo.AppendChild(warn);
            // Appended after the existing entries, so the list builders, which read in document
            // order, return entries in the order they were added.
            _xmlDocument.SelectSingleNode(XPATH_ERRORINFO).AppendChild(ErrorInfo);

            // Only the file and _xmlDocument change; the three lists keep their old contents until
            // GetErrorProjectorList is called again.
            _brirorenDataControl.SaveBRIRORENFile(_xmlDocument, _xmlFilePath, true);
        }

        /// <summary>
        /// Removes the first entry whose ProjIndex, CheckedTime and DetailInfo all equal the
        /// arguments, and writes the file only if one was found. Example: two entries both with
        /// ProjIndex "3", CheckedTime "A" and DetailInfo "B" need two calls to remove both.
        /// </summary>
        public void DeleteErrorProjectorData(String projIndex, String checkedTime, String detailInfo)
        {
            XmlNodeList xmlNodeList = _xmlDocument.SelectNodes(XPATH_ERRORLOG);

            foreach (XmlNode xmlNode in xmlNodeList)
            {
                // Every entry must have all three children; a missing one yields a null node and
                // the comparison below throws.
                System.Xml.XmlNode projIndexNode = xmlNode.SelectSingleNode(ELEMENT_PROJINDEX);
                System.Xml.XmlNode CheckedNode = xmlNode.SelectSingleNode(ELEMENT_CHECKEDTIME);
                System.Xml.XmlNode detailInfoNode = xmlNode.SelectSingleNode(ELEMENT_DETAILINFO);

                // Plain string equality, so case and whitespace must match exactly.
                if (projIndexNode.InnerText == projIndex && CheckedNode.InnerText == checkedTime && detailInfoNode.InnerText == detailInfo)
                {
                    xmlNode.ParentNode.RemoveChild(xmlNode);
                    _brirorenDataControl.SaveBRIRORENFile(_xmlDocument, _xmlFilePath, true);
                    // Stopping at the first match leaves any later duplicates in the document.
                    break;
                }
            }
        }

        /// <summary>
        /// Removes every entry for the given projector and writes the file once at the end, only if
        /// at least one entry was removed. An entry lacking ProjIndex makes this throw.
        /// </summary>
        public void DeleteByProjector(String deleteIndex)
        {
            bool changeXml = false;
            XmlNodeList xmlNodeList = _xmlDocument.SelectNodes(XPATH_ERRORLOG);

            foreach (XmlNode xmlNode in xmlNodeList)
            {
                System.Xml.XmlNode projNode = xmlNode.SelectSingleNode(ELEMENT_PROJINDEX);
                if (projNode.InnerText == deleteIndex)
                {
                    xmlNode.ParentNode.RemoveChild(xmlNode);
                    changeXml = true;
                }
            }

            // No write when nothing matched, so an unknown index leaves the file untouched.
            if(changeXml) _brirorenDataControl.SaveBRIRORENFile(_xmlDocument, _xmlFilePath, true);
        }
    

        #region Error Projector Info method
        /// <summary>
        /// Rebuilds _errProjInfoList and _errProjInfoListOrg from _xmlDocument. Each Clear and each
        /// Add raises the list's ListOperation event, so handlers see one Clear per list, then one
        /// Add per entry.
        /// </summary>
        public void GetErrorProjectorList()
        {
            _errProjInfoList.Clear();
            _errProjInfoListOrg.Clear();
            XmlNodeList xmlNodeList = _xmlDocument.SelectNodes(XPATH_ERRORLOG);
            foreach (XmlNode xmlNode in xmlNodeList)
            {
                ClsErrorProjectorInfo errProjInfo = new ClsErrorProjectorInfo();
                errProjInfo.ProjIndex = getNodeInnerText(xmlNode, ELEMENT_PROJINDEX);
                errProjInfo.ProjName = getNodeInnerText(xmlNode, ELEMENT_PROJNAME);
                errProjInfo.GroupName = getNodeInnerText(xmlNode, ELEMENT_GROUPNAME);
                errProjInfo.CheckedTime = getNodeInnerText(xmlNode, ELEMENT_CHECKEDTIME);
                errProjInfo.ErrorStatus = getNodeInnerText(xmlNode, ELEMENT_ERRORSTATUS);
                errProjInfo.SelfDiagnosis = getNodeInnerText(xmlNode, ELEMENT_SELFDIAGNOSIS);
                errProjInfo.DetailInfo = getNodeInnerText(xmlNode, ELEMENT_DETAILINFO);
                errProjInfo.SelfTest = getNodeInnerText(xmlNode, ELEMENT_SELFTEST);
                // The presence test singles out entries written without SerialNo; those get "---"
                // so this field is set on both branches.
                if (xmlNode.SelectSingleNode(ELEMENT_SERIALNO) != null)
                {
                        errProjInfo.SerialNo = getNodeInnerText(xmlNode, ELEMENT_SERIALNO);
                }
                else
                {
                    errProjInfo.SerialNo = "---";
                }

                _errProjInfoList.Add(errProjInfo);
                // Each entry goes into both lists, so right after this call they match item for
                // item.
                _errProjInfoListOrg.Add(errProjInfo);
            }
        }

        /// <summary>
        /// Rebuilds only _errProjInfoListOrg, from the caller's document rather than _xmlDocument,
        /// with the same parsing as GetErrorProjectorList; _errProjInfoList keeps what it had.
        /// </summary>
        public void GetErrorProjectorOrgList(XmlDocument xmlDoc)
        {
            _errProjInfoListOrg.Clear();
            XmlNodeList xmlNodeList = xmlDoc.SelectNodes(XPATH_ERRORLOG);
            foreach (XmlNode xmlNode in xmlNodeList)
            {
                ClsErrorProjectorInfo errProjInfo = new ClsErrorProjectorInfo();
                errProjInfo.ProjIndex = getNodeInnerText(xmlNode, ELEMENT_PROJINDEX);
                errProjInfo.ProjName = getNodeInnerText(xmlNode, ELEMENT_PROJNAME);
                errProjInfo.GroupName = getNodeInnerText(xmlNode, ELEMENT_GROUPNAME);
                errProjInfo.CheckedTime = getNodeInnerText(xmlNode, ELEMENT_CHECKEDTIME);
                errProjInfo.ErrorStatus = getNodeInnerText(xmlNode, ELEMENT_ERRORSTATUS);
                errProjInfo.SelfDiagnosis = getNodeInnerText(xmlNode, ELEMENT_SELFDIAGNOSIS);
                errProjInfo.DetailInfo = getNodeInnerText(xmlNode, ELEMENT_DETAILINFO);
                errProjInfo.SelfTest = getNodeInnerText(xmlNode, ELEMENT_SELFTEST);
                if (xmlNode.SelectSingleNode(ELEMENT_SERIALNO) != null)
                {
                    errProjInfo.SerialNo = getNodeInnerText(xmlNode, ELEMENT_SERIALNO);
                }
                else
                {
                    errProjInfo.SerialNo = "---";
                }

                _errProjInfoListOrg.Add(errProjInfo);
            }
        }

        /// <summary>
        /// Rebuilds _errTargetProjInfoList from the caller's document with the same parsing and
        /// "---" rule; the other two lists are not touched.
        /// </summary>
        public void GetTargetErrorProjectorList(XmlDocument xmlDoc)
        {
            _errTargetProjInfoList.Clear();
            XmlNodeList xmlNodeList = xmlDoc.SelectNodes(XPATH_ERRORLOG);
            foreach (XmlNode xmlNode in xmlNodeList)
            {
                ClsErrorProjectorInfo errProjInfo = new ClsErrorProjectorInfo();
                errProjInfo.ProjIndex = getNodeInnerText(xmlNode, ELEMENT_PROJINDEX);
                errProjInfo.ProjName = getNodeInnerText(xmlNode, ELEMENT_PROJNAME);
                errProjInfo.GroupName = getNodeInnerText(xmlNode, ELEMENT_GROUPNAME);
                errProjInfo.CheckedTime = getNodeInnerText(xmlNode, ELEMENT_CHECKEDTIME);
                errProjInfo.ErrorStatus = getNodeInnerText(xmlNode, ELEMENT_ERRORSTATUS);
                errProjInfo.SelfDiagnosis = getNodeInnerText(xmlNode, ELEMENT_SELFDIAGNOSIS);
                errProjInfo.DetailInfo = getNodeInnerText(xmlNode, ELEMENT_DETAILINFO);
                errProjInfo.SelfTest = getNodeInnerText(xmlNode, ELEMENT_SELFTEST);
                if (xmlNode.SelectSingleNode(ELEMENT_SERIALNO) != null)
                {
                    errProjInfo.SerialNo = getNodeInnerText(xmlNode, ELEMENT_SERIALNO);
                }
                else
                {
                    errProjInfo.SerialNo = "---";
                }
                _errTargetProjInfoList.Add(errProjInfo);
            }
        }

        /// <summary>
        /// Appends the first size items of errorData to xmlDoc under /BRIROREN/ErrorInfo and writes
        /// xmlDoc to xmlPath; _xmlDocument and the lists are not involved. Existing entries in
        /// xmlDoc stay, so calling twice adds the items twice. Example: with 5 items and size 3,
        /// items 0 to 2 are written; a size above errorData.Length throws IndexOutOfRangeException.
        /// </summary>
        public void CreateBackupErrorInfo(XmlDocument xmlDoc, string xmlPath, ClsErrorProjectorInfo[] errorData, int size)
        {
            XmlNode errNode;
            XmlNode warn;

            for (int i = 0; i < size; i++)
            {
                // Nodes are created by xmlDoc itself, because a node made by another document
                // cannot be appended to it.
                errNode = xmlDoc.CreateNode(XmlNodeType.Element, ELEMENT_ERRORLOG, "");
                warn = xmlDoc.CreateNode(XmlNodeType.Element, ELEMENT_PROJINDEX, "");
                warn.InnerText = errorData[i].ProjIndex;
                errNode.AppendChild(warn);
                warn = xmlDoc.CreateNode(XmlNodeType.Element, ELEMENT_PROJNAME, "");
                warn.InnerText = errorData[i].ProjName;
                errNode.AppendChild(warn);
                warn = xmlDoc.CreateNode(XmlNodeType.Element, ELEMENT_GROUPNAME, "");
                warn.InnerText = errorData[i].GroupName;
                errNode.AppendChild(warn);
                warn = xmlDoc.CreateNode(XmlNodeType.Element, ELEMENT_CHECKEDTIME, "");
                warn.InnerText = errorData[i].CheckedTime;
                errNode.AppendChild(warn);
                warn = xmlDoc.CreateNode(XmlNodeType.Element, ELEMENT_ERRORSTATUS, "");
                warn.InnerText = errorData[i].ErrorStatus;
                errNode.AppendChild(warn);
                warn = xmlDoc.CreateNode(XmlNodeType.Element, ELEMENT_SELFDIAGNOSIS, "");
                warn.InnerText = errorData[i].SelfDiagnosis;
                errNode.AppendChild(warn);
                warn = xmlDoc.CreateNode(XmlNodeType.Element, ELEMENT_SELFTEST, "");
                warn.InnerText = errorData[i].SelfTest;
                errNode.AppendChild(warn);
                warn = xmlDoc.CreateNode(XmlNodeType.Element, ELEMENT_DETAILINFO, "");
                warn.InnerText = errorData[i].DetailInfo;
                errNode.AppendChild(warn);
                warn = xmlDoc.CreateNode(XmlNodeType.Element, ELEMENT_SERIALNO, "");
                warn.InnerText = errorData[i].SerialNo;
                errNode.AppendChild(warn);
                // xmlDoc must already contain /BRIROREN/ErrorInfo, or this throws a null reference
                // on the first item.
                xmlDoc.SelectSingleNode(XPATH_ERRORINFO).AppendChild(errNode);
            }

            // A size of zero or less adds nothing, so nothing is written.
            if (size > 0)
            {
                _brirorenDataControl.SaveBRIRORENFile(xmlDoc, xmlPath, true);
            }
        }
        
        #endregion Error Projector Info method

        #endregion Public Methods
    }
}
