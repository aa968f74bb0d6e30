using System.Xml;
using FlatContentsDataManager;

namespace BRIROREN.Data
{
    /// <summary>
    /// フラットパネルのコンテンツ一覧と配信先機器一覧（手動／スケジュール）の管理。
    /// FlatContents.xml に保存する（テロップの TelopListInfo と同じ構成）。
    /// </summary>
    public class FlatContentsListInfo : BRIRORENDataManager
    {
        private const string XML_FILE = "FlatContents.xml";
        private const string BAK_XML_FILE = "FlatContents_bak.xml";

        private const string ELEMENT_ROOT = "BRIROREN";
        private const string ELEMENT_CONTENTSLIST = "ContentsList";
        private const string ELEMENT_LISTINFO = "ListInfo";
        private const string ELEMENT_DEVICELIST = "DeviceList";
        private const string ELEMENT_MANUAL = "Manual";
        private const string ELEMENT_SCHEDULE = "Schedule";
        private const string ELEMENT_DEVICE = "Device";

        private const string ELEMENT_LIST_CONTENTNO = "ContentListNo";
        private const string ELEMENT_LIST_BASENAME = "ContentListBaseName";
        private const string ELEMENT_LIST_CHANGENAME = "ContentListChangeName";
        private const string ELEMENT_LIST_SCHEDULENO = "ScheduleListNo";
        private const string ELEMENT_LIST_FILELISTINDEX = "FilelistIndex";
        private const string ELEMENT_LIST_FILEPATH = "FilePath";
        private const string ELEMENT_LIST_PLAYBACKTIME = "PlaybackTime";
        private const string ELEMENT_LIST_LIGHTID = "LightIDNumber";
        private const string ELEMENT_LIST_PORTRAIT = "PortraitMode";

        private const string ELEMENT_DEVICE_LISTNO = "DeviceListNo";
        private const string ELEMENT_DEVICE_NAME = "DeviceName";
        private const string ELEMENT_DEVICE_IP = "DeviceIP";
        private const string ELEMENT_DEVICE_SCHEDULENO = "ScheduleNo";
        private const string ELEMENT_DEVICE_CONTENTLIST = "ContentListName";
        private const string ELEMENT_DEVICE_PLAYBACKMODE = "PlaybackMode";
        private const string ELEMENT_DEVICE_PLAYBACKGROUP = "PlaybackGroup";
        private const string ELEMENT_DEVICE_GROUPPARENT = "GroupParent";

        private const string XPATH_LISTINFO = "/BRIROREN/ContentsList/ListInfo";
        private const string XPATH_DEVICE_MANUAL = "/BRIROREN/DeviceList/Manual/Device";
        private const string XPATH_DEVICE_SCHEDULE = "/BRIROREN/DeviceList/Schedule/Device";

        private FPContentManagementList _contentsList = new FPContentManagementList();
        private FPDeviceList _deviceList_Manual = new FPDeviceList();
        private FPDeviceList _deviceList_Schedule = new FPDeviceList();

        private FlatOperationType _flatOperationType = FlatOperationType.Manual;

        public FlatContentsListInfo(ClsBRIRORENDataControl brirorenDataControl)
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

        /// <summary>以後の機器一覧の追加・削除が手動とスケジュールのどちらに対するものかを設定する</summary>
        public void SetFlatOperationType(FlatOperationType type)
        {
            _flatOperationType = type;
        }

        private bool isManual
        {
            get { return _flatOperationType == FlatOperationType.Manual; }
        }

        #region コンテンツ一覧

        public void AddContentsListInfo(FPContentListInfo info)
        {
            _contentsList.Add(info);

            XmlNode node = _xmlDocument.CreateElement(ELEMENT_LISTINFO);
            addChild(node, ELEMENT_LIST_CONTENTNO, info.ContentNo.ToString());
            addChild(node, ELEMENT_LIST_BASENAME, info.ContentListBaseName);
            addChild(node, ELEMENT_LIST_CHANGENAME, info.ContentListChangedName);
            addChild(node, ELEMENT_LIST_SCHEDULENO, info.ScheduleListNo);
            addChild(node, ELEMENT_LIST_FILELISTINDEX, info.FilelistIndex.ToString());
            addChild(node, ELEMENT_LIST_FILEPATH, info.FilePath);
            addChild(node, ELEMENT_LIST_PLAYBACKTIME, info.PlaybackTime);
            addChild(node, ELEMENT_LIST_LIGHTID, info.LightIDNumber);
            addChild(node, ELEMENT_LIST_PORTRAIT, info.PortraitMode.ToString());
            getOrCreate(ELEMENT_CONTENTSLIST).AppendChild(node);

            _brirorenDataControl.SaveBRIRORENFile(_xmlDocument, _xmlFilePath, true);
        }

        /// <summary>指定したコンテンツ一覧番号の項目をすべて削除する</summary>
        public void DeleteByContentsListNo(int contentNo)
        {
            _contentsList.RemoveAll(item => item.ContentNo == contentNo);
            foreach (XmlNode node in _xmlDocument.SelectNodes(XPATH_LISTINFO))
            {
                if (getNodeInnerText(node, ELEMENT_LIST_CONTENTNO) == contentNo.ToString())
                {
                    node.ParentNode.RemoveChild(node);
                }
            }
            _brirorenDataControl.SaveBRIRORENFile(_xmlDocument, _xmlFilePath, true);
        }

        /// <summary>コンテンツ一覧の写しを返す</summary>
        public FPContentManagementList GetContentsListInfo()
        {
            FPContentManagementList list = new FPContentManagementList();
            list.AddRange(_contentsList);
            return list;
        }

        /// <summary>設定ファイルからコンテンツ一覧を読み込む</summary>
        public void MakeContentsListInfo()
        {
            _contentsList.Clear();
            foreach (XmlNode node in _xmlDocument.SelectNodes(XPATH_LISTINFO))
            {
                FPContentListInfo info = new FPContentListInfo();
                info.ContentNo = toInt(getNodeInnerText(node, ELEMENT_LIST_CONTENTNO));
                info.ContentListBaseName = getNodeInnerText(node, ELEMENT_LIST_BASENAME);
                info.ContentListChangedName = getNodeInnerText(node, ELEMENT_LIST_CHANGENAME);
                info.ScheduleListNo = getNodeInnerText(node, ELEMENT_LIST_SCHEDULENO);
                info.FilelistIndex = toInt(getNodeInnerText(node, ELEMENT_LIST_FILELISTINDEX));
                info.FilePath = getNodeInnerText(node, ELEMENT_LIST_FILEPATH);
                info.PlaybackTime = getNodeInnerText(node, ELEMENT_LIST_PLAYBACKTIME);
                info.LightIDNumber = getNodeInnerText(node, ELEMENT_LIST_LIGHTID);
                info.PortraitMode = getNodeInnerText(node, ELEMENT_LIST_PORTRAIT) == bool.TrueString;
                _contentsList.Add(info);
            }
        }

        #endregion

        #region 配信先機器一覧

        public void AddDeviceListInfo(FPDeviceInfo info)
        {
            (isManual ? _deviceList_Manual : _deviceList_Schedule).Add(info);

            XmlNode node = _xmlDocument.CreateElement(ELEMENT_DEVICE);
            addChild(node, ELEMENT_DEVICE_LISTNO, info.DeviceListNo.ToString());
            addChild(node, ELEMENT_DEVICE_NAME, info.DeviceName);
            addChild(node, ELEMENT_DEVICE_IP, info.DeviceIP);
            addChild(node, ELEMENT_DEVICE_SCHEDULENO, info.ScheduleNo);
            addChild(node, ELEMENT_DEVICE_CONTENTLIST, info.ContentListName);
            addChild(node, ELEMENT_DEVICE_PLAYBACKMODE, info.PlaybackMode);
            addChild(node, ELEMENT_DEVICE_PLAYBACKGROUP, info.PlaybackGroup);
            addChild(node, ELEMENT_DEVICE_GROUPPARENT, info.GroupParent.ToString());
            XmlNode deviceList = getOrCreate(ELEMENT_DEVICELIST);
            XmlNode parent = deviceList.SelectSingleNode(isManual ? ELEMENT_MANUAL : ELEMENT_SCHEDULE);
            if (parent == null)
            {
                parent = deviceList.AppendChild(_xmlDocument.CreateElement(isManual ? ELEMENT_MANUAL : ELEMENT_SCHEDULE));
            }
            parent.AppendChild(node);

            _brirorenDataControl.SaveBRIRORENFile(_xmlDocument, _xmlFilePath, true);
        }

        public void DeleteDeviceList(FPDeviceInfo info)
        {
            deleteDeviceList(info);
            _brirorenDataControl.SaveBRIRORENFile(_xmlDocument, _xmlFilePath, true);
        }

        /// <summary>
        /// 手動は機器の IP アドレス、スケジュールはスケジュール番号が一致する項目を削除する
        /// </summary>
        private void deleteDeviceList(FPDeviceInfo info)
        {
            bool manual = isManual;
            foreach (XmlNode node in _xmlDocument.SelectNodes(manual ? XPATH_DEVICE_MANUAL : XPATH_DEVICE_SCHEDULE))
            {
                string key = getNodeInnerText(node, manual ? ELEMENT_DEVICE_IP : ELEMENT_DEVICE_SCHEDULENO);
                if (key == (manual ? info.DeviceIP : info.ScheduleNo))
                {
                    node.ParentNode.RemoveChild(node);
                }
            }
            if (manual)
            {
                _deviceList_Manual.RemoveAll(item => item.DeviceIP == info.DeviceIP);
            }
            else
            {
                _deviceList_Schedule.RemoveAll(item => item.ScheduleNo == info.ScheduleNo);
            }
        }

        /// <summary>
        /// 機器一覧の写しを返す（手動、スケジュール、それ以外の指定は両方）
        /// </summary>
        public FPDeviceList GetDeviceListInfo(FlatOperationType opeType)
        {
            FPDeviceList list = new FPDeviceList();
            if (opeType != FlatOperationType.Schedule)
            {
                list.AddRange(_deviceList_Manual);
            }
            if (opeType != FlatOperationType.Manual)
            {
                list.AddRange(_deviceList_Schedule);
            }
            return list;
        }

        /// <summary>設定ファイルから機器一覧を読み込む</summary>
        public void MakeDeviceListInfo()
        {
            readDeviceList(XPATH_DEVICE_MANUAL, _deviceList_Manual);
            readDeviceList(XPATH_DEVICE_SCHEDULE, _deviceList_Schedule);
        }

        /// <summary>スケジュール番号が一致するスケジュールの機器一覧を削除する</summary>
        public void DeleteByFPDeviceListScheduleIndex(int scheduleNo)
        {
            if (!isManual)
            {
                foreach (FPDeviceInfo info in _deviceList_Schedule.ToArray())
                {
                    if (toInt(info.ScheduleNo) == scheduleNo)
                    {
                        deleteDeviceList(info);
                    }
                }
            }
            _brirorenDataControl.SaveBRIRORENFile(_xmlDocument, _xmlFilePath, true);
        }

        private void readDeviceList(string xpath, FPDeviceList list)
        {
            list.Clear();
            foreach (XmlNode node in _xmlDocument.SelectNodes(xpath))
            {
                FPDeviceInfo info = new FPDeviceInfo();
                info.DeviceListNo = toInt(getNodeInnerText(node, ELEMENT_DEVICE_LISTNO));
                info.DeviceName = getNodeInnerText(node, ELEMENT_DEVICE_NAME);
                info.DeviceIP = getNodeInnerText(node, ELEMENT_DEVICE_IP);
                info.ScheduleNo = getNodeInnerText(node, ELEMENT_DEVICE_SCHEDULENO);
                info.ContentListName = getNodeInnerText(node, ELEMENT_DEVICE_CONTENTLIST);
                info.PlaybackMode = getNodeInnerText(node, ELEMENT_DEVICE_PLAYBACKMODE);
                info.PlaybackGroup = getNodeInnerText(node, ELEMENT_DEVICE_PLAYBACKGROUP);
                info.GroupParent = getNodeInnerText(node, ELEMENT_DEVICE_GROUPPARENT) == bool.TrueString;
                list.Add(info);
            }
        }

        #endregion

        private XmlNode getOrCreate(string element)
        {
            XmlNode root = _xmlDocument.DocumentElement;
            if (root == null)
            {
                root = _xmlDocument.AppendChild(_xmlDocument.CreateElement(ELEMENT_ROOT));
            }
            XmlNode node = root.SelectSingleNode(element);
            if (node == null)
            {
                node = root.AppendChild(_xmlDocument.CreateElement(element));
            }
            return node;
        }

        private void addChild(XmlNode parent, string name, string value)
        {
            XmlNode child = _xmlDocument.CreateElement(name);
            child.InnerText = value ?? string.Empty;
            parent.AppendChild(child);
        }

        private static int toInt(string value)
        {
            int result;
            return int.TryParse(value, out result) ? result : 0;
        }
    }
}
