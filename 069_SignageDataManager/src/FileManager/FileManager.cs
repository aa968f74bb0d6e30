/*
 * Keeps a signage player's state on disk under one working root: the last content-delivery
 * settings in a single root file, each projector's last day and weekday schedule lists in a file
 * inside a folder named by its index, and the downloaded schedule files. It also creates and
 * deletes per-projector data folders, checks download capacity and free drive space, and resolves
 * content folders and URLs through SignageDataFolder. A private chain loads a schedule's day XML,
 * then its playlists, then every content-info file, and finally checks that the media files exist;
 * each parsed object is attached to its parent XML. Three lock objects guard the last-info file,
 * the schedule file and the downloaded-file operations.
 */
using BRIROREN.Common;
using BRIROREN.Common.DataAccesser;
using SignageXml;
using SignageXml.Info;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using ItemTypeAttribute = FlatContentXml.ItemTypeAttribute;

namespace SignageDataManager.FileManager
{
    internal partial class FileManager
    {
        /// <summary>
        /// Stored directly under the working root and shared by every projector; the schedule file
        /// below lives in each projector's own folder.
        /// </summary>
        private const string SIGNAGE_LAST_INFO_FILE_NAME = "signage_info.xml";
        private const string SIGNAGE_LAST_SCHEDULE_FILE_NAME = "signage_schedule.xml";

        /// <summary>
        /// IsDownloadCapacityFull compares the total size of the working root against this limit.
        /// </summary>
        private const long DOWNLOAD_CAPACITY = 32L * 1024 * 1024 * 1024; // 32GB
        /// <summary>
        /// IsNotEmptyDriveRemain compares the free space on the root's drive against this
        /// threshold.
        /// </summary>
        private const long DRIVE_REMAIN_SIZE = 1L * 1024 * 1024 * 1024;  // 1GB

        private const string DAY_SCHEDULE_FILE_NAME_FORMAT = "yyyyMMdd";
        /// <summary>
        /// Group 1 captures the fourteen digits so they can be checked as a real timestamp with the
        /// format below; the regex alone would accept digits that form no real time.
        /// </summary>
        private const string PLAYLIST_INFO_FILE_NAME_FORMAT = @"(\d{14})\.list";   // yyyyMMddHHmmss.list
        private const string PLAYLIST_INFO_FILE_DATE_FORMAT = "yyyyMMddHHmmss";
        private const string CONTENT_INFO_FILE_EXTENTION_FORMAT = ".info";

        /// <summary>
        /// Passed as the encryption flag to every XmlFileAccess in this class, so both state files
        /// are always read and written the same way.
        /// </summary>
        private const bool _is_crypt = true;
        private string _root_path;
        /// <summary>
        /// Guards the root-level last-info file in loadLastInfo and saveLastInfo.
        /// </summary>
        private object _lock_last_info = new object();
        /// <summary>
        /// Guards the per-projector schedule file, and is also taken by DeleteSignageContents
        /// before it removes that projector's folder.
        /// </summary>
        private object _lock_schedule_info = new object();
        /// <summary>
        /// Serialises listing and deleting downloaded files so a listing never overlaps a deletion.
        /// </summary>
        private object _lock_upload_info = new object();

        public FileManager(string working_path)
        {
            _root_path = working_path;
        }

        /// <summary>
        /// Reads the whole file, replaces only the slot that matches args.OpeType and writes
        /// everything back, so the other operation type's entry is kept. An OpeType that is neither
        /// Manual nor Schedule changes nothing but the file is still rewritten.
        /// </summary>
        public void SetLastContentDeliveryInformation(ContentDeliveryInformationArgs args)
        {
            LastInfo info = loadLastInfo();
            if (info != null)
            {
                switch (args.OpeType)
                {
                    case OperationType.Manual:
                        info.ManualContentDeliveryInfomaion = args;
                        break;
                    case OperationType.Schedule:
                        info.ScheduleContentDeliveryInfomaion = args;
                        break;
                }

                saveLastInfo(info);
            }
        }

        /// <summary>
        /// Because a fresh LastInfo starts each slot with a default args object, a store that was
        /// never written returns an empty args for Manual or Schedule rather than null; null comes
        /// only from another type.
        /// </summary>
        public ContentDeliveryInformationArgs GetLastContentDeliveryInformation(OperationType type)
        {
            LastInfo info = loadLastInfo();
            if (info != null)
            {
                switch (type)
                {
                    case OperationType.Manual:
                        return info.ManualContentDeliveryInfomaion;
                    case OperationType.Schedule:
                        return info.ScheduleContentDeliveryInfomaion;
                    default:
                        return null;
                }
            }

            return null;
        }

        /// <summary>
        /// Replaces only the day list and writes the weekday list back unchanged, so the two
        /// setters do not overwrite each other's data.
        /// </summary>
        public void SetLastDayScheduleList(SetLastScheduleListArgs args)
        {
            LastScheduleInfo info = loadScheduleInfo(args.ProjectorIndex);
            info.Schedules = args.Schedule;
            saveScheduleInfo(args.ProjectorIndex, info);
        }

        public void SetLastWeekdayScheduleList(SetLastScheduleListArgs args)
        {
            LastScheduleInfo info = loadScheduleInfo(args.ProjectorIndex);
            info.Weekdays = args.Schedule;
            saveScheduleInfo(args.ProjectorIndex, info);
        }

        /// <summary>
        /// An exception while loading gives null. A file that GetData cannot read gives a new
        /// LastScheduleInfo instead, so the caller gets an empty list, not null.
        /// </summary>
        public ScheduleInfoList GetLastDayScheduleList(string projector_index)
        {
            try
            {
                return loadScheduleInfo(projector_index).Schedules;
            }
            catch (Exception)
            {
                return null;
            }
        }

        public ScheduleInfoList GetLastWeekdayScheduleList(string projector_index)
        {
            try
            {
                return loadScheduleInfo(projector_index).Weekdays;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Any existing folder tree for this projector is deleted before the empty structure is
        /// rebuilt, so all data previously held for it is lost. An empty or null index fails
        /// without touching the disk.
        /// </summary>
        public ErrorId CreateDataFolder(string projector_index)
        {
            if (!string.IsNullOrEmpty(projector_index))
            {
                SignageDataFolder folder = new SignageDataFolder(Path.Combine(_root_path, projector_index));
                if (!folder.DeleteAll())
                {
                    return ErrorId.Failed;
                }

                if (!folder.CreateAll())
                {
                    return ErrorId.Failed;
                }

                return ErrorId.Success;
            }

            return ErrorId.Failed;
        }

        /// <summary>
        /// Returns true from the moment the root folder's total size reaches the limit, including
        /// when it is exactly equal to it.
        /// </summary>
        public bool IsDownloadCapacityFull()
        {
            if (DOWNLOAD_CAPACITY <= Utility.GetFolderSize(_root_path))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// The drive is found from the root of the fully resolved working path. Returns true when
        /// less than 1GB is free, meaning too little space remains.
        /// </summary>
        public bool IsNotEmptyDriveRemain()
        {
            DriveInfo drive_info = new DriveInfo(Path.GetPathRoot(new DirectoryInfo(_root_path).FullName));
            if (drive_info.AvailableFreeSpace < DRIVE_REMAIN_SIZE)
            {
                return true;
            }

            return false;
        }

        public List<XmlFile<ScheduleInfoXml>> GetDownloadedDayScheduleList(string index)
        {
            lock (_lock_upload_info)
            {
                // The predicate selects the schedule files by name; isMatchWeekdayScheduleFile
                // plays the same role for the weekday variant below.
                return getDownloadedScheduleList<ScheduleInfoXml, ScheduleInfoXmlReader>(index, isMatchDayScheduleFile);
            }
        }

        public List<XmlFile<WeekdayInfoXml>> GetDownloadedWeekdayScheduleList(string index)
        {
            lock (_lock_upload_info)
            {
                return getDownloadedScheduleList<WeekdayInfoXml, WeekdayInfoXmlReader>(index, isMatchWeekdayScheduleFile);
            }
        }

        /// <summary>
        /// Each path is deleted in list order; the result of DeleteFile is not checked, so one
        /// failed deletion does not stop the rest.
        /// </summary>
        public void DeleteFiles(List<string> delete_files)
        {
            lock (_lock_upload_info)
            {
                foreach (string path in delete_files)
                {
                    Utility.DeleteFile(path);
                }
            }
        }

        /// <summary>
        /// Takes the schedule lock first and then the upload lock, so no schedule save or file
        /// listing can run while the projector's folder is being removed.
        /// </summary>
        public bool DeleteSignageContents(string projector_index)
        {
            lock (_lock_schedule_info)
            {
                lock (_lock_upload_info)
                {
                    return Utility.DeleteFolder(Path.Combine(_root_path, projector_index));
                }
            }
        }

        /// <summary>
        /// Top-level files are deleted first, then subfolders. It stops and returns false at the
        /// first failure, and every entry after that point stays in place. No lock is taken here.
        /// </summary>
        public bool DeleteAllSignageData()
        {
            DirectoryInfo directory = new DirectoryInfo(_root_path);
            foreach (FileInfo file in directory.GetFiles())
            {
                if (!Utility.DeleteFile(file.FullName))
                {
                    return false;
                }
            }

            foreach (DirectoryInfo dir in directory.GetDirectories())
            {
                if (!Utility.DeleteFolder(dir.FullName))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Returns an empty string when the projector's root folder is absent, so callers can
        /// detect a folder that was never created without an exception.
        /// </summary>
        public string GetPath(GetPathArgs args)
        {
            SignageDataFolder folder = new SignageDataFolder(Path.Combine(_root_path, args.ProjectorIndex));
            if (!folder.isExistRootFolder())
            {
                return string.Empty;
            }

            return folder.SearchFolder(args.ObjectType, args.ItemType);
        }

        public string GetThumbnailPath(GetPathArgs args)
        {
            SignageDataFolder folder = new SignageDataFolder(Path.Combine(_root_path, args.ProjectorIndex));
            if (!folder.isExistRootFolder())
            {
                return string.Empty;
            }

            return folder.SearchThumbnailFolder(args.ObjectType, args.ItemType);
        }

        /// <summary>
        /// An empty root makes SearchFolder return a path relative to the data folder; backslashes
        /// are then turned into forward slashes for URL use, e.g. "a\b" becomes "a/b".
        /// </summary>
        public string GetUrl(GetPathArgs args)
        {
            SignageDataFolder folder = new SignageDataFolder(string.Empty);
            return folder.SearchFolder(args.ObjectType, args.ItemType).Replace('\\', '/');
        }

        public string GetThumbnailUrl(GetPathArgs args)
        {
            SignageDataFolder folder = new SignageDataFolder(string.Empty);
            return folder.SearchThumbnailFolder(args.ObjectType, args.ItemType).Replace('\\', '/');
        }

        /// <summary>
        /// A missing or zero-length file, or one that cannot be read, gives fresh defaults, so a corrupt store
        /// resets instead of failing.
        /// </summary>
        private LastInfo loadLastInfo()
        {
            lock (_lock_last_info)
            {
                LastInfo info;
                using (XmlFileAccess<LastInfo> file = new XmlFileAccess<LastInfo>(Path.Combine(_root_path, SIGNAGE_LAST_INFO_FILE_NAME), false, _is_crypt))
                {
                    FileInfo file_info = new FileInfo(Path.Combine(_root_path, SIGNAGE_LAST_INFO_FILE_NAME));
                    if (!file_info.Exists || file_info.Length < 1)
                    {
                        info = new LastInfo();
                    }
                    else
                    {
                        if (file != null)
                        {
                            if (!file.GetData(out info))
                            {
                                info = new LastInfo();
                            }
                        }
                        else
                        {
                            info = new LastInfo();
                        }
                    }
                }

                return info;
            }
        }

        /// <summary>
        /// Overwrites the whole file with the given object; callers are expected to have loaded and
        /// modified it first.
        /// </summary>
        private void saveLastInfo(LastInfo info)
        {
            lock (_lock_last_info)
            {
                using (XmlFileAccess<LastInfo> file = new XmlFileAccess<LastInfo>(Path.Combine(_root_path, SIGNAGE_LAST_INFO_FILE_NAME), false, _is_crypt))
                {
                    file.SetData(info);
                }
            }
        }

        /// <summary>
        /// When GetData reports failure, a new LastScheduleInfo takes its place, and its two lists
        /// start empty.
        /// </summary>
        private LastScheduleInfo loadScheduleInfo(string projector_index)
        {
            lock (_lock_schedule_info)
            {
                LastScheduleInfo info;
                using (XmlFileAccess<LastScheduleInfo> file = new XmlFileAccess<LastScheduleInfo>(Path.Combine(Path.Combine(_root_path, projector_index), SIGNAGE_LAST_SCHEDULE_FILE_NAME), false, _is_crypt))
                {
                    if (!file.GetData(out info))
                    {
                        info = new LastScheduleInfo();
                    }
                }

                return info;
            }
        }

        /// <summary>
        /// The projector folder is created first. If that fails, nothing is written and the caller
        /// is not told.
        /// </summary>
        private void saveScheduleInfo(string projector_index, LastScheduleInfo info)
        {
            lock (_lock_schedule_info)
            {
                string path = Path.Combine(_root_path, projector_index);
                if (Utility.CreateDirectory(path))
                {
                    using (XmlFileAccess<LastScheduleInfo> file = new XmlFileAccess<LastScheduleInfo>(Path.Combine(path, SIGNAGE_LAST_SCHEDULE_FILE_NAME), false, _is_crypt))
                    {
                        file.SetData(info);
                    }
                }
            }
        }

        /// <summary>
        /// The steps must run in this order: playlists are named inside the day XML, content info
        /// comes from both the day XML and the playlists, and file existence can only be checked
        /// once every content record is known. The first failing step ends the chain with Failed.
        /// </summary>
        private ErrorId readAssociateXmlInfo(SignageDataFolder folder, XmlBase schedule_xml)
        {
            DayInfoXml day_info_xml;
            if (readDaySchedule(folder, schedule_xml, out day_info_xml) != ErrorId.Success)
            {
                return ErrorId.Failed;
            }

            List<PlayListInfoXml> playlist_xmls;
            if (readPlaylistInfo(folder, day_info_xml, out playlist_xmls) != ErrorId.Success)
            {
                return ErrorId.Failed;
            }

            List<ContentInfoXml> content_xmls;
            if (readContentInfo(folder, day_info_xml, playlist_xmls, out content_xmls) != ErrorId.Success)
            {
                return ErrorId.Failed;
            }

            if (!isExistContentFile(folder, content_xmls))
            {
                return ErrorId.Failed;
            }

            return ErrorId.Success;
        }

        /// <summary>
        /// Only files directly inside the folder are tested; a missing folder gives an empty list
        /// rather than an error.
        /// </summary>
        private List<FileInfo> getScheduleFile(string path, Func<FileInfo, bool> is_match_func)
        {
            DirectoryInfo directory = new DirectoryInfo(path);
            if (directory.Exists)
            {
                return directory.GetFiles().ToList().FindAll(item =>
                {
                    return is_match_func(item);
                });
            }
            return new List<FileInfo>();
        }

        /// <summary>
        /// The name without its extension must parse exactly as eight digits in year-month-day
        /// order under the invariant culture, so a digit string that is not a real calendar day is
        /// rejected.
        /// </summary>
        private bool isMatchDayScheduleFile(FileInfo file)
        {
            DateTime date;
            return DateTime.TryParseExact(Path.GetFileNameWithoutExtension(file.Name), DAY_SCHEDULE_FILE_NAME_FORMAT, DateTimeFormatInfo.InvariantInfo, DateTimeStyles.None, out date);
        }

        /// <summary>
        /// Matches only an exact DayOfWeek name with the same casing: "Monday" is accepted,
        /// "monday" is not.
        /// </summary>
        private bool isMatchWeekdayScheduleFile(FileInfo file)
        {
            string filename = Path.GetFileNameWithoutExtension(file.Name);
            return System.Enum.GetNames(typeof(DayOfWeek)).ToList().Contains(filename);
        }

        /// <summary>
        /// Branches on the runtime type of the schedule XML. Both branches store the loaded day XML
        /// back on the schedule object so later steps can reach it from there; any other type, or a
        /// day file that cannot be read, returns Failed.
        /// </summary>
        private ErrorId readDaySchedule(SignageDataFolder folder, XmlBase schedule_xml, out DayInfoXml day_info_xml)
        {
            if (schedule_xml is ScheduleInfoXml)
            {
                var xml = schedule_xml as ScheduleInfoXml;
                xml.DayInfoXml = readDaySchedule(folder, xml.ItemInfo);
                day_info_xml = xml.DayInfoXml;
            }
            else if (schedule_xml is WeekdayInfoXml)
            {
                var xml = schedule_xml as WeekdayInfoXml;
                xml.DayInfoXml = readDaySchedule(folder, xml.ItemInfo);
                day_info_xml = xml.DayInfoXml;
            }
            else
            {
                day_info_xml = null;
                return ErrorId.Failed;
            }

            if (day_info_xml == null)
            {
                return ErrorId.Failed;
            }

            return ErrorId.Success;
        }

        /// <summary>
        /// Only the file-name part of the item's value is used, joined to the day-info folder, so
        /// any directory part of that value is ignored. A read failure gives null.
        /// </summary>
        private DayInfoXml readDaySchedule(SignageDataFolder folder, string file_name)
        {
            DayInfoXmlReader xml = new DayInfoXmlReader();
            string path = folder.SearchFolder(typeof(DayInfoXml), ItemTypeAttribute.null_value);
            xml.Path = Path.Combine(path, Path.GetFileName(file_name));
            if (xml.Read() != ErrorId.Success)
            {
                return null;
            }

            return xml.Info as DayInfoXml;
        }

        /// <summary>
        /// Content-info entries (.info extension) are skipped here. Playlist names are read and
        /// appended to day_info_xml.PlaylistInfoXml, and any other entry must be of type mute or
        /// the whole read fails. The out list is that same list object, not a copy.
        /// </summary>
        private ErrorId readPlaylistInfo(SignageDataFolder folder, DayInfoXml day_info_xml, out List<PlayListInfoXml> playlist_xmls)
        {
            foreach (ItemXmlElement item in day_info_xml.ItemList.List)
            {
                if (!isMatchContentInfoFileName(item.ItemInfo))
                {
                    if (isMatchPlaylistInfoFileName(item.ItemInfo))
                    {
                        PlayListInfoXmlReader xml = new PlayListInfoXmlReader();
                        string path = folder.SearchFolder(typeof(PlayListInfoXml), ItemTypeAttribute.null_value);
                        xml.Path = Path.Combine(path, Path.GetFileName(item.ItemInfo));
                        if (xml.Read() != ErrorId.Success)
                        {
                            playlist_xmls = null;
                            return ErrorId.Failed;
                        }

                        day_info_xml.PlaylistInfoXml.Add(xml.Info as PlayListInfoXml);
                    }
                    else
                    {
                        if (ItemTypeAttribute.mute != item.Type)
                        {
                            playlist_xmls = null;
                            return ErrorId.Failed;
                        }
                    }
                }
            }

            playlist_xmls = day_info_xml.PlaylistInfoXml;
            return ErrorId.Success;
        }

        /// <summary>
        /// The result starts empty and is filled first from the day XML, then from the playlists,
        /// so its order is day items, audio, brightness, then each playlist's items.
        /// </summary>
        private ErrorId readContentInfo(SignageDataFolder folder, DayInfoXml day_info_xml, List<PlayListInfoXml> playlist_xmls, out List<ContentInfoXml> content_xmls)
        {
            content_xmls = new List<ContentInfoXml>();

            if (readContentInfo(folder, day_info_xml, ref content_xmls) != ErrorId.Success)
            {
                return ErrorId.Failed;
            }

            if (readContentInfo(folder, playlist_xmls, ref content_xmls) != ErrorId.Success)
            {
                return ErrorId.Failed;
            }

            return ErrorId.Success;
        }

        /// <summary>
        /// Each of the three readers appends to day_info_xml.ContentInfoXml, so the full combined
        /// list is copied into content_xmls only after all three succeed.
        /// </summary>
        private ErrorId readContentInfo(SignageDataFolder folder, DayInfoXml day_info_xml, ref List<ContentInfoXml> content_xmls)
        {
            // read Item
            if (readContentInfoItemList(folder, day_info_xml) != ErrorId.Success)
            {
                return ErrorId.Failed;
            }

            // read Audio
            if (readContentInfoAudioList(folder, day_info_xml) != ErrorId.Success)
            {
                return ErrorId.Failed;
            }

            // read Brightness
            if (readContentInfoBrightnessList(folder, day_info_xml) != ErrorId.Success)
            {
                return ErrorId.Failed;
            }

            content_xmls.AddRange(day_info_xml.ContentInfoXml);
            return ErrorId.Success;
        }

        /// <summary>
        /// Output-trigger items are skipped. An item whose name is not a content-info file still
        /// succeeds with a null record, and that null is added; isExistContentFile skips such
        /// entries later.
        /// </summary>
        private ErrorId readContentInfo(SignageDataFolder folder, List<PlayListInfoXml> playlist_xmls, ref List<ContentInfoXml> content_xmls)
        {
            foreach (PlayListInfoXml playlist_xml in playlist_xmls)
            {
                foreach (ItemXmlElement item in playlist_xml.ItemList.List)
                {
                    if (ItemTypeAttribute.outputTrigger != item.Type)
                    {
                        ContentInfoXml xml;
                        if (readContentInfo(folder, item, out xml) == ErrorId.Success)
                        {
                            playlist_xml.ContentInfoXml.Add(xml);
                        }
                        else
                        {
                            return ErrorId.Failed;
                        }
                    }
                }

                content_xmls.AddRange(playlist_xml.ContentInfoXml);
            }
            return ErrorId.Success;
        }

        /// <summary>
        /// A name without the content-info extension is not an error: it returns Success with
        /// content_xml left null. The folder searched depends on the item's Type, so content info
        /// for different item types is kept in different folders.
        /// </summary>
        private ErrorId readContentInfo(SignageDataFolder folder, ItemXmlElementBase item, out ContentInfoXml content_xml)
        {
            content_xml = null;
            if (isMatchContentInfoFileName(item.ItemInfo))
            {
                ContentInfoXmlReader xml = new ContentInfoXmlReader();
                string path = folder.SearchFolder(typeof(ContentInfoXml), item.Type);
                xml.Path = Path.Combine(path, Path.GetFileName(item.ItemInfo));
                if (xml.Read() == ErrorId.Success)
                {
                    content_xml = xml.Info as ContentInfoXml;
                    return ErrorId.Success;
                }

                return ErrorId.Failed;
            }

            return ErrorId.Success;
        }

        /// <summary>
        /// Playlist, mute and output-trigger entries are excluded; every other entry yields a
        /// record, or a null one when its name has no .info extension.
        /// </summary>
        private ErrorId readContentInfoItemList(SignageDataFolder folder, DayInfoXml day_info_xml)
        {
            foreach (ItemXmlElement item in day_info_xml.ItemList.List)
            {
                if (!isMatchPlaylistInfoFileName(item.ItemInfo)
                    && ItemTypeAttribute.mute != item.Type
                    && ItemTypeAttribute.outputTrigger != item.Type)
                {
                    ContentInfoXml info;
                    if (readContentInfo(folder, item, out info) == ErrorId.Success)
                    {
                        day_info_xml.ContentInfoXml.Add(info);
                    }
                    else
                    {
                        return ErrorId.Failed;
                    }
                }
            }
            return ErrorId.Success;
        }

        /// <summary>
        /// Mute audio entries have no content file to read, so they are skipped; every other entry
        /// must load or the whole read fails.
        /// </summary>
        private ErrorId readContentInfoAudioList(SignageDataFolder folder, DayInfoXml day_info_xml)
        {
            foreach (AudioItemXmlElement item in day_info_xml.AudioList.List)
            {
                if (ItemTypeAttribute.mute != item.Type)
                {
                    ContentInfoXml info;
                    if (readContentInfo(folder, item, out info) == ErrorId.Success)
                    {
                        day_info_xml.ContentInfoXml.Add(info);
                    }
                    else
                    {
                        return ErrorId.Failed;
                    }
                }
            }
            return ErrorId.Success;
        }

        /// <summary>
        /// Same rule as the audio list: mute entries are skipped, and any other entry that fails to
        /// load fails the whole read.
        /// </summary>
        private ErrorId readContentInfoBrightnessList(SignageDataFolder folder, DayInfoXml day_info_xml)
        {
            foreach (BrightnessItemXmlElement item in day_info_xml.BrightnessList.List)
            {
                if (ItemTypeAttribute.mute != item.Type)
                {
                    ContentInfoXml info;
                    if (readContentInfo(folder, item, out info) == ErrorId.Success)
                    {
                        day_info_xml.ContentInfoXml.Add(info);
                    }
                    else
                    {
                        return ErrorId.Failed;
                    }
                }
            }
            return ErrorId.Success;
        }

        /// <summary>
        /// Null entries, which come from items with no content-info file, are ignored. Only video,
        /// still and audio records point to a media file that must exist; every other type passes
        /// without a check.
        /// </summary>
        private bool isExistContentFile(SignageDataFolder folder, List<ContentInfoXml> content_xmls)
        {
            foreach (ContentInfoXml info in content_xmls)
            {
                if (info == null)
                {
                    continue;
                }

                switch (info.Type)
                {
                    case ItemTypeAttribute.video:
                    case ItemTypeAttribute.still:
                    case ItemTypeAttribute.audio:
                        if (!isExistContentFile(folder, info.Url))
                        {
                            return false;
                        }
                        break;
                    default:
                        break;
                }
            }

            return true;
        }

        /// <summary>
        /// The record's Url is taken relative to the folder root; if Url is already an absolute
        /// path, Path.Combine returns it unchanged.
        /// </summary>
        private bool isExistContentFile(SignageDataFolder folder, string path)
        {
            FileInfo file = new FileInfo(Path.Combine(folder.RootPath, path));
            if (!file.Exists)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The fourteen captured digits must also form a valid yyyyMMddHHmmss timestamp, so a name
        /// like fourteen zeros followed by ".list" still fails.
        /// </summary>
        private bool isMatchPlaylistInfoFileName(string name)
        {
            Match match = Regex.Match(Path.GetFileName(name), PLAYLIST_INFO_FILE_NAME_FORMAT);
            DateTime date;
            if (match.Success && DateTime.TryParseExact(match.Groups[1].Value, PLAYLIST_INFO_FILE_DATE_FORMAT, DateTimeFormatInfo.InvariantInfo, DateTimeStyles.None, out date))
            {
                return true;
            }

            return false;
        }

        private bool isMatchContentInfoFileName(string name)
        {
            if (Regex.IsMatch(Path.GetExtension(name), CONTENT_INFO_FILE_EXTENTION_FORMAT))
            {
                return true;
            }

            return false;
        }
    }


    /// <summary>
    /// Each slot is created with its OpeType preset. A setter replaces the whole args object, so
    /// after a set the stored OpeType is whatever the new args carry.
    /// </summary>
    public class LastInfo
    {
        public ContentDeliveryInformationArgs ManualContentDeliveryInfomaion
        {
            get
            {
                return _manual.ContentDeliveryInfomaion;
            }
            set
            {
                _manual.ContentDeliveryInfomaion = value;
            }
        }
        public ContentDeliveryInformationArgs ScheduleContentDeliveryInfomaion
        {
            get
            {
                return _schedule.ContentDeliveryInfomaion;
            }
            set
            {
                _schedule.ContentDeliveryInfomaion = value;
            }
        }

        private LastContentDeliveryInfo _manual = new LastContentDeliveryInfo(OperationType.Manual);
        private LastContentDeliveryInfo _schedule = new LastContentDeliveryInfo(OperationType.Schedule);
    }

    /// <summary>
    /// The lock covers only reading and swapping the reference; the args object itself is handed to
    /// callers as it is.
    /// </summary>
    public class LastContentDeliveryInfo
    {
        public ContentDeliveryInformationArgs ContentDeliveryInfomaion
        {
            get
            {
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

        private object _lock_content_delivery_info = new object();
        private ContentDeliveryInformationArgs _content_delivery_info = new ContentDeliveryInformationArgs();

        public LastContentDeliveryInfo(OperationType type)
        {
            _content_delivery_info.OpeType = type;
        }
    }

    /// <summary>
    /// Both lists start empty, so a freshly created or defaulted instance returns empty lists
    /// rather than null unless a caller sets null.
    /// </summary>
    public class LastScheduleInfo
    {
        public ScheduleInfoList Schedules
        {
            get
            {
                return _schedules;
            }
            set
            {
                _schedules = value;
            }
        }
        public ScheduleInfoList Weekdays
        {
            get
            {
                return _weekdays;
            }
            set
            {
                _weekdays = value;
            }
        }

        private string _projector_name = string.Empty;
        private ScheduleInfoList _schedules = new ScheduleInfoList();
        private ScheduleInfoList _weekdays = new ScheduleInfoList();
    }

    /// <summary>
    /// Binds the generic reader to a PlayListInfoXml instance, so after Read the parsed result is
    /// in Info and can be cast as readPlaylistInfo does.
    /// </summary>
    internal class PlayListInfoXmlReader : XmlInfoFileReader
    {
        public PlayListInfoXmlReader() : base(new PlayListInfoXml())
        { }
    }
}
