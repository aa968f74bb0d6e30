/*
 * Builds upload lists. GetScheduleFiles lists the schedule XMLs, and GetFiles walks one schedule's
 * whole chain in a single call using local lists, so no XML state carries over between calls.
 * GetFiles remembers the projector index of the last schedule passed to it, and GetFilePath uses
 * that index to place a content file, so GetFilePath belongs after GetFiles.
 */
using System;
using System.Collections.Generic;
using SignageXml.Info;

namespace SignageDataManager.FileListCreator
{
    /// <summary>
    /// アップロードリストを作成する為のクラスです
    /// </summary>
    public class UploadListCreator : FileListCreatorBase
    {
        private string _projectorIndex = string.Empty;

        /// <summary>
        /// UploadListCreatorの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="upload_list"></param>
        /// <param name="mgr"></param>
        public UploadListCreator(ScheduleInfoList upload_list, SignageDataManager mgr)
            : base(upload_list, mgr)
        {
        }
        /// <summary>
        /// スケジュールXMLのファイルのリストを取得します。
        /// </summary>
        /// <returns></returns>
        public List<ScheduleFileInfo> GetScheduleFiles()
        {
            try
            {
                List<ScheduleFileInfo> files = new List<ScheduleFileInfo>();
                files.AddRange(getScheduleInfoFilesXmlInfoAssociatedAll());
                return removeDuplicateItem(files);
            }
            catch (Exception)
            {
                return new List<ScheduleFileInfo>();
            }
        }

        /// <summary>
        /// スケジュールで使用されるファイルのリストを取得します。
        /// </summary>
        /// <param name="schedule"></param>
        /// <returns></returns>
        public List<FilePathInfo> GetFiles(ScheduleFileInfo schedule)
        {
            try
            {
                List<FilePathInfo> files = new List<FilePathInfo>();
                List<DayInfoXml> day_xmls = new List<DayInfoXml>();
                List<PlayListInfoXml> playlist_xmls = new List<PlayListInfoXml>();
                List<ContentInfoXml> content_xmls = new List<ContentInfoXml>();

                // Stored for GetFilePath; before the first GetFiles call the index is an empty
                // string.
                _projectorIndex = schedule.ProjectorIndex;
                // The order matters: each step reads the XML objects that the previous step
                // appended to the local lists.
                files.AddRange(getDayInfoFiles(schedule, ref day_xmls));
                files.AddRange(getPlayListInfoFiles(schedule.ProjectorIndex, day_xmls, ref playlist_xmls));
                files.AddRange(getContentInfoFiles(schedule.ProjectorIndex, day_xmls, playlist_xmls, ref content_xmls));
                files.AddRange(getContentFiles(schedule.ProjectorIndex, content_xmls));
                return removeDuplicateItem(files);
            }
            catch (Exception)
            {
                // Unlike the download helpers, failures here reach the caller instead of producing
                // an empty list.
                throw;
            }
        }

        /// <summary>
        /// ContentXmlクラスのファイルパスを返します
        /// </summary>
        /// <param name="xml"></param>
        /// <returns></returns>
        public string GetFilePath(ContentInfoXml xml)
        {
            try
            {
                // A null or empty Url, a null xml, or any failure in the path lookup returns an
                // empty string rather than throwing.
                if (!String.IsNullOrEmpty(xml.Url))
                {
                    return System.IO.Path.Combine(getPath(_projectorIndex, null, xml.Type),
                                                  System.IO.Path.GetFileName(xml.Url));
                }
            }
            catch (Exception)
            {
            }
            return string.Empty;
        }

    }


}
