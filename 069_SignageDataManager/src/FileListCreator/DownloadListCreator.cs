/*
 * Builds the lists of files a projector must fetch from the server for the given schedules, and
 * afterwards unselects or passes on those schedules. A caller walks the chain in order:
 * GetScheduleInfoFiles, then GetDayInfoFiles for one schedule, then GetPlayListInfoFiles,
 * GetContentInfoFiles and GetContentFiles. Each step reads the _day_xmls, _playlist_xmls and
 * _content_xmls fields that the earlier steps fill. Every list getter catches any exception and
 * returns an empty list, so an empty result does not tell nothing-to-fetch from failure. When
 * downloads end, SetCompleteSchedule unselects finished schedules and DeleteFailedSchedule sends
 * the list to the manager.
 */
using System;
using System.Collections.Generic;
using System.IO;
using SignageXml.Info;

namespace SignageDataManager.FileListCreator
{
    public class DownloadListCreator : FileListCreatorBase
    {
        private string _projector_index;
        private List<DayInfoXml> _day_xmls;
        private List<PlayListInfoXml> _playlist_xmls;
        private List<ContentInfoXml> _content_xmls;
        /// <summary>
        /// Kept alongside the base class's filtered lists because SetCompleteSchedule and
        /// DeleteFailedSchedule work on the original list of ScheduleInfo objects.
        /// </summary>
        private ScheduleInfoList _download_list;
        ///<summary>プレイリストXmlのリスト</summary>
        public List<PlayListInfoXml> PlaylistXmls
        {
            // A null field yields a new empty list that is not stored, so items added to it are
            // lost; assign through the setter instead.
            get { return _playlist_xmls ?? new List<PlayListInfoXml>(); }
            set { _playlist_xmls = value; }
        }
        /// <summary>
        /// コンテンツXMLのリスト
        /// </summary>
        public List<ContentInfoXml> ContentXmls
        {
            get { return _content_xmls ?? new List<ContentInfoXml>(); }
            set { _content_xmls = value; }
        }

        /// <summary>
        /// プロジェクタインデックス
        /// </summary>
        public string ProjectorIndex
        {
            get { return _projector_index; }
        }

        /// <summary>
        /// DownloadListの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="projector_index"></param>
        /// <param name="download_list"></param>
        /// <param name="mgr"></param>
        public DownloadListCreator(string projector_index, ScheduleInfoList download_list, SignageDataManager mgr)
            : base(download_list, mgr)
        {
            this._projector_index = projector_index;
            this._day_xmls = new List<DayInfoXml>();
            this._playlist_xmls = new List<PlayListInfoXml>();
            this._content_xmls = new List<ContentInfoXml>();
            this._download_list = download_list;
        }
        /// <summary>
        /// スケジュールで使用されるファイルのリストを取得します。
        /// </summary>
        /// <returns></returns>
        public List<ScheduleFileInfo> GetScheduleInfoFiles()
        {
            try
            {
                List<ScheduleFileInfo> files = new List<ScheduleFileInfo>();
                foreach (ScheduleInfoDateTime schedule in _day_schedule)
                {
                    // Url is the schedule XML's current FilePath, used as the source. Path is the
                    // projector's local folder for that XML type plus the same file name, so a
                    // FilePath ending in "a.xml" maps to "a.xml" in that folder.
                    ScheduleFileInfo file = new ScheduleFileInfo(schedule);
                    file.Url = schedule.Xml.FilePath;
                    file.Path = Path.Combine(getPath(_projector_index, schedule.Xml.Info.GetType()), Path.GetFileName(file.Url));
                    files.Add(file);
                }
                foreach (ScheduleInfoWeekDay schedule in _weekday_schedule)
                {
                    ScheduleFileInfo file = new ScheduleFileInfo(schedule);
                    file.Url = schedule.Xml.FilePath;
                    file.Path = Path.Combine(getPath(_projector_index, schedule.Xml.Info.GetType()), Path.GetFileName(file.Url));
                    files.Add(file);
                }
                // Duplicates are judged by Url and Path only, so two schedules that point at the
                // same file collapse into one entry.
                return removeDuplicateItem(files);
            }
            catch (Exception)
            {
                return new List<ScheduleFileInfo>();
            }
        }

        /// <summary>
        /// 引数scheduleで指定されたスケジュールに紐づいた日付情報XMLにより使用されるファイルのリストを取得します。
        /// </summary>
        /// <param name="schedule"></param>
        /// <returns></returns>
        public List<FilePathInfo> GetDayInfoFiles(ScheduleFileInfo schedule)
        {
            try
            {
                // Reset on every call so that the following steps see only the day XML of this
                // schedule.
                _day_xmls = new List<DayInfoXml>();
                List<FilePathInfo> files = getDayInfoFiles(schedule, ref _day_xmls);
                return removeDuplicateItem(files);
            }
            catch (Exception)
            {
                return new List<FilePathInfo>();
            }
        }

        /// <summary>
        /// GetDayInfoFilesメソッドで取得した日付情報XMLにより使用されるファイルのリストを取得します。
        /// </summary>
        /// <returns></returns>
        public List<FilePathInfo> GetPlayListInfoFiles()
        {
            try
            {
                List<FilePathInfo> files = getPlayListInfoFiles(_projector_index,
                                                                _day_xmls,
                                                                ref _playlist_xmls);
                _playlist_xmls.Clear();
                return removeDuplicateItem(files);
            }
            catch (Exception)
            {
                return new List<FilePathInfo>();
            }
        }

        /// <summary>
        /// GetPlayListInfoFilesメソッドで取得したプレイリストXMLにより使用されるファイルのリストを取得します。
        /// </summary>
        /// <returns></returns>
        public List<FilePathInfo> GetContentInfoFiles()
        {
            try
            {
                List<FilePathInfo> files = getContentInfoFiles(_projector_index, 
                                                               _day_xmls,
                                                               _playlist_xmls,
                                                               ref _content_xmls);
                _content_xmls.Clear();
                return removeDuplicateItem(files);
            }
            catch (Exception)
            {
                return new List<FilePathInfo>();
            }
        }

        /// <summary>
        /// GetContentInfoFilesメソッドで取得したコンテンツXMLにより使用されるファイルのリストを取得します。
        /// </summary>
        /// <returns></returns>
        public List<FilePathInfo> GetContentFiles()
        {
            try
            {
                List<FilePathInfo> files = getContentFiles(_projector_index, _content_xmls);
                return removeDuplicateItem(files);
            }
            catch (Exception)
            {
                return new List<FilePathInfo>();
            }
        }

        /// <summary>
        /// 引数で指定された再生スケジュールの配布が完了した事を通知します。<br/>
        /// 配布完了したScheduleInfoは、選択状態が解除されます。<br/>
        /// すべてのファイルのダウンロードが完了したらこのメソッドを直接呼び出してください。
        /// </summary>
        /// <param name="info"></param>
        public void SetCompleteSchedule(ScheduleInfo info)
        {
            // Matching calls ScheduleInfo.Equals with info as the receiver, so a null info throws
            // as soon as the list has an item; an info with no match is ignored.
            ScheduleInfo cmp_info = _download_list.List.Find(item =>
                {
                    return info.Equals(item);
                });
            if (cmp_info != null)
            {
                cmp_info.Selected = false;
            }
        }

        /// <summary>
        /// ダウンロードに失敗した再生スケジュールを削除します。
        /// </summary>
        public void DeleteFailedSchedule()
        {
            // Every schedule's Xml.FilePath is rewritten to the projector's local folder before
            // the lists reach the manager. A schedule of any other kind throws ArgumentException
            // here, and the manager is never called.
            foreach (var schedule in _download_list.List)
            {
                setFilePath(schedule);
            }

            List<ScheduleInfo> day_list, weekday_list;
            // Mirrors the split in the base constructor: date schedules and weekday schedules go
            // to the manager as separate lists.
            day_list = _download_list.List.FindAll(item =>
                {
                    return item is ScheduleInfoDateTime;
                });
            weekday_list = _download_list.List.FindAll(item =>
                {
                    return item is ScheduleInfoWeekDay;
                });

            deleteFailedSchedule(day_list,
                                 weekday_list);

        }

        private void setFilePath(ScheduleInfo schedule)
        {
            if (schedule is ScheduleInfoDateTime)
            {
                ScheduleInfoDateTime s = (ScheduleInfoDateTime)schedule;
                // Path.GetFileName drops the source folder or URL, so "srv/sched/a.xml" becomes
                // "a.xml" under the folder the manager returns for this projector and XML type.
                // Running it again gives the same path, since only the file name is kept.
                s.Xml.FilePath = Path.Combine(getPath(_projector_index, s.Xml.Info.GetType()),
                                              Path.GetFileName(s.Xml.FilePath));
            }
            else if (schedule is ScheduleInfoWeekDay)
            {
                ScheduleInfoWeekDay s = (ScheduleInfoWeekDay)schedule;
                s.Xml.FilePath = Path.Combine(getPath(_projector_index, s.Xml.Info.GetType()),
                                              Path.GetFileName(s.Xml.FilePath));
            }
            else
            {
                throw new ArgumentException();
            }
        }
    }
}
