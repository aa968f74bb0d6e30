/*
 * Keeps a daily electric-power log for each projector: a date, an ECO level, a running time and
 * IsValid/IsFixed flags. Each projector has its own table in an in-memory DataSet, named by its
 * Index, and the DataSet is stored as an encrypted XML file. Call Initialize first, then Prepare
 * for a projector to fill in the day rows and get the dates still to fetch. After that,
 * SetValidLog or SetInvalidLog records each result, and WriteLog saves the file. Every table edit
 * works on a typed copy, which updateTable then puts back into the DataSet in place of the
 * original.
 */
using BRIROREN.Resource;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;

namespace BRIROREN.Data
{
    /// <summary>
    /// 消費電力ログデータ管理クラスです。
    /// </summary>
    public class ElectricPowerLogDataManager : BRIRORENDataManager
    {
        #region Member variables

        /// <summary>
        /// ログの収集或いは削除に関する処理で使用する共通定義です。
        /// </summary>
        #region [Parameters]
        private const int TABLE_NUM_MAX = 90;
        /// <summary>
        /// Retention and query windows in days. Up to 90 day rows are kept per projector. Only the
        /// most recent 30 days, counting today, are queried, shown or exported.
        /// </summary>
        private const int UPDATE_NUM_MAX = 30;
        #endregion

        /// <summary>
        /// データセットの並び順に関する共通定義です。
        /// </summary>
        #region [SortOrder]
        private const string SORT_ORDER_ASC = "ASC";
        private const string SORT_ORDER_DESC = "DESC";
        #endregion

        /// <summary>
        /// 保存・読込するファイル名に関する共通定義です。
        /// </summary>
        #region [FileNames]
        private const string XML_FILE = "ElectricPowerLog.xml";
        private const string BAK_XML_FILE = "ElectricPowerLog_bak.xml";
        /// <summary>
        /// Text written to the CSV in place of the ECO level and running time when a row is not
        /// valid.
        /// </summary>
        private const string NO_VALUE_LOG = "---";
        #endregion

        // インスタンス変数を定義します。
        private ElectricPowerLogDataSet _dtSet;

        #endregion
        #region Properties

        public override string XmlFile
        {
            get { return XML_FILE; }
        }

        public override string BackupXmlFile
        {
            get { return BAK_XML_FILE; }
        }

        // ElectricPowerLogに列挙される列名に関する共通定義

        /// <summary>
        /// ElectricPowerLogのDB定義です。
        /// </summary>
        public class ColumnNames
        {
            public const string IsValid = "IsValid";
            public const string IsFixed = "IsFixed";
            public const string Date = "Date";
            public const string EcoLevel = "EcoLevel";
            public const string UsedTime = "UsedTime";
        }

        #endregion

        #region Constructors

        /// <summary>
        /// ElectricPowerLogDataManager クラスのインスタンスを初期化します。
        /// </summary>
        public ElectricPowerLogDataManager (ClsBRIRORENDataControl brirorenDataControl) : base(brirorenDataControl)
        {
            // This one DataSet holds the General table and every projector's log table for the
            // life of the manager.
            _dtSet = new ElectricPowerLogDataSet(); // _dtSet インスタンスを取得します。
        }

        #endregion

        #region Public methods

        /// <summary>
        /// xmlデータからログを読み込み、読み込めなかった場合はファイルに保存します。
        /// </summary>
        /// <returns>動作結果をboolで返します。</returns>
        /// <remarks></remarks>
        public bool Initialize()
        {
            // 初期データ取得に失敗した場合は初期化します。
            return ReadLog(_xmlFilePath) || WriteLog(_xmlFilePath);
        }

        /// <summary>
        /// xmlデータからログを読み込みます。
        /// </summary>
        /// <param name="xmlPath">保存先のパス名を指定します。</param>
        /// <returns>動作結果をboolで返します。</returns>
        /// <remarks></remarks>
        public bool ReadLog(string xmlPath)
        {
            // Stays true only if decryption succeeds and reading and merging throw nothing.
            bool result = true;

            // ファイルが存在しない場合は処理を終了します。
            if (File.Exists(xmlPath) == false)
                return false;

            // テンポラリファイルパスを作成します。
            string tempPath = Path.Combine(Path.GetDirectoryName(xmlPath),
                                                Path.GetRandomFileName());
            // The plain XML exists only in a temporary file with a random name next to the target.
            // The finally block deletes it on both success and failure.
            try
            {
                // 暗号化されたファイルを復号化します。
                result = _brirorenDataControl.DecryptXmlFile(xmlPath, tempPath);

                if (result)
                {
                    // テンポラリから読み込み、反映します。
                    DataSet ds = new DataSet();
                    // ReadSchema loads the table definitions stored by WriteLog, so each
                    // projector's table comes back with its schema.
                    ds.ReadXml(tempPath, XmlReadMode.ReadSchema);

                    // Merge adds the loaded tables and rows to the existing _dtSet rather than
                    // replacing the object.
                    _dtSet.Merge(ds);
                }
            }
            catch// 例外発生時は復帰操作を行います。（操作は初期化）
            {
                // Any read error empties the whole DataSet, so a partly merged file does not leave
                // mixed data behind.
                _dtSet.Clear();
                result = false;
            }
            finally
            {
                // テンポラリファイルの削除
                File.Delete(tempPath);
            }
            
            return result;
        }

        /// <summary>
        /// xmlデータに格納しているログをファイルに保存します。
        /// </summary>
        /// <param name="xmlPath">保存先のパス名を指定します。</param>
        /// <returns>動作結果をboolで返します。</returns>
        /// <remarks></remarks>
        public bool WriteLog(string xmlPath)
        {
            // Set to false if any step throws, or if encryption reports failure.
            bool result = true;

            // テンポラリファイルパスを作成します。
            string tempPath =  Path.Combine(Path.GetDirectoryName(xmlPath),
                                                Path.GetRandomFileName());

            try
            {
                // ApplicationInfoの設定
                setApplicationInfo();

                // テンポラリにxmlを保存します。
                using (StreamWriter sw = new StreamWriter(tempPath, false, Encoding.Unicode))
                {
                    // The schema is written along with the data, so ReadLog can rebuild the tables
                    // with XmlReadMode.ReadSchema.
                    _dtSet.WriteXml(sw, XmlWriteMode.WriteSchema);
                }
                
                // テンポラリファイルを元に暗号化したxmlを格納します。
                result = _brirorenDataControl.CryptXmlFile(tempPath, xmlPath);
            }
            catch
            {
                result = false;
            }
            finally
            {
                // テンポラリファイルの削除
                File.Delete(tempPath);
            }

            return result;
        }
        /// <summary>
        /// ログ取得日を指定されたノード単位で作成して、取得日リストを返します。
        /// </summary>
        /// <param name="pjInfo">プロジェクター情報を指定してください。</param>
        /// <returns>取得日リストを返します。</returns>
        /// <remarks></remarks>
        public List<DateTime> Prepare(ClsProjectorInfo pjInfo)
        {
            // 対象ノードのテーブルを取得する。
            // テーブルが存在しない場合はnullを返却する。
            ElectricPowerLogDataSet.ElectricPowerLogDataTable tbl = castTypedDataTable(_dtSet.Tables[pjInfo.Index]);

            // No table exists yet for this projector. The new table is added to the DataSet before
            // updateTable runs, so updateTable's Remove finds a table to replace.
            if (tbl == null)
            {
                // テーブル新規作成
                tbl = new ElectricPowerLogDataSet.ElectricPowerLogDataTable();
                tbl.TableName = pjInfo.Index;
                _dtSet.Tables.Add(tbl);

                createNewRow(tbl); // 新規行の作成
            }
            else
            {
                // Rows are added first, so today's row always exists. Rows dated after today are
                // then removed, and rows before today are trimmed only when more than 90 remain.
                createNewRow(tbl); // 新規行の作成
                deleteFutureData(tbl); // 将来のデータを削除
                if(TABLE_NUM_MAX < tbl.Rows.Count)
                    deletePastData(ref tbl); // 古いデータを削除
            }

            // _dtSetのテーブルを上書きします。
            updateTable(pjInfo.Index, tbl);

            // 取得日リストを取得します。
            return getTargetDateList(pjInfo);
        }

        /// <summary>
        /// ログを保存します。（正しく取得したECO値 *null値不可）
        /// </summary>
        /// <param name="date">取得日</param>
        /// <param name="ecoLevel">ECO値</param>
        /// <param name="usedTime">使用時間</param>
        /// <remarks></remarks>
        public void SetValidLog(ClsProjectorInfo pjInfo, DateTime date, int ecoLevel, int usedTime)
        {
            // 対象ノードのテーブルを取得する。
            ElectricPowerLogDataSet.ElectricPowerLogDataTable tbl = castTypedDataTable(_dtSet.Tables[pjInfo.Index]);
            // With no table for the projector, nothing is recorded. Prepare must run first to
            // create the table and its day rows.
            if (tbl != null)
            {
                // 指定した日付のログ情報をセットします
                ElectricPowerLogDataSet.ElectricPowerLogRow row =
                    tbl.FindByDate(date);

                if (row != null)
                {
                    row.IsValid = true;
                    // Today's value is left unfixed because today's figures can still change.
                    // getTargetDateList returns unfixed rows, so today is fetched again on the
                    // next Prepare, while earlier days become final.
                    row.IsFixed = !isToday(date);
                    row.EcoLevel = ecoLevel;
                    row.UsedTime = usedTime;
                }
                // tbl is a copy made by castTypedDataTable, so the change reaches _dtSet only when
                // this replaces the stored table. This runs even when no row matched the date.
                updateTable(pjInfo.Index, tbl);
            }
        }

        /// <summary>
        /// ログを保存します。（正しく取得できなかったECO値）
        /// </summary>
        /// <param name="date"></param>
        /// <remarks></remarks>
        public void SetInvalidLog(ClsProjectorInfo pjInfo, DateTime date)
        {
            // 対象ノードのテーブルを取得する。
            ElectricPowerLogDataSet.ElectricPowerLogDataTable tbl = castTypedDataTable(_dtSet.Tables[pjInfo.Index]);
            if (tbl != null)
            {
                // 指定した日付のログ情報をセットします
                ElectricPowerLogDataSet.ElectricPowerLogRow row =
                    tbl.FindByDate(date);

                // Dates with no row are ignored, for example dates outside the 90 rows that
                // createNewRow makes.
                if (row != null)
                {
                    row.IsValid = false;
                    row.IsFixed = !isToday(date);
                    // Values are zeroed so an invalid day carries no stale reading. SaveLog prints
                    // "---" for such rows anyway.
                    row.EcoLevel = 0;
                    row.UsedTime = 0;
                }
                updateTable(pjInfo.Index, tbl);
            }
        }

        /// <summary>
        /// データテーブルに取得したログを返します。
        /// </summary>
        /// <returns>ログのDataViewが返る</returns>
        public DataView GetElectricLogData(ClsProjectorInfo pjInfo, int reqNum)
        {
            // Returns the same 30-day, ascending-date view that SaveLog exports.
            return getTargetView(pjInfo, reqNum);
        }

        /// <summary>
        /// CSVファイル形式でログを保存します。
        /// </summary>
        /// <param name="filepath"></param>
        /// <remarks></remarks>
        public void SaveLog(string filepath, ClsProjectorInfo projInfo,int reqNum)
        {
            // The file is overwritten using the system's default ANSI encoding.
            using (StreamWriter sw = new StreamWriter(filepath, false, Encoding.Default))
            {
                // Header情報を記入
                sw.WriteLine(ClsZendaRa.GetString("Msg.Title"));
                // Each header line is a label and a value separated by a comma. The version is
                // prefixed with "V".
                sw.WriteLine("{0},V{1}", "Version", ClsBRIRORENMisc.GetVersionString());
                sw.WriteLine("{0},{1:yyyy/MM/dd HH:mm:ss}", "Time", DateTime.Now);
                sw.WriteLine("{0},{1}", "Device Name", projInfo.Name);
                sw.WriteLine("{0},{1}", "Model Name", projInfo.ModelName);
                sw.WriteLine("{0},{1}", "IP Address", projInfo.IPAddress.ToString());
                sw.WriteLine();
                // Column header for the data rows. Each following line is the date, then the ECO
                // level, then the running time.
                sw.WriteLine("{0},{1},{2}", "Checked Date", "ECO Level(0-10)", "Device Running Time(min)");

                // データ部分を記入
                DataView dv = getTargetView(projInfo, reqNum);
                // Rows come out in ascending date order, following the "Date ASC" sort set in
                // getTargetView.
                for (int i = 0; i < dv.Count; i++)
                {
                    sw.Write("{0:yyyy/MM/dd}", dv[i]["Date"]);
                    // IsValid is read as text and parsed. Invalid rows show NO_VALUE_LOG in both
                    // value columns rather than their zeros.
                    var ecoLevel = !bool.Parse(dv[i]["IsValid"].ToString()) ? NO_VALUE_LOG : dv[i]["EcoLevel"].ToString();
                    var usedTime = !bool.Parse(dv[i]["IsValid"].ToString()) ? NO_VALUE_LOG : dv[i]["UsedTime"].ToString();
                    sw.WriteLine(",{0},{1}", ecoLevel, usedTime);
                }

                // End marker after the last data row.
                sw.WriteLine("[EOF]");
            }
        }

        /// <summary>
        /// 指定したプロジェクター情報をDataSetから削除してXMLを更新する。
        /// </summary>
        public void DeleteByProjector(string projIndex)
        {
            // 対象ノードのテーブルを取得する。
            ElectricPowerLogDataSet.ElectricPowerLogDataTable tbl = castTypedDataTable(_dtSet.Tables[projIndex]);
            if (tbl != null)
            {
                // The stored table is removed and the file rewritten. The table disposed next is
                // only the copy that castTypedDataTable made.
                _dtSet.Tables.Remove(projIndex); // 削除
                WriteLog(_xmlFilePath); // 更新
                tbl.Dispose();
            }
        }

        /// <summary>
        /// Deletes the encrypted log file and ignores any error. The in-memory DataSet is left
        /// unchanged.
        /// </summary>
        public void DeleteXml()
        {
            try
            {
                if (File.Exists(_xmlFilePath))
                    File.Delete(_xmlFilePath);
            }
            catch
            {
                // do nothing
            }
        }
        #endregion

        #region Private methods

        /// <summary>
        /// 新規ログ（日付分）を作成します。
        /// </summary>
        /// <param name="tbl"></param>
        /// <remarks></remarks>
        private void createNewRow(ElectricPowerLogDataSet.ElectricPowerLogDataTable tbl)
        {
            // Walks back from today. For example, i = 0 is today and i = 89 is 89 days ago, so 90
            // days are covered.
            int i = 0;

            // Existing rows are kept as they are, and only missing dates get a new row. This makes
            // repeated calls add nothing.
            for (i = 0; i < TABLE_NUM_MAX; i++)
            {
                // 日付を取得する。
                DateTime date = DateTime.Today.AddDays(-i);

                // 日付ごとにデータが存在するか検索して、存在していなければ新規データを作成する
                if (tbl.FindByDate(date) == null)
                    tbl.Rows.Add(new object[] { false, false, date, 0, 0 });
            }
        }

        /// <summary>
        /// 将来のデータを削除（ローカルコンピュータの時刻設定が遅れている場合を想定）
        /// </summary>
        /// <param name="tbl"></param>
        /// <remarks></remarks>
        private void deleteFutureData(ElectricPowerLogDataSet.ElectricPowerLogDataTable tbl)
        {
            // i moves on only when the row is kept, because removing a row shifts the next row
            // into index i.
            int i = 0;

            while (i < tbl.Rows.Count)
            {
                // 型変換ができなければスルーする
                ElectricPowerLogDataSet.ElectricPowerLogRow row = tbl.Rows[i] as ElectricPowerLogDataSet.ElectricPowerLogRow;

                if (row != null)
                {
                    // A row dated after today is removed. This happens when the clock has moved
                    // backward since that row was written.
                    if (DateTime.Today.CompareTo(row.Date) < 0)
                        tbl.Rows.Remove(row);
                    else
                        i++;
                }
            }
        }

        /// <summary>
        /// 日付が容量を超えていれば古いデータから削除する
        /// </summary>
        /// <param name="tbl"></param>
        /// <remarks></remarks>
        private void deletePastData(ref ElectricPowerLogDataSet.ElectricPowerLogDataTable tbl)
        {
            // テーブルを日付昇順でソートする
            tbl = sortTable(tbl, SORT_ORDER_ASC);

            // 内容が過去の場合は削除する
            int i = 0;

            // The table has already been sorted oldest first, so removing from the front drops the
            // oldest rows first. For example, with 93 rows, the three oldest dates before today
            // are removed, leaving 90.
            while (i < tbl.Rows.Count)
            {
                // 数が限界以下になったら処理を終える
                if (tbl.Rows.Count <= TABLE_NUM_MAX)
                    break;

                // 型変換ができなければスルーする
                ElectricPowerLogDataSet.ElectricPowerLogRow row = tbl.Rows[i] as ElectricPowerLogDataSet.ElectricPowerLogRow;

                // Only rows dated before today are removed. Today's row is skipped by advancing i.
                if (row != null)
                {
                    if (0 < DateTime.Today.CompareTo(row.Date))
                        tbl.Rows.Remove(row);
                    else
                        i++;
                }
            }
        }

        /// <summary>
        /// 取得可能日を返します。
        /// </summary>
        /// <param name="pjInfo"></param>
        /// <returns></returns>
        private List<DateTime> getTargetDateList(ClsProjectorInfo pjInfo)
        {
            // 最終的に結果が出力されるテーブル
            List<DateTime> dateList = new List<DateTime>();

            // A typed copy is taken, so disposing it at the end leaves the stored table intact.
            ElectricPowerLogDataSet.ElectricPowerLogDataTable tbl = castTypedDataTable(_dtSet.Tables[pjInfo.Index]);

            if (tbl == null)
                return dateList;

            // Selectメソッドの引数に渡す条件
            String sFilter = String.Format("[{0}] <= #{1}# AND #{2}# < [{0}]", ColumnNames.Date, DateTime.Today, DateTime.Today.AddDays(-UPDATE_NUM_MAX));

            // 日付フィルタリングされたデータ・テーブル
            ElectricPowerLogDataSet.ElectricPowerLogRow[] filtTbl = tbl.Select(sFilter) as ElectricPowerLogDataSet.ElectricPowerLogRow[];

            // 対象の日付のログをリストに投入
            foreach (ElectricPowerLogDataSet.ElectricPowerLogRow data in filtTbl)
            {
                // A date is still to be fetched if it was never read validly or is not yet fixed.
                // Today's row stays unfixed, so it is always listed.
                if (!data.IsValid || !data.IsFixed)
                {
                    dateList.Add(data.Date);
                }
            }

            // 取得日が新しくなるようにリストを降順ソート
            dateList.Sort();
            // Sort puts dates oldest first. Reversing the list puts the newest date first, so
            // today, when present, is at index 0.
            dateList.Reverse();

            // テーブルを破棄して終了
            if (tbl != null) tbl.Dispose();
            // Returns an empty list when the projector has no table.
            return dateList;
        }

        /// <summary>
        /// 条件を設定したフィルターを取得
        /// </summary>
        /// <param name="pjInfo"></param>
        private System.Data.DataView getTargetView(ClsProjectorInfo pjInfo, int reqNum)
        {
            // 対象ノードのテーブルを取得する。
            ElectricPowerLogDataSet.ElectricPowerLogDataTable tbl = castTypedDataTable(_dtSet.Tables[pjInfo.Index]);

            // Selectメソッドの引数に渡す条件
            String sFilter = String.Format("[{0}] <= #{1}# AND #{2}# < [{0}]", ColumnNames.Date, DateTime.Today, DateTime.Today.AddDays(-UPDATE_NUM_MAX));

            // 指定の条件でビューが得られる。
            return new System.Data.DataView(tbl, sFilter, "Date ASC", System.Data.DataViewRowState.Added);

        }

        /// <summary>
        /// テーブルを指定した順序で日付ソートしたテーブルを返します。
        /// </summary>
        /// <param name="tbl"></param>
        /// <param name="order"></param>
        /// <returns></returns>
        private ElectricPowerLogDataSet.ElectricPowerLogDataTable sortTable(ElectricPowerLogDataSet.ElectricPowerLogDataTable tbl, string order)
        {
            // 戻り値用のテーブル
            ElectricPowerLogDataSet.ElectricPowerLogDataTable ret = castTypedDataTable(tbl.Clone());

            // ret is null only when Clone returns null. The method then returns null without
            // sorting.
            if (ret != null)
            {
                // tblをもとにソートビューを作成
                DataView dv = new DataView(tbl);
                // order is appended directly to the sort expression, so it must be SORT_ORDER_ASC
                // or SORT_ORDER_DESC.
                dv.Sort = "Date " + order;

                // ソートビューを元に戻り値テーブルに追加
                foreach (DataRowView drv in dv)
                {
                    // ImportRow copies each row's values and row state into the new table in view
                    // order, so ret holds the rows in sorted order.
                    ret.ImportRow(drv.Row);
                }
            }

            // The sorted table is a new object. That is why deletePastData takes its table by ref,
            // so the caller continues with the sorted copy.
            return ret;
        }

        /// <summary>
        /// 指定した日付の日付が今日かを判定する HHmmssの情報を破棄して日付情報で比較を行う
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        private bool isToday(DateTime date)
        {
            // The full DateTime is compared with DateTime.Today, so the result is true only for a
            // value at midnight today. Row dates come from DateTime.Today.AddDays, so they are
            // always at midnight.
            if (date.CompareTo(DateTime.Today) == 0)
                return true;
            return false;
        }

        /// <summary>
        /// ApplicationInfoを設定する
        /// </summary>
        private void setApplicationInfo()
        {
            // A General row is added only when none exists, so repeated saves keep the first row
            // written.
            if (_dtSet.General.Rows.Count <= 0)
                _dtSet.General.Rows.Add(ClsBRIRORENMisc.GetVersion().ToString(),
                                        ClsBRIRORENMisc.GetStr(ClsAppConfig.ApplicationName),
                                        ClsBRIRORENMisc.GetVersionString());
        }

        /// <summary>
        /// DataSetの構造を継承して行単位でデータをインポートできるようにします。
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        private ElectricPowerLogDataSet.ElectricPowerLogDataTable castTypedDataTable(DataTable dt)
        {
            // Returns null when the DataSet has no table with the requested name. Callers use that
            // null to mean the projector has no log yet.
            ElectricPowerLogDataSet.ElectricPowerLogDataTable ret = null;

            if (dt != null)
            {
                // 戻り値テーブル
                ret = new ElectricPowerLogDataSet.ElectricPowerLogDataTable();

                // tblの構成をretに継承
                ret.Merge(dt);
            }

            // A new typed table is filled by Merge, so the caller edits a separate copy rather
            // than the table stored in _dtSet.
            return ret;
        }

        /// <summary>
        /// テーブルを上書きする
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="tbl"></param>
        private void updateTable(string tableName, ElectricPowerLogDataSet.ElectricPowerLogDataTable tbl)
        {
            // DataTableCollection.Remove by name throws if no table has that name. Every caller
            // has just found, or has just added, a table with this name.
            _dtSet.Tables.Remove(tableName);
            tbl.TableName = tableName;
            // The copy takes the stored table's place under the same name, so later lookups by
            // projector Index find the updated rows.
            _dtSet.Tables.Add(tbl);
        }

        #endregion
    }
}
