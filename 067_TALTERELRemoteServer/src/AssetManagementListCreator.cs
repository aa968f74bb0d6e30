/*
 * Builds an asset list of devices from a device tree and writes it as a zipped CSV report.
 * CreateInfo walks the tree recursively and turns each device leaf that matches the client type
 * into a ProjectorListInfo, using "---" for values that cannot be shown. It then sorts the entries
 * by group and device name into _assetList. CreateFile reuses that list, or builds it if none
 * exists. It turns the list into title, blank, header and numbered data rows, names the file from
 * the current time and passes it to EwsCsvWriter.WriteZip inside the given folder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using TALTEREL.RemoteInterface.Data;
using TALTEREL.ProjectorInformation;
using TALTEREL.Resource;

namespace TALTEREL.RemoteServer
{
    /// <summary>
    /// アセット管理向けリスト作成クラス
    /// </summary>
    internal class AssetManagementListCreator : ListCreatorBase
    {
        /// <summary>
        /// CSVファイル名
        /// </summary>
        private const string FILENAME_FORMAT = "Asset_{0}.zip";

        /// <summary>
        /// 日時のフォーマット
        /// </summary>
        private const string DATETIME_FORMAT = "yyyyMMddHHmmss";

        /// <summary>
        /// アセット管理情報リスト
        /// </summary>
        public List<ProjectorListInfo> List
        {
            // Null until CreateInfo or CreateFile has run; each rebuild assigns a different list
            // object.
            get { return _assetList; }
        }

        /// <summary>
        /// アセットCSVファイル名
        /// </summary>
        public override string CreatedFile
        {
            // Only the file name, not the full path; null before CreateFile runs and after
            // CreateFile returns early from a failed CreateInfo.
            get { return _createdFile; }
        }

        /// <summary>
        /// クライアントコードタイプ
        /// </summary>
        private ClientSoftwareType _type;

        /// <summary>
        /// ツリー情報
        /// </summary>
        private TreeNodeBase _tree;

        /// <summary>
        /// アセット管理情報リスト
        /// </summary>
        private List<ProjectorListInfo> _assetList;

        /// <summary>
        /// アセットCSVファイル名
        /// </summary>
        private string _createdFile;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="type">クライアントコードタイプ</param>
        /// <param name="tree">ツリー情報</param>
        public AssetManagementListCreator(ClientSoftwareType type, TreeNodeBase tree)
        {
            _type = type;
            _tree = tree;
        }

        /// <summary>
        /// アセット情報を作成する
        /// </summary>
        /// <returns>処理結果</returns>
        public override ErrorId CreateInfo()
        {
            // A fresh list on each call, so calling CreateInfo again rebuilds from the tree's
            // current state instead of appending to earlier results.
            _assetList = new List<ProjectorListInfo>();
            setProjectorList(_type, _tree, _assetList);

            // 最終的なリストを生成
            sortProjectorList(ref _assetList);

            // An empty tree, or a client type that matches no device, still returns NORMAL with an
            // empty list.
            return ErrorId.NORMAL;
        }

        /// <summary>
        /// 指定ディレクトリにCSVファイルを作成する
        /// </summary>
        /// <param name="folder">CSVファイルの格納先</param>
        /// <returns>処理結果</returns>
        public override ErrorId CreateFile(string folder)
        {
            // Cleared first so a failed CreateInfo leaves no stale name from an earlier call; once
            // the name is assigned below it stays set even if writing the zip fails.
            _createdFile = null;

            // Listが格納されていなければ、リストの作成を行う
            if (_assetList == null)
            {
                // Runs only when no list exists yet, so a list built earlier is written as it is,
                // without re-reading the tree.
                ErrorId ret = CreateInfo();
                if (ret != ErrorId.NORMAL)
                {
                    return ret;
                }
            }

            // CSVデータを生成する。
            CsvData data = createCsvData(_assetList);

            // ファイル名を作成する。
            _createdFile = createNewFileName();

            // ファイルのパスを生成する。
            string filePath = Path.Combine(folder, _createdFile);

            // CSVファイルを作成する。
            EwsCsvWriter csvWriter = new EwsCsvWriter();
            // A false result from a CSV or zip failure becomes a temp-file error here; an
            // IOException thrown by WriteZip when it cannot delete or create a path is not caught
            // and reaches the caller.
            if (!csvWriter.WriteZip(data, filePath))
            {
                return ErrorId.ERRORID_TEMP_FILENOTCREATED;
            }

            return ErrorId.NORMAL;
        }

        /// <summary>
        /// ツリー情報から機器リストを格納する。
        /// </summary>
        /// <param name="type">クライアント情報</param>
        /// <param name="tree">ツリー情報</param>
        /// <param name="list">機器リスト</param>
        private void setProjectorList(ClientSoftwareType type, TreeNodeBase tree, List<ProjectorListInfo> list)
        {
            // 子ノードがあるか確認
            if (0 < tree.SubNodes.Count)
            {
                // 子ノードがある場合は、ループを続ける
                foreach (TreeNodeBase item in tree.SubNodes)
                {
                    // Any node with children is treated as a container and only recursed into, so
                    // devices are taken only from leaves, appended to the same list in depth-first
                    // order.
                    setProjectorList(type, item, list);
                }
            }
            else if (tree is DeviceInfoBase)
            {
                DeviceInfoBase device = tree as DeviceInfoBase;
                // Keeps the device only if its ClientType holds every flag in type: with type =
                // A|B, a device of A alone masks to A, which differs from A|B, so it is skipped; a
                // zero type lets every device through.
                if (type != (device.ClientType & type))
                {
                    // クライアント情報が違うので処理しない
                    return;
                }

                ProjectorListInfo info = new ProjectorListInfo();
                info.IpAddress = device.IpAddress;
                info.IsExistError = device.IsExistError;
                info.IsExistInformation = device.IsExistInformation;
                info.IsExistWarning = device.IsExistWarning;
                // Run time becomes "---" when there is no run-time data, or when it reads zero and
                // is flagged invalid; a zero that is flagged valid still prints as 0 for a
                // connected device.
                if (device.SetRunTimeData == null || ((device.SetRunTimeData.TotalUseHour == 0) && (!device.SetRunTimeData.IsValueValid)))
                {
                    // 取得失敗、取得未完了（通信断により）
                    info.TotalUsedTime = "---";
                }
                else
                {
                    if (device.ConnectStatus != ProjectorConnectStatus.OK)
                    {
                        info.TotalUsedTime = "---";
                    }
                    else
                    {
                        info.TotalUsedTime = device.SetRunTimeData.TotalUseHour.ToString("0");
                    }
                }

                // Without an OK connection, the serial number and both versions are hidden even if
                // values are held; when connected, a null or empty value also becomes "---".
                if (device.ConnectStatus != ProjectorConnectStatus.OK)
                {
                    info.SerialNumber = "---";
                    info.MainVersion = "---";
                    info.SubVersion = "---";
                }
                else
                {
                    info.SerialNumber = !string.IsNullOrEmpty(device.SerialNumber) ? device.SerialNumber : "---";
                    info.MainVersion = !string.IsNullOrEmpty(device.MainMiconVersion) ? device.MainMiconVersion : "---";
                    info.SubVersion = !string.IsNullOrEmpty(device.SubMiconVersion) ? device.SubMiconVersion : "---";
                }

                // Memos, group, name and ids are copied as they are, with no placeholder, so they
                // can be null or empty in the CSV.
                info.Memo1 = device.Memo;
                info.Memo2 = device.Memo2;
                info.ModelName = !string.IsNullOrEmpty(device.ModelName) ? device.ModelName : "---";
                info.GroupName = device.ParentName;
                info.ParentId = device.ParentId;
                info.ProjectorName = device.Name;
                info.DeviceId = device.Id;
                // 機器一覧丹中と表記
                if (device.ConnectStatus != ProjectorConnectStatus.OK)
                {
                    // A device that is not connected is reported as CHECKING instead of its last
                    // known power state.
                    info.PowerStatus = ProjectorPowerStatus.CHECKING;
                }
                else
                {
                    info.PowerStatus = device.PowerStatus;
                }

                list.Add(info);
            }
        }

        /// <summary>
        /// リストの並び替える
        /// </summary>
        /// <param name="list">機器リスト</param>
        private void sortProjectorList(ref List<ProjectorListInfo> list)
        {
            // OrderBy and ThenBy build a new sequence, so the result is assigned back through ref;
            // the sort is stable and the default string comparer puts null names first.
            list = list.OrderBy(item => item.GroupName).ThenBy(item => item.ProjectorName).ToList();
        }

        /// <summary>
        /// ファイル名の作成
        /// </summary>
        /// <returns>作成したファイル名</returns>
        private string createNewFileName()
        {
            // Local time to the second, giving "Asset_" followed by 14 digits from year to second
            // and ".zip"; two calls in the same second give the same name, and WriteZip deletes
            // any existing file of that name first.
            return string.Format(FILENAME_FORMAT, DateTime.Now.ToString(DATETIME_FORMAT));
        }

        /// <summary>
        /// CsvDataの生成
        /// </summary>
        /// <param name="infoList">機器リスト</param>
        /// <returns>生成結果</returns>
        private CsvData createCsvData(List<ProjectorListInfo> infoList)
        {
            CsvData data = new CsvData();

            // 保守用一覧であることを示す情報を作成
            data.Rows.Add(new CsvRow(new string[] { ResourceManager.Instance.GetString("ReportContent.ReportTitle"), ResourceManager.Instance.GetString("ReportContent.AssetManagementInformation") }));
            // The title row and blank line come before the column header; EwsCsvWriter.Write later
            // inserts its own application, version and save-time rows ahead of all of these.
            data.Rows.Add(CsvRow.BlankRow);

            data.Rows.Add(createColumnHeader());

            for (int i = 0; i < infoList.Count; ++i)
            {
                // Rows are numbered from 1 in sorted order; with three devices the data rows carry
                // 1, 2 and 3.
                data.Rows.Add(createCsvRow(i + 1, infoList[i]));
            }

            return data;
        }

        /// <summary>
        /// カラムヘッダを作成する
        /// </summary>
        /// <returns></returns>
        private CsvRow createColumnHeader()
        {
            // The leading empty cell sits above the row-number column; these eleven headers must
            // stay in the same order as the cells built in createCsvRow.
            return new CsvRow(new string[] {
                        string.Empty,
                        ResourceManager.Instance.GetString("ReportContent.GroupName"),
                        ResourceManager.Instance.GetString("ReportContent.DeviceName"),
                        ResourceManager.Instance.GetString("ReportContent.IpAddress"),
                        ResourceManager.Instance.GetString("ReportContent.ModelName"),
                        ResourceManager.Instance.GetString("ReportContent.SerialNumber"),
                        ResourceManager.Instance.GetString("ReportContent.SetRunTime"),
                        ResourceManager.Instance.GetString("ReportContent.MainVer"),
                        ResourceManager.Instance.GetString("ReportContent.SubVer"),
                        ResourceManager.Instance.GetString("ReportContent.Memo1"),
                        ResourceManager.Instance.GetString("ReportContent.Memo2") });
        }

        /// <summary>
        /// CSV行を作成する
        /// </summary>
        /// <param name="no"></param>
        /// <param name="info"></param>
        /// <returns></returns>
        private CsvRow createCsvRow(int no, ProjectorListInfo info)
        {
            return new CsvRow(new string[] {
                        no.ToString(),
                        info.GroupName,
                        info.ProjectorName,
                        info.IpAddress,
                        info.ModelName,
                        info.SerialNumber,
                        info.TotalUsedTime,
                        info.MainVersion,
                        info.SubVersion,
                        info.Memo1,
                        info.Memo2});
        }
    }
}
