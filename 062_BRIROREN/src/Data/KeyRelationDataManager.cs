// SYSTEM
using System;
using System.Xml;
using System.Collections.Generic;
// BRADEFEN

namespace BRIROREN.Data
{
    /// <summary>
    /// Keeps the links between projectors and keywords in KeyRelation.xml. Each link is a
    /// KeyRelation element under /BRIROREN/KeyInfo that holds one ProjIndex and one KeyIndex.
    /// </summary>
    public class KeyRelationDataManager : BRIRORENDataManager
    {
        #region Constants
        private const string ELEMENT_KEYRELATION = "KeyRelation";
        private const string ELEMENT_PROJINDEX = "ProjIndex";
        private const string ELEMENT_KEYINDEX = "KeyIndex";

        private const string XPATH_KEYINFO = "/BRIROREN/KeyInfo";
        private const string XPATH_KEYRELATION = "/BRIROREN/KeyInfo/KeyRelation";

        private const string XML_FILE = "KeyRelation.xml";
        private const string BAK_XML_FILE = "KeyRelation_bak.xml";
        #endregion Constants

        #region Constructor
        public KeyRelationDataManager(ClsBRIRORENDataControl brirorenDataControl)
            : base(brirorenDataControl)
        {
        }
        #endregion

        #region Member Variables
        /// <summary>
        /// Filled by GetKeyRelationList. The setter swaps in the caller's list, which the next
        /// GetKeyRelationList then clears and refills.
        /// </summary>
        private List<ClsKeyRelationInfo> _KeyRelationList = new List<ClsKeyRelationInfo>();
        #endregion Member Variables

        #region Properties
        public override string XmlFile { get { return XML_FILE; } }
        public override string BackupXmlFile { get { return BAK_XML_FILE; } }
        public List<ClsKeyRelationInfo> KeyRelationList
        {
            get { return _KeyRelationList; }
            set { _KeyRelationList = value; }
        }
        #endregion Properties       

        #region Public Methods
        #region Key Relation Method
        /// <summary>
        /// Replaces every link of projIndex with one link per item of keyIndexList, then writes the
        /// file. Example: links 2-1 and 2-4 with the list {4, 7} become 2-4 and 2-7, appended after
        /// the other projectors' links. An empty list removes all links of the projector, and
        /// duplicate items give duplicate links.
        /// </summary>
        public void UpdateKeyRelationInfo(String projIndex, List<String> keyIndexList)
        {
            
            foreach (XmlNode node in _xmlDocument.SelectNodes(XPATH_KEYRELATION))
            {
                // Every KeyRelation must have a ProjIndex child, or this throws a null reference.
                if (node.SelectSingleNode(ELEMENT_PROJINDEX).InnerText == projIndex)
                {
                    node.ParentNode.RemoveChild(node);
                }
            }

            // New links are added in list order, one KeyRelation element per item.
            foreach (string keyIndex in keyIndexList)
            {
                XmlNode xmlNodeKeyRelation;
                XmlNode xmlNodeData;

                xmlNodeKeyRelation = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_KEYRELATION, "");
                xmlNodeData = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_PROJINDEX, "");
                xmlNodeData.InnerText = projIndex;
                xmlNodeKeyRelation.AppendChild(xmlNodeData);

                xmlNodeData = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_KEYINDEX, "");
                xmlNodeData.InnerText = keyIndex;
                xmlNodeKeyRelation.AppendChild(xmlNodeData);
                // /BRIROREN/KeyInfo must already exist, or the append fails with a null reference.
                _xmlDocument.SelectSingleNode(XPATH_KEYINFO).AppendChild(xmlNodeKeyRelation);

             }

             // Written even when nothing changed. KeyRelationList is not refreshed, so call
             // GetKeyRelationList to see the new links.
             _brirorenDataControl.SaveBRIRORENFile(_xmlDocument, _xmlFilePath, true);
        }

        /// <summary>
        /// Rebuilds KeyRelationList from the document in document order, one item per KeyRelation
        /// element.
        /// </summary>
        public void GetKeyRelationList()
        {
            _KeyRelationList.Clear();
            XmlNodeList xmlNodeList = _xmlDocument.SelectNodes(XPATH_KEYRELATION);
            foreach (XmlNode xmlNode in xmlNodeList)
            {
                ClsKeyRelationInfo keyRelationInfo = new ClsKeyRelationInfo();
                keyRelationInfo.ProjIndex = getNodeInnerText(xmlNode, ELEMENT_PROJINDEX);
                keyRelationInfo.KeyIndex = getNodeInnerText(xmlNode, ELEMENT_KEYINDEX);
                _KeyRelationList.Add(keyRelationInfo);
            }
        }

        /// <summary>
        /// Removes the links of keyIndex for every projector, and writes the file once, only when
        /// at least one link was removed. A KeyRelation without KeyIndex makes this throw.
        /// </summary>
        public void DeleteByKeyword(String keyIndex)
        {
            bool changeXml = false;
            XmlNodeList xmlNodeList = _xmlDocument.SelectNodes(XPATH_KEYRELATION);

            foreach (XmlNode xmlNode in xmlNodeList)
            {
                System.Xml.XmlNode keyNode = xmlNode.SelectSingleNode(ELEMENT_KEYINDEX);
                if (keyNode.InnerText == keyIndex)
                {
                    xmlNode.ParentNode.RemoveChild(xmlNode);
                    changeXml = true;
                }
            }

            if (changeXml) _brirorenDataControl.SaveBRIRORENFile(_xmlDocument, _xmlFilePath, true);
        }

        /// <summary>
        /// Mirrors DeleteByKeyword but matches on ProjIndex. Unlike UpdateKeyRelationInfo, it adds
        /// nothing and skips the write when no link matched.
        /// </summary>
        public void DeleteByProjector(String projIndex)
        {
            bool changeXml = false;
            XmlNodeList xmlNodeList = _xmlDocument.SelectNodes(XPATH_KEYRELATION);

            foreach (XmlNode xmlNode in xmlNodeList)
            {
                System.Xml.XmlNode projNode = xmlNode.SelectSingleNode(ELEMENT_PROJINDEX);
                if (projNode.InnerText == projIndex)
                {
                    xmlNode.ParentNode.RemoveChild(xmlNode);
                    changeXml = true;
                }
            }

            if (changeXml) _brirorenDataControl.SaveBRIRORENFile(_xmlDocument, _xmlFilePath, true);
        }

        #endregion Key Relation Method

        #endregion Public Methods       
    }
}
