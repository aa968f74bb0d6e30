/*
 * Builds a maintenance report for the devices of one client type and writes it as a zipped CSV.
 * The constructor collects the matching devices from the tree and filters the error and warning
 * count dictionaries the same way. CreateInfo fills three part dictionaries (consumable, cleaning,
 * overhaul) with parts whose remaining days fall within each setting's threshold, sorts them, and
 * converts them into the MaintenanceReport exposed by List, together with the error and warning
 * counts that pass their thresholds. CreateFile runs CreateInfo when no report exists, lays out
 * CSV rows from this shared state and writes them to a timestamped zip in the given folder.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Globalization;
using System.Linq;
using TALTEREL.ProjectorInformation;
using TALTEREL.RemoteInterface.Data;
using TALTEREL.Resource;

namespace TALTEREL.RemoteServer
{
    /// <summary>
    /// 点検報告書 CSVデータクラス
    /// </summary>
    class MaintenanceReportListCreator : ListCreatorBase
    {
        private const string FILENAME_FORMAT = "Maintenance_{0}.zip";
        private const string DATETIME_FORMAT = "yyyyMMddHHmmss";

        private const string ITEM_TITLE_FORMAT = "< {0} >";
        private const string PARTS_NAME_FORMAT = "----- {0} -----";

        private MaintenanceReportSetting _setting = null;
        private List<DeviceInfoBase> _deviceList = null;
        /// <summary>
        /// Error counts per device, already restricted to devices whose ClientType carries every
        /// bit of the requested type; thresholds are applied later in createErrorReportList.
        /// </summary>
        private Dictionary<DeviceInfoBase, double> _error_list = null;
        private Dictionary<DeviceInfoBase, double> _warning_list = null;

        /// <summary>
        /// Keyed by part id; each list holds one item per device whose part of that id is due
        /// within the consumable-parts threshold. The cleaning and non-consumable dictionaries
        /// below follow the same shape.
        /// </summary>
        private Dictionary<string, List<MaintenanceReportItem>> _dictConsumableParts = null;
        private Dictionary<string, List<MaintenanceReportItem>> _dictCleaningParts = null;
        private Dictionary<string, List<MaintenanceReportItem>> _dictNonConsumableParts = null;

        private MaintenanceReport _maintenanceReportList = null;

        /// <summary>
        /// Never returns null: before CreateInfo has run, or after it has failed and cleared the
        /// field, callers get a new empty report.
        /// </summary>
        public MaintenanceReport List { get { return _maintenanceReportList ?? new MaintenanceReport(); } }

        private string _createdFile = null;
        public override string CreatedFile { get { return _createdFile; } }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="type"> クライアントソフトIDタイプ  </param>
        /// <param name="tree"> ツリーノードルート        </param>
        public MaintenanceReportListCreator(ClientSoftwareType type, MaintenanceReportSetting setting, TreeNodeBase tree, Dictionary<DeviceInfoBase, double> error_list, Dictionary<DeviceInfoBase, double> warning_list)
        {
            this._setting = setting;
            this._deviceList = getDeviceList(type, tree);
            // Keeps an entry only when its ClientType has all bits of type set. For example, with
            // type 0b0100, a ClientType of 0b0110 gives 0b0100 and is kept, while 0b0010 gives 0
            // and is dropped. A type of 0 keeps every entry.
            this._error_list = error_list.Where(item => type == (item.Key.ClientType & type)).ToDictionary(item => item.Key, item => item.Value);
            this._warning_list = warning_list.Where(item => type == (item.Key.ClientType & type)).ToDictionary(item => item.Key, item => item.Value);
        }

        #region CreatorBase メソッド
        /// <summary>
        /// Replaces any earlier report. Error and warning sections are built only if the parts
        /// sections succeed; either failure leaves _maintenanceReportList null.
        /// </summary>
        public override ErrorId CreateInfo()
        {
            _maintenanceReportList = new MaintenanceReport();
            ErrorId ret = createMaintenanceReport();
            if (ret == ErrorId.NO_ERROR)
            {
                ret = createErrorReport();
            }
            return ret;
        }

        public override ErrorId CreateFile(string folder)
        {
            // Cleared first so that a CreateInfo failure leaves CreatedFile null; the name is set
            // before the zip is written, so it stays set even when the write fails.
            _createdFile = null;
            // The report is built only once, so repeated CreateFile calls write the data gathered
            // by the first CreateInfo.
            if (_maintenanceReportList == null)
            {
                var _ret = CreateInfo();
                if (_ret != ErrorId.NO_ERROR)
                {
                    return _ret;
                }
            }

            // Reads the part dictionaries as well as _maintenanceReportList, so both must have
            // been filled by a successful CreateInfo.
            var csv_data = createCsvData();

            _createdFile = createNewFileName();
            var fileName = System.IO.Path.Combine(folder, _createdFile);

            var csv_writer = new EwsCsvWriter();
            if (csv_writer.WriteZip(csv_data, fileName) == false)
            {
                return ErrorId.ZIP_ARCHIVE_ERROR;
            }

            return ErrorId.NO_ERROR;
        }
        #endregion

        /// <summary>
        /// 点検報告書に表示する消耗部品リストを取得
        /// </summary>
        private ErrorId createMaintenanceReport()
        {
            try
            {
                this._dictConsumableParts = new Dictionary<string, List<MaintenanceReportItem>>();
                this._dictCleaningParts = new Dictionary<string, List<MaintenanceReportItem>>();
                this._dictNonConsumableParts = new Dictionary<string, List<MaintenanceReportItem>>();

                // Each device is checked against all three settings, and each setting has its own
                // part list on the device.
                foreach (DeviceInfoBase device in _deviceList)
                {
                    createMaintenacePartsList(_setting.ConsumableParts, device, device.ReplacePartsList, ref _dictConsumableParts);
                    createMaintenacePartsList(_setting.RegularPreodicCleaning, device, device.CleaningPartsList, ref _dictCleaningParts);
                    createMaintenacePartsList(_setting.NonConsumableParts, device, device.OverhaulPartsList, ref _dictNonConsumableParts);
                }

                // Each dictionary is rebuilt with its keys added in ascending part id order and
                // each list ordered for display.
                this._dictConsumableParts = sortMaintenacePartsList(_dictConsumableParts);
                this._dictCleaningParts = sortMaintenacePartsList(_dictCleaningParts);
                this._dictNonConsumableParts = sortMaintenacePartsList(_dictNonConsumableParts);

                // Each part id group is converted on its own, so part columns are aligned only
                // within a group.
                _maintenanceReportList.ConsumableParts = convertMaintenaceReport(_dictConsumableParts);
                _maintenanceReportList.NonConsumableParts = convertMaintenaceReport(_dictNonConsumableParts);
                _maintenanceReportList.RegularPreodicCleaning = convertMaintenaceReport(_dictCleaningParts);

                return ErrorId.NO_ERROR;
            }
            catch (Exception e)
            {
                // On any exception the report is dropped, so List falls back to an empty report
                // and CreateFile reports the error.
                Logger.Instance.WriteTrace(e);
                _maintenanceReportList = null;
                return ErrorId.SYSTEM_ERROR;
            }
        }

        // 点検報告書作成用部品リストを作成する
        private void createMaintenacePartsList(ValueSetting setting, DeviceInfoBase device, List<PreWarningPartsData> parts_list, ref Dictionary<string, List<MaintenanceReportItem>> output)
        {
            // An invalid setting adds nothing, so the section's dictionary stays empty but not
            // null.
            if (setting.IsValid)
            {
                foreach (PreWarningPartsData parts_data in parts_list)
                {
                    // Parts are skipped unless both the average and the remaining value are
                    // available.
                    if ((parts_data.IsAverageAvailable == true) && (parts_data.IsRemainAvailable == true))
                    {
                        // Inclusive threshold: with setting.Value 30, a part with 30 or 25
                        // remaining days is listed and one with 31 is not.
                        if (parts_data.RemainingDate <= setting.Value)
                        {
                            // Groups items from all devices under the part id, creating the list
                            // on first sight of an id.
                            if (output.ContainsKey(parts_data.PartsId))
                            {
                                output[parts_data.PartsId].Add(new MaintenanceReportItem(device, parts_data));
                            }
                            else
                            {
                                output.Add(parts_data.PartsId, new List<MaintenanceReportItem>());
                                output[parts_data.PartsId].Add(new MaintenanceReportItem(device, parts_data));
                            }
                        }
                    }
                }
            }
        }

        // 点検報告書作成用部品リストをソートする
        private Dictionary<string, List<MaintenanceReportItem>> sortMaintenacePartsList(Dictionary<string, List<MaintenanceReportItem>> dictParts)
        {
            // Returns an empty dictionary rather than null when given null.
            var newDictParts = new Dictionary<string, List<MaintenanceReportItem>>();

            if (dictParts != null)
            {
                var idList = dictParts.Keys.OrderBy(id => id);
                foreach (string id in idList)
                {
                    // Within a part id, the most urgent items (fewest remaining days) come first;
                    // ties are broken by group name, then model name.
                    newDictParts.Add(id, dictParts[id].OrderBy(item => item.RemainDate).ThenBy(item => item.GroupName).ThenBy(item => item.ModelName).ToList());
                }
            }

            return newDictParts;
        }

        // 点検報告書作成用部品リストの書式を変換する
        private List<ReportInfo> convertMaintenaceReport(Dictionary<string, List<MaintenanceReportItem>> dictParts)
        {
            var ret = new List<ReportInfo>();

             if (dictParts != null)
            {
                // Appends every group's rows into one flat list in key order.
                foreach (string id in dictParts.Keys)
                {
                    ret.AddRange(convertMaintenaceReport(dictParts[id].ConvertAll(item => (ReportItem)item)));
                }
            }

            return ret;
        }

        // 点検報告書作成用報告リストを作成する
        private ErrorId createErrorReport()
        {
            try
            {
                // Error and warning counts use separate thresholds from the settings.
                var errorList = createErrorReportList(_setting.ErrorTimes, this._error_list);
                var warningList = createErrorReportList(_setting.WarningTimes, this._warning_list);

                errorList = sortErrorList(errorList);
                warningList = sortErrorList(warningList);

                // Each list is converted as a single block, so the part columns are aligned across
                // the whole list.
                _maintenanceReportList.ErrorTimes = convertMaintenaceReport(errorList.ConvertAll(item => (ReportItem)item));
                _maintenanceReportList.WarningTimes = convertMaintenaceReport(warningList.ConvertAll(item => (ReportItem)item));

                return ErrorId.NO_ERROR;
            }
            catch (Exception e)
            {
                Logger.Instance.WriteTrace(e);
                _maintenanceReportList = null;
                return ErrorId.SYSTEM_ERROR;
            }
        }

        // 点検報告書作成用報告リストを作成する
        private List<ErrorReportItem> createErrorReportList(ValueSetting setting, Dictionary<DeviceInfoBase, double> list)
        {
            var retList = new List<ErrorReportItem>();

            // An invalid setting yields an empty list, so that section has no rows.
            if (setting.IsValid)
            {
                foreach (var info in list.Keys)
                {
                    // Inclusive threshold: with setting.Value 5, counts 5 and 7 are listed and 3
                    // is not.
                    if (setting.Value <= list[info])
                    {
                        retList.Add(new ErrorReportItem(info, list[info]));
                    }
                }
            }

            return retList;
        }

        // 点検報告書作成用報告リストをソートする
        private List<ErrorReportItem> sortErrorList(List<ErrorReportItem> list)
        {
            if (list != null)
            {
                // Highest count first, then group name and model name; null input gives an empty
                // list.
                return list.OrderByDescending(item => item.Count).ThenBy(item => item.GroupName).ThenBy(item => item.ModelName).ToList();
            }

            return new List<ErrorReportItem>();
        }

        // 点検報告書作成用部品リストの書式を変換する
        private List<ReportInfo> convertMaintenaceReport(List<ReportItem> list)
        {
            var ret = new List<ReportInfo>();

            if (list != null)
            {
                foreach (var item in list)
                {
                    ret.Add(item.GetReportInfo());
                }
            }

            // 部品リストの書式を修正
            var newPartsList = ret.SelectMany(item => item.PartsInfo).GroupBy(item => item.PartsId).Select(item => item.First()).OrderBy(item => item.PartsId).ToList();
            // The parts columns for every row are the union of part ids across all items, one
            // entry per id (keeping the first name seen), sorted by id. For example, if item A has
            // parts X and Z and item B has Y, then A becomes X, Y, Z with Y as a placeholder with
            // Valid false and Value 0.0, and B becomes X, Y, Z with X and Z as placeholders.
            foreach (var item in ret)
            {
                var newPartsRowList = new List<PartsReportInfo>();
                foreach (var parts in newPartsList)
                {
                    var findPartsInfo = item.PartsInfo.Find(item2 => item2.PartsId.Equals(parts.PartsId));
                    if (findPartsInfo == null)
                    {
                        findPartsInfo = new PartsReportInfo() { PartsId = parts.PartsId, Name = parts.Name, Valid = false, Value = 0.0 };
                    }

                    newPartsRowList.Add(findPartsInfo);
                }
                item.PartsInfo = newPartsRowList;
            }

            return ret;
        }

        /// <summary>
        /// ファイル名作成
        /// </summary>
        /// <returns>ファイル名</returns>
        private string createNewFileName()
        {
            // Uses local time to the second, so two files created within the same second get the
            // same name.
            return string.Format(FILENAME_FORMAT, DateTime.Now.ToString(DATETIME_FORMAT)); // Maintenance_YYYYMMDDHHmmss.zip
        }

        /// <summary>
        /// 点検報告書CSVデータを作成
        /// </summary>
        /// <returns></returns>
        private CsvData createCsvData()
        {
            // Row order: the title row, a blank row, then the parts change, cleaning, overhaul,
            // error and warning sections; a section whose setting is invalid adds no rows.
            var ret = new CsvData();

            // 点検報告書
            ret.Rows.Add(new CsvRow(new string[] { ResourceManager.Instance.GetString("ReportContent.ReportTitle"), ResourceManager.Instance.GetString("ReportContent.MaintenanceReport") }));
            ret.Rows.Add(CsvRow.BlankRow);

            ret.Rows.AddRange(createCsvDataMaintenanceReport("ReportContent.PartsChangeInfomation", _setting.ConsumableParts, _dictConsumableParts));
            ret.Rows.AddRange(createCsvDataMaintenanceReport("ReportContent.CleaningInfomation", _setting.RegularPreodicCleaning, _dictCleaningParts));
            ret.Rows.AddRange(createCsvDataMaintenanceReport("ReportContent.OverhaulInfomation", _setting.NonConsumableParts, _dictNonConsumableParts));
            // Error and warning sections read the converted ReportInfo lists, while the parts
            // sections above read the sorted dictionaries.
            ret.Rows.AddRange(createCsvDataErrorReport("ReportContent.ErrorOccurInfomation", _setting.ErrorTimes, _maintenanceReportList.ErrorTimes));
            ret.Rows.AddRange(createCsvDataErrorReport("ReportContent.WarningOccurInfomation", _setting.WarningTimes, _maintenanceReportList.WarningTimes));

            return ret;
        }

        // 点検報告書用CSVデータを作成
        private List<CsvRow> createCsvDataMaintenanceReport(string title_resource_string, ValueSetting setting, Dictionary<string, List<MaintenanceReportItem>> list)
        {
            var ret = new List<CsvRow>();
            if (setting.IsValid)
            {
                // A valid setting always writes the title row, even when there is nothing to list.
                ret.Add(new CsvRow(new string[] { string.Format(ITEM_TITLE_FORMAT, (ResourceManager.Instance.GetString(title_resource_string))) }));

                foreach (string id in list.Keys)
                {
                    ret.AddRange(createCsvDataMaintenanceParts(id, list[id]));
                }

                // An empty section gets one blank row after its title; otherwise each part block
                // ends with its own blank row.
                if (list.Keys.Count == 0)
                {
                    ret.Add(CsvRow.BlankRow);
                }
            }

            return ret;
        }

        // 点検報告書用CSVデータを作成
        private List<CsvRow> createCsvDataMaintenanceParts(string parts_id, List<MaintenanceReportItem> list)
        {
            var ret = new List<CsvRow>();

            // An empty list yields no rows, not even the part name heading.
            if (0 < list.Count)
            {
                ret.Add(new CsvRow(new string[] { string.Format(PARTS_NAME_FORMAT, ResourceManager.Instance.GetPartsName(parts_id)) }));

                var reportList = list.ConvertAll(item => item.GetReportInfo());

                // 部品リストだけ取得する
                var firstPartsList = reportList.SelectMany(item => item.PartsInfo).ToList();

                // ヘッダ行
                string[] partsRowIds = null;
                // The header's part columns come from the parts of every row in this group; the
                // sorted ids are returned through partsRowIds so that each data row fills its
                // cells in the same column order.
                ret.Add(createMaintenancePartsReportHeader(firstPartsList, out partsRowIds));

                // データ行
                foreach (var listparts in reportList)
                {
                    ret.Add(createMaintenancePartsReportRow(listparts, partsRowIds));
                }

                ret.Add(CsvRow.BlankRow);
            }

            return ret;
        }

        /// <summary>
        /// Eleven fixed device columns, followed by one column per distinct part id in ascending
        /// order, headed by the first name seen for that id.
        /// </summary>
        private CsvRow createMaintenancePartsReportHeader(List<PartsReportInfo> partsList, out string[] partsRowIds)
        {
            // ヘッダ行
            var arr = new ArrayList();
            arr.Add(ResourceManager.Instance.GetString("ReportContent.RemainDaysTitle"));
            arr.Add(ResourceManager.Instance.GetString("ReportContent.GroupName"));
            arr.Add(ResourceManager.Instance.GetString("ReportContent.ModelName"));
            arr.Add(ResourceManager.Instance.GetString("ReportContent.DeviceName"));
            arr.Add(ResourceManager.Instance.GetString("ReportContent.IpAddress"));
            arr.Add(ResourceManager.Instance.GetString("ReportContent.SerialNumber"));
            arr.Add(ResourceManager.Instance.GetString("ReportContent.SetRunTime"));
            arr.Add(ResourceManager.Instance.GetString("ReportContent.MainVer"));
            arr.Add(ResourceManager.Instance.GetString("ReportContent.SubVer"));
            arr.Add(ResourceManager.Instance.GetString("ReportContent.Memo1"));
            arr.Add(ResourceManager.Instance.GetString("ReportContent.Memo2"));

            // Deduplicates by PartsId and sorts, matching the ordering used in
            // convertMaintenaceReport.
            var newPartsList = partsList.GroupBy(item => item.PartsId).Select(item => item.First()).OrderBy(item => item.PartsId).ToList();

            foreach (var parts in newPartsList)
            {
                arr.Add(parts.Name);
            }

            partsRowIds = newPartsList.Select(item => item.PartsId).ToArray();

            return new CsvRow((string[])arr.ToArray(typeof(System.String)));
        }

        /// <summary>
        /// Cells follow the header layout; a part the row lacks gets an empty cell, and part values
        /// are formatted with the ja-JP culture.
        /// </summary>
        private CsvRow createMaintenancePartsReportRow(ReportInfo info, string[] partsIdList)
        {
            // データ部
            var arr2 = new ArrayList();
            arr2.Add(info.Value);
            arr2.Add(info.Group);
            arr2.Add(info.Model);
            arr2.Add(info.Name);
            arr2.Add(info.IPAddress);
            arr2.Add(info.SerialNumber);
            arr2.Add(info.SetRuntime);
            arr2.Add(info.MainVersion);
            arr2.Add(info.SubVersion);
            arr2.Add(info.Memo1);
            arr2.Add(info.Memo2);

            foreach (var partsId in partsIdList)
            {
                var parts = info.PartsInfo.Find(item => item.PartsId.Equals(partsId));

                arr2.Add(parts != null ? parts.Value.ToString(new CultureInfo("ja-JP")) : string.Empty);
            }

            return new CsvRow((string[])arr2.ToArray(typeof(System.String)));
        }

        // 点検報告書用CSVデータを作成
        private List<CsvRow> createCsvDataErrorReport(string title_resource_string, ValueSetting setting, List<ReportInfo> list)
        {
            var ret = new List<CsvRow>();
            // Unlike the parts sections, an error or warning section always ends with a blank row;
            // the header row appears only when there is at least one entry.
            if (setting.IsValid)
            {
                ret.Add(new CsvRow(new string[] { string.Format(ITEM_TITLE_FORMAT, (ResourceManager.Instance.GetString(title_resource_string))) }));

                if (0 < list.Count)
                {
                    ret.Add(createErrorReportHeader());

                    foreach (var item in list)
                    {
                        ret.Add(createErrorReportRow(item));
                    }
                }

                ret.Add(CsvRow.BlankRow);
            }

            return ret;
        }

        /// <summary>
        /// ツリー情報から指定クライアントの機器リストを取得
        /// </summary>
        /// <param name="type">クライアント情報</param>
        /// <param name="tree">ツリー情報</param>
        /// <returns>機器リスト</returns>
        private List<DeviceInfoBase> getDeviceList(ClientSoftwareType type, TreeNodeBase tree)
        {
            var list = new List<DeviceInfoBase>();
            // Walks the tree depth-first with the node before its children, so the children of
            // device nodes are searched as well.
            if (tree is DeviceInfoBase device)
            {
                // The device must carry every requested type bit, as in the error and warning lists.
                if (type == (device.ClientType & type))
                {
                    list.Add(device);
                }
            }
            // Assumes SubNodes is an enumerable collection on every node, including leaves.
            foreach (TreeNodeBase item in tree.SubNodes)
            {
                list.AddRange(getDeviceList(type, item));
            }
            return list;
        }

        /// <summary>
        /// The same eleven device columns as the parts header, led by the count title instead of
        /// remaining days, and with no part columns.
        /// </summary>
        private CsvRow createErrorReportHeader()
        {
            // ヘッダ行
            var arr = new ArrayList();
            arr.Add(ResourceManager.Instance.GetString("ReportContent.TimesTitle"));
            arr.Add(ResourceManager.Instance.GetString("ReportContent.GroupName"));
            arr.Add(ResourceManager.Instance.GetString("ReportContent.ModelName"));
            arr.Add(ResourceManager.Instance.GetString("ReportContent.DeviceName"));
            arr.Add(ResourceManager.Instance.GetString("ReportContent.IpAddress"));
            arr.Add(ResourceManager.Instance.GetString("ReportContent.SerialNumber"));
            arr.Add(ResourceManager.Instance.GetString("ReportContent.SetRunTime"));
            arr.Add(ResourceManager.Instance.GetString("ReportContent.MainVer"));
            arr.Add(ResourceManager.Instance.GetString("ReportContent.SubVer"));
            arr.Add(ResourceManager.Instance.GetString("ReportContent.Memo1"));
            arr.Add(ResourceManager.Instance.GetString("ReportContent.Memo2"));

            return new CsvRow((string[])arr.ToArray(typeof(System.String)));
        }

        private CsvRow createErrorReportRow(ReportInfo info)
        {
            // データ部
            var arr2 = new ArrayList();
            arr2.Add(info.Value);
            arr2.Add(info.Group);
            arr2.Add(info.Model);
            arr2.Add(info.Name);
            arr2.Add(info.IPAddress);
            arr2.Add(info.SerialNumber);
            arr2.Add(info.SetRuntime);
            arr2.Add(info.MainVersion);
            arr2.Add(info.SubVersion);
            arr2.Add(info.Memo1);
            arr2.Add(info.Memo2);

            return new CsvRow((string[])arr2.ToArray(typeof(System.String)));
        }
    }
}
