using System;
using System.IO;
using System.Collections.Generic;
using SignageXml.Info;

namespace SignageDataManager.FileListCreator
{
    /// <summary>Update package creation class</summary>
    internal class FileListCreator : FileListCreatorBase
    {


        public FileListCreator(ScheduleInfoList schedule_list, SignageDataManager mgr)
            : base(schedule_list, mgr)
        {
        }


        /// <summary>Determine the update package set file list</summary>
        /// <returns>Update package set file list</returns>
        public List<FilePathInfo> GetFiles()
        {
            try
            {
                List<FilePathInfo> files = new List<FilePathInfo>();

                //schedule.xml references file list
                List<ScheduleFileInfo> schedule_file_list = new List<ScheduleFileInfo>();
                schedule_file_list.AddRange(getScheduleInfoFilesXmlInfoAssociatedAll());

                //schedule.xml loop
                foreach (ScheduleFileInfo schedule_file in schedule_file_list)
                {
                    // Recreated for each schedule so references never carry over between
                    // schedules. Each ref call fills a list that the next step reads, so the day,
                    // playlist, content order must stay.
                    List<DayInfoXml> day_list = new List<DayInfoXml>();
                    List<PlayListInfoXml> playlist_list = new List<PlayListInfoXml>();
                    List<ContentInfoXml> content_list = new List<ContentInfoXml>();

                    //Schedule.xml
                    files.Add(new FilePathInfo(schedule_file.Url, Path.GetDirectoryName(schedule_file.Path)));

                    //Day.xml paths
                    files.AddRange(getDayInfoFiles(schedule_file, ref day_list));

                    //PlayList.xml path list
                    files.AddRange(getPlayListInfoFiles(schedule_file.ProjectorIndex, day_list, ref playlist_list));
                    //Content.xml path list
                    files.AddRange(getContentInfoFiles(schedule_file.ProjectorIndex, day_list, playlist_list, ref content_list));

                    //reference file list
                    files.AddRange(getContentFiles(schedule_file.ProjectorIndex, content_list));
                }

                // Schedules can share day, playlist, content or media files, so duplicates are
                // removed once, after every schedule is collected.
                return removeDuplicateItem(files);
            }
            catch (Exception)
            {
                // A failure discards the partial list and is passed to the caller, so an empty
                // result means only that there is nothing to package.
                throw;
            }
        }


    }
}
