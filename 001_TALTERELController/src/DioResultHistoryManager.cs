/*
 * Stores DIO and DIO popup results in one folder per result under the application data folder and
 * removes old ones. Add and AddPopup copy a result XML and an error image into the folder named
 * after the result Guid and record the time of the call in an in-memory dictionary, one for normal
 * and one for popup results. The GetDio methods read the XML back. The two delete methods scan
 * every subfolder and remove a folder only when the error log does not list its Guid and neither
 * dictionary holds a time from the last day, because normal and popup files of one result share
 * that folder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using TALTEREL.DataAccesser;
using TALTEREL.ProjectorInformation;

namespace TALTEREL.Controller
{
    public class DioResultHistoryManager
    {
        /// <summary>
        /// DIO結果フォルダ名
        /// </summary>
        public static readonly string FOLDER_NAME_DIO_RESULT_HISTORY = "DioResultHistory";

        private static DioResultHistoryManager _instance = new DioResultHistoryManager();
        /// <summary>
        /// Result Guid mapped to the time of its latest Add. Entries older than one day are dropped
        /// by DeleteUnnecessaryHistory, and the dictionary is also the lock object for Add.
        /// </summary>
        private Dictionary<Guid, DateTime> _dioResultList = new Dictionary<Guid, DateTime>();
        /// <summary>
        /// Same role for AddPopup. Entries are purged by DeletePopupUnnecessaryHistory, and the
        /// dictionary is also the lock for AddPopup.
        /// </summary>
        private Dictionary<Guid, DateTime> _dioPopupResultList = new Dictionary<Guid, DateTime>();

        /// <summary>
        /// DIO判定履歴管理オブジェクトを取得します
        /// </summary>
        public static DioResultHistoryManager Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        private DioResultHistoryManager()
        {
            //DIO結果フォルダがない場合は作成する
            Utility.CreateDirectory(GetDioResultHistoryFolderPath());
        }

        /// <summary>
        /// DIO結果履歴を保存しているフォルダのパスを取得します
        /// </summary>
        /// <returns>DIO結果履歴を保存しているフォルダのパス</returns>
        public static string GetDioResultHistoryFolderPath()
        {
            return Path.Combine(ApplicationInfo.DataFolderPath, FOLDER_NAME_DIO_RESULT_HISTORY);
        }

        /// <summary>
        /// DIO結果履歴(一件)を保存しているフォルダのパスを取得します
        /// </summary>
        /// <param name="resultId">DIO結果履歴のID</param>
        /// <returns>DIO結果履歴を保存しているフォルダのパス</returns>
        public static string GetDioResultHistoryFolderPath(Guid resultId)
        {
            // Guid.ToString gives the default hyphenated form, which the delete methods parse back
            // from the folder name.
            return Path.Combine(GetDioResultHistoryFolderPath(), resultId.ToString());
        }

        /// <summary>
        /// DIO結果履歴を保存しているファイルのパスを取得します
        /// </summary>
        /// <param name="resultId">DIO結果履歴のID</param>
        /// <returns>入力ソース結果履歴を保存しているファイルのパス</returns>
        public static string GetDioResultHistoryResultFilePath(Guid resultId)
        {
            return Path.Combine(GetDioResultHistoryFolderPath(resultId), NetworkCameraImageDefinition.FILE_NAME_DIO_RESULT);
        }

        /// <summary>
        /// DIO結果履歴の異常画像を保存しているファイルのパスを取得します
        /// </summary>
        /// <param name="resultId">DIO結果履歴のID</param>
        /// <returns>DIO異常画像結果履歴を保存しているファイルのパス</returns>
        public static string GetDioResultHistoryErrorImagePath(Guid resultId)
        {
            return Path.Combine(GetDioResultHistoryFolderPath(resultId), NetworkCameraImageDefinition.IMAGE_FILE_NAME_ERROR_IMAGE);
        }

        /// <summary>
        /// DIOポップアップ結果履歴を保存しているファイルのパスを取得します
        /// </summary>
        /// <param name="resultId">DIO結果履歴のID</param>
        /// <returns>入力ソース結果履歴を保存しているファイルのパス</returns>
        public static string GetDioPopupResultHistoryResultFilePath(Guid resultId)
        {
            return Path.Combine(GetDioResultHistoryFolderPath(resultId), NetworkCameraImageDefinition.FILE_NAME_DIO_POPUP_RESULT);
        }

        /// <summary>
        /// ポップアップ検知の異常画像を保存しているファイルのパスを取得します
        /// </summary>
        /// <param name="resultId">DIO結果履歴のID</param>
        /// <returns>DIO判定異常画像結果履歴を保存しているファイルのパス</returns>
        public static string GetDioPopupResultHistoryErrorImagePath(Guid resultId)
        {                             
            return Path.Combine(GetDioResultHistoryFolderPath(resultId), NetworkCameraImageDefinition.IMAGE_FILE_NAME_ERROR_POPUP_IMAGE);
        }

        /// <summary>
        /// DIO結果情報を取得します
        /// </summary>
        /// <param name="resultId">DIO結果履歴ID</param>
        /// <returns>DIO結果情報</returns>
        public DioResult GetDioResult(Guid resultId)
        {
            // Guid.Empty returns null without touching the disk, so an unset Id never builds a
            // path.
            if (resultId.Equals(Guid.Empty))
            {
                return null;
            }

            DioResult result = null;

            //DIO結果ファイルから対象ファイルを読み込む
            using (XmlFileAccess<DioResult> access = new XmlFileAccess<DioResult>(GetDioResultHistoryResultFilePath(resultId), false, true))
            {
                access.GetData(out result);
            }

            return result;
        }

        /// <summary>
        /// DIOポップアップ結果情報を取得します
        /// </summary>
        /// <param name="resultId">DIO結果履歴ID</param>
        /// <returns>DIOポップアップ結果情報</returns>
        public DioResult GetDioPopupResult(Guid resultId)
        {
            if (resultId.Equals(Guid.Empty))
            {
                return null;
            }

            DioResult result = null;

            //DIO結果ファイルから対象ファイルを読み込む
            using (XmlFileAccess<DioResult> access = new XmlFileAccess<DioResult>(GetDioPopupResultHistoryResultFilePath(resultId), false, true))
            {
                access.GetData(out result);
            }

            return result;
        }

        /// <summary>
        /// 履歴を追加します
        /// </summary>
        /// <param name="resultId">DIO結果履歴ID</param>
        /// <param name="xmlFilePath">DIO結果XMLデータが格納されているパス</param>
        /// <param name="imgFilePath">DIO結果異常画像データが格納されているパス</param>
        /// <returns>エラーID</returns>
        public ErrorId Add(Guid resultId, string xmlFilePath, string imgFilePath)
        {
            // The time is recorded before the file checks, so even a call that copies nothing
            // keeps the result from deletion for another day.
            lock (_dioResultList)
            {
                if (!_dioResultList.ContainsKey(resultId))
                {
                    _dioResultList.Add(resultId, DateTime.Now);
                }
                else
                {
                    _dioResultList[resultId] = DateTime.Now;
                }

                // 既にファイルがある場合は処理を終了する
                if (File.Exists(GetDioResultHistoryResultFilePath(resultId)))
                {
                    return ErrorId.OK;
                }

                //DIO結果フォルダがない場合は作成する
                if (Utility.CreateDirectory(GetDioResultHistoryFolderPath(resultId)))
                {
                    //DIOの結果ファイルを保存する
                    Utility.CopyFile(xmlFilePath, GetDioResultHistoryResultFilePath(resultId));

                    //DIOの異常画像を保存する
                    Utility.CopyFile(imgFilePath, GetDioResultHistoryErrorImagePath(resultId));

                    return ErrorId.OK;
                }

                return ErrorId.RETRY;
            }
        }

        /// <summary>
        /// 履歴を追加します
        /// </summary>
        /// <param name="resultId">DIO結果履歴ID</param>
        /// <param name="xmlFilePath">DIO結果XMLデータが格納されているパス</param>
        /// <param name="imgFilePath">DIO結果異常画像データが格納されているパス</param>
        /// <returns>エラーID</returns>
        public ErrorId AddPopup(Guid resultId, string xmlFilePath, string imgFilePath)
        {
            // Same steps as Add, but with the popup dictionary and popup file names inside the
            // same per-result folder as the normal result.
            lock (_dioPopupResultList)
            {
                if (!_dioPopupResultList.ContainsKey(resultId))
                {
                    _dioPopupResultList.Add(resultId, DateTime.Now);
                }
                else
                {
                    _dioPopupResultList[resultId] = DateTime.Now;
                }

                // 既にファイルがある場合は処理を終了する
                if (File.Exists(GetDioPopupResultHistoryResultFilePath(resultId)))
                {
                    return ErrorId.OK;
                }

                //DIO結果フォルダがない場合は作成する
                if (Utility.CreateDirectory(GetDioResultHistoryFolderPath(resultId)))
                {
                    //DIOの結果ファイルを保存する
                    Utility.CopyFile(xmlFilePath, GetDioPopupResultHistoryResultFilePath(resultId));

                    //DIOの異常画像を保存する
                    Utility.CopyFile(imgFilePath, GetDioPopupResultHistoryErrorImagePath(resultId));

                    return ErrorId.OK;
                }

                return ErrorId.RETRY;
            }
        }

        /// <summary>
        /// 不要なDIO結果履歴を削除します
        /// </summary>
        public void DeleteUnnecessaryHistory()
        {
            // Both dictionaries are locked in the same order here and in
            // DeletePopupUnnecessaryHistory, so neither method can hold one lock while waiting for
            // the other. Add and AddPopup each take one of these locks and wait while a scan runs.
            lock (_dioResultList)
            lock (_dioPopupResultList)
            {
                // 指定ディレクトリのファイル一覧を取得する
                string[] fileList = Directory.GetDirectories(GetDioResultHistoryFolderPath(), "*", SearchOption.TopDirectoryOnly);

                //エラーログを取得する
                List<Guid> resultIdList = ErrorLogManager.Instance.GetDioResultHistoryList();

                var currentTime = DateTime.Now;
                // One day. Entries of the normal dictionary older than that are removed first, so
                // a result added 30 hours ago loses its entry and its folder becomes a candidate,
                // while one added 5 hours ago stays and protects its folder.
                var deleteWaitTime = new TimeSpan(1, 0, 0, 0);
                _dioResultList.Where(item => deleteWaitTime < currentTime - item.Value).ToList().ForEach(item => _dioResultList.Remove(item.Key));

                //ファイル数だけループする
                foreach (string path in fileList)
                {
                    // Any exception for one folder, including a FormatException from a name that
                    // is not a Guid, is swallowed so the loop goes on with the next folder.
                    try
                    {
                        //DIO結果履歴ID取得する
                        Guid resultId = new Guid(path.Substring(path.LastIndexOf(Path.DirectorySeparatorChar) + 1));

                        //エラーログに記録がある場合は次に行く
                        if (resultIdList.Exists(item => resultId.Equals(item)))
                        {
                            continue;
                        }

                        //Listに存在する場合は次に行く
                        if (_dioResultList.ContainsKey(resultId))
                        {
                            continue;
                        }

                        DateTime popupTime;
                        // The popup dictionary is not purged here, so its time is compared with
                        // the one-day limit instead of using ContainsKey. This keeps a folder
                        // whose popup files were added within the last day.
                        if (_dioPopupResultList.TryGetValue(resultId, out popupTime) && currentTime - popupTime <= deleteWaitTime)
                        {
                            continue;
                        }

                        //DIO結果ファイルから対象ファイルを読み込む
                        using (XmlFileAccess<DioResult> access = new XmlFileAccess<DioResult>(GetDioResultHistoryResultFilePath(resultId), false, true))
                        {
                            // After DeleteData on the normal result file, the whole per-result
                            // folder is removed, popup files included, which is why both
                            // dictionaries were checked above.
                            access.DeleteData();
                            Utility.DeleteFolder(GetDioResultHistoryFolderPath(resultId));
                        }
                    }
                    catch
                    {
                        //処理を抜ける
                    }
                }
            }
        }

        /// <summary>
        /// 不要なポップアップDIO結果履歴を削除します
        /// </summary>
        public void DeletePopupUnnecessaryHistory()
        {
            lock (_dioResultList)
            lock (_dioPopupResultList)
            {
                // 指定ディレクトリのファイル一覧を取得する
                string[] fileList = Directory.GetDirectories(GetDioResultHistoryFolderPath(), "*", SearchOption.TopDirectoryOnly);

                //エラーログを取得する
                List<Guid> resultIdList = ErrorLogManager.Instance.GetDioResultHistoryList();

                var currentTime = DateTime.Now;
                var deleteWaitTime = new TimeSpan(1, 0, 0, 0);
                // Mirrors DeleteUnnecessaryHistory: here the popup dictionary is purged of entries
                // older than one day, and the normal dictionary is checked by time further down.
                _dioPopupResultList.Where(item => deleteWaitTime < currentTime - item.Value).ToList().ForEach(item => _dioPopupResultList.Remove(item.Key));

                //ファイル数だけループする
                foreach (string path in fileList)
                {
                    try
                    {
                        //DIO結果履歴ID取得する
                        Guid resultId = new Guid(path.Substring(path.LastIndexOf(Path.DirectorySeparatorChar) + 1));

                        //エラーログに記録がある場合は次に行く
                        if (resultIdList.Exists(item => resultId.Equals(item)))
                        {
                            continue;
                        }

                        //Listに存在する場合は次に行く
                        if (_dioPopupResultList.ContainsKey(resultId))
                        {
                            continue;
                        }

                        DateTime resultTime;
                        if (_dioResultList.TryGetValue(resultId, out resultTime) && currentTime - resultTime <= deleteWaitTime)
                        {
                            continue;
                        }

                        //DIO結果ファイルから対象ファイルを読み込む
                        using (XmlFileAccess<DioResult> access = new XmlFileAccess<DioResult>(GetDioPopupResultHistoryResultFilePath(resultId), false, true))
                        {
                            // Built from the popup result file path, but the folder removed
                            // afterwards also holds the normal result, which the check against
                            // _dioResultList above keeps for one day.
                            access.DeleteData();
                            Utility.DeleteFolder(GetDioResultHistoryFolderPath(resultId));
                        }
                    }
                    catch
                    {
                        //処理を抜ける
                    }
                }
            }
        }
    }
}
