/*
 * Keeps one InternalDataList in memory and reads or writes it as InternalDataList.xml in the data
 * folder through a single XmlFileAccess. DataList is null until Load runs or a value is set, and
 * Save writes whatever DataList currently holds. Failures come back as ErrorId values: DESCC004
 * for a refused read, DESCC003 for a refused write, DES901 for any exception.
 */
using System;
using System.IO;

namespace TALTEREL.Controller
{
    /// <summary>
    /// 内部情報管理リスト管理クラス
    /// </summary>
    internal class InternalDataListManager
    {
        private static InternalDataListManager _instance = new InternalDataListManager();

        /// <summary>
        /// 回復データアクセッサ
        /// </summary>
        private DataAccesser.XmlFileAccess<InternalDataList> _accesser;

        private InternalDataList _datalist;

        /// <summary>
        /// インスタンスを取得します。
        /// </summary>
        public static InternalDataListManager Instance => _instance;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        private InternalDataListManager()
        {
            string file = Path.Combine(ApplicationInfo.DataFolderPath, "InternalDataList.xml");

            _accesser = new DataAccesser.XmlFileAccess<InternalDataList>(file, false, false);
        }

        /// <summary>
        /// 内部情報管理リストを取得, 設定します。
        /// </summary>
        public InternalDataList DataList
        {
            get { return _datalist; }
            set { _datalist = value; }
        }

        /// <summary>
        /// 内部情報管理リストを読み込みます。
        /// </summary>
        public ErrorId Load()
        {
            try
            {
                // GetData writes straight into _datalist, so its out value replaces the held list
                // even when it returns false.
                if (!_accesser.GetData(out _datalist))
                {
                    return ErrorId.DESCC004;
                }
                return ErrorId.NONE;
            }
            catch (Exception ex)
            {
                Logger.Instance.WriteTrace(ex);
                return ErrorId.DES901;
            }
        }

        /// <summary>
        /// 内部情報管理リストを保存.
        /// </summary>
        /// <param name="datalist">保存対象内容</param>
        /// <returns>処理結果</returns>
        public ErrorId Save(InternalDataList datalist)
        {
            // The given list is kept in memory even if the write fails, so DataList reflects it
            // afterward.
            _datalist = datalist;
            return Save();
        }
        /// <summary>
        /// 内部情報管理リストを保存.
        /// </summary>
        /// <returns>処理結果</returns>
        public ErrorId Save()
        {
            try
            {
                if (!_accesser.SetData(_datalist))
                {
                    return ErrorId.DESCC003;
                }
                return ErrorId.NONE;
            }
            catch (Exception ex)
            {
                Logger.Instance.WriteTrace(ex);
                return ErrorId.DES901;
            }
        }
    }
}
