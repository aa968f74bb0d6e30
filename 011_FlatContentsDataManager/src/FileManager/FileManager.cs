/*
 * Persists the last sent content information for each operation type in one encrypted XML file
 * under the working directory. Setting an entry reads the whole file, replaces only the manual or
 * schedule slot, and writes everything back. Getting an entry reads the file and returns one slot.
 * Loads and saves take the same lock, so a single read and a single write on this instance never
 * overlap.
 */
using System.IO;
using BRIROREN.Common.DataAccesser;

namespace FlatContentsDataManager.FileManager
{
    /// <summary>
    /// ファイル管理クラス
    /// </summary>
    class FileManager
    {
        /// <summary>
        /// 最終送信のファイル情報
        /// </summary>
        private const string FLATCONTENTS_LAST_INFO_FILE_NAME = "flatcontents_info.xml";
        /// <summary>
        /// 最終送信のスケジュール情報
        /// </summary>
        private const string FLATCONTENTS_LAST_SCHEDULE_FILE_NAME = "flatcontents_schedule.xml";
        /// <summary>
        /// 配信予定日ファイル名文字列 yyyyMMdd
        /// </summary>
        private const string DAY_SCHEDULE_FILE_NAME_FORMAT = "yyyyMMdd";
        /// <summary>
        /// プレイリスト情報ファイル名フォーマット
        /// </summary>
        private const string PLAYLIST_INFO_FILE_NAME_FORMAT = @"(\d{14})\.list";
        /// <summary>
        /// プレイリスト情報ファイル日時フォーマット
        /// </summary>
        private const string PLAYLIST_INFO_FILE_DATE_FORMAT = "yyyyMMddHHmmss";
        /// <summary>
        /// コンテンツ情報ファイル拡張子フォーマット
        /// </summary>
        private const string CONTENT_INFO_FILE_EXTENTION_FORMAT = @".info";
        
        /// <summary>
        /// 暗号化データ選択
        /// </summary>
        private const bool _is_crypt = true;
        /// <summary>
        /// ダウンロードの空きサイズ
        /// </summary>
        private const long DOWNLOAD_CAPACITY = 34359738368L; // 32GB
        /// <summary>
        /// ドライブの余裕を見るサイズ
        /// </summary>
        private const long DRIVE_REMAIN_SIZE = 1073741824L; // 1GB

        /// <summary>
        /// 作業ディレクトリのパス
        /// </summary>
        private string _root_path;

        /// <summary>
        /// 最終送信のファイル情報-ロックオブジェクト
        /// </summary>
        private object _lock_last_info = new object();
        /// <summary>
        /// 最終送信のスケジュール情報-ロックオブジェクト
        /// </summary>        
        private object _lock_schedule_info = new object();
        /// <summary>
        /// Upload情報-ロックオブジェクト
        /// </summary>
        private object _lock_upload_info = new object();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FileManager(string working_path)
        {
            // Only stored here; the file path is rebuilt from it on every load and save.
            _root_path = working_path;
        }

        //-------------------------------------
        //メソッド
        //-------------------------------------
        /// <summary>
        /// 最後に送信したコンテンツの情報を保存する
        /// </summary>
        /// <param name="contentsinfo">送信したコンテンツの情報</param>
        public void SetLastFlatContentDeliveryInfo(FlatContentsDeliveryInfo contentsinfo)
        {
            // LastInfoを取得する
            var lastInfo = loadLastInfo();
            // The slot is chosen by the entry's own OpeType. Any other type, such as AllSelect,
            // changes nothing, but the file is still rewritten with the values just loaded.
            switch (contentsinfo.OpeType)
            {
                case FlatOperationType.Manual:
                    lastInfo.ManualFlatContentDeliveryInfo = contentsinfo;
                    break;
                case FlatOperationType.Schedule:
                    lastInfo.ScheduleFlatContentDeliveryInfo = contentsinfo;
                    break;
            }

            // LastInfoを保存する
            saveLastInfo(lastInfo);
        }

        /// <summary>
        /// 最後に送信したコンテンツの情報を取得する
        /// </summary>
        /// <returns>コンテンツの情報</returns>
        public FlatContentsDeliveryInfo GetLastFlatContentDeliveryInfo(FlatOperationType type)
        {
            LastInfo info = loadLastInfo();

            // Types other than Manual and Schedule return null. Alias values such as Main or
            // SCHEDULE are numerically equal to these two and match them.
            switch (type)
            { 
                case FlatOperationType.Manual:
                    return info.ManualFlatContentDeliveryInfo;
                case FlatOperationType.Schedule:
                    return info.ScheduleFlatContentDeliveryInfo;
                default:
                    return null;
            }
        }

        //-------------------------------------
        //ファイル操作ヘルパー
        //-------------------------------------
        /// <summary>
        /// 最後に送信したファイルの操作ファイルの読み込み処理
        /// </summary>
        /// <returns>ファイルの情報</returns>
        private LastInfo loadLastInfo()
        {
            // The lock covers opening and reading the file, so a load cannot interleave with a
            // save on this instance.
            lock (_lock_last_info)
            {
                // 送信したファイルの情報を取得する
                LastInfo info;
                using (XmlFileAccess<LastInfo> xmlFile = new XmlFileAccess<LastInfo>(System.IO.Path.Combine(_root_path,
                    FLATCONTENTS_LAST_INFO_FILE_NAME), false, _is_crypt))
                {
                    // 値が読み込めなかった場合には値を設定して終了する
                    if (!xmlFile.GetData(out info))
                    {
                        // When GetData reports failure, defaults are used instead of an exception
                        // being thrown. Each slot of a new LastInfo holds an empty entry already
                        // tagged Manual or Schedule.
                        info = new LastInfo();
                    }
                }
            
                return info;
            }
        }

        /// <summary>
        /// 最後に送信したファイルの情報ファイルの保存処理
        /// </summary>
        /// <param name="info">ファイルの送信情報</param>
        private void saveLastInfo(LastInfo info)
        {
            lock (_lock_last_info)
            {
                //保存する
                using (XmlFileAccess<LastInfo> xmlFile = new XmlFileAccess<LastInfo>(System.IO.Path.Combine(_root_path,
                       FLATCONTENTS_LAST_INFO_FILE_NAME), false, _is_crypt))
                {
                    // Writes the entire LastInfo, so both slots are saved even when only one of
                    // them changed.
                    xmlFile.SetData(info);
                }
            }

        }
    }

    /// <summary>
    /// ファイルの送信情報をXMLファイルに保存するクラスです。
    /// </summary>
    public class LastInfo
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public LastInfo()
        {
        }


        /// <summary>
        /// 最後に送信したファイルの操作情報-手動操作
        /// </summary>
        public FlatContentsDeliveryInfo ManualFlatContentDeliveryInfo
        {
            // Delegates to the inner holder, whose own lock guards the read and the replacement of
            // the entry.
            get { return _manual.FPContentDeliveryInfo; }
            set { _manual.FPContentDeliveryInfo = value; }
        }
        /// <summary>
        /// 最後に送信したファイルの操作情報-スケジュール操作
        /// </summary>
        public FlatContentsDeliveryInfo ScheduleFlatContentDeliveryInfo
        {
            get { return _schedule.FPContentDeliveryInfo; }
            set { _schedule.FPContentDeliveryInfo = value; }
        }

        /// <summary>
        /// 最後に送信したファイルの操作情報-手動操作
        /// </summary>
        private LastFlatContentDeliveryInfo _manual = new LastFlatContentDeliveryInfo(FlatOperationType.Manual);
        /// <summary>
        /// 最後に送信したファイルの操作情報-スケジュール操作
        /// </summary>
        private LastFlatContentDeliveryInfo _schedule = new LastFlatContentDeliveryInfo(FlatOperationType.Schedule);
    }
    /// <summary>
    /// ファイルの送信情報をXMLファイルに保存するクラスです。
    /// </summary>
    public class LastFlatContentDeliveryInfo
    {

        /// <summary>
        /// 最後に送信したファイルの操作情報
        /// </summary>
        public FlatContentsDeliveryInfo FPContentDeliveryInfo
        {
            get
            {
                // The lock covers a single reference read or write. Changes made to the entry's
                // own properties happen outside it.
                lock (_lock_content_delivery_info)
                {
                    return _content_delivery_info;
                }
            }
            set
            {
                lock (_lock_content_delivery_info)
                {
                    _content_delivery_info = value;
                }
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public LastFlatContentDeliveryInfo( FlatOperationType type)
        {
            // This runs after the field initializers, so the default entry already exists and gets
            // tagged with the given type. A later set replaces the whole entry, type included.
            _content_delivery_info.OpeType = type;
        }

        /// <summary>
        /// 送信したファイルの情報-ロックオブジェクト
        /// </summary>
        private object _lock_content_delivery_info = new object();
        /// <summary>
        /// 最後に送信したファイルの操作情報
        /// </summary>
        private FlatContentsDeliveryInfo _content_delivery_info = new FlatContentsDeliveryInfo();
    }
}
