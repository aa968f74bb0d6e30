/*
 * Stores and reads notification-mail history as one XML list file per projector, under the
 * NotificationMail folder of the application data folder. Files are named by projector Id, a
 * separator and a creation timestamp, so getTargetNotificationMailFileFullPathString finds them by
 * a wildcard search on the Id and makes up a new name when none exists. AddNotificationMail reads
 * the whole list, appends one entry and writes it all back; GetTargetNotificationMailList reads it
 * and returns a newest-first page; Clear deletes files whose names start with the device Id. Every
 * public method first calls setFolder, which rebuilds the folder path and creates the folder.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using TALTEREL.DataAccesser;
using TALTEREL.ProjectorInformation;
using System;

namespace TALTEREL.Controller
{
    /// <summary>
    /// 通知メールの履歴にアクセスしたり、アクセスするための情報を提供するクラスです。
    /// </summary>
    public class NotificationMailHistoryManager
    {
        /// <summary>
        /// 最大取得件数
        /// </summary>
        public const int DEFAULT_MAX_LOAD_COUNT = 100;

        /// <summary>
        /// この唯一のシングルトンインスタンスを表します。
        /// </summary>
        private static NotificationMailHistoryManager _instance = new NotificationMailHistoryManager();

        /// <summary>
        /// 通知メールを履歴を保存するデフォルトフォルダの名前を表します。
        /// </summary>
        private const string DEFAULT_MAIL_FOLDER_NAME = "NotificationMail";

        /// <summary>
        /// 通知メール履歴ファイル名の区切文字です。
        /// </summary>
        private const char MAIL_FILE_NAME_SEPARATOR = '_';

        /// <summary>
        /// 通知メール履歴ファイルの拡張子を表します。
        /// </summary>
        private const string MAIL_FILE_SUFFIX = ".xml";

        /// <summary>
        /// このクラスの唯一のインスタンスを取得します。
        /// </summary>
        public static NotificationMailHistoryManager Instance
        {
            get
            {
                return _instance;
            }
        }


        /// <summary>
        /// 通知メールを履歴を保存するフォルダのパスを表します。
        /// </summary>
        private string _mailFolderFullPathString = string.Empty;

        /// <summary>
        /// インスタンスを初期化します。
        /// </summary>
        private NotificationMailHistoryManager()
        {
            // 初期化時にフォルダパスを取得する
            setFolder();
        }

        /// <summary>
        /// 指定されたプロジェクターの通知メール送信履歴一覧を取得します。
        /// </summary>
        /// <param name="targetProjectorInfo">対象プロジェクター</param>
        /// <param name="notificationMailContentList">検索したメール送信履歴一覧が格納されます。</param>
        /// <returns>処理の成否を表す ErrorId</returns>
        public ErrorId GetTargetNotificationMailList(DeviceInfoBase targetProjectorInfo, int startIndex, int count, out List<NotificationMailContent> notificationMailContentList)
        {
            // ファイルパスを更新
            setFolder();

            // Checked after setFolder, so the folder exists even on this early return; a null
            // projector yields a null list, whereas a projector without history yields an empty
            // one.
            if (targetProjectorInfo == null)
            {
                notificationMailContentList = null;
                return ErrorId.GetTargetNotificationMailList_Invalid_Paremeter;
            }

            // Starts empty and is replaced by the stored list on a successful read; the page is
            // cut after the try block, e.g. six stored entries with startIndex 2 and count 3 give
            // the third to fifth newest by DetectionDateTime.
            List<NotificationMailContent> list = new List<NotificationMailContent>();

            try
            {
                // When no file exists yet this returns a freshly built timestamped name, which the
                // File.Exists test below then reports as absent.
                string mailFileFullPathString = getTargetNotificationMailFileFullPathString(targetProjectorInfo);

                // No history file is treated as success with an empty list rather than as an
                // error.
                if (File.Exists(mailFileFullPathString) == false)
                {
                    notificationMailContentList = new List<NotificationMailContent>();
                    return ErrorId.NoError;
                }

                // データを復元するファイルアクセスを定義する
                using (XmlFileAccess<List<NotificationMailContent>> fileAccess = new XmlFileAccess<List<NotificationMailContent>>(mailFileFullPathString, false, true))
                {
                    // データを復元する
                    if (fileAccess.GetData(out list) == false)
                    {
                        // 失敗
                        notificationMailContentList = null;
                        // A read failure reports MailHistoryGet_Fail with a null list instead of
                        // an empty page, so callers can tell it from having no history.
                        return ErrorId.MailHistoryGet_Fail;
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Instance.WriteTrace(e);
                notificationMailContentList = null;
                // Any exception from the folder search or the read is logged and mapped to
                // UnexpectedError with a null list.
                return ErrorId.UnexpectedError;
            }

            // 検出時刻で逆順ソート、取得
            // 指定数に制限
            notificationMailContentList = list.OrderByDescending(item => item.DetectionDateTime).Skip(startIndex).Take(count).ToList();

            // Newest first; startIndex entries are skipped before count is applied.
            // A negative count yields an empty list.
            return ErrorId.NoError;
        }

        /// <summary>
        /// 指定されたプロジェクターの通知メール送信履歴を追加します。
        /// </summary>
        /// <param name="notificationMail">メール通知情報</param>
        /// <returns>処理の成否を表す ErrorId</returns>
        public ErrorId AddNotificationMail(NotificationMailContent notificationMail)
        {
            // ファイルパスを更新
            setFolder();

            // A null entry returns the same AddMailHistory_Fail code as a read or write failure,
            // so callers cannot tell these cases apart.
            if (notificationMail == null)
            {
                return ErrorId.AddMailHistory_Fail;
            }

            try
            {
                // Stays empty when no file exists yet, so the first entry for a projector is
                // written as a one-element list to the new path.
                List<NotificationMailContent> list = new List<NotificationMailContent>();
                // The target file is chosen from the entry's own ProjectorInfo, so the entry
                // itself decides which projector's history it joins.
                string mailFileFullPathString = getTargetNotificationMailFileFullPathString(notificationMail.ProjectorInfo);
                
                // データを復元するファイルアクセスを定義する
                using (XmlFileAccess<List<NotificationMailContent>> fileAccess = new XmlFileAccess<List<NotificationMailContent>>(mailFileFullPathString, true, true))
                {
                    // データを復元する
                    if (File.Exists(mailFileFullPathString) && fileAccess.GetData(out list) == false)
                    {
                        // 失敗
                        return ErrorId.AddMailHistory_Fail;
                    }

                    // 重複しないメールGUIDにする
                    while (guidContains(notificationMail.MailId, list))
                    {
                        // Draws new Ids until none of the stored entries uses it; this changes
                        // MailId on the caller's object, so the caller sees the Id that was
                        // actually saved.
                        notificationMail.MailId = Guid.NewGuid();
                    }
                    
                    // リストの末尾に追加する
                    list.Add(notificationMail);

                    // リストを保存する
                    if (fileAccess.SetData(list) == false)
                    {
                        // 失敗
                        return ErrorId.AddMailHistory_Fail;
                    }
                }
            }
            catch (Exception e)
            {
                // Exceptions are logged and reported with the same AddMailHistory_Fail code as the
                // explicit failures above.
                Logger.Instance.WriteTrace(e);
                return ErrorId.AddMailHistory_Fail;
            }

            return ErrorId.NoError;
        }

        /// <summary>
        /// 指定されたプロジェクターの通知メール送信履歴をクリアします。
        /// </summary>
        /// <param name="deviceId">対象プロジェクターのID</param>
        /// <returns>処理の成否を表す ErrorId</returns>
        public ErrorId Clear(Guid deviceId)
        {
            // データフォルダパスを更新
            setFolder();

            // ファイル名チェック
            string fileCheck = string.Format("{0}*", deviceId);

            // 条件に一致するファイルをサブフォルダも含めて取得
            string[] files = Directory.GetFiles(_mailFolderFullPathString, fileCheck, SearchOption.AllDirectories);

            // No matching file means there is nothing to clear, which counts as success.
            if (files == null || files.Length == 0)
            {
                return ErrorId.NoError;
            }

            // The pattern {deviceId}* has no extension, so every file in the folder tree whose
            // name begins with the Id is deleted, whatever its timestamp or extension.
            foreach (string file in files)
            {
                // データを復元するファイルアクセスを定義する
                using (XmlFileAccess<List<NotificationMailContent>> fileAccess = new XmlFileAccess<List<NotificationMailContent>>(file, true, true))
                {
                    if (fileAccess.DeleteData() == false)
                    {
                        // A failed delete is only logged as a warning; the loop continues with the
                        // other files and Clear still returns NoError.
                        Logger.Instance.WriteTrace(EventLogEntryType.Warning, ErrorId.UnexpectedError, string.Format("Failed to delete MailHistory File ({0})", file));
                    }
                }
            }

            return ErrorId.NoError;
        }

        /// <summary>
        /// 指定されたプロジェクターが保存されているファイルのフルパスを取得します。ファイルがなければ、作成する用のフルパスを返します。
        /// </summary>
        /// <param name="targetProjectorInfo">対象プロジェクター</param>
        /// <returns>ファイルパス</returns>
        private string getTargetNotificationMailFileFullPathString(DeviceInfoBase targetProjectorInfo)
        {
            // Makes sure the folder exists, because Directory.GetFiles below throws
            // DirectoryNotFoundException for a missing directory.
            setFolder();

            if (targetProjectorInfo == null)
            {
                // Returns null rather than a path when no projector is given.
                return null;
            }

            // Matches the Id, then anything, then .xml, and also searches subfolders, so the
            // timestamp part of the name does not need to be known.
            string fileCheck = string.Format("{0}*{1}", targetProjectorInfo.Id, MAIL_FILE_SUFFIX);

            // 条件に一致するファイルを取得
            string[] files = Directory.GetFiles(_mailFolderFullPathString, fileCheck, SearchOption.AllDirectories);
    
            string fullFilePath = string.Empty;

            if (files == null || files.Length < 1)
            {
                // ファイルが存在しない場合は、現在日付でファイルパスを作成する
                string fileName = string.Format("{0}{1}{2}{3}", targetProjectorInfo.Id, MAIL_FILE_NAME_SEPARATOR, DateTime.Now.ToString("yyyyMMddHHmmss"), MAIL_FILE_SUFFIX);
                // With no file yet, builds {Id}_{local time as yyyyMMddHHmmss}.xml directly in the
                // mail folder; only the path is built, and nothing is created here.
                fullFilePath = Path.Combine(_mailFolderFullPathString, fileName);
            }
            else if (1 < files.Length)
            {
                // ファイルが複数ある場合は、とりあえず昇順で先頭の１つを使う
                // 他のファイルは取得しただけなのでDeleteFileしないで良し
                fullFilePath = Path.Combine(_mailFolderFullPathString, files[0]);
            }
            else
            {
                // ファイルが存在している場合は、フルパスを返す
                fullFilePath = Path.Combine(_mailFolderFullPathString, files[0]);
            }

            // Directory.GetFiles returns full paths, and Path.Combine returns its second argument
            // unchanged when it is rooted, so in both found cases the result is simply the matched
            // file. With several matches only the first returned entry is used and the others are
            // left untouched.
            return fullFilePath;
        }

        /// <summary>
        /// guidが使われていないかを確認する。
        /// </summary>
        private bool guidContains(Guid targetGuid, List<NotificationMailContent> targetMailList)
        {
            // Linear scan over the stored list; AddNotificationMail calls it once for each
            // candidate Id.
            foreach (NotificationMailContent mail in targetMailList)
            {
                if (targetGuid == mail.MailId)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 通知メールの履歴を保存するフォルダのフルパスを更新します。
        /// </summary>
        private void setFolder()
        {
            _mailFolderFullPathString = Path.Combine(ApplicationInfo.DataFolderPath, DEFAULT_MAIL_FOLDER_NAME);
            // Creating the folder here lets the searches in Clear and
            // getTargetNotificationMailFileFullPathString run before any history has been written.
            Utility.CreateDirectory(_mailFolderFullPathString);
        }
    }
}
