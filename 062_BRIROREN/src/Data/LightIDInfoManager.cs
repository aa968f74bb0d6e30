/*
 * Maps ClsLightIDInformation records to and from LightID elements in the XML document held by the
 * base class, through _xmlDocument, _xmlFilePath and _brirorenDataControl. CreateLightIDInfo,
 * DeleteLightID, DeleteByProjector and ClearLightIDInfo edit the document in memory and then write
 * it with SaveBRIRORENFile. GetLightIDInfoList goes the other way, refilling LightIDList from the
 * current document. The write methods do not touch LightIDList, so a caller must call
 * GetLightIDInfoList after a change to see it there.
 */
using System.Xml;

namespace BRIROREN.Data
{
    /// <summary>
    /// Keeps light ID records as LightID elements under /BRIROREN/LightIDInfo in the XML document from
    /// the base class, and saves the file after each change.
    /// </summary>
    public class LightIDInfoManager : BRIRORENDataManager
    {
        #region Constructor

        /// <summary>
        /// Only hands the data control to the base class; the document and file path fields used
        /// below come from there.
        /// </summary>
        public LightIDInfoManager(ClsBRIRORENDataControl brirorenDataControl) : base(brirorenDataControl)
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// The container element that new records are appended to; XPATH_LIGHTID selects every
        /// record inside it.
        /// </summary>
        private const string XPATH_LIGHTIDINFO = "/BRIROREN/LightIDInfo";
        private const string XPATH_LIGHTID = "/BRIROREN/LightIDInfo/LightID";

        private const string ELEMENT_LIGHTID = "LightID";
        private const string ELEMENT_IDSERIES = "IdSeries";
        /// <summary>
        /// The stored element name is IssueData; writing and reading both use this constant, so
        /// changing it would stop matching elements already saved under this name.
        /// </summary>
        private const string ELEMENT_ISSUEDATE = "IssueData";
        private const string ELEMENT_EXPIRATIONDATE = "ExpirationDate";
        private const string ELEMENT_MANAGEDNUMBER = "ManagedNumber";
        private const string ELEMENT_STANDARDTYPE = "StandardType";
        private const string ELEMENT_IDTYPE = "IDType";
        private const string ELEMENT_LIGHTIDNUM_DEC = "LightIDNumDec";
        private const string ELEMENT_SYNCAVOIDDUMMY = "SyncAvoidDummy";
        private const string ELEMENT_TOTALFRAMESIZE = "TotalFrameSize";
        private const string ELEMENT_FRAMESIZE = "FrameSize";
        private const string ELEMENT_PREAMBLESIZE = "PreambleSize";
        private const string ELEMENT_LIGHTIDNUM_BIN = "LightIDNumBin";
        private const string ELEMENT_LIGHTIDNUM_BIN_CRC = "LightIDNumBinCRC";
        private const string ELEMENT_LIGHTIDNUM_HEX = "LightIDNumHex";
        private const string ELEMENT_LIGHTIDNUM_HEX_CRC = "LightIDNumHexCRC";

        //プロジェクター管理情報
        private const string ELEMENT_COMPANYNAME = "CompanyName";
        private const string ELEMENT_PRODUCTNUMBER = "ProductNumber";
        private const string ELEMENT_PRODUCTNAME = "ProductName";
        private const string ELEMENT_MANUFACTURENUMBER = "ManufactureNumber";

        /// <summary>
        /// XMLファイルの名前
        /// </summary>
        private const string XML_FILE = "LightIDInfo.xml";

        /// <summary>
        /// バックアップのXMLファイルの名前
        /// </summary>
        private const string BAK_XML_FILE = "LightIDInfo_bak.xml";

        /// <summary>
        /// Created once and reused: GetLightIDInfoList clears and refills this same object, so a
        /// reference taken from LightIDList stays current.
        /// </summary>
        private LightIDInfoList _lightIDInfoList = new LightIDInfoList();

        /// <summary>
        /// XMLファイルの名前を返します
        /// </summary>
        public override string XmlFile
        {
            get { return XML_FILE; }
        }

        /// <summary>
        /// バックアップのXMLファイルの名前を返します
        /// </summary>
        public override string BackupXmlFile
        {
            get { return BAK_XML_FILE; }
        }

        /// <summary>
        /// 照明IDのリスト
        /// </summary>
        public LightIDInfoList LightIDList
        {
            get { return _lightIDInfoList; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// LightIDInfoの削除
        /// </summary>
        public void ClearLightIDInfo()
        {
            // Removes every LightID record but keeps the LightIDInfo container, so
            // CreateLightIDInfo can still find it afterwards.
            XmlNodeList nodeList = _xmlDocument.SelectNodes(XPATH_LIGHTID);

            foreach (XmlNode node in nodeList)
            {
                node.ParentNode.RemoveChild(node);
            }

            // Writes the file even when there were no records to remove.
            _brirorenDataControl.SaveBRIRORENFile(_xmlDocument, _xmlFilePath, true);
        }

        /// <summary>
        /// LightIDInfoを作成
        /// </summary>
        public void CreateLightIDInfo(ClsLightIDInformation lightIDInfo)
        {
            XmlNode   newNode;
            XmlNode   node;

            // Builds the record with one child element per field in a fixed order;
            // GetLightIDInfoList looks children up by name, so the order only shapes the file's
            // layout.
            newNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_LIGHTID, "");

            node = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_IDSERIES, "");
            node.InnerText = lightIDInfo.IDSeries;
            newNode.AppendChild(node);

            node = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_ISSUEDATE, "");
            node.InnerText = lightIDInfo.IssueDate;
            newNode.AppendChild(node);

            node = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_EXPIRATIONDATE, "");
            node.InnerText = lightIDInfo.ExpirationDate;
            newNode.AppendChild(node);

            node = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_MANAGEDNUMBER, "");
            node.InnerText = lightIDInfo.ManagedNumber;
            newNode.AppendChild(node);

            node = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_STANDARDTYPE, "");
            node.InnerText = lightIDInfo.StandardType;
            newNode.AppendChild(node);

            node = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_IDTYPE, "");
            node.InnerText = lightIDInfo.IDType;
            newNode.AppendChild(node);

            node = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_LIGHTIDNUM_DEC, "");
            node.InnerText = lightIDInfo.LightIDNumDec;
            newNode.AppendChild(node);

            node = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_SYNCAVOIDDUMMY, "");
            node.InnerText = lightIDInfo.SyncAvoidDummy;
            newNode.AppendChild(node);

            node = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_TOTALFRAMESIZE, "");
            node.InnerText = lightIDInfo.TotalFrameSize;
            newNode.AppendChild(node);

            node = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_FRAMESIZE, "");
            node.InnerText = lightIDInfo.FrameSize;
            newNode.AppendChild(node);

            node = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_PREAMBLESIZE, "");
            node.InnerText = lightIDInfo.PreambleSize;
            newNode.AppendChild(node);

            node = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_LIGHTIDNUM_BIN, "");
            node.InnerText = lightIDInfo.LightIDNumBin;
            newNode.AppendChild(node);

            node = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_LIGHTIDNUM_BIN_CRC, "");
            node.InnerText = lightIDInfo.LightIDNumBinCRC;
            newNode.AppendChild(node);

            node = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_LIGHTIDNUM_HEX, "");
            node.InnerText = lightIDInfo.LightIDNumHex;
            newNode.AppendChild(node);

            node = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_LIGHTIDNUM_HEX_CRC, "");
            node.InnerText = lightIDInfo.LightIDNumHexCRC;
            newNode.AppendChild(node);

            //プロジェクタ管理情報
            node = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_COMPANYNAME, "");
            // The projector management fields follow the light ID fields inside the same LightID
            // element.
            node.InnerText = lightIDInfo.CompanyName;
            newNode.AppendChild(node);
            node = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_PRODUCTNUMBER, "");
            node.InnerText = lightIDInfo.ProductNumber;
            newNode.AppendChild(node);
            node = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_PRODUCTNAME, "");
            node.InnerText = lightIDInfo.ProductName;
            newNode.AppendChild(node);
            node = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_MANUFACTURENUMBER, "");
            node.InnerText = lightIDInfo.ManufactureNumber;
            newNode.AppendChild(node);

            // Throws if the document has no /BRIROREN/LightIDInfo element, and then nothing is saved.
            _xmlDocument.SelectSingleNode(XPATH_LIGHTIDINFO).AppendChild(newNode);

            // Reached only after the append succeeds, so the file on disk changes only when a
            // record was actually added.
            _brirorenDataControl.SaveBRIRORENFile(_xmlDocument, _xmlFilePath, true);
        }

        /// <summary>
        /// LightIDの削除
        /// </summary>
        public void DeleteLightID(string idSeries, string checkedTime)
        {
            // Removes only the first record whose IdSeries matches, saves, and returns at once.
            XmlNodeList nodeList = _xmlDocument.SelectNodes(XPATH_LIGHTID);

            foreach (XmlNode node in nodeList)
            {
                // A record without an IdSeries child makes SelectSingleNode return null, and
                // reading InnerText then throws.
                if (node.SelectSingleNode(ELEMENT_IDSERIES).InnerText == idSeries)
                {
                    node.ParentNode.RemoveChild(node);
                    // Saving happens inside the match, so when no record matches, the file is not
                    // written.
                    _brirorenDataControl.SaveBRIRORENFile(_xmlDocument, _xmlFilePath, true);
                    return;
                }
            }
        }

        /// <summary>
        /// プロジェクター管理番号による削除
        /// </summary>
        public void DeleteByProjector(string deleteNumber)
        {
            // Tracks whether anything was removed, so the file is written only after a change.
            bool isExist = false;

            XmlNodeList nodeList = _xmlDocument.SelectNodes(XPATH_LIGHTID);

            // Records with ManagedNumber A, B, A and deleteNumber "A" leave only B and cause a
            // single save after the loop.
            foreach (XmlNode node in nodeList)
            {
                // Unlike DeleteLightID, this removes every record with a matching ManagedNumber.
                if (node.SelectSingleNode(ELEMENT_MANAGEDNUMBER).InnerText == deleteNumber)
                {
                    node.ParentNode.RemoveChild(node);
                    isExist = true;
                }
            }

            if (isExist)
            {
                _brirorenDataControl.SaveBRIRORENFile(_xmlDocument, _xmlFilePath, true);
            }
        }

        /// <summary>
        /// LightIDInfoListの取得
        /// </summary>
        public void GetLightIDInfoList()
        {
            XmlNodeList nodeList = null;
            ClsLightIDInformation lightIDInfo = null;

            // Clearing first keeps old entries from piling up, and it raises ListChanged. Each Add
            // below raises it again, so three records give four events.
            _lightIDInfoList.Clear();
            nodeList = _xmlDocument.SelectNodes(XPATH_LIGHTID);

            // Entries are added in document order, so list indexes follow the order of LightID
            // elements in the file.
            foreach (XmlNode node in nodeList)
            {
                lightIDInfo = new ClsLightIDInformation();
                lightIDInfo.IDSeries            = getNodeInnerText(node, ELEMENT_IDSERIES);
                lightIDInfo.IssueDate           = getNodeInnerText(node, ELEMENT_ISSUEDATE);
                lightIDInfo.ExpirationDate      = getNodeInnerText(node, ELEMENT_EXPIRATIONDATE);
                lightIDInfo.ManagedNumber       = getNodeInnerText(node, ELEMENT_MANAGEDNUMBER);
                lightIDInfo.StandardType        = getNodeInnerText(node, ELEMENT_STANDARDTYPE);
                lightIDInfo.IDType              = getNodeInnerText(node, ELEMENT_IDTYPE);
                lightIDInfo.LightIDNumDec       = getNodeInnerText(node, ELEMENT_LIGHTIDNUM_DEC);
                lightIDInfo.SyncAvoidDummy      = getNodeInnerText(node, ELEMENT_SYNCAVOIDDUMMY);
                lightIDInfo.TotalFrameSize      = getNodeInnerText(node, ELEMENT_TOTALFRAMESIZE);
                lightIDInfo.FrameSize           = getNodeInnerText(node, ELEMENT_FRAMESIZE);
                lightIDInfo.PreambleSize        = getNodeInnerText(node, ELEMENT_PREAMBLESIZE);
                lightIDInfo.LightIDNumBin       = getNodeInnerText(node, ELEMENT_LIGHTIDNUM_BIN);
                lightIDInfo.LightIDNumBinCRC    = getNodeInnerText(node, ELEMENT_LIGHTIDNUM_BIN_CRC);
                lightIDInfo.LightIDNumHex       = getNodeInnerText(node, ELEMENT_LIGHTIDNUM_HEX);
                lightIDInfo.LightIDNumHexCRC    = getNodeInnerText(node, ELEMENT_LIGHTIDNUM_HEX_CRC);
                //プロジェクタ管理情報
                lightIDInfo.CompanyName         = getNodeInnerText(node, ELEMENT_COMPANYNAME);
                lightIDInfo.ProductNumber       = getNodeInnerText(node, ELEMENT_PRODUCTNUMBER);
                lightIDInfo.ProductName         = getNodeInnerText(node, ELEMENT_PRODUCTNAME);
                lightIDInfo.ManufactureNumber   = getNodeInnerText(node, ELEMENT_MANUFACTURENUMBER);

                _lightIDInfoList.Add(lightIDInfo);
            }
        }

        #endregion
    }
}
