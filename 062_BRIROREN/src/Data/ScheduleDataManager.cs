/*
 * Keeps an in-memory list of ScheduleInfo objects in step with the inherited _xmlDocument. Each
 * schedule is a Schedule element under /BRIROREN/ScheduleInfo, matched to its list entry by the
 * ScheduleIndex string. MakeScheduleList rebuilds the list from the document, so it must run after
 * the document holds the file's contents. Add, update, delete and invalid-index calls edit the
 * matching node and save the whole document through SaveBRIRORENFile; add and delete also change
 * the list and raise events. Cleanup drops past one-shot schedules and unneeded image distribution
 * files, and the query methods filter the list by index, setting or firing time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using SyvaLin;

namespace BRIROREN.Data
{
    //--------------------------------------------------------
    // スケジュールデータ管理クラス
    //--------------------------------------------------------
    public class ScheduleDataManager : BRIRORENDataManager
    {
        //--------------------------------------------------------
        // 定数
        //--------------------------------------------------------
        private const string ELEMENT_SCHEDULE = "Schedule";
        private const string ELEMENT_SCHEDULEINDEX = "ScheduleIndex";
        private const string ELEMENT_REPEAT = "Repeat";
        private const string ELEMENT_REPEATINDEX = "RepeatIndex";
        private const string ELEMENT_DATE = "Date";
        private const string ELEMENT_WEEK = "Week";
        private const string ELEMENT_TIME = "Time";
        private const string ELEMENT_COMMAND = "Command";
        private const string ELEMENT_COMMAND1 = "Command1";
        private const string ELEMENT_COMMAND2 = "Command2";
        private const string ELEMENT_COMMAND3 = "Command3";
        private const string ELEMENT_COMMAND1_DATA = "Command1Data";
        private const string ELEMENT_COMMAND2_DATA = "Command2Data";
        private const string ELEMENT_COMMAND3_DATA = "Command3Data";
        private const string ELEMENT_INPUTINDEX = "InputIndex";
        private const string ELEMENT_SETTINGINDEX = "SettingIndex";
        private const string ELEMENT_INVALIDINDEX = "InvalidIndex";
        /// <summary>
        /// Child names inside each CommandNData element: Type holds the type name and Detail the
        /// serialized value, both read back by readCommandDataNode.
        /// </summary>
        private const string ELEMENT_COMMAND_DATA_TYPE = "Type";
        private const string ELEMENT_COMMAND_DATA_DETAIL = "Detail";
        private const string XML_FILE = "Schedule.xml";
        private const string BAK_XML_FILE = "Schedule_bak.xml";
        /// <summary>
        /// The parent to which AddScheduleInfo appends new schedules. It must already exist in the
        /// document.
        /// </summary>
        private const string XPATH_SCHEDULEINFO = "/BRIROREN/ScheduleInfo";
        /// <summary>
        /// Matches every schedule element. Update, delete and invalid-index edits scan these for a
        /// matching ScheduleIndex.
        /// </summary>
        private const string XPATH_SCHEDULE = "/BRIROREN/ScheduleInfo/Schedule";

        //--------------------------------------------------------
        // プロパティ
        //--------------------------------------------------------
        private ScheduleList ScheduleList
        {
            get { return _scheduleList; }
        }

        public ImageDistFileManager ImageDistFileManager
        {
            get { return _imageDistFileMgr; }
        }

        public override string XmlFile
        {
            get { return XML_FILE; }
        }
        public override string BackupXmlFile
        {
            get { return BAK_XML_FILE; }
        }

        //--------------------------------------------------------
        // イベント通知
        //--------------------------------------------------------
        public class ScheduleChangedEventArgs : EventArgs
        {
            /// <summary>
            /// The setting index of the schedule that was added or removed. ScheduleListChanged
            /// carries it.
            /// </summary>
            public string SettingIndex;
            public ScheduleChangedEventArgs(string settingIndex)
            {
                SettingIndex = settingIndex;
            }
        }

        public class ScheduleInfoEventArgs : EventArgs
        {
            /// <summary>
            /// The schedule just added, updated or deleted. ScheduleInfoChanged and
            /// ScheduleDeleteInfoChanged carry it.
            /// </summary>
            public ScheduleInfo info;
            public ScheduleInfoEventArgs(ScheduleInfo schedule)
            {
                info = schedule;
            }
        }

        //--------------------------------------------------------
        // メンバ変数
        //--------------------------------------------------------
        private ImageDistFileManager _imageDistFileMgr;
        /// <summary>
        /// In-memory mirror of the stored schedules. GetScheduleInfo() hands out this same list, so
        /// its contents can change under callers.
        /// </summary>
        ScheduleList _scheduleList = new ScheduleList();
        /// <summary>
        /// Obtained from GetInstance rather than from the constructor argument. It is read only for
        /// IsActiveEWS in ContainsBySettingIndex.
        /// </summary>
        ClsBRIRORENDataControl _DataControl = ClsBRIRORENDataControl.GetInstance();

        //--------------------------------------------------------
        // メソッド
        //--------------------------------------------------------

        //------------------------------------------------
        // 初期化
        //------------------------------------------------
        public ScheduleDataManager(ClsBRIRORENDataControl brirorenDataControl) : base(brirorenDataControl)
        {
            // Built over the passed control's ImgDistFolderPath. deleteSchedule uses it to remove
            // a schedule's image files by ScheduleIndex.
            this._imageDistFileMgr = new ImageDistFileManager(brirorenDataControl.ImgDistFolderPath);
        }

        //------------------------------------------------
        // スケジュール登録・更新
        //------------------------------------------------
        public void AddScheduleInfo(ScheduleInfo scheduleInfo)
        {
            // The list entry and ScheduleListChanged come before the XML write, so listeners see
            // the new schedule before it is saved.
            _scheduleList.Add(scheduleInfo);
            ScheduleListChanged(this, new ScheduleChangedEventArgs(scheduleInfo.SettingIndex));

            // Children are written in the order ScheduleIndex, Repeat, Time, Command,
            // SettingIndex, InvalidIndex. MakeScheduleList reads them by name, so loading does not
            // rely on this order.
            XmlNode scheduleNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_SCHEDULE, "");

            XmlNode scheduleIndexNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_SCHEDULEINDEX, "");
            scheduleIndexNode.InnerText = scheduleInfo.ScheduleIndex;
            scheduleNode.AppendChild(scheduleIndexNode);

            // The helpers create their nodes from _xmlDocument, which is required before those
            // nodes can be appended into its tree.
            XmlNode repeatNode = makeRepeatNode(scheduleInfo);
            scheduleNode.AppendChild(repeatNode);

            XmlNode timeNode = makeTimeNode(scheduleInfo);
            scheduleNode.AppendChild(timeNode);

            XmlNode commandNode = makeCommandNode(scheduleInfo);
            scheduleNode.AppendChild(commandNode);

            XmlNode settingIndexNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_SETTINGINDEX, "");
            settingIndexNode.InnerText = scheduleInfo.SettingIndex;
            scheduleNode.AppendChild(settingIndexNode);

            XmlNode invalidIndexNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_INVALIDINDEX, "");
            // Stored as comma-joined text, so ["3", "7"] becomes "3,7". An empty list gives empty
            // text, which MakeScheduleList reads back as one empty string.
            invalidIndexNode.InnerText = String.Join(",", scheduleInfo.InvalidIndexList.ToArray());
            scheduleNode.AppendChild(invalidIndexNode);
            
            // New schedules go at the end of /BRIROREN/ScheduleInfo. SelectSingleNode returns null
            // if that element is absent, so the document must contain it.
            _xmlDocument.SelectSingleNode(XPATH_SCHEDULEINFO).AppendChild(scheduleNode);
            
            _brirorenDataControl.SaveBRIRORENFile(_xmlDocument, _xmlFilePath, true);

            // Raised only after the save, so handlers of ScheduleInfoChanged see the schedule
            // already written.
            ScheduleInfoChanged(this, new ScheduleInfoEventArgs(scheduleInfo));
        }

        public void UpdateScheduleInfo(ScheduleInfo scheduleInfo)
        {
            // Only the first Schedule element whose ScheduleIndex matches is rewritten; the loop
            // then stops.
            foreach (XmlNode scheduleNode in _xmlDocument.SelectNodes(XPATH_SCHEDULE))
            {
                if (scheduleNode.SelectSingleNode(ELEMENT_SCHEDULEINDEX).InnerText == scheduleInfo.ScheduleIndex)
                {
                    // Repeat, Time and Command are rebuilt from scheduleInfo and swapped in.
                    // ScheduleIndex, SettingIndex and InvalidIndex keep their stored values, and
                    // _scheduleList is not touched.
                    XmlNode newNode = makeRepeatNode(scheduleInfo);
                    XmlNode oldNode = scheduleNode.SelectSingleNode(ELEMENT_REPEAT);
                    oldNode.ParentNode.ReplaceChild(newNode, oldNode);

                    newNode = makeTimeNode(scheduleInfo);
                    oldNode = scheduleNode.SelectSingleNode(ELEMENT_TIME);
                    oldNode.ParentNode.ReplaceChild(newNode, oldNode);

                    newNode = makeCommandNode(scheduleInfo);
                    oldNode = scheduleNode.SelectSingleNode(ELEMENT_COMMAND);
                    oldNode.ParentNode.ReplaceChild(newNode, oldNode);

                    _brirorenDataControl.SaveBRIRORENFile(_xmlDocument, _xmlFilePath, true);
                    break;
                }
            }
            
            // Raised even when no node matched, in which case nothing was saved.
            ScheduleInfoChanged(this, new ScheduleInfoEventArgs(scheduleInfo));
        }

        private XmlNode makeRepeatNode(ScheduleInfo scheduleInfo)
        {
            XmlNode repeatNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_REPEAT, "");

            XmlNode repeatIndexNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_REPEATINDEX, "");
            repeatIndexNode.InnerText = scheduleInfo.RepeatIndex;
            repeatNode.AppendChild(repeatIndexNode);

            // RepeatIndex "0" adds a Date and "2" adds a Week. Any other value, such as "1" (daily
            // in GetScheduleInfoListByTime), stores only the index.
            switch (scheduleInfo.RepeatIndex)
            {
                case "0":
                    XmlNode dateNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_DATE, "");
                    // readRepeatNode parses this text with DateTime.Parse, so DateString must be
                    // in a form that method accepts.
                    dateNode.InnerText = scheduleInfo.DateString;
                    repeatNode.AppendChild(dateNode);
                    break;
                case "2":
                    XmlNode weekNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_WEEK, "");
                    weekNode.InnerText = scheduleInfo.Week;
                    repeatNode.AppendChild(weekNode);
                    break;
            }

            return repeatNode;
        }
        private XmlNode makeTimeNode(ScheduleInfo scheduleInfo)
        {
            XmlNode timeNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_TIME, "");
            // MakeScheduleList parses this text back into Time with DateTime.Parse, so TimeString
            // must be in a form that method accepts.
            timeNode.InnerText = scheduleInfo.TimeString;

            return timeNode;
        }
        private XmlNode makeCommandNode(ScheduleInfo scheduleInfo)
        {
            XmlNode commandNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_COMMAND, "");

            // The three fixed slots require CommandInfos to hold at least three entries. A slot is
            // written only when its CmdStr is set, and its data element is placed beside it as
            // Command1Data, not inside Command1.
            if (scheduleInfo.CommandInfos[0].CmdStr != null)
            {
                XmlNode command1Node = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_COMMAND1, "");
                command1Node.InnerText = scheduleInfo.CommandInfos[0].CmdStr;
                commandNode.AppendChild(command1Node);
                if (scheduleInfo.CommandInfos[0].Data != null)
                {
                    XmlNode command1DataNode = makeCommandDataNode(ELEMENT_COMMAND1_DATA, scheduleInfo.CommandInfos[0].Data);
                    commandNode.AppendChild(command1DataNode);
                }
            }

            if (scheduleInfo.CommandInfos[1].CmdStr != null)
            {
                XmlNode command2Node = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_COMMAND2, "");
                command2Node.InnerText = scheduleInfo.CommandInfos[1].CmdStr;
                commandNode.AppendChild(command2Node);
                if (scheduleInfo.CommandInfos[1].Data != null)
                {
                    XmlNode command2DataNode = makeCommandDataNode(ELEMENT_COMMAND2_DATA, scheduleInfo.CommandInfos[1].Data);
                    commandNode.AppendChild(command2DataNode);
                }
            }

            if (scheduleInfo.CommandInfos[2].CmdStr != null)
            {
                XmlNode command3Node = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_COMMAND3, "");
                command3Node.InnerText = scheduleInfo.CommandInfos[2].CmdStr;
                commandNode.AppendChild(command3Node);
                if (scheduleInfo.CommandInfos[2].Data != null)
                {
                    XmlNode command3DataNode = makeCommandDataNode(ELEMENT_COMMAND3_DATA, scheduleInfo.CommandInfos[2].Data);
                    commandNode.AppendChild(command3DataNode);
                }
            }

            // InputIndex is optional and omitted when null. readCommandNode leaves InputIndex
            // unchanged when the element is absent.
            if (scheduleInfo.InputIndex != null)
            {
                XmlNode inputIndexNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_INPUTINDEX, "");
                inputIndexNode.InnerText = scheduleInfo.InputIndex;
                commandNode.AppendChild(inputIndexNode);
            }

            return commandNode;
        }
        private XmlNode makeCommandDataNode(string tagName, object data)
        {
            // データ型をアセンブリ付きの型名で格納する
            Type dataType = data.GetType();
            XmlNode typeNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_COMMAND_DATA_TYPE, "");
            // The assembly-qualified name lets Type.GetType in readCommandDataNode resolve the
            // type even when it is declared in another assembly.
            typeNode.InnerText = dataType.AssemblyQualifiedName;

            XmlNode detailNode = _xmlDocument.CreateNode(XmlNodeType.Element, ELEMENT_COMMAND_DATA_DETAIL, "");
            // The value text comes from ClsBRIRORENMisc.Serialize. readCommandDataNode passes it
            // back to ClsBRIRORENMisc.Deserialize with the same type.
            detailNode.InnerText = ClsBRIRORENMisc.Serialize(dataType, data);

            XmlNode commandNode = _xmlDocument.CreateNode(XmlNodeType.Element, tagName, "");
            commandNode.AppendChild(typeNode);
            commandNode.AppendChild(detailNode);

            return commandNode;
        }


        //------------------------------------------------
        // スケジュール削除
        //------------------------------------------------
        public void Delete(ScheduleInfo scheduleInfo)
        {
            deleteSchedule(scheduleInfo);
        }

        public void DeleteByScheduleIndex(string scheduleIndex)
        {
            // Stops after the first match, so the removal inside deleteSchedule cannot disturb the
            // index loop.
            for (int i = 0; i < _scheduleList.Count; i++)
            {
                ScheduleInfo info = _scheduleList[i];
                if (info.ScheduleIndex == scheduleIndex)
                {
                    deleteSchedule(info);
                    return;
                }
            }
        }

        public void DeleteBySettingIndex(string settingIndex)
        {
            // ToArray takes a snapshot because deleteSchedule removes entries from _scheduleList,
            // and enumerating the list itself during removal would throw
            // InvalidOperationException. Every schedule with the setting index is deleted.
            foreach (ScheduleInfo scheduleInfo in _scheduleList.ToArray())
            {
                if (scheduleInfo.SettingIndex == settingIndex)
                {
                    deleteSchedule(scheduleInfo);
                }
            }
        }

        private void deleteSchedule(ScheduleInfo scheduleInfo)
        {

            // Any command slot carrying ImageDistSetting data triggers removal of the image files
            // kept under this ScheduleIndex. If two slots carry it, Delete is called twice.
            foreach (ScheduleCommandInfo commandInfo in scheduleInfo.CommandInfos)
            {     
                if (commandInfo.Data is ImageDistSetting)
                {
                    _imageDistFileMgr.Delete(scheduleInfo.ScheduleIndex);
                }
            }

            // Removes the Schedule element whose ScheduleIndex matches from its parent in the
            // document.
            foreach (XmlNode scheduleNode in _xmlDocument.SelectNodes(XPATH_SCHEDULE))
            {
                if (scheduleNode.SelectSingleNode(ELEMENT_SCHEDULEINDEX).InnerText == scheduleInfo.ScheduleIndex)
                {
                    scheduleNode.ParentNode.RemoveChild(scheduleNode);
                }
            }

            // The save happens before the list removal and the events, so handlers find the file
            // already without the schedule.
            _brirorenDataControl.SaveBRIRORENFile(_xmlDocument, _xmlFilePath, true);

            // Removes this object from the list. ScheduleListChanged then reports its setting
            // index, and ScheduleDeleteInfoChanged passes the schedule itself.
            _scheduleList.Remove(scheduleInfo);
            ScheduleListChanged(this, new ScheduleChangedEventArgs(scheduleInfo.SettingIndex));
            ScheduleDeleteInfoChanged(this, new ScheduleInfoEventArgs(scheduleInfo));
        }

        /// <summary>
        /// Each event starts with an empty handler, so direct calls such as
        /// ScheduleListChanged(this, …) never hit a null delegate when nobody has subscribed.
        /// </summary>
        public event EventHandler<ScheduleChangedEventArgs> ScheduleListChanged = (o, e) => { };
        public event EventHandler<ScheduleInfoEventArgs> ScheduleInfoChanged = (o, e) => { };

        public event EventHandler<ScheduleInfoEventArgs> ScheduleDeleteInfoChanged = (o, e) => { };

        //------------------------------------------------
        // スケジュール読込
        //------------------------------------------------
        public void MakeScheduleList()
        {
            // Clearing first means ScheduleInfo objects handed out earlier are no longer part of
            // the list after a reload.
            _scheduleList.Clear();

            foreach (XmlNode scheduleNode in _xmlDocument.SelectNodes(XPATH_SCHEDULE))
            {
                ScheduleInfo scheduleInfo = new ScheduleInfo();
                scheduleInfo.ScheduleIndex = getNodeInnerText(scheduleNode, ELEMENT_SCHEDULEINDEX);
                readRepeatNode(scheduleNode, scheduleInfo);
                // Only the Hour and Minute of Time are used by the time checks, so the date part
                // that DateTime.Parse fills in does not matter there.
                scheduleInfo.Time = DateTime.Parse(getNodeInnerText(scheduleNode, ELEMENT_TIME));
                readCommandNode(scheduleNode, scheduleInfo);
                scheduleInfo.SettingIndex = getNodeInnerText(scheduleNode, ELEMENT_SETTINGINDEX);
                // The default list is emptied before the stored values are added. Split(',')
                // reverses the join in AddScheduleInfo, so "3,7" becomes ["3", "7"].
                scheduleInfo.InvalidIndexList.Clear();
                scheduleInfo.InvalidIndexList.AddRange(getNodeInnerText(scheduleNode, ELEMENT_INVALIDINDEX).Split(','));
                _scheduleList.Add(scheduleInfo);
            }

            return;
        }

        /// <summary>
        /// Mirrors makeRepeatNode: Date is parsed only for "0" and Week is read only for "2". Other
        /// repeat kinds keep the ScheduleInfo defaults.
        /// </summary>
        private void readRepeatNode(XmlNode node, ScheduleInfo info)
        {
            XmlNode repeatNode = node.SelectSingleNode(ELEMENT_REPEAT);
            info.RepeatIndex = getNodeInnerText(repeatNode, ELEMENT_REPEATINDEX);
            switch (info.RepeatIndex)
            {
                case "0":
                    XmlNode dateNode = repeatNode.SelectSingleNode(ELEMENT_DATE);
                    info.Date = DateTime.Parse(dateNode.InnerText);
                    break;
                case "2":
                    XmlNode weekNode = repeatNode.SelectSingleNode(ELEMENT_WEEK);
                    info.Week = weekNode.InnerText;
                    break;
            }
        }
        /// <summary>
        /// Each CommandNData element is looked up only when its CommandN element exists, matching
        /// how makeCommandNode writes them. Absent slots keep their defaults.
        /// </summary>
        private void readCommandNode(XmlNode node, ScheduleInfo info)
        {
            XmlNode commandNode = node.SelectSingleNode(ELEMENT_COMMAND);

            XmlNode command1Node = commandNode.SelectSingleNode(ELEMENT_COMMAND1);
            if (command1Node != null)
            {
                info.CommandInfos[0].CmdStr = command1Node.InnerText;
                XmlNode command1DataNode = commandNode.SelectSingleNode(ELEMENT_COMMAND1_DATA);
                if (command1DataNode != null)
                {
                    info.CommandInfos[0].Data = readCommandDataNode(command1DataNode);
                }
            }

            XmlNode command2Node = commandNode.SelectSingleNode(ELEMENT_COMMAND2);
            if (command2Node != null)
            {
                info.CommandInfos[1].CmdStr = command2Node.InnerText;
                XmlNode command2DataNode = commandNode.SelectSingleNode(ELEMENT_COMMAND2_DATA);
                if (command2DataNode != null)
                {
                    info.CommandInfos[1].Data = readCommandDataNode(command2DataNode);
                }
            }

            XmlNode command3Node = commandNode.SelectSingleNode(ELEMENT_COMMAND3);
            if (command3Node != null)
            {
                info.CommandInfos[2].CmdStr = command3Node.InnerText;
                XmlNode command3DataNode = commandNode.SelectSingleNode(ELEMENT_COMMAND3_DATA);
                if (command3DataNode != null)
                {
                    info.CommandInfos[2].Data = readCommandDataNode(command3DataNode);
                }
            }

            XmlNode inputIndexNode = commandNode.SelectSingleNode(ELEMENT_INPUTINDEX);
            if (inputIndexNode != null)
            {
                info.InputIndex = inputIndexNode.InnerText;
            }
        }
        private object readCommandDataNode(XmlNode node)
        {
            string typeStr = node.SelectSingleNode(ELEMENT_COMMAND_DATA_TYPE).InnerText;
            string detailStr = node.SelectSingleNode(ELEMENT_COMMAND_DATA_DETAIL).InnerText;
            // Type.GetType resolves the stored assembly-qualified name, and Deserialize then
            // rebuilds the value from the Detail text.
            return ClsBRIRORENMisc.Deserialize(Type.GetType(typeStr), detailStr);
        }


        //------------------------------------------------
        // 無効スケジュール設定更新
        //------------------------------------------------
        public void AddInvalidIndex(ScheduleInfo scheduleInfo, string treeIndex)
        {
            // A tree index already present is ignored, so this path adds no duplicates and the
            // file is saved only when something changed.
            if (scheduleInfo.InvalidIndexList.Contains(treeIndex) == false)
            {
                scheduleInfo.InvalidIndexList.Add(treeIndex);
                UpdateInvalidIndex(scheduleInfo);
            }
        }
        public void RemoveInvalidIndex(ScheduleInfo scheduleInfo, string treeIndex)
        {
            if (scheduleInfo.InvalidIndexList.Contains(treeIndex))
            {
                // List.Remove drops only the first occurrence.
                scheduleInfo.InvalidIndexList.Remove(treeIndex);
                UpdateInvalidIndex(scheduleInfo);
            }
        }

        /// <summary>
        /// Rewrites the InvalidIndex text of the first matching Schedule element from the current
        /// list, then saves. No event is raised, and nothing is saved when no element matches.
        /// </summary>
        public void UpdateInvalidIndex(ScheduleInfo scheduleInfo)
        {
            foreach (XmlNode scheduleNode in _xmlDocument.SelectNodes(XPATH_SCHEDULE))
            {
                if (scheduleNode.SelectSingleNode(ELEMENT_SCHEDULEINDEX).InnerText == scheduleInfo.ScheduleIndex)
                {
                    scheduleNode.SelectSingleNode(ELEMENT_INVALIDINDEX).InnerText = String.Join(",", scheduleInfo.InvalidIndexList.ToArray());
                    _brirorenDataControl.SaveBRIRORENFile(_xmlDocument, _xmlFilePath, true);
                    break;
                }
            }
        }


        //------------------------------------------------
        // 不要ファイル削除
        //------------------------------------------------
        public void Cleanup()
        {
            // Old schedules are removed first: deleteOldSchedule shrinks _scheduleList, so the
            // keep list built next excludes their image files.
            deleteOldSchedule();
            deleteDisusedImageDistFile();
        }

        private void deleteDisusedImageDistFile()
        {
            List<string> utilizationList = new List<string>();

            foreach (ScheduleInfo scheduleInfo in _scheduleList)
            {
                // Only the first command slot is checked for IMGDISTSET.
                if (ClsBRIRORENMisc.GetEnuPJLinkCommand(scheduleInfo.CommandInfos[0].CmdStr) == EnuPJLinkCommand.IMGDISTSET)
                {
                    // Each such schedule keeps two files; for example, ScheduleIndex "4" keeps
                    // "4_N.bmp" and "4_W.bmp".
                    utilizationList.Add(String.Format("{0}_N.bmp", scheduleInfo.ScheduleIndex));
                    utilizationList.Add(String.Format("{0}_W.bmp", scheduleInfo.ScheduleIndex));
                }
            }

            // Every other file in the folder is deleted, whatever its extension. Names are
            // compared case-sensitively through List.IndexOf.
            foreach (string pathName in Directory.GetFiles(_brirorenDataControl.ImgDistFolderPath))
            {
                string fileName = Path.GetFileName(pathName);
                if (utilizationList.IndexOf(fileName) < 0)
                {
                    File.Delete(pathName);
                }
            }
        }

        private void deleteOldSchedule()
            // スケジュール実行時刻が現在時刻より過去のスケジュールを削除する
        {
            // An alias of _scheduleList, not a copy. deleteSchedule removes from it, so i-- keeps
            // the loop on the element that moved into position i.
            List<ScheduleInfo> scheduleList = _scheduleList;
            DateTime now = DateTime.Now;
            for (int i = 0; i < scheduleList.Count; i++)
            {
                // Only one-shot schedules (RepeatIndex "0") can expire; repeating ones are never
                // removed here.
                if (scheduleList[i].RepeatIndex == "0")
                {
                    bool oldFlag = false;

                    try
                    {
                        DateTime date = scheduleList[i].Date;
                        DateTime time = scheduleList[i].Time;
                        // The run moment is the day of Date plus the hour and minute of Time, with
                        // seconds set to zero. A 09:30 schedule therefore counts as expired once
                        // now reaches 09:30:01 that day.
                        if (new DateTime(date.Year, date.Month, date.Day, time.Hour, time.Minute, 0) < now)
                        {
                            oldFlag = true;
                        }
                    }
                    catch
                    {
                        // Any exception while reading or combining the values also counts as
                        // expired, so that entry is deleted.
                        oldFlag = true;
                    }

                    if (oldFlag)
                    {
                        deleteSchedule(scheduleList[i]);
                        i--;
                    }
                }
            }
        }

        //------------------------------------------------
        // リスト操作
        //------------------------------------------------
        public Int32 Count
        {
            get { return _scheduleList.Count; }
        }
        public string GetNewIndex()
        {
            // The returned index is not reserved: two calls made before an AddScheduleInfo return
            // the same value.
            string newIndex = string.Empty;
            List<string> indexList = new List<string>();
            int i = 1;
            int j;
            foreach (ScheduleInfo scheduleInfo in _scheduleList)
            {
                indexList.Add(scheduleInfo.ScheduleIndex);
            }

            // Finds the smallest positive integer not yet used. Each time the string form of i is
            // found, it is removed, the scan restarts from the front (j = -1, then ++ gives 0),
            // and i moves on. With {"1","3","2","5"}, 1, 2 and 3 are found in turn, so "4" is
            // returned. Values such as "01" or "abc" never match and are skipped.
            for (j = 0; j < indexList.Count; j++)
            {
                if (indexList[j] == i.ToString())
                {
                    indexList.RemoveAt(j);
                    j = -1;
                    i++;
                }
            }

            if (j == indexList.Count)
            {
                newIndex = i.ToString();
            }

            return newIndex;
        }



        //------------------------------------------------
        // リスト取得
        //------------------------------------------------
        public ScheduleInfo GetScheduleInfo(string scheduleIndex)
        {
            ScheduleInfo result = null;

            // Returns the first schedule with this index, or null when none matches.
            foreach (ScheduleInfo scheduleInfo in _scheduleList)
            {
                if (scheduleInfo.ScheduleIndex == scheduleIndex)
                {
                    result = scheduleInfo;
                    break;
                }
            }

            return result;
        }

        public List<ScheduleInfo> GetScheduleInfoListBySettingIndex(string settingIndex)
        {
            List<ScheduleInfo> result = new List<ScheduleInfo>();

            foreach (ScheduleInfo scheduleInfo in _scheduleList)
            {
                // Uses exact string matching, and every schedule with the setting index is
                // returned in list order.
                if (scheduleInfo.SettingIndex == settingIndex)
                {
                    result.Add(scheduleInfo);
                }
            }

            return result;
        }

        public List<ScheduleInfo> GetScheduleInfoListByScheduleIndex(List<string> scheduleIndexList)
        {
            List<ScheduleInfo> result = new List<ScheduleInfo>();
            foreach (ScheduleInfo scheduleInfo in _scheduleList)
            {
                // The result follows _scheduleList order, not the order of scheduleIndexList.
                // Indexes with no schedule are simply absent.
                if (scheduleIndexList.Contains(scheduleInfo.ScheduleIndex) == true)
                {
                    result.Add(scheduleInfo);
                }
            }
            return result;
        }

        public List<ScheduleInfo> GetScheduleInfoListBySettingIndex(List<string> settingIndexList)
        {
            List<ScheduleInfo> result = new List<ScheduleInfo>();

            foreach (ScheduleInfo scheduleInfo in _scheduleList)
            {
                if (settingIndexList.Contains(scheduleInfo.SettingIndex) == true)
                {
                    result.Add(scheduleInfo);
                }
            }

            return result;
        }

        public List<ScheduleInfo> GetScheduleInfoListByTime(DateTime time)
        {
            List<ScheduleInfo> result = new List<ScheduleInfo>();

            foreach (ScheduleInfo scheduleInfo in _scheduleList)
            {
                // Only hour and minute are compared, so seconds in time are ignored.
                if (scheduleInfo.Time.Hour == time.Hour && scheduleInfo.Time.Minute == time.Minute)
                {
                    switch (scheduleInfo.RepeatIndex)
                    {
                        case "0":
                            // A one-shot schedule matches only on its own calendar date. As a side
                            // effect of this query, the shared list object is flagged Delete =
                            // true.
                            if (DateTime.Equals(time.Date, scheduleInfo.Date.Date))
                            {
                                scheduleInfo.Delete = true;
                                result.Add(scheduleInfo);
                            }
                            break;

                        case "1":
                            // RepeatIndex "1" matches at this hour and minute every day.
                            result.Add(scheduleInfo);
                            break;

                        case "2":
                            // Week is indexed by DayOfWeek, from Sunday 0 to Saturday 6, so it
                            // needs seven characters. For example, "0100010" matches Mondays and
                            // Fridays.
                            if (scheduleInfo.Week[(int)time.DayOfWeek] == '1')
                            {
                                result.Add(scheduleInfo);
                            }
                            break;

                        default:
                            break;
                    }
                }
            }

            return result;
        }

        public Boolean FindScheduleInfo(ScheduleInfo scheduleInfo)
        {
            // Uses the list's Contains, so a match follows ScheduleInfo's equality.
            return _scheduleList.Contains(scheduleInfo);
        }

        public bool ContainsBySettingIndex(string settingIndex)
        {
            bool result = false;
            foreach (ScheduleInfo scheduleInfo in _scheduleList)
            {
                // EWS未使用時は、エコ設定(111・112)、マトリクススイッチ(3001)のコマンドがあれば対象外とする。ただし、エコ上限値があれば対象にする。
                if (_DataControl.IsActiveEWS == false)
                {
                    // The length check keeps CommandInfos[0] from being read on an empty array.
                    if (scheduleInfo.CommandInfos.Length > 0)
                    {
                        // Each command is compared as the decimal string of the enum's integer
                        // value. A match skips the schedule, so it never counts for the setting
                        // index.
                        if (scheduleInfo.CommandInfos[0].CmdStr == ((int)EnuPJLinkCommand.ECOMODE).ToString())
                        {
                            continue;
                        }
                        else if (scheduleInfo.CommandInfos[0].CmdStr == ((int)EnuPJLinkCommand.ECOIND).ToString())
                        {
                            continue;
                        }
                        else if (scheduleInfo.CommandInfos[0].CmdStr == (((int)EnuPJLinkCommand.M1_CableSwInput).ToString()))
                        {
                            continue;
                        }
                    }
                }

                // Returns true at the first remaining schedule with this setting index.
                if (scheduleInfo.SettingIndex == settingIndex)
                {
                    result = true;
                    break;
                }
            }

            return result;
        }

        public List<ScheduleInfo> GetScheduleInfo()
        {
            // Returns the live list, not a copy. Changes a caller makes to it affect this manager
            // but are not written to the XML.
            return _scheduleList;
        }
    }
}
