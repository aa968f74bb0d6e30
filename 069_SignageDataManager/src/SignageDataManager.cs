/*
 * A facade over FileManager for the signage tool. It builds content delivery XML and turns
 * schedule XML files into grid rows. It also prepares download and upload creators from selected
 * rows and deletes schedules along with the files only they use. Most public methods catch every
 * exception and report failure as null, false, true or a default object. The path and URL getters
 * instead let exceptions propagate. Every storage call goes through the single _file_manager
 * created from the working path. Progress while reading downloaded schedules is reported through
 * ProgressChangedGetDownloadedSchedule.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

using SignageDataManager.FileListCreator;
using SignageDataManager.FileManager;
using SignageXml;
using SignageXml.Info;

namespace SignageDataManager
{
    /// <summary>
    /// データマネージャークラス
    /// </summary>
    public class SignageDataManager
    {
        public delegate void ProgressChangedEventHandler(object sender, ProgressEventArgs e);

        /// <summary>
        /// Created once in the constructor and used by every storage operation; the class never
        /// replaces it.
        /// </summary>
        private FileManager.FileManager _file_manager;

        /// <summary>
        /// Raised once per projector by the GetDownloaded*ScheduleList methods, with Value counting
        /// up from 1 to the number of projectors.
        /// </summary>
        public event ProgressChangedEventHandler ProgressChangedGetDownloadedSchedule;

        public SignageDataManager(string working_path)
        {
            _file_manager = new FileManager.FileManager(working_path);
        }

        /// <summary>
        /// コンテンツ配布情報生成
        /// </summary>
        /// <param name="args">コンテンツ配布情報生成引数</param>
        /// <returns>コンテンツ配布情報</returns>
        public ContentDeliveryInfo CreateContentDeliveryInformation(CreateContentDeliveryInfoArgs args)
        {
            try
            {
                SignageTimeSpan starttime;
                SignageTimeSpan endtime;
                SignageTimeSpan duration;
                // The time span is resolved first, so both creators receive a duration already
                // derived from the end time, or an end time derived from the duration.
                args.Info.GetSignageTimeSpanInfo(out starttime, out endtime, out duration);

                XmlCreator content_info_xml = new ContentInfoXmlCreator(args.Info.FilePath, args.Info.Title, duration);
                // The interrupt creator takes content_info_xml.Name before Create has run. This
                // works because Name depends only on the file name, such as "clip.mp4.info".
                XmlCreator interrupt_info_xml = new InterruputInfoXmlCreator(content_info_xml.Name,
                                                                              starttime, endtime, duration,
                                                                              args.IpAddress, args.HostName);

                ContentDeliveryInfo info = new ContentDeliveryInfo();

                // Both XML objects are created even for copy-only deliveries. A failure in either
                // one returns null, and nothing partial is returned.
                if (ErrorId.Success != content_info_xml.Create())
                {
                    return null;
                }
                if (ErrorId.Success != interrupt_info_xml.Create())
                {
                    return null;
                }

                info.FilePath = args.Info.FilePath;
                info.ContentInfo = content_info_xml.Info;
                // Copy-only deliveries leave InterruptInfo null, so only the content info is
                // carried.
                if (!args.Info.IsCopyOnly)
                {
                    info.InterruptInfo = interrupt_info_xml.Info;
                }

                return info;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// 最後のコンテンツ配布情報を保存する
        /// </summary>
        /// <param name="args">コンテンツ配布情報引数</param>
        public void SetLastContentDeliveryInformation(ContentDeliveryInformationArgs args)
        {
            try
            {
                _file_manager.SetLastContentDeliveryInformation(args);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 最後のコンテンツ配布情報を取得する
        /// </summary>
        /// <returns>コンテンツ配布情報</returns>
        public ContentDeliveryInformationArgs GetLastContentDeliveryInformation(OperationType type)
        {
            try
            {
                return _file_manager.GetLastContentDeliveryInformation(type);
            }
            catch (Exception)
            {
                // On failure the caller still gets an object, holding the class defaults: empty
                // path and title, start 00:00:00, end and duration 00:00:10.
                return new ContentDeliveryInformationArgs();
            }
        }

        /// <summary>
        /// DAYスケジュール一覧生成
        /// </summary>
        /// <param name="args">Dayスケジュール一覧生成引数</param>
        /// <returns>Dayスケジュール一覧情報</returns>
        public ScheduleInfoList CreateDayScheduleList(CreateScheduleListArgs<ScheduleInfoXml> args)
        {
            try
            {
                // Association runs before conversion, because conversion reads each schedule's
                // Info.DayInfoXml.Name. A failed association yields null and no partial list.
                if (ErrorId.Success != associateScheduleInfo(args.Schedules, args.Days))
                {
                    return null;
                }

                // Rows come back unselected and sorted by day and projector name; a bad Day string
                // throws and the catch returns null.
                return convertXmlInfoToScheduleListInfo(
                    args.ProjectorIndex, args.ProjectorName, args.Schedules);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// WEEKDAYスケジュール一覧生成
        /// </summary>
        /// <param name="args">Weekdayスケジュール一覧生成引数</param>
        /// <returns>Weekdayスケジュール一覧情報</returns>
        public ScheduleInfoList CreateWeekdayScheduleList(CreateScheduleListArgs<WeekdayInfoXml> args)
        {
            try
            {
                if (ErrorId.Success != associateScheduleInfo(args.Schedules, args.Days))
                {
                    return null;
                }

                return convertXmlInfoToScheduleListInfo(
                   args.ProjectorIndex, args.ProjectorName, args.Schedules);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// 最後に登録したDAYスケジュールを設定する
        /// </summary>
        /// <param name="args">スケジュール一覧保存引数</param>
        public void SetLastDayScheduleList(SetLastScheduleListArgs args)
        {
            try
            {
                _file_manager.SetLastDayScheduleList(args);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 最後に登録したWEEKDAYスケジュールを設定する
        /// </summary>
        /// <param name="args">スケジュール一覧保存引数</param>
        public void SetLastWeekdayScheduleList(SetLastScheduleListArgs args)
        {
            try
            {
                _file_manager.SetLastWeekdayScheduleList(args);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 最後に登録したDAYスケジュールを取得する
        /// </summary>
        /// <param name="projector_index"></param>
        /// <returns>DAYスケジュール情報一覧</returns>
        public ScheduleInfoList GetLastDayScheduleList(string projector_index)
        {
            try
            {
                return _file_manager.GetLastDayScheduleList(projector_index);
            }
            catch (Exception)
            {
                // Unlike GetLastContentDeliveryInformation, a failure here yields null rather than
                // an empty list.
                return null;
            }
        }

        /// <summary>
        /// 最後に登録したWEEKDAYスケジュールを取得する
        /// </summary>
        /// <param name="projector_index"></param>
        /// <returns>WEEKDAYスケジュール情報一覧</returns>
        public ScheduleInfoList GetLastWeekdayScheduleList(string projector_index)
        {
            try
            {
                return _file_manager.GetLastWeekdayScheduleList(projector_index);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// ダウンロード準備
        /// </summary>
        /// <param name="args">ダウンロード準備情報</param>
        /// <returns>ダウンロードリスト生成</returns>
        public DownloadListCreator PrepareDownload(PrepareDownloadArgs args)
        {
            try
            {
                // 選択されたスケジュールのみを配布対象とする
                ScheduleInfoList selected_schedule = getSelectedSchedule(args.Day, args.Weekday, true);
                // getSelectedSchedule keeps only rows with Selected true; with none selected there
                // is nothing to download, so null is returned before any folder is created.
                if (0 == selected_schedule.List.Count)
                {
                    return null;
                }

                // 配布先がSignageDataに無ければ作成する
                if (ErrorId.Success != _file_manager.CreateDataFolder(args.ProjectorIndex))
                {
                    // Folder creation failure aborts the download before any creator exists.
                    return null;
                }

                // The creator receives this manager, so it can call back for paths and URLs.
                return new DownloadListCreator(args.ProjectorIndex, selected_schedule, this);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// ダウンロード/アップロード可能な容量をオーバーしているか
        /// </summary>
        /// <returns>成功/失敗</returns>
        public bool IsDownloadCapacityFull()
        {
            try
            {
                return _file_manager.IsDownloadCapacityFull();
            }
            catch (Exception)
            {
                // An exception is reported as full, so callers stop rather than proceed without
                // knowing the capacity.
                return true;
            }
        }

        /// <summary>
        /// 空きスペースのないドライブが残っているか？
        /// </summary>
        /// <returns></returns>
        public bool IsNotEmptyDriveRemain()
        {
            try
            {
                return _file_manager.IsNotEmptyDriveRemain();
            }
            catch (Exception)
            {
                // As with the capacity check, a failure returns true, the answer that stops
                // further work.
                return true;
            }
        }

        /// <summary>
        /// ダウンロード済み日別スケジュールを取得する
        /// </summary>
        /// <returns>ダウンロード済み日別スケジュール</returns>
        public ScheduleInfoList GetDownloadedDayScheduleList(Dictionary<string, string> projector_index_name)
        {
            ScheduleInfoList list = new ScheduleInfoList();
            try
            {
                int index = 0;
                foreach (string projector_index in projector_index_name.Keys)
                {
                    // Each projector's read is preceded by a fixed 10 ms pause.
                    System.Threading.Thread.Sleep(10);
                    var dayInfoList
                        = _file_manager.GetDownloadedDayScheduleList(projector_index);
                    var scheduleInfoList = convertXmlInfoToScheduleListInfo(
                        projector_index, projector_index_name[projector_index], dayInfoList);
                    // Each per-projector result is already sorted; the merged list is sorted again
                    // below across all projectors.
                    list.List.AddRange(scheduleInfoList.List);

                    ++index;
                    // For 3 projectors the handler sees (1,3), (2,3), (3,3).
                    notifyProgressChangedGetDownloadedSchedule(index, projector_index_name.Keys.Count);
                }

                // Orders the merged rows by day, then projector name, so rows for the same day
                // from different projectors sit together.
                list.SortDateTime();
            }
            catch (Exception)
            {
                // Any exception discards the rows already gathered, and the caller gets null
                // rather than a partial list.
                list = null;
            }

            return list;
        }

        /// <summary>
        /// ダウンロード済みWeekday別スケジュールを取得する
        /// </summary>
        /// <returns>ダウンロード済みWeekday別スケジュール</returns>
        public ScheduleInfoList GetDownloadedWeekdayScheduleList(Dictionary<string, string> projector_index_name)
        {
            ScheduleInfoList list = new ScheduleInfoList();
            try
            {
                int index = 0;
                foreach (string projector_index in projector_index_name.Keys)
                {
                    // Same flow as the day version, but with no pause between projectors.
                    var weekdayInfoList
                        = _file_manager.GetDownloadedWeekdayScheduleList(projector_index);
                    var scheduleInfoList = convertXmlInfoToScheduleListInfo(
                        projector_index, projector_index_name[projector_index], weekdayInfoList);
                    list.List.AddRange(scheduleInfoList.List);

                    ++index;
                    notifyProgressChangedGetDownloadedSchedule(index, projector_index_name.Keys.Count);
                }

                // Sorts by DayOfWeek, Sunday first, then by projector name.
                list.SortWeekday();
            }
            catch (Exception)
            {
                list = null;
            }

            return list;
        }

        /// <summary>
        /// アップロード準備
        /// </summary>
        /// <param name="args">アップロード準備情報</param>
        /// <returns>アップロードリスト生成</returns>
        public UploadListCreator PrepareUpload(PrepareUploadArgs args)
        {
            try
            {
                // 選択されたスケジュールのみをアップロード対象とする
                ScheduleInfoList selected_schedule = getSelectedSchedule(args.Day, args.Weekday, true);
                if (0 == selected_schedule.List.Count)
                {
                    return null;
                }

                // Unlike PrepareDownload, no folder is created and no projector index is needed.
                return new UploadListCreator(selected_schedule, this);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// 選択されたスケジュールを削除する
        /// </summary>
        /// <param name="day_list"></param>
        /// <param name="weekday_list"></param>
        /// <returns>成功/失敗</returns>
        public bool DeleteSelectedSchedule(List<ScheduleInfo> day_list, List<ScheduleInfo> weekday_list)
        {
            try
            {
                //
                // 未選択スケジュールが利用しているファイルリストを作成する（残すファイルを確定するため）
                //
                FileListCreator.FileListCreator remained_creator
                     = new FileListCreator.FileListCreator(getSelectedSchedule(day_list, weekday_list, false), this);
                // Files used by any unselected schedule are kept, even when a selected schedule
                // also uses them.
                var remained_file = remained_creator.GetFiles();

                //
                // 選択スケジュールが利用しているファイルリストを作成する
                //
                ScheduleInfoList scheduleInfoList = new ScheduleInfoList();
                // Both full lists are added, selected and unselected rows alike; the unselected
                // rows' files are then subtracted below. A null list passes the filtering step
                // above but makes AddRange throw, so the method returns false.
                scheduleInfoList.List.AddRange(day_list);
                scheduleInfoList.List.AddRange(weekday_list);
                FileListCreator.FileListCreator creator = new FileListCreator.FileListCreator(scheduleInfoList, this);
                var FilePathInfoList = creator.GetFiles();

                //
                // 残すファイルを選択ファイルリストから除外する
                //
                FilePathInfoList.RemoveAll(item => { return remained_file.Contains(item); });
                // Example: selected A uses f1 and f2, unselected B uses f2; all files {f1, f2}
                // minus kept {f2} leaves only f1 to delete. The match relies on the file entry
                // type's equality.
                var target_file = FilePathInfoList.ConvertAll(item => item.Path);

                //
                // 選択スケジュールおよび、対象ファイルを削除する
                //
                _file_manager.DeleteFiles(target_file);

                // True means DeleteFiles returned without throwing; its own result is not checked
                // here.
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Signageコンテンツを削除する。
        /// </summary>
        /// <param name="projector_index">プロジェクタ個別番号</param>
        /// <returns>成功/失敗</returns>
        public bool DeleteSignageContents(string projector_index)
        {
            try
            {
                return _file_manager.DeleteSignageContents(projector_index);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 全てのSignageデータを削除する。
        /// </summary>
        /// <returns>成功/失敗</returns>
        public bool DeleteAllSignageData()
        {
            try
            {
                return _file_manager.DeleteAllSignageData();
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Signageを格納するParentフォルダパスを取得する
        /// </summary>
        /// <returns></returns>
        public string GetPath(GetPathArgs args)
        {
            // Unlike most methods here, this one and the three below have no catch, so file
            // manager exceptions reach the caller.
            return _file_manager.GetPath(args);
        }

        /// <summary>
        /// Signageを格納するサムネイルフォルダパスを取得する
        /// </summary>
        /// <returns></returns>
        public string GetThumbnailPath(GetPathArgs args)
        {
            return _file_manager.GetThumbnailPath(args);
        }

        /// <summary>
        /// SCMSアップロードURLを作成する
        /// </summary>
        /// <returns></returns>
        public string GetUrl(GetPathArgs args)
        {
            return _file_manager.GetUrl(args);
        }

        /// <summary>
        /// SCMSアップロードURLを作成する
        /// </summary>
        /// <returns></returns>
        public string GetThumbnailUrl(GetPathArgs args)
        {
            return _file_manager.GetThumbnailUrl(args);
        }

        /// <summary>
        /// Scheduleに紐づけられているDay情報のパスを取得する
        /// </summary>
        /// <param name="schedules">Schedule情報リスト</param>
        /// <param name="days">Day情報リスト</param>
        /// <returns>成功/失敗</returns>
        private ErrorId associateScheduleInfo(List<XmlFile<ScheduleInfoXml>> schedules, List<XmlFile<DayInfoXml>> days)
        {
            ErrorId result = ErrorId.Success;

            foreach (var schedule in schedules)
            {
                // The Day info list is rebuilt on every pass. The loop stops at the first
                // non-success, which is returned. An empty schedule list returns Success.
                result = XmlAssociater.Associate(schedule.Info, days.ConvertAll(item => item.Info));
                if (ErrorId.Success != result)
                {
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Weekdayに紐づけられているDay情報のパスを取得する
        /// </summary>
        /// <param name="weekday"></param>
        /// <param name="days"></param>
        /// <returns>成功/失敗</returns>
        private ErrorId associateScheduleInfo(List<XmlFile<WeekdayInfoXml>> weekday, List<XmlFile<DayInfoXml>> days)
        {
            ErrorId result = ErrorId.Success;

            foreach (var schedule in weekday)
            {
                result = XmlAssociater.Associate(schedule.Info, days.ConvertAll(item => item.Info));
                if (ErrorId.Success != result)
                {
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// スケジュールXml情報をスケジュール一覧情報に変換する
        /// </summary>
        /// <param name="index"></param>
        /// <param name="name"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        private ScheduleInfoList convertXmlInfoToScheduleListInfo(
            string index, string name, List<XmlFile<ScheduleInfoXml>> list)
        {
            ScheduleInfoList info_list = new ScheduleInfoList();
            foreach (var item in list)
            {
                ScheduleInfoDateTime info = new ScheduleInfoDateTime();
                info.Selected = false;
                // The Day value must be exactly eight digits in yyyyMMdd form; any other text
                // throws FormatException, which the public callers catch.
                info.Day = DateTime.ParseExact(item.Info.Day, "yyyyMMdd", DateTimeFormatInfo.InvariantInfo);
                info.ProjectorIndex = index;
                info.ProjectorName = name;
                info.Schedule = item.Info.DayInfoXml.Name;
                info.Xml = item;
                info_list.List.Add(info);
            }

            // Callers that merge several projectors re-sort afterwards, because this sort covers
            // only one projector's rows.
            info_list.SortDateTime();

            return info_list;
        }

        /// <summary>
        /// スケジュールXml情報をスケジュール一覧情報に変換する
        /// </summary>
        /// <param name="index"></param>
        /// <param name="name"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        private ScheduleInfoList convertXmlInfoToScheduleListInfo(
            string index, string name, List<XmlFile<WeekdayInfoXml>> list)
        {
            ScheduleInfoList info_list = new ScheduleInfoList();
            foreach (var item in list)
            {
                ScheduleInfoWeekDay info = new ScheduleInfoWeekDay();
                info.Selected = false;
                // The weekday comes from the file name: ".../Monday.xml" gives DayOfWeek.Monday.
                // Enum.Parse is case-sensitive here, also accepts numeric names such as "1", and
                // throws on anything else.
                info.WeekDay = (DayOfWeek)Enum.Parse(typeof(DayOfWeek), Path.GetFileNameWithoutExtension(item.FilePath));
                info.ProjectorIndex = index;
                info.ProjectorName = name;
                info.Schedule = item.Info.DayInfoXml.Name;
                info.Xml = item;
                info_list.List.Add(info);
            }

            info_list.SortWeekday();

            return info_list;
        }

        /// <summary>
        /// 選択されたSchedule情報を取得する
        /// </summary>
        /// <param name="day_list"></param>
        /// <param name="weekday_list"></param>
        /// <param name="is_selected"></param>
        /// <returns></returns>
        private ScheduleInfoList getSelectedSchedule(ScheduleInfoList day_list, ScheduleInfoList weekday_list, bool is_selected)
        {
            ScheduleInfoList list = new ScheduleInfoList();
            // Day rows come first, then weekday rows. With is_selected false the same filter
            // returns the unselected rows, which DeleteSelectedSchedule uses to find files to
            // keep.
            list.List.AddRange(day_list.List.FindAll(item => { return is_selected == item.Selected; }));
            list.List.AddRange(weekday_list.List.FindAll(item => { return is_selected == item.Selected; }));
            return list;
        }

        /// <summary>
        /// 選択されたSchedule情報を取得する
        /// </summary>
        /// <param name="day_list"></param>
        /// <param name="weekday_list"></param>
        /// <param name="is_selected"></param>
        /// <returns></returns>
        private ScheduleInfoList getSelectedSchedule(List<ScheduleInfo> day_list, List<ScheduleInfo> weekday_list, bool is_selected)
        {
            ScheduleInfoList day_info = new ScheduleInfoList();
            ScheduleInfoList weekday_info = new ScheduleInfoList();
            // Null inputs become empty lists, so the filter above always has lists to search.
            day_info.List = day_list ?? new List<ScheduleInfo>();
            weekday_info.List = weekday_list ?? new List<ScheduleInfo>();

            return getSelectedSchedule(day_info, weekday_info, is_selected);
        }

        /// <summary>
        /// ダウンロード済みスケジュール情報取得
        /// </summary>
        /// <param name="value"></param>
        /// <param name="max"></param>
        private void notifyProgressChangedGetDownloadedSchedule(int value, int max)
        {
            // The handler is called on the thread running the GetDownloaded* method.
            if (null != ProgressChangedGetDownloadedSchedule)
            {
                ProgressChangedGetDownloadedSchedule(this, new ProgressEventArgs(value, max));
            }
        }
    }
}
