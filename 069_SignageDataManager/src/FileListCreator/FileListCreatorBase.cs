/*
 * Holds the shared logic that turns playback schedules into pairs of server URL and local file
 * path, for both uploads and downloads. The constructor splits the schedule list into date and
 * weekday schedules. The protected helpers then walk the XML chain from schedule to day info, from
 * day info to playlists, from both to content info, and from content info to media files, each
 * returning FilePathInfo entries. The SignageDataManager passed in supplies every URL and folder,
 * except in the createUrl(string) overload, which formats IpAddr and ApplicationName itself.
 * removeDuplicateItem collapses entries that share both URL and path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using SignageXml;
using SignageXml.Info;
using ItemTypeAttribute = FlatContentXml.ItemTypeAttribute;

namespace SignageDataManager.FileListCreator
{
    public class FileListCreatorBase
    {
        private string _ip_addr;
        /// <summary>
        /// Read only by createUrl(string path); the other URL builders ask the manager instead.
        /// </summary>
        private string _application_name = "signage/PjSignage";
        private SignageDataManager _manager;
        /// <summary>
        /// 日付け指定スケジュール情報のリスト
        /// </summary>
        protected List<ScheduleInfoDateTime> _day_schedule;
        /// <summary>
        /// 曜日指定スケジュール情報のリスト
        /// </summary>
        protected List<ScheduleInfoWeekDay> _weekday_schedule;

        /// <summary>
        /// IPアドレス
        /// </summary>
        public string IpAddr
        {
            get { return _ip_addr; }
            set { _ip_addr = value; }
        }

        /// <summary>
        /// サーバーURL
        /// </summary>
        public string ApplicationName
        {
            get { return _application_name; }
            set { _application_name = value; }
        }

        /// <summary>
        /// FileListCreatorBaseの新しいインスタンスを初期化します。
        /// </summary>
        protected FileListCreatorBase(ScheduleInfoList schedule_list, SignageDataManager manager)
        {
            // Items of any other ScheduleInfo kind are dropped. Because each list is filtered
            // before the cast, the as-conversion never yields null.
            this._day_schedule =
                schedule_list.List.FindAll(item =>
                {
                    return item is ScheduleInfoDateTime;
                }).ConvertAll<ScheduleInfoDateTime>(item =>
                {
                    return item as ScheduleInfoDateTime;
                });
            this._weekday_schedule =
                schedule_list.List.FindAll(item =>
                {
                    return item is ScheduleInfoWeekDay;
                }).ConvertAll<ScheduleInfoWeekDay>(item =>
                {
                    return item as ScheduleInfoWeekDay;
                });
            this._manager = manager;
        }

        /// <summary>
        /// SignageXmlにより使用されるファイルのリストを取得します。
        /// </summary>
        /// <returns></returns>
        protected List<ScheduleFileInfo> getScheduleInfoFilesXmlInfoAssociatedAll()
        {
            List<ScheduleFileInfo> files = new List<ScheduleFileInfo>();
            foreach (ScheduleInfoDateTime schedule in _day_schedule)
            {
                ScheduleFileInfo file = new ScheduleFileInfo(schedule);
                // Upload direction: Url is built from the server URL for the XML's runtime type
                // plus the file name, while Path keeps the local FilePath unchanged. This is the
                // reverse of DownloadListCreator.GetScheduleInfoFiles.
                file.Url = createUrl(Path.GetFileName(schedule.Xml.FilePath), schedule.Xml.Info.GetType());
                file.Path = schedule.Xml.FilePath;
                files.Add(file);
            }
            foreach (ScheduleInfoWeekDay schedule in _weekday_schedule)
            {
                ScheduleFileInfo file = new ScheduleFileInfo(schedule);
                file.Url = createUrl(Path.GetFileName(schedule.Xml.FilePath), schedule.Xml.Info.GetType());
                file.Path = schedule.Xml.FilePath;
                files.Add(file);
            }
            return files;
        }

        /// <summary>
        /// 引数scheduleで指定されたスケジュールに紐づいた日付情報XMLにより使用されるファイルのリストを取得します。
        /// </summary>
        /// <param name="schedule"></param>
        /// <returns></returns>
        protected List<FilePathInfo> getDayInfoFiles(ScheduleFileInfo schedule, ref List<DayInfoXml> day_xmls)
        {
            List<FilePathInfo> files = new List<FilePathInfo>();
            // schedule.Xml is null for schedule kinds other than date and weekday; then neither
            // branch runs and the list is empty.
            if (schedule.Xml is ScheduleInfoXml)
            {
                ScheduleInfoXml xml = schedule.Xml as ScheduleInfoXml;
                // The runtime type of the day info object selects the folder and URL, and the file
                // name comes from ItemInfo; the FilePathInfo constructor appends that name to the
                // folder.
                Type type = xml.DayInfoXml.GetType();
                files.Add(new FilePathInfo(createUrl(Path.GetFileName(xml.ItemInfo), type),
                                             getPath(schedule.ProjectorIndex, type)));
                // Recorded so that the playlist and content-info steps can continue from this day
                // XML.
                day_xmls.Add(xml.DayInfoXml);
            }
            if (schedule.Xml is WeekdayInfoXml)
            {
                WeekdayInfoXml xml = schedule.Xml as WeekdayInfoXml;
                Type type = xml.DayInfoXml.GetType();
                files.Add(new FilePathInfo(createUrl(Path.GetFileName(xml.ItemInfo), type),
                                             getPath(schedule.ProjectorIndex, type)));
                day_xmls.Add(xml.DayInfoXml);
            }
            return files;
        }

        /// <summary>
        /// 日付情報XMLにより使用されるファイルのリストを取得します。
        /// </summary>
        /// <param name="day_xml"></param>
        /// <returns></returns>
        protected List<FilePathInfo> getPlayListInfoFiles(string index, List<DayInfoXml> day_xmls, ref List<PlayListInfoXml> playlist_xmls)
        {
            List<FilePathInfo> files = new List<FilePathInfo>();
            foreach (DayInfoXml xml in day_xmls)
            {
                files.AddRange(getPlayListInfoFiles(index, xml.ItemList.List));
                // Appends rather than replaces, so playlists from several day XMLs build up in the
                // caller's list.
                playlist_xmls.AddRange(xml.PlaylistInfoXml);
            }
            return files;
        }

        /// <summary>
        /// コンテンツXmlにより使用されるファイルのリストを取得します。
        /// </summary>
        /// <param name="item_list"></param>
        /// <returns></returns>
        private List<FilePathInfo> getContentInfoFiles<T>(string index, List<T> item_list) where T : ItemXmlElementBase
        {
            List<FilePathInfo> files = new List<FilePathInfo>();
            foreach (T item in item_list)
            {
                // Only item names whose extension is exactly ".info" count, compared
                // case-sensitively, so "a.INFO" is skipped. Items of type Operation are skipped
                // even with that extension.
                if (Path.GetExtension(item.ItemInfo).Equals(".info") &&
                    item.Type != ItemTypeAttribute.Operation)
                {
                    // Both the URL lookup and the folder lookup pass ContentInfoXml together with
                    // the item's own type.
                    files.Add(new FilePathInfo(createUrl(Path.GetFileName(item.ItemInfo),
                                                         typeof(ContentInfoXml),
                                                         item.Type),
                                               getPath(index, typeof(ContentInfoXml), item.Type)));
                }
            }
            return files;
        }


        /// <summary>
        /// プレイリストXMLにより使用されるファイルのリストを取得します。
        /// </summary>
        /// <param name="day_xmls"></param>
        /// <param name="playlist_xmls"></param>
        /// <param name="content_xmls"></param>
        /// <returns></returns>
        protected List<FilePathInfo> getContentInfoFiles(string index,
                                                         List<DayInfoXml> day_xmls,
                                                         List<PlayListInfoXml> playlist_xmls,
                                                         ref List<ContentInfoXml> content_xmls)
        {
            List<FilePathInfo> files = new List<FilePathInfo>();
            
            //  日付情報XMLからコンテンツXMLを取得
            foreach (DayInfoXml day_xml in day_xmls)
            {
                // A day XML contributes content info from its item, audio and brightness lists,
                // while a playlist below contributes only from its item list.
                files.AddRange(getContentInfoFiles(index, day_xml.ItemList.List));
                files.AddRange(getContentInfoFiles(index, day_xml.AudioList.List));
                files.AddRange(getContentInfoFiles(index, day_xml.BrightnessList.List));
                // The content info objects gathered here are what getContentFiles turns into media
                // file entries.
                content_xmls.AddRange(day_xml.ContentInfoXml);
            }

            //  プレイリストXMLからコンテンツXMLを取得
            foreach (PlayListInfoXml playlist_xml in playlist_xmls)
            {
                files.AddRange(getContentInfoFiles(index, playlist_xml.ItemList.List));
                content_xmls.AddRange(playlist_xml.ContentInfoXml);
            }

            return files;
        }

        /// <summary>
        /// コンテンツXMLにより使用されるファイルのリストを取得します。
        /// </summary>
        /// <param name="content_xmls"></param>
        /// <returns></returns>
        protected List<FilePathInfo> getContentFiles(string index, List<ContentInfoXml> content_xmls)
        {
            List<FilePathInfo> files = new List<FilePathInfo>();

            foreach (ContentInfoXml content_xml in content_xmls)
            {
                // Content with a null or empty Url, or an item with no .info entry, yields no file.
                if (content_xml != null && !String.IsNullOrEmpty(content_xml.Url))
                {
                    // Unlike the other helpers, the URL is the content's own stored Url, not one
                    // built from the manager. The folder lookup passes no object type, only the
                    // content's item type.
                    files.Add(new FilePathInfo(content_xml.Url,
                                               getPath(index, null, content_xml.Type)));
                }
            }
            return files;
        }

        /// <summary>
        /// 重複するアイテムを削除します。
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="files"></param>
        /// <returns></returns>
        protected List<T> removeDuplicateItem<T>(List<T> files) where T : FilePathInfo
        {
            // Distinct relies on FilePathInfo.Equals and GetHashCode, so entries match when both
            // Url and Path are equal. Extra data in a subclass, such as a ScheduleFileInfo's
            // schedule, plays no part.
            return files.Distinct().ToList<T>();
        }

        /// <summary>
        /// 引数で指定した情報を使用して、パスを取得します。
        /// </summary>
        /// <param name="index"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        protected string getPath(string index, Type type)
        {
            return _manager.GetPath(new GetPathArgs(index, type, default(ItemTypeAttribute)));
        }
        /// <summary>
        /// 引数で指定した情報を使用して、パスを取得します。
        /// </summary>
        /// <param name="index"></param>
        /// <param name="type"></param>
        /// <param name="item_type"></param>
        /// <returns></returns>
        protected string getPath(string index, Type object_type, ItemTypeAttribute item_type)
        {
            return _manager.GetPath(new GetPathArgs(index, object_type, item_type));
        }

        /// <summary>
        /// 引数で指定した情報を使用して、サムネイルのパスを取得します。
        /// </summary>
        /// <param name="index"></param>
        /// <param name="item_type"></param>
        /// <returns></returns>
        protected string getThumbnailPath(string index, ItemTypeAttribute item_type)
        {
            return _manager.GetThumbnailPath(new GetPathArgs(index, null, item_type));
        }

        /// <summary>
        /// 完全修飾のURLを生成します。
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        protected string createUrl(string path)
        {
            return String.Format("http://{0}/{1}/{2}", _ip_addr, _application_name, path);
        }
        /// <summary>
        /// 完全修飾のURLを生成します。
        /// </summary>
        /// <param name="file"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        protected string createUrl(string file, Type type)
        {
            // The manager's base URL is requested with an empty projector index, and the file name
            // is joined to it with a single slash.
            string url = _manager.GetUrl(new GetPathArgs(String.Empty, type, default(ItemTypeAttribute)));
            return String.Format("{0}/{1}", url, file);
        }

        /// <summary>
        /// 完全修飾のURLを生成します。
        /// </summary>
        /// <param name="file"></param>
        /// <param name="type"></param>
        /// <param name="item_type"></param>
        /// <returns></returns>
        protected string createUrl(string file, Type type, ItemTypeAttribute item_type)
        {
            string url = _manager.GetUrl(new GetPathArgs(string.Empty, type, item_type));
            return String.Format("{0}/{1}", url, file);
        }

        /// <summary>
        /// ダウンロードに失敗した再生スケジュールを削除します。
        /// </summary>
        /// <param name="day_list"></param>
        /// <param name="weekday_list"></param>
        protected void deleteFailedSchedule(List<ScheduleInfo> day_list, List<ScheduleInfo> weekday_list)
        {
            _manager.DeleteSelectedSchedule(day_list, weekday_list);
        }

        /// <summary>
        /// Calls to this method are left out of builds where DEBUG is not defined.
        /// </summary>
        [System.Diagnostics.Conditional("DEBUG")]
        private void DebugOutUrlAndPath<T>(List<T> list) where T : FilePathInfo
        {
            foreach (var item in list)
            {
                System.Diagnostics.Debug.WriteLine(item.Url + " : " + item.Path);
            }
        }

        /// <summary>
        /// 引数で指定したリストからプレイリストXMLを取得して、ファイルパス情報リストを返します。
        /// </summary>
        /// <param name="item_list"></param>
        /// <returns></returns>
        private List<FilePathInfo> getPlayListInfoFiles(string index, List<ItemXmlElement> item_list)
        {
            List<FilePathInfo> files = new List<FilePathInfo>();
            foreach (ItemXmlElement item in item_list)
            {
                // Only items whose extension is exactly ".list", compared case-sensitively, are
                // treated as playlist files; their URL and folder are looked up with the
                // PlayListInfoXml type.
                if (Path.GetExtension(item.ItemInfo).Equals(".list"))
                {
                    files.Add(new FilePathInfo(createUrl(Path.GetFileName(item.ItemInfo), typeof(PlayListInfoXml)),
                                               getPath(index, typeof(PlayListInfoXml))));
                }
            }
            return files;
        }
    }
}
