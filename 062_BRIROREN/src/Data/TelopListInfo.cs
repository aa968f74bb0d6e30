/*
 * Keeps telop entries and their device assignments in an XML document inherited from
 * BRIRORENDataManager, and keeps an in-memory list for each. The add and delete methods edit nodes
 * under /BRIROREN/TelopList or /BRIROREN/DeviceInfo/Manual or /BRIROREN/DeviceInfo/Schedule,
 * update the matching list, and then save the whole document through the shared data control.
 * MakeContentsListInfo and MakeDeviceListInfo rebuild the lists from the loaded XML, so they must
 * run after the document is loaded and before the Get methods are relied on. Device methods choose
 * between Manual and Schedule using the operation type stored by SetTelopOperationType, which
 * holds the enum's default value until that setter is called.
 */
using System;
using System.Drawing;
using System.Xml;

using System.Collections.Generic;

namespace BRIROREN.Data
{
    /// <summary>
    /// テロップ一覧情報ファイル管理用データファイルクラス
    /// </summary>
    public class TelopListInfo : BRIRORENDataManager
    {
        /// <summary>
        /// Passes the shared data control to the base class; _xmlDocument, _xmlFilePath and
        /// _brirorenDataControl used by every method here are inherited members, not fields of this
        /// class.
        /// </summary>
        public TelopListInfo(ClsBRIRORENDataControl brirorenDataControl)
            : base(brirorenDataControl)
        {
        }

        ///
        /// ファイルの固有情報
        /// 
        private const string ELEMENT_FPCONTENT = "Telop";
        /// <summary>
        /// Child element names of one ListInfo entry; TelopIndex holds FilelistIndex, not a
        /// position in the XML.
        /// </summary>
        private const string ELEMENT_FPTELOPINDEX = "TelopIndex";
        private const string ELEMENT_LISTNUM = "ListNumber";
        private const string ELEMENT_SCHEDULENO = "ScheduleNo";

        /// <summary>
        /// FontSize stores the CharSize_Large flag as "True" or "False", not a point size, because
        /// the writer calls bool.ToString and the reader uses bool.Parse.
        /// </summary>
        private const string ELEMENT_CHAR_FONTNAME = "FontName";
        private const string ELEMENT_CHAR_FONTSIZE = "FontSize";
        private const string ELEMENT_CHAR_FONTCOLOR = "FontColor";

        /// <summary>
        /// Each scroll element is written by its make method and read back by name in
        /// readContentListNode, with a default used when the element is absent.
        /// </summary>
        private const string ELEMENT_SCROLL_DISPLAY = "ScrollDisplay";
        private const string ELEMENT_SCROLL_POSITION = "ScrollPosition";
        private const string ELEMENT_SCROLL_SPEED = "ScrollSpeed";
        private const string ELEMENT_SCROLL_REPEATCOUNT = "ScrollRepeatCount";
        private const string ELEMENT_SCROLL_REPEATWAITTIME = "ScrollRepeatWaitTime";

        /// <summary>
        /// ScrollBackPositionUnder is a boolean, while ScrollBackTransmission is an integer and
        /// ScrollBackColor uses the same "R:G:B" text as FontColor.
        /// </summary>
        private const string ELEMENT_SCROLL_BACKPOSITION_UNDER = "ScrollBackPositionUnder";
        private const string ELEMENT_SCROLL_BACKTRANSMISSION = "ScrollBackTransmission";
        private const string ELEMENT_SCROLL_BACKCOLOR = "ScrollBackColor";

        private const string ELEMENT_INPUT_TEXT = "InputText";

        private const string XML_FILE = "Telop.xml";
        private const string BAK_XML_FILE = "Telop_bak.xml";

        private const string XML_TELOP_FILE = "TelopList.xml";
        private const string BAK_XML_TELOP_FILE = "TelopList_bak.xml";


        /// <summary>
        /// XMLファイル名
        /// </summary>
        public override string XmlFile
        {
            get { return XML_FILE; }
        }

        /// <summary>
        /// バックアップXMLファイル名
        /// </summary>
        public override string BackupXmlFile
        {
            get { return BAK_XML_FILE; }
        }

        private const string XPATH_FPTELOPINFO_MANUAL = "/BRIROREN/Manual/TelopInfo";
        private const string XPATH_FPTELOP_MANUAL = "/BRIROREN/Manual/TelopInfo/Contents";
        private const string XPATH_FPTELOPINFO_SCHEDULE = "/BRIROREN/Schedule/TelopInfo";
        private const string XPATH_FPTELOP_SCHEDULE = "/BRIROREN/Schedule/TelopInfo/Contents";

        private TelopList _telopList_Manual = new TelopList();
        private TelopList _telopList_Schedule = new TelopList();
        private TelopDataManager.TelopDeliveryInfo _telopDeliveryInfo = new TelopDataManager.TelopDeliveryInfo();
        private TelopDataManager.TelopDataManager _TelopList = new TelopDataManager.TelopDataManager();
        private TelopInfo _telopInfo = new TelopInfo();

        private TelopInfo TelopInfo
        {
            get { return _telopInfo; }
        }

        /// <summary>
        /// Read at call time by AddDeviceListInfo, deleteDeviceList and
        /// DeleteByFPDeviceListScheduleIndex; MANUAL selects the Manual branch and every other
        /// value is treated as Schedule.
        /// </summary>
        private TelopDataManager.TelopOperationType _telopOperationType;

        /// <summary>
        /// 表示内容操作タイプ
        /// </summary>
        /// <param name="type"></param>
        public void SetTelopOperationType(TelopDataManager.TelopOperationType type)
        {
            // Set this before adding or deleting devices, because those methods take no mode
            // parameter and branch on the stored value.
            _telopOperationType = type;
        }

        ///
        /// コンテンツ一覧の情報
        /// 
        private const string ELEMENT_TELOPLIST = "TelopList";
        /// <summary>
        /// One ListInfo element per telop entry sits under TelopList; AddContentsListInfo writes
        /// its children and readContentListNode reads them back.
        /// </summary>
        private const string ELEMENT_LISTINFO = "ListInfo";
        private const string ELEMENT_LIST_CONTENTNO = "ContentListNo";
        private const string ELEMENT_LIST_CHANGENAME = "ContentListChangeName";
        private const string ELEMENT_LIST_LISTNUMBER = "ListNumber";
        private const string ELEMENT_LIST_FILENAME = "FileName";

        /// <summary>
        /// The root, the TelopList container, and the path matching every ListInfo entry that
        /// SelectNodes iterates.
        /// </summary>
        private const string XPATH_FPTELOPBASE = "/BRIROREN";
        private const string XPATH_FPTELOPLIST = "/BRIROREN/TelopList";
        private const string XPATH_FPTELOPLIST_INFO = "/BRIROREN/TelopList/ListInfo";

        /// <summary>
        /// List mirroring the ListInfo nodes: MakeContentsListInfo fills it, AddContentsListInfo
        /// appends to it, deleteContentsList removes from it, and GetContentsListInfo copies it
        /// out.
        /// </summary>
        private TelopList _flatTelopListInfo = new TelopList();

        /// <summary>
        /// コンテンツ一覧の情報を追加する
        /// </summary>
        /// <param name="telopInfo"></param>
        public void AddContentsListInfo(TelopInfo telopInfo)
        {
            // Records the added entry in _telopDeliveryInfo. ContentListBaseName is stored only
            // there, because no ListInfo child holds it, so readContentListNode cannot restore it
            // after a reload.
            _telopDeliveryInfo.FilePath = telopInfo.FilePath;
            _telopDeliveryInfo.ContentListBaseName = telopInfo.ContentListBaseName;
            _telopDeliveryInfo.ContentListChangedName = telopInfo.ContentListChangedName;
            _telopDeliveryInfo.ContentNo = telopInfo.ContentNo;
            string xpath = XPATH_FPTELOPLIST;
            // No duplicate check is made, so adding two entries with the same ContentNo produces
            // two cached items and two ListInfo nodes.
            _flatTelopListInfo.Add(telopInfo);
            // The ListInfo element is built detached and its children are appended in a fixed
            // order, which sets the element order in the saved file. The reader looks up elements
            // by name, so the order does not matter on load.
            XmlNode parentNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_LISTINFO, "");

            // コンテンツ一覧番号 - telopInfo.ContentNoを設定
            XmlNode contentListNoNode = makeListContentNoNode(telopInfo);
            parentNode.AppendChild(contentListNoNode);

            XmlNode listChangeNameNode = makeListChangedNameNode(telopInfo);
            parentNode.AppendChild(listChangeNameNode);

            XmlNode listIndexNode = makeContentsIndexNode(telopInfo);
            parentNode.AppendChild(listIndexNode);

            XmlNode listFileNameNode = makeListFileNameNode(telopInfo);
            parentNode.AppendChild(listFileNameNode);

            // From here on, every child serializes a display setting taken from
            // telopInfo.TelopDistributionInfo instead of a field of telopInfo itself.
            XmlNode charFontNameNode = makeFontNameNode(telopInfo);
            parentNode.AppendChild(charFontNameNode);

            XmlNode charFontSizeNode = makeFontSizeNode(telopInfo);
            parentNode.AppendChild(charFontSizeNode);

            XmlNode charFontColorNode = makeFontColorNode(telopInfo);
            parentNode.AppendChild(charFontColorNode);

            XmlNode scrollDisplayNode = makeScrollDisplayNode(telopInfo);
            parentNode.AppendChild(scrollDisplayNode);

            XmlNode scrollPositionNode = makeScrollPositionNode(telopInfo);
            parentNode.AppendChild(scrollPositionNode);

            XmlNode scrollSpeedNode = makeScrollSpeedNode(telopInfo);
            parentNode.AppendChild(scrollSpeedNode);

            XmlNode scrollRepCountNode = makeScrollRepeatCountNode(telopInfo);
            parentNode.AppendChild(scrollRepCountNode);

            XmlNode scrollRepWaitTimeNode = makeScrollRepeatWaitTimeNode(telopInfo);
            parentNode.AppendChild(scrollRepWaitTimeNode);

            XmlNode backPositionNode = makeBackPositionNode(telopInfo);
            parentNode.AppendChild(backPositionNode);

            XmlNode backTransmissionNode = makeBackTransmissionNode(telopInfo);
            parentNode.AppendChild(backTransmissionNode);

            XmlNode backColorNode = makeBackColorNode(telopInfo);
            parentNode.AppendChild(backColorNode);

            XmlNode inputTextNode = makeInputTextNode(telopInfo);
            parentNode.AppendChild(inputTextNode);

            // TelopList is created under /BRIROREN on first use; this assumes the root element
            // exists, otherwise appendNode is null and AppendChild throws.
            XmlNode appendNode = _xmlDocument.SelectSingleNode(xpath);

            // This branch runs only when no TelopList container exists yet. The container is
            // created, then selected again by path so that the new entry lands inside it.
            if (appendNode == null)
            {
                appendNode = _xmlDocument.SelectSingleNode(XPATH_FPTELOPBASE);

                XmlNode telopListNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_TELOPLIST, "");
                appendNode.AppendChild(telopListNode);

                appendNode = _xmlDocument.SelectSingleNode(xpath);
                appendNode.AppendChild(parentNode);
            }
            else
            {
                appendNode.AppendChild(parentNode);
            }

            // Every add writes the full document at once, so adding N entries one by one saves the
            // file N times.
            _brirorenDataControl.SaveBRIRORENFile(_xmlDocument, _xmlFilePath, true);
        }

        /// <summary>
        /// コンテンツ一覧 - リスト一覧番号ノードの生成
        /// </summary>
        private XmlNode makeListContentNoNode(TelopInfo telopInfo)
        {
            XmlNode listBaseNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_LIST_CONTENTNO, "");
            // ContentNo is written as decimal text, for example 5 becomes "5". deleteContentsList
            // later compares against this exact text, and readContentListNode reads it back with
            // int.Parse.
            listBaseNode.InnerText = telopInfo.ContentNo.ToString();
            return listBaseNode;

        }

        /// <summary>
        /// コンテンツ一覧 - 変更名ノードの生成
        /// </summary>
        private XmlNode makeListChangedNameNode(TelopInfo telopInfo)
        {
            XmlNode listChangedNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_LIST_CHANGENAME, "");
            listChangedNode.InnerText = telopInfo.ContentListChangedName;
            return listChangedNode;
        }

        /// <summary>
        /// コンテンツ一覧 - 再生順番号ノードの生成
        /// </summary>
        private XmlNode makeContentsIndexNode(TelopInfo telopInfo)
        {
            XmlNode listIndexNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_FPTELOPINDEX, "");
            // FilelistIndex is written as an integer; when the element is missing on load the
            // reader uses 1, not 0.
            listIndexNode.InnerText = telopInfo.FilelistIndex.ToString();
            return listIndexNode;
        }

        /// <summary>
        /// テロップ情報 - フォント名ノードの生成
        /// </summary>
        private XmlNode makeFontNameNode(TelopInfo telopInfo)
        {
            XmlNode fontNameNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_CHAR_FONTNAME, "");
            // The font is stored by name only; on load, a missing element gives an empty string
            // rather than a default font.
            fontNameNode.InnerText = telopInfo.TelopDistributionInfo.SelectedFont;
            return fontNameNode;
        }

        /// <summary>
        /// テロップ情報 - フォントサイズノードの生成
        /// </summary>
        private XmlNode makeFontSizeNode(TelopInfo telopInfo)
        {
            XmlNode fontSizeNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_CHAR_FONTSIZE, "");
            // CharSize_Large is a bool, so this element contains "True" or "False", which
            // bool.Parse accepts on load.
            fontSizeNode.InnerText = telopInfo.TelopDistributionInfo.CharSize_Large.ToString();
            return fontSizeNode;
        }

        /// <summary>
        /// テロップ情報 - フォント色ノードの生成
        /// </summary>
        private XmlNode makeFontColorNode(TelopInfo telopInfo)
        {
            XmlNode fontColorNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_CHAR_FONTCOLOR, "");
            // Only R, G and B are written, joined by colons. For example, orange (255,165,0)
            // becomes "255:165:0". Alpha is dropped, and the reader rebuilds an opaque color from
            // three parts.
            fontColorNode.InnerText = string.Format("{0}:{1}:{2}", telopInfo.TelopDistributionInfo.CharColor.R.ToString(), telopInfo.TelopDistributionInfo.CharColor.G.ToString(), telopInfo.TelopDistributionInfo.CharColor.B.ToString());
            return fontColorNode;
        }

        /// <summary>
        /// テロップ情報 - 表示方法ノードの生成
        /// </summary>
        private XmlNode makeScrollDisplayNode(TelopInfo telopInfo)
        {
            XmlNode scrollNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_SCROLL_DISPLAY, "");
            // Boolean written as "True"/"False"; a missing element reads back as true.
            scrollNode.InnerText = telopInfo.TelopDistributionInfo.ScrollDisplay.ToString();
            return scrollNode;
        }

        /// <summary>
        /// テロップ情報 - 表示位置ノードの生成
        /// </summary>
        private XmlNode makeScrollPositionNode(TelopInfo telopInfo)
        {
            XmlNode scrollPositionNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_SCROLL_POSITION, "");
            // The enum's ToString writes the member name. The reader recognises only "Left" and
            // "Right", case-sensitive, and maps any other text to Middle.
            scrollPositionNode.InnerText = telopInfo.TelopDistributionInfo.ScrollPosition.ToString();
            return scrollPositionNode;
        }

        /// <summary>
        /// テロップ情報 - スクロール速度ノードの生成
        /// </summary>
        private XmlNode makeScrollSpeedNode(TelopInfo telopInfo)
        {
            XmlNode scrollSpeedNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_SCROLL_SPEED, "");
            // Written as the member name; on load only "Low" and "Fast" are recognised and every
            // other value becomes Normal.
            scrollSpeedNode.InnerText = telopInfo.TelopDistributionInfo.ScrollSpeed.ToString();
            return scrollSpeedNode;
        }

        /// <summary>
        /// テロップ情報 - スクロール繰り返し回数ノードの生成
        /// </summary>
        private XmlNode makeScrollRepeatCountNode(TelopInfo telopInfo)
        {
            XmlNode listContentsNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_SCROLL_REPEATCOUNT, "");
            // Integer repeat count; a missing element reads back as 0, while non-numeric text
            // makes int.Parse throw during the rebuild.
            listContentsNode.InnerText = telopInfo.TelopDistributionInfo.ScrollRepeatNum.ToString();
            return listContentsNode;
        }

        /// <summary>
        /// テロップ情報 - スクロール繰り返し待ち時間ノードの生成
        /// </summary>
        private XmlNode makeScrollRepeatWaitTimeNode(TelopInfo telopInfo)
        {
            XmlNode scrollWaitTimeNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_SCROLL_REPEATWAITTIME, "");
            // Integer wait time, read back with int.Parse and defaulting to 0 when absent.
            scrollWaitTimeNode.InnerText = telopInfo.TelopDistributionInfo.ScrollRepeatWaitTime.ToString();
            return scrollWaitTimeNode;
        }

        /// <summary>
        /// テロップ情報 - 背景表示位置ノードの生成
        /// </summary>
        private XmlNode makeBackPositionNode(TelopInfo telopInfo)
        {
            XmlNode BackPositionNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_SCROLL_BACKPOSITION_UNDER, "");
            // Boolean flag; a missing element reads back as true.
            BackPositionNode.InnerText = telopInfo.TelopDistributionInfo.BackGroundPosition_Under.ToString();
            return BackPositionNode;

        }
        /// <summary>
        /// テロップ情報 - 背景透過率ノードの生成
        /// </summary>
        private XmlNode makeBackTransmissionNode(TelopInfo telopInfo)
        {
            XmlNode BackTransmissionNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_SCROLL_BACKTRANSMISSION, "");
            // Integer transmission value; a missing element reads back as 0.
            BackTransmissionNode.InnerText = telopInfo.TelopDistributionInfo.BackGroundTransmit.ToString();
            return BackTransmissionNode;
        }

        /// <summary>
        /// テロップ情報 - 背景色ノードの生成
        /// </summary>
        private XmlNode makeBackColorNode(TelopInfo telopInfo)
        {
            XmlNode BackColorNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_SCROLL_BACKCOLOR, "");
            // Same "R:G:B" format as the font color, but a missing or malformed value reads back
            // as Color.Black instead of White.
            BackColorNode.InnerText = string.Format("{0}:{1}:{2}", telopInfo.TelopDistributionInfo.BackGroundColor.R.ToString(), telopInfo.TelopDistributionInfo.BackGroundColor.G.ToString(), telopInfo.TelopDistributionInfo.BackGroundColor.B.ToString());
            return BackColorNode;
        }

        /// <summary>
        /// テロップ情報 - 入力文字列情報
        /// </summary>
        private XmlNode makeInputTextNode(TelopInfo telopInfo)
        {
            XmlNode InputTextNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_INPUT_TEXT, "");
            // Setting InnerText stores the text as a text node, so characters such as < or & are
            // escaped on save and read back unchanged.
            InputTextNode.InnerText = telopInfo.TelopDistributionInfo.InputText;
            return InputTextNode;
        }

        /// <summary>
        /// リスト情報の削除
        /// </summary>
        /// <param name="fpTelopContentsInfo"></param>
        public void DeleteContentList(TelopInfo fpTelopContentsInfo)
        {
            // Removes the entry from both the XML and the cache, then saves the document.
            deleteContentsList(fpTelopContentsInfo);
            _brirorenDataControl.SaveBRIRORENFile(_xmlDocument, _xmlFilePath, true);
        }

        /// <summary>
        /// 指定したコンテンツ一覧No.が紐付けしている既存登録情報を削除する
        /// </summary>
        /// <param name="contentNo"></param>
        public void DeleteByContentsListNo(int contentNo)
        {
            // Example: with cached items A(2), B(3), C(2) and contentNo 2, A matches, the XML
            // loses both nodes numbered 2, and the list becomes [B, C]. The i-- makes the loop
            // check index 0 again, where it finds B, then C at index 1, which is removed. The list
            // ends as [B].
            for (int i = 0; i < _flatTelopListInfo.Count; i++)
            {
                TelopInfo info = _flatTelopListInfo[i];
                if (info.ContentNo == contentNo)
                {
                    deleteContentsList(info);
                    i--;
                }
            }
            _brirorenDataControl.SaveBRIRORENFile(_xmlDocument, _xmlFilePath, true);
        }

        /// <summary>
        /// コンテンツ一覧情報の削除
        /// </summary>
        /// <param name="fpTelopInfo"></param>
        private void deleteContentsList(TelopInfo fpTelopInfo)
        {

            // Every ListInfo node whose ContentListNo text equals ContentNo.ToString() is removed,
            // so all entries that share the number leave the XML even though only the given object
            // leaves the cache.
            string xpath = XPATH_FPTELOPLIST_INFO;
            foreach (XmlNode fpTelopListInfoNode in _xmlDocument.SelectNodes(xpath))
            {
                // The literal matches ELEMENT_LIST_CONTENTNO. The match is on text, so a stored
                // "05" would not match ContentNo 5.
                XmlNode contentsIndexNode = fpTelopListInfoNode.SelectSingleNode("ContentListNo");

                if (contentsIndexNode != null)
                {
                    if (contentsIndexNode.InnerText == fpTelopInfo.ContentNo.ToString())
                    {
                        fpTelopListInfoNode.ParentNode.RemoveChild(fpTelopListInfoNode);
                    }
                }
            }

            // 内部フィールドへ格納
            _telopDeliveryInfo.FilePath = fpTelopInfo.FilePath;
            _telopDeliveryInfo.ContentListBaseName = fpTelopInfo.ContentListBaseName;
            _telopDeliveryInfo.ContentListChangedName = fpTelopInfo.ContentListChangedName;
            _telopDeliveryInfo.ContentNo = fpTelopInfo.ContentNo;
            // Removes the given object from the cache. Other cached items with the same ContentNo
            // stay until they are removed too, as DeleteByContentsListNo does.
            _flatTelopListInfo.Remove(fpTelopInfo);
        }
        /// <summary>
        /// Returns a new list holding the cached items, so adding to or removing from the result
        /// leaves the internal list unchanged.
        /// </summary>
        public TelopList GetContentsListInfo()
        {
            TelopList telopList = new TelopList();
            foreach (TelopInfo info in _flatTelopListInfo)
            {
                telopList.Add(info);
            }
            return telopList;
        }
        /// <summary>
        /// Rebuilds the cache from the current document in document order. It clears first, so
        /// calling it twice does not duplicate entries.
        /// </summary>
        public void MakeContentsListInfo()
        {
            _flatTelopListInfo.Clear();
            string xpath = XPATH_FPTELOPLIST_INFO;

            foreach (XmlNode _flatTelopListInfoNode in _xmlDocument.SelectNodes(xpath))
            {
                // Each node gets a fresh TelopInfo, which readContentListNode fills in place.
                TelopInfo temp_info = new TelopInfo();
                readContentListNode(_flatTelopListInfoNode, temp_info);

                _flatTelopListInfo.Add(temp_info);
            }
        }

        /// <summary>
        /// Fills every field, using a default for each missing element. Present but malformed
        /// numbers or booleans throw, which aborts MakeContentsListInfo and leaves the cache
        /// holding only the entries read before the failing node.
        /// </summary>
        private void readContentListNode(XmlNode node, TelopInfo info)
        {
            XmlNode ContentsNoNode = node.SelectSingleNode("ContentListNo");
            if (ContentsNoNode != null)
            {
                info.ContentNo = int.Parse(ContentsNoNode.InnerText);
            }
            else
            {
                // A missing ContentListNo gives 0, and deleting by number 0 would then match such
                // entries.
                info.ContentNo = 0;
            }

            XmlNode ChangeNameNode = node.SelectSingleNode(ELEMENT_LIST_CHANGENAME);
            if (ChangeNameNode != null)
            {
                info.ContentListChangedName = ChangeNameNode.InnerText;
            }
            else
            {
                info.ContentListChangedName = "";
            }

            XmlNode ContentsIndexNode = node.SelectSingleNode(ELEMENT_FPTELOPINDEX);
            if (ContentsIndexNode != null)
            {
                info.FilelistIndex = int.Parse(ContentsIndexNode.InnerText);
            }
            else
            {
                // The default index here is 1, while the other missing numeric elements default to
                // 0.
                info.FilelistIndex = 1;
            }

            XmlNode ListFileNameNode = node.SelectSingleNode(ELEMENT_LIST_FILENAME);
            if (ListFileNameNode != null)
            {
                info.FilePath = ListFileNameNode.InnerText;
            }
            else
            {
                info.FilePath = "";
            }

            XmlNode charFontNameNode = node.SelectSingleNode(ELEMENT_CHAR_FONTNAME);
            if (charFontNameNode != null)
            {
                info.TelopDistributionInfo.SelectedFont = charFontNameNode.InnerText;
            }
            else
            {
                info.TelopDistributionInfo.SelectedFont = "";
            }

            XmlNode charFontSizeNode = node.SelectSingleNode(ELEMENT_CHAR_FONTSIZE);
            if (charFontSizeNode != null)
            {
                // bool.Parse accepts "True" or "False" in any letter case; any other text throws
                // FormatException.
                info.TelopDistributionInfo.CharSize_Large = bool.Parse(charFontSizeNode.InnerText);
            }
            else
            {
                info.TelopDistributionInfo.CharSize_Large = true;
            }

            XmlNode charFontColorNode = node.SelectSingleNode(ELEMENT_CHAR_FONTCOLOR);
            if (charFontColorNode != null)
            {
                // Example: "12:34:56" splits into three parts and yields an opaque color
                // (12,34,56). "12:34" has two parts and falls back to White. "300:0:0" makes
                // byte.Parse throw OverflowException.
                string[] temp = charFontColorNode.InnerText.Split(':');
                if (temp.Length == 3)
                {
                    Color color = Color.FromArgb(byte.Parse(temp[0]), byte.Parse(temp[1]), byte.Parse(temp[2]));
                    info.TelopDistributionInfo.CharColor = color;
                }
                else
                {
                    info.TelopDistributionInfo.CharColor = Color.White;
                }
            }
            else
            {
                info.TelopDistributionInfo.CharColor = Color.White;
            }

            XmlNode ScrollDisplayNode = node.SelectSingleNode(ELEMENT_SCROLL_DISPLAY);
            if (ScrollDisplayNode != null)
            {
                info.TelopDistributionInfo.ScrollDisplay = bool.Parse(ScrollDisplayNode.InnerText);
            }
            else
            {
                info.TelopDistributionInfo.ScrollDisplay = true;
            }

            XmlNode ScrollPositionNode = node.SelectSingleNode(ELEMENT_SCROLL_POSITION);
            if (ScrollPositionNode != null)
            {
                // Starts from Middle, so empty or unrecognised text leaves Middle in place.
                TelopScrollPosition scroll = TelopScrollPosition.Middle;
                if (ScrollPositionNode.InnerText == "Left")
                {
                    scroll = TelopScrollPosition.Left;
                }
                else if (ScrollPositionNode.InnerText == "Right")
                {
                    scroll = TelopScrollPosition.Right;
                }

                info.TelopDistributionInfo.ScrollPosition = scroll;
            }
            else
            {
                info.TelopDistributionInfo.ScrollPosition = TelopScrollPosition.Middle;
            }

            XmlNode ScrollSpeedNode = node.SelectSingleNode(ELEMENT_SCROLL_SPEED);
            if (ScrollSpeedNode != null)
            {
                // Starts from Normal; only exact "Low" or "Fast" change it.
                TelopScrollSpeed scroll = TelopScrollSpeed.Normal;
                if (ScrollSpeedNode.InnerText == "Low")
                {
                    scroll = TelopScrollSpeed.Low;
                }
                else if (ScrollSpeedNode.InnerText == "Fast")
                {
                    scroll = TelopScrollSpeed.Fast;
                }

                info.TelopDistributionInfo.ScrollSpeed = scroll;
            }
            else
            {
                info.TelopDistributionInfo.ScrollSpeed = TelopScrollSpeed.Normal;
            }

            XmlNode ScrollRepeatNumNode = node.SelectSingleNode(ELEMENT_SCROLL_REPEATCOUNT);
            if (ScrollRepeatNumNode != null)
            {
                info.TelopDistributionInfo.ScrollRepeatNum = int.Parse(ScrollRepeatNumNode.InnerText);
            }
            else
            {
                info.TelopDistributionInfo.ScrollRepeatNum = 0;
            }

            XmlNode ScrollRepeatWaitTimeNode = node.SelectSingleNode(ELEMENT_SCROLL_REPEATWAITTIME);
            if (ScrollRepeatWaitTimeNode != null)
            {
                info.TelopDistributionInfo.ScrollRepeatWaitTime = int.Parse(ScrollRepeatWaitTimeNode.InnerText);
            }
            else
            {
                info.TelopDistributionInfo.ScrollRepeatWaitTime = 0;
            }

            XmlNode BackGroundPositionUnderNode = node.SelectSingleNode(ELEMENT_SCROLL_BACKPOSITION_UNDER);
            if (BackGroundPositionUnderNode != null)
            {
                info.TelopDistributionInfo.BackGroundPosition_Under = bool.Parse(BackGroundPositionUnderNode.InnerText);
            }
            else
            {
                // A missing ScrollBackPositionUnder gives true, the same default as ScrollDisplay
                // and FontSize.
                info.TelopDistributionInfo.BackGroundPosition_Under = true;
            }

            XmlNode BackGroundTransmitNode = node.SelectSingleNode(ELEMENT_SCROLL_BACKTRANSMISSION);
            if (BackGroundTransmitNode != null)
            {
                info.TelopDistributionInfo.BackGroundTransmit = int.Parse(BackGroundTransmitNode.InnerText);
            }
            else
            {
                info.TelopDistributionInfo.BackGroundTransmit = 0;
            }

            XmlNode BackGroundColorNode = node.SelectSingleNode(ELEMENT_SCROLL_BACKCOLOR);
            if (BackGroundColorNode != null)
            {
                // Parsed like the font color: three byte parts are required, otherwise the value
                // falls back to Black, and parts above 255 throw.
                string[] temp = BackGroundColorNode.InnerText.Split(':');
                if (temp.Length == 3)
                {
                    Color color = Color.FromArgb(byte.Parse(temp[0]), byte.Parse(temp[1]), byte.Parse(temp[2]));
                    info.TelopDistributionInfo.BackGroundColor = color;
                }
                else
                {
                    info.TelopDistributionInfo.BackGroundColor = Color.Black;
                }
            }
            else
            {
                info.TelopDistributionInfo.BackGroundColor = Color.Black;
            }

            XmlNode InputTextNode = node.SelectSingleNode(ELEMENT_INPUT_TEXT);
            if (InputTextNode != null)
            {
                info.TelopDistributionInfo.InputText = InputTextNode.InnerText;
            }
            else
            {
                info.TelopDistributionInfo.InputText = "";
            }
        }

        /// <summary>
        /// テロップ情報 - リスト名ノードの生成
        /// </summary>
        private XmlNode makeListFileNameNode(TelopInfo telopInfo)
        {
            XmlNode listBaseNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_LIST_FILENAME, "");
            // The FilePath value is stored under FileName, and readContentListNode copies it back
            // into FilePath.
            listBaseNode.InnerText = telopInfo.FilePath;
            return listBaseNode;
        }

        #region [18型以上の対応(機種が増えた分、TypeFont18のFPContentDeviceInfoの処理を追加した]

        ///
        /// テロップ  デバイス一覧の情報
        private const string ELEMENT_DEVICELIST = "DeviceInfo";
        private const string ELEMENT_DEVICE_LISTNO = "DeviceNo";
        private const string ELEMENT_DEVICE_IP = "DeviceIP";
        private const string ELEMENT_DEVICE_SCHEDULENO = "ScheduleNo";
        private const string ELEMENT_DEVICE_CONTENTLISTNO = "ContentListNo";
        private const string ELEMENT_DEVICE_PLAYBACK_MODE = "PlaybackMode";
        private const string ELEMENT_DEVICE_MULTIGROUP = "GroupID";
        private const string ELEMENT_DEVICE_PARENT_MODE = "ParentMode";

        /// <summary>
        /// Container and entry paths for each mode; deleteDeviceList and MakeDeviceListInfo iterate
        /// the entry paths.
        /// </summary>
        private const string XPATH_FPTELOP_DEVICE_INFO = "/BRIROREN/DeviceInfo";
        private const string XPATH_FPTELOP_DEVICE_MANUAL = "/BRIROREN/DeviceInfo/Manual";
        private const string XPATH_FPTELOP_DEVICE_MANUAL_INFO = "/BRIROREN/DeviceInfo/Manual/DeviceInfo";
        private const string XPATH_FPTELOP_DEVICE_SCHEDULE = "/BRIROREN/DeviceInfo/Schedule";
        private const string XPATH_FPTELOP_DEVICE_SCHEDULE_INFO = "/BRIROREN/DeviceInfo/Schedule/DeviceInfo";

        /// <summary>
        /// Receives fields of the device most recently added or deleted.
        /// </summary>
        private TelopDataManager.FlatTelopDeviceInfo _telopDeviceInfo = new TelopDataManager.FlatTelopDeviceInfo();
        /// <summary>
        /// Manual and schedule assignments are cached separately; GetDeviceListInfo picks one, and
        /// MakeDeviceListInfo rebuilds both.
        /// </summary>
        private FPTelopDeviceList _flatTelopDeviceInfoList_Manual = new FPTelopDeviceList();
        private FPTelopDeviceList _flatTelopDeviceInfoList_Schedule = new FPTelopDeviceList();
        private string _fpTargetGroup = string.Empty;


        /// <summary>
        /// デバイス一覧の情報を追加する
        /// </summary>
        /// <param name="fpTelopDeviceInfo"></param>
        public void AddDeviceListInfo(FPTelopDeviceInfo fpTelopDeviceInfo)
        {
            // ContentListName is a string, stored here as ContentsListNo and written into the
            // ContentListNo element.
            _telopDeviceInfo.ContentsListNo = fpTelopDeviceInfo.ContentListName;

            // Manual is the starting value and is replaced in both branches below.
            string xpath = XPATH_FPTELOP_DEVICE_MANUAL;

            // Any value other than MANUAL sends the device to the schedule list and the Schedule
            // container.
            if (_telopOperationType == TelopDataManager.TelopOperationType.MANUAL)
            {
                xpath = XPATH_FPTELOP_DEVICE_MANUAL;
                _flatTelopDeviceInfoList_Manual.Add(fpTelopDeviceInfo);
            }
            else
            {
                xpath = XPATH_FPTELOP_DEVICE_SCHEDULE;
                _flatTelopDeviceInfoList_Schedule.Add(fpTelopDeviceInfo);
            }

            // The entry element is named DeviceInfo, the same as the top-level container.
            XmlNode parentNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_DEVICELIST, "");

            // デバイス一覧番号 - fpTelopDeviceInfo.DeviceListNoを設定
            XmlNode deviceListNoNode = makeDeviceListNoNode(fpTelopDeviceInfo);
            // Only DeviceNo, DeviceIP, ScheduleNo and ContentListNo are written; the PlaybackMode,
            // GroupID and ParentMode names declared above are not.
            parentNode.AppendChild(deviceListNoNode);

            XmlNode deviceIPNode = makeDeviceIPNode(fpTelopDeviceInfo);
            parentNode.AppendChild(deviceIPNode);

            XmlNode deviceScheduleNoNode = makeDeviceScheduleNoNode(fpTelopDeviceInfo);
            parentNode.AppendChild(deviceScheduleNoNode);

            XmlNode deviceContentListNode = makeDeviceContentsListNode(fpTelopDeviceInfo);
            parentNode.AppendChild(deviceContentListNode);

            // The Manual or Schedule container is looked up first; if it is missing, the code
            // below builds the whole path from /BRIROREN.
            XmlNode appendNode = _xmlDocument.SelectSingleNode(xpath);

            // The Manual or Schedule container was not found. A new DeviceInfo element is appended
            // to the root, and the mode container is created under the first /BRIROREN/DeviceInfo
            // that the path selects.
            if (appendNode == null)
            {
                appendNode = _xmlDocument.SelectSingleNode(XPATH_FPTELOPBASE);

                XmlNode deviceListNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_DEVICELIST, "");
                appendNode.AppendChild(deviceListNode);

                appendNode = _xmlDocument.SelectSingleNode(XPATH_FPTELOP_DEVICE_INFO);

                if (_telopOperationType == TelopDataManager.TelopOperationType.MANUAL)
                {
                    XmlNode manualNode = _xmlDocument.CreateNode(XmlNodeType.Element, "Manual", "");
                    appendNode.AppendChild(manualNode);

                    appendNode = _xmlDocument.SelectSingleNode(XPATH_FPTELOP_DEVICE_MANUAL);
                }
                else
                {
                    XmlNode ScheduleNode = _xmlDocument.CreateNode(XmlNodeType.Element, "Schedule", "");
                    appendNode.AppendChild(ScheduleNode);

                    appendNode = _xmlDocument.SelectSingleNode(XPATH_FPTELOP_DEVICE_SCHEDULE);
                }

                // The node chosen for the mode container above is replaced here by a fresh lookup
                // of the mode path, which now resolves, and the entry is appended to it.
                appendNode = _xmlDocument.SelectSingleNode(xpath);
                appendNode.AppendChild(parentNode);
            }
            else
            {
                appendNode.AppendChild(parentNode);
            }

            // Saves the whole document after each device added, as the content add does.
            _brirorenDataControl.SaveBRIRORENFile(_xmlDocument, _xmlFilePath, true);
        }

        /// <summary>
        /// デバイス一覧 - リスト一覧番号ノードの生成
        /// </summary>
        private XmlNode makeDeviceListNoNode(FPTelopDeviceInfo fpTelopDeviceInfo)
        {
            XmlNode listBaseNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_DEVICE_LISTNO, "");
            // DeviceListNo is an integer; readDeviceListNode parses it back and uses 0 when the
            // element is missing.
            listBaseNode.InnerText = fpTelopDeviceInfo.DeviceListNo.ToString();
            return listBaseNode;

        }

        /// <summary>
        /// デバイス一覧 - IPアドレスノードの生成
        /// </summary>
        private XmlNode makeDeviceIPNode(FPTelopDeviceInfo fpTelopDeviceInfo)
        {
            XmlNode listBaseNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_DEVICE_IP, "");
            // The IP is stored as given; in Manual mode, deleteDeviceList matches entries by this
            // exact text.
            listBaseNode.InnerText = fpTelopDeviceInfo.DeviceIP;
            return listBaseNode;

        }

        /// <summary>
        /// デバイス一覧 - スケジュール番号ノードの生成
        /// </summary>
        private XmlNode makeDeviceScheduleNoNode(FPTelopDeviceInfo fpTelopDeviceInfo)
        {
            XmlNode listBaseNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_SCHEDULENO, "");
            // ScheduleNo is a string written unchanged. DeleteByFPDeviceListScheduleIndex later
            // passes it to int.Parse, so non-numeric values make that method throw.
            listBaseNode.InnerText = fpTelopDeviceInfo.ScheduleNo;
            return listBaseNode;

        }

        /// <summary>
        /// テロップ - コンテンツ一覧
        /// </summary>
        private XmlNode makeDeviceContentsListNode(FPTelopDeviceInfo fpTelopDeviceInfo)
        {
            XmlNode listBaseNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_DEVICE_CONTENTLISTNO, "");
            // The ContentListName string goes into the ContentListNo element, and
            // readDeviceListNode maps it back to ContentListName.
            listBaseNode.InnerText = fpTelopDeviceInfo.ContentListName;
            return listBaseNode;

        }

        /// <summary>
        /// デバイス一覧のデータ削除
        /// </summary>
        /// <param name="fpTelopDeviceInfo"></param>
        public void DeleteDeviceList(FPTelopDeviceInfo fpTelopDeviceInfo)
        {
            // Removes matching XML nodes and the cached entry for the current mode, then saves.
            deleteDeviceList(fpTelopDeviceInfo);
            _brirorenDataControl.SaveBRIRORENFile(_xmlDocument, _xmlFilePath, true);
        }

        /// <summary>
        /// デバイス一覧の情報削除
        /// </summary>
        /// <param name="fpTelopDeviceInfo"></param>
        private void deleteDeviceList(FPTelopDeviceInfo fpTelopDeviceInfo)
        {
            // The entry path follows the current mode, so a device stored under the other mode is
            // not touched.
            string xpath = XPATH_FPTELOP_DEVICE_MANUAL_INFO;
            if (_telopOperationType == TelopDataManager.TelopOperationType.MANUAL)
            {
                xpath = XPATH_FPTELOP_DEVICE_MANUAL_INFO;
            }
            else
            {
                xpath = XPATH_FPTELOP_DEVICE_SCHEDULE_INFO;
            }

            foreach (XmlNode contentsListInfoNode in _xmlDocument.SelectNodes(xpath))
            {
                // The match key depends on the mode: Manual matches DeviceIP, Schedule matches
                // ScheduleNo. Every XML node with an equal key is removed, not just the first.
                if (_telopOperationType == TelopDataManager.TelopOperationType.MANUAL)
                {
                    XmlNode deviceIP = contentsListInfoNode.SelectSingleNode(ELEMENT_DEVICE_IP);

                    if (deviceIP != null)
                    {
                        // Plain string equality, so the IP text must match exactly, including any
                        // spaces.
                        if (deviceIP.InnerText == fpTelopDeviceInfo.DeviceIP.ToString())
                        {
                            contentsListInfoNode.ParentNode.RemoveChild(contentsListInfoNode);
                        }
                    }
                }
                else
                {
                    XmlNode scheduleNoNode = contentsListInfoNode.SelectSingleNode(ELEMENT_SCHEDULENO);

                    if (scheduleNoNode != null)
                    {
                        if (scheduleNoNode.InnerText == fpTelopDeviceInfo.ScheduleNo)
                        {
                            contentsListInfoNode.ParentNode.RemoveChild(contentsListInfoNode);
                        }
                    }
                }
            }

            // Records the deleted device's content list, number and schedule in _telopDeviceInfo.
            _telopDeviceInfo.ContentsListNo = fpTelopDeviceInfo.ContentListName;
            _telopDeviceInfo.DeviceListIndex = fpTelopDeviceInfo.DeviceListNo;
            _telopDeviceInfo.ScheduleListNo = fpTelopDeviceInfo.ScheduleNo;

            if (_telopOperationType == TelopDataManager.TelopOperationType.MANUAL)
            {
                // Only the first cached entry with this IP is removed, even when the XML pass
                // removed several nodes with it.
                for (int i = 0; i < _flatTelopDeviceInfoList_Manual.Count; i++)
                {
                    if (_flatTelopDeviceInfoList_Manual[i].DeviceIP == fpTelopDeviceInfo.DeviceIP)
                    {
                        _flatTelopDeviceInfoList_Manual.RemoveAt(i);
                        break;
                    }
                }
            }
            else
            {
                // Likewise, only the first schedule entry with an equal ScheduleNo string is
                // removed.
                for (int i = 0; i < _flatTelopDeviceInfoList_Schedule.Count; i++)
                {
                    if (_flatTelopDeviceInfoList_Schedule[i].ScheduleNo == fpTelopDeviceInfo.ScheduleNo)
                    {
                        _flatTelopDeviceInfoList_Schedule.RemoveAt(i);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// FPTelopDeviceInfo情報を返す
        /// </summary>
        /// <param name="opeType"></param>
        /// <returns></returns>
        public FPTelopDeviceList GetDeviceListInfo(TelopDataManager.TelopOperationType opeType)
        {
            // Returns a new list holding the cached items for the requested mode; this parameter,
            // not _telopOperationType, selects the list.
            FPTelopDeviceList telopDeviceInfoList = new FPTelopDeviceList();

            if (opeType == TelopDataManager.TelopOperationType.MANUAL)
            {
                foreach (FPTelopDeviceInfo item in _flatTelopDeviceInfoList_Manual)
                {
                    telopDeviceInfoList.Add(item);
                }
            }
            else
            {
                foreach (FPTelopDeviceInfo item in _flatTelopDeviceInfoList_Schedule)
                {
                    telopDeviceInfoList.Add(item);
                }
            }
            return telopDeviceInfoList;
        }

        /// <summary>
        /// デバイス一覧の読み込み
        /// </summary>
        public void MakeDeviceListInfo()
        {
            // Both caches are rebuilt on every call, whatever the current operation type, each
            // cleared before refilling so repeated calls do not duplicate.
            _flatTelopDeviceInfoList_Manual.Clear();
            string xpath = XPATH_FPTELOP_DEVICE_MANUAL_INFO;

            foreach (XmlNode _telopDeviceListInfoNode in _xmlDocument.SelectNodes(xpath))
            {
                FPTelopDeviceInfo fptelopDeviceInfo = new FPTelopDeviceInfo();

                // DeviceListNo is parsed here and then set again by readDeviceListNode, which
                // reads the same element and uses 0 if it is missing.
                fptelopDeviceInfo.DeviceListNo = int.Parse(getNodeInnerText(_telopDeviceListInfoNode, ELEMENT_DEVICE_LISTNO));
                readDeviceListNode(_telopDeviceListInfoNode, fptelopDeviceInfo);

                _flatTelopDeviceInfoList_Manual.Add(fptelopDeviceInfo);
            }

            _flatTelopDeviceInfoList_Schedule.Clear();
            xpath = XPATH_FPTELOP_DEVICE_SCHEDULE_INFO;

            foreach (XmlNode _telopDeviceListInfoNode in _xmlDocument.SelectNodes(xpath))
            {
                FPTelopDeviceInfo fptelopDeviceInfo = new FPTelopDeviceInfo();

                fptelopDeviceInfo.DeviceListNo = int.Parse(getNodeInnerText(_telopDeviceListInfoNode, ELEMENT_DEVICE_LISTNO));
                readDeviceListNode(_telopDeviceListInfoNode, fptelopDeviceInfo);

                _flatTelopDeviceInfoList_Schedule.Add(fptelopDeviceInfo);
            }
        }

        /// <summary>
        /// Defaults for missing elements: DeviceListNo 0, DeviceIP "", ScheduleNo "0",
        /// ContentListName "". A non-numeric DeviceNo throws.
        /// </summary>
        private void readDeviceListNode(XmlNode node, FPTelopDeviceInfo info)
        {
            XmlNode DeviceNoNode = node.SelectSingleNode(ELEMENT_DEVICE_LISTNO);
            if (DeviceNoNode != null)
            {
                info.DeviceListNo = int.Parse(DeviceNoNode.InnerText);
            }
            else
            {
                info.DeviceListNo = 0;
            }

            XmlNode IPaddressNode = node.SelectSingleNode(ELEMENT_DEVICE_IP);
            if (IPaddressNode != null)
            {
                info.DeviceIP = IPaddressNode.InnerText;
            }
            else
            {
                info.DeviceIP = "";
            }

            XmlNode ScheduleNoNode = node.SelectSingleNode(ELEMENT_SCHEDULENO);
            if (ScheduleNoNode != null)
            {
                info.ScheduleNo = ScheduleNoNode.InnerText;
            }
            else
            {
                // The default is the text "0", which keeps the later int.Parse in
                // DeleteByFPDeviceListScheduleIndex from failing on entries without a schedule
                // number.
                info.ScheduleNo = "0";
            }

            XmlNode ContentListNoNode = node.SelectSingleNode(ELEMENT_DEVICE_CONTENTLISTNO);
            if (ContentListNoNode != null)
            {
                info.ContentListName = ContentListNoNode.InnerText;
            }
            else
            {
                info.ContentListName = "";
            }
        }

        /// <summary>
        /// スケジュール情報のインデックスによって、デバイス一覧情報からデータを削除する
        /// </summary>
        /// <param name="fpTelopDeviceIndex"></param>
        public void DeleteByFPDeviceListScheduleIndex(int fpTelopDeviceIndex)
        {
            // Only Schedule mode does anything; in MANUAL mode the loop is skipped, but the
            // document is still saved.
            if (_telopOperationType != TelopDataManager.TelopOperationType.MANUAL)
            {
                for (int i = 0; i < _flatTelopDeviceInfoList_Schedule.Count; i++)
                {
                    FPTelopDeviceInfo info = _flatTelopDeviceInfoList_Schedule[i];
                    // Example: with index 3, an entry whose ScheduleNo is "03" parses to 3 and
                    // matches. Its XML removal in deleteDeviceList, however, compares the text
                    // "03", so only nodes holding exactly "03" are removed.
                    if (int.Parse(info.ScheduleNo) == fpTelopDeviceIndex)
                    {
                        // Deletes the first matching schedule entry and stops; the break ends the
                        // loop right after the delete.
                        deleteDeviceList(info);
                        i--;
                        break;
                    }
                }
            }
            // Saved on every call, even when no schedule entry matched.
            _brirorenDataControl.SaveBRIRORENFile(_xmlDocument, _xmlFilePath, true);
        }

        #endregion [18型以上の対応(機種が増えた分、TypeFont18のFPContentDeviceInfoの処理を追加した]
    }
}
