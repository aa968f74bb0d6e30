/*
 * Keeps the projector-to-brightness-and-chromaticity-meter mapping as BrightnessControlRelation
 * elements under /BRIROREN/BrightnessControlInfo in the XML document held in _xmlDocument, and
 * mirrors it in RelationList. The update and delete methods edit the document and write it back to
 * _xmlFilePath through _brirorenDataControl.SaveBRIRORENFile, but they leave RelationList as it
 * is. GetBrightnessControlRelationList rebuilds RelationList from the document.
 * GetBrightnessControlIndexByProjIndex searches only that list, so the rebuild must run after any
 * edit before lookups can see the change.
 */
using System.Collections.Generic;
using System.Xml;

namespace BRIROREN.Data
{
    /// <summary>
    /// プロジェクタ・LED輝度色度計 対応表データ管理クラス
    /// </summary>
    public class BrightnessRelationDataManager : BRIRORENDataManager
    {
        private const string ELEMENT_BRIGHTNESSCONTROLRELATION = "BrightnessControlRelation";
        private const string ELEMENT_BRIGHTNESSCONTROLINDEX = "BrightnessControlIndex";
        private const string ELEMENT_PROJINDEX = "ProjIndex";
        private const string XPATH_BRIGHTNESSCONTROLINFO = "/BRIROREN/BrightnessControlInfo";
        /// <summary>
        /// Matches every relation element under BrightnessControlInfo; the update method and both
        /// delete methods scan this set, and GetBrightnessControlRelationList rebuilds the list
        /// from it.
        /// </summary>
        private const string XPATH_BRIGHTNESSCONTROLRELATION = "/BRIROREN/BrightnessControlInfo/BrightnessControlRelation";
        private const string XML_FILE = "BrightnessControlRelation.xml";
        private const string BAK_XML_FILE = "BrightnessControlRelation_bak.xml";

        /// <summary>
        /// In-memory copy of the relations, filled only by GetBrightnessControlRelationList; it
        /// starts empty, so lookups return string.Empty until that method has run.
        /// </summary>
        private List<ClsBrightnessControlRelationInfo> _BrightnessControlRelationList = new List<ClsBrightnessControlRelationInfo>();

        public BrightnessRelationDataManager(ClsBRIRORENDataControl brirorenDataControl)
            : base(brirorenDataControl) { }

        public override string XmlFile
        {
            get { return XML_FILE; }
        }

        public override string BackupXmlFile
        {
            get { return BAK_XML_FILE; }
        }

        /// <summary>
        /// 対応表清報を取得・設定します。
        /// </summary>
        public List<ClsBrightnessControlRelationInfo> RelationList
        {
            get { return _BrightnessControlRelationList; }
            // Replacing the list changes the reference that lookups use; the XML document is not
            // changed.
            set { _BrightnessControlRelationList = value; }
        }

        /// <summary>
        /// プロジェクタと輝度色度計の対応表を更新する
        /// </summary>
        /// <param name="projIndex">挿入または更新すプロジェクターのIndex</param>
        /// <param name="brightnessIndexList">更新内容</param>
        public void UpdateBrightnessControlRelationInfo(string projIndex, List<string> brightnessIndexList)
        {
            // すでに対象のプロジェクターが存在すれば、その対応情報を削除する
            foreach (XmlNode bcrNode in _xmlDocument.SelectNodes(XPATH_BRIGHTNESSCONTROLRELATION))
            {
                // Every relation of this projector is removed, not just the first, so the new set
                // fully replaces the old one.
                if (bcrNode.SelectSingleNode(ELEMENT_PROJINDEX).InnerText == projIndex)
                {
                    bcrNode.ParentNode.RemoveChild(bcrNode);
                }
            }

            // 新しい情報を挿入する
            foreach (string bcIndex in brightnessIndexList)
            {
                XmlNode bcrNode;
                XmlNode eleNode;

                // One element is built per meter index: projIndex "1" with the list ["2", "3"]
                // yields two BrightnessControlRelation elements, each holding ProjIndex 1 and one
                // BrightnessControlIndex.
                bcrNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_BRIGHTNESSCONTROLRELATION, "");

                eleNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_PROJINDEX, "");
                eleNode.InnerText = projIndex;
                bcrNode.AppendChild(eleNode);

                eleNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_BRIGHTNESSCONTROLINDEX, "");
                eleNode.InnerText = bcIndex;
                bcrNode.AppendChild(eleNode);

                // New elements go at the end of BrightnessControlInfo, so an updated projector's
                // entries move after all the others. The file is then saved even when the list is
                // empty, which leaves the projector with no entries.
                _xmlDocument.SelectSingleNode(XPATH_BRIGHTNESSCONTROLINFO).AppendChild(bcrNode);
            }

            // ファイルに書き込む
            _brirorenDataControl.SaveBRIRORENFile(_xmlDocument, _xmlFilePath, true);
        }

        /// <summary>
        /// XMLから対応表一覧を取得する
        /// </summary>
        public void GetBrightnessControlRelationList()
        {
            // Clearing first makes entries that were removed from the document disappear from the
            // list; each element then becomes one ClsBrightnessControlRelationInfo, in document
            // order.
            _BrightnessControlRelationList.Clear();
            foreach (XmlNode bcrNode in _xmlDocument.SelectNodes(XPATH_BRIGHTNESSCONTROLRELATION))
            {
                ClsBrightnessControlRelationInfo relationInfo = new ClsBrightnessControlRelationInfo();

                relationInfo.ProjIndex = getNodeInnerText(bcrNode, ELEMENT_PROJINDEX);
                relationInfo.BrightnessControlIndex = getNodeInnerText(bcrNode, ELEMENT_BRIGHTNESSCONTROLINDEX);

                _BrightnessControlRelationList.Add(relationInfo);
            }
        }

        /// <summary>
        /// 指定のプロジェクタ対応の輝度色度計対応表情報を削除する
        /// </summary>
        /// <param name="projIndex"></param>
        public void DeleteByProjector(string projIndex)
        {
            // isChange limits the save to calls that removed at least one element; a projIndex
            // with no entries writes nothing.
            bool isChange = false;
            foreach (XmlNode bcrNode in _xmlDocument.SelectNodes(XPATH_BRIGHTNESSCONTROLRELATION))
            {
                if (bcrNode.SelectSingleNode(ELEMENT_PROJINDEX).InnerText == projIndex)
                {
                    bcrNode.ParentNode.RemoveChild(bcrNode);
                    isChange = true;
                }
            }

            if (isChange)
            {
                _brirorenDataControl.SaveBRIRORENFile(_xmlDocument, _xmlFilePath, true);
            }
        }
        /// <summary>
        /// 指定の輝度色度計対応の対応表情報を削除する
        /// </summary>
        /// <param name="brightnessIndex"></param>
        public void DeleteByBrightnessControl(string brightnessIndex)
        {
            bool isChange = false;
            foreach (XmlNode bcrNode in _xmlDocument.SelectNodes(XPATH_BRIGHTNESSCONTROLRELATION))
            {
                // Works like DeleteByProjector but is keyed on the meter index, so every projector
                // linked to this meter loses that link.
                if (bcrNode.SelectSingleNode(ELEMENT_BRIGHTNESSCONTROLINDEX).InnerText == brightnessIndex)
                {
                    bcrNode.ParentNode.RemoveChild(bcrNode);
                    isChange = true;
                }
            }

            if (isChange)
            {
                _brirorenDataControl.SaveBRIRORENFile(_xmlDocument, _xmlFilePath, true);
            }
        }

        /// <summary>
        /// プロジェクター選択に対応している輝度色度計のIndexを返します
        /// </summary>
        /// <param name="projIndex">プロジェクター選択情報</param>
        /// <returns>対応する輝度色度計のIndex</returns>
        public string GetBrightnessControlIndexByProjIndex(string projIndex)
        {
            // 輝度色度計が登録されていない、対応表にない場合はベーシック輝度色度計を返す
            string brightnessIndex = string.Empty;
            // Scans the list built by GetBrightnessControlRelationList, not the XML. When one
            // projector has several entries, the first in document order wins: entries (1,2) and
            // (1,3) give "2" for projIndex "1".
            foreach (ClsBrightnessControlRelationInfo relationInfo in _BrightnessControlRelationList)
            {
                if (projIndex == relationInfo.ProjIndex)
                {
                    brightnessIndex = relationInfo.BrightnessControlIndex;
                    break;
                }
            }
            // Stays string.Empty when the list is empty or no entry matches.
            return brightnessIndex;
        }
    }
}
