/*
 * Actors that turn a schedule download or load request into server work through the shared
 * ExecuteActorDataBase. The list actors ask the download data's Creator for file entries and
 * append one save actor per entry to NextActorList. The playlist list actor also appends a
 * content-XML list actor, which in turn appends a content-file list actor, so one playlist step
 * fans out into playlist, content-XML and content-file saves. The read actors fetch each path in
 * XmlPathList through the client, parse the reply and add it to Days or Schedules. The upload
 * register actor widens the base success rule.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using BRIROREN.Common;
using BRIROREN.Proc.SignageProcess.Actor;
using BRIROREN.Proc.SignageProcess.Data;
using Dorvitro.Comm.Projector.Signage;

namespace BRIROREN.Proc.SignageProcess.Actor
{
    #region SignageCreateFileListActor

    /// <summary>
    /// Queues one content-file save actor for each content file the Creator reports, and adds no
    /// further list actor, so it ends the playlist chain.
    /// </summary>
    class SignageCreateContentFileListActor : SignageExecuteActorBase
    {
        #region public method

        public override bool Run(ref ExecuteActorDataBase exeActorData)
        {
            // The cast throws InvalidCastException when the data is not ExecuteDownloadActorData;
            // that and any Creator failure are caught and reported as false with nothing queued.
            try
            {
                var downlaod = (ExecuteDownloadActorData)exeActorData;
                var filePathList = downlaod.Creator.GetContentFiles();
                exeActorData.NextActorList.AddRange(this.getSaveContentFileActor(ref filePathList));

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        #endregion

        #region private method

        /// <summary>
        /// Builds one SignageSaveContentFileActor per entry, in list order, using its Url as source
        /// and its Path as destination. Every entry also goes into deleteList, so the RemoveAll
        /// leaves the ref list empty; an empty input yields an empty result.
        /// </summary>
        private List<SignageExecuteActorBase> getSaveContentFileActor(ref List<SignageDataManager.FileListCreator.FilePathInfo> filePathList)
        {
            var actors = new List<SignageExecuteActorBase>();
            var info = new SignageXml.Info.ContentInfoXml();
            var deleteList = new List<SignageDataManager.FileListCreator.FilePathInfo>();
            foreach (var filePath in filePathList)
            {
                actors.Add(new SignageSaveContentFileActor(filePath.Url, filePath.Path));
                deleteList.Add(filePath);
            }
            filePathList.RemoveAll(item => deleteList.Contains(item));

            return actors;
        }

        #endregion
    }

    #endregion

    #region SignageCreateXmlListActor

    /// <summary>
    /// Queues one content-XML save actor for each content info file, then a
    /// SignageCreateContentFileListActor to continue with the content files.
    /// </summary>
    class SignageCreateContentXmlListActor : SignageExecuteActorBase
    {

        #region public method

        public override bool Run(ref ExecuteActorDataBase exeActorData)
        {
            try
            {
                var downlaod = (ExecuteDownloadActorData)exeActorData;
                var filePathList = downlaod.Creator.GetContentInfoFiles();
                exeActorData.NextActorList.AddRange(this.getSaveContentXmlActor(ref filePathList));

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        #endregion

        #region private method

        /// <summary>
        /// Follows the content-file list pattern: one SignageSaveContentXmlActor per entry in
        /// order, after which the ref list is emptied.
        /// </summary>
        private List<SignageExecuteActorBase> getSaveContentXmlActor(ref List<SignageDataManager.FileListCreator.FilePathInfo> filePathList)
        {
            var actors = new List<SignageExecuteActorBase>();
            var info = new SignageXml.Info.ContentInfoXml();
            var deleteList = new List<SignageDataManager.FileListCreator.FilePathInfo>();
            foreach (var filePath in filePathList)
            {
                actors.Add(new SignageSaveContentXmlActor(filePath.Url, filePath.Path));
                deleteList.Add(filePath);
            }
            filePathList.RemoveAll(item => deleteList.Contains(item));

            // Appended after every save actor, so the content-file list step sits behind the XML
            // saves in NextActorList; it is added even when there are no XML entries.
            actors.Add(new SignageCreateContentFileListActor());

            return actors;
        }

        #endregion
    }

    #endregion

    #region SignageCreateDayXmlListActor

    /// <summary>
    /// Queues one day-XML save actor for each day info file of the current Schedule; unlike the
    /// playlist chain, it adds no follow-up list actor.
    /// </summary>
    class SignageCreateDayXmlListActor : SignageExecuteActorBase
    {
        #region public method

        public override bool Run(ref ExecuteActorDataBase exeActorData)
        {
            try
            {
                var downlaod = (ExecuteDownloadActorData)exeActorData;
                // Unlike the other list actors, this file list depends on downlaod.Schedule.
                var filePathList = downlaod.Creator.GetDayInfoFiles(downlaod.Schedule);
                exeActorData.NextActorList.AddRange(this.getSaveDayInfoActor(ref filePathList));

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        #endregion

        #region private method

        private List<SignageExecuteActorBase> getSaveDayInfoActor(ref List<SignageDataManager.FileListCreator.FilePathInfo> filePathList)
        {
            var actors = new List<SignageExecuteActorBase>();
            var info = new SignageXml.Info.DayInfoXml();
            var deleteList = new List<SignageDataManager.FileListCreator.FilePathInfo>();
            foreach (var filePath in filePathList)
            {
                actors.Add(new SignageSaveDayXmlActor(filePath.Url, filePath.Path));
                deleteList.Add(filePath);
            }
            filePathList.RemoveAll(item => deleteList.Contains(item));

            return actors;
        }

        #endregion
    }

    #endregion

    #region SignageCreatePlaylistXmlListActor

    /// <summary>
    /// Starts the download chain: playlist saves first, then a SignageCreateContentXmlListActor,
    /// which later adds the content-file step.
    /// </summary>
    class SignageCreatePlaylistXmlListActor : SignageExecuteActorBase
    {
        #region public method

        public override bool Run(ref ExecuteActorDataBase exeActorData)
        {
            try
            {
                var downlaod = (ExecuteDownloadActorData)exeActorData;
                var filePathList = downlaod.Creator.GetPlayListInfoFiles();
                exeActorData.NextActorList.AddRange(this.getSavePlaylistActor(ref filePathList));

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        #endregion

        #region private method

        private List<SignageExecuteActorBase> getSavePlaylistActor(ref List<SignageDataManager.FileListCreator.FilePathInfo> filePathList)
        {
            var actors = new List<SignageExecuteActorBase>();
            var info = new SignageXml.Info.PlayListInfoXml();
            var deleteList = new List<SignageDataManager.FileListCreator.FilePathInfo>();
            foreach (var filePath in filePathList)
            {
                actors.Add(new SignageSavePlaylistXmlActor(filePath.Url, filePath.Path));
                deleteList.Add(filePath);
            }
            filePathList.RemoveAll(item => deleteList.Contains(item));

            // Appended last, even when the playlist list is empty, so the content chain is still
            // queued.
            actors.Add(new SignageCreateContentXmlListActor());
            return actors;
        }

        #endregion
    }

    #endregion

    #region SignageReadDayXmlActor

    /// <summary>
    /// Loads day XML files from the server for either load-schedules data type and stores them in
    /// that data's Days list.
    /// </summary>
    public class SignageReadDayXmlActor : SignageExecuteActorBase
    {
        #region public method

        public SignageReadDayXmlActor() { }

        public override bool Run(ref ExecuteActorDataBase exeActorData)
        {
            // Starts from a success response, whose ExecuteResult is true, so an empty XmlPathList
            // makes Run return true.
            _response = new SignageResponseData(new SignageResponse(ResultCode.Success));

            if (exeActorData is ExecuteLoadDaySchedulesActorData)
            {
                foreach (var path in ((ExecuteLoadDaySchedulesActorData)exeActorData).XmlPathList)
                {
                    // Request to server.
                    var response = exeActorData.Client.GetFile(path, string.Empty);
                    // This constructor parses the reply into a throwaway DayInfoXml only to set
                    // ExecuteResult; the stored Days entry is parsed a second time by getXmlFile.
                    _response = new SignageResponseData(new SignageXml.Info.DayInfoXml(), response);
                    if (ResultCode.Success != _response.CommResult)
                    {
                        // A transport failure stops the loop and stays in _response. A parse
                        // failure does not stop the loop, and the response from a later path
                        // replaces it.
                        break;
                    }

                    // Create information xml.
                    ((ExecuteLoadDaySchedulesActorData)exeActorData).Days.Add(getXmlFile(response.Result));
                }
            }
            else if (exeActorData is ExecuteLoadWeekdaySchedulesActorData)
            {
                // Same steps as the day-schedules branch, writing into the weekday data's Days
                // list.
                foreach (var path in ((ExecuteLoadWeekdaySchedulesActorData)exeActorData).XmlPathList)
                {
                    // Request to server.
                    var response = exeActorData.Client.GetFile(path, string.Empty);
                    _response = new SignageResponseData(new SignageXml.Info.DayInfoXml(), response);
                    if (ResultCode.Success != _response.CommResult)
                    {
                        break;
                    }

                    // Create information xml.
                    ((ExecuteLoadWeekdaySchedulesActorData)exeActorData).Days.Add(getXmlFile(response.Result));
                }
            }
            else
            {
                // Any other data type is reported as an error without contacting the server.
                _response = new SignageResponseData(new SignageResponse(ResultCode.Error));
            }

            // Returns false when the last stored response failed in transport or its XML result is
            // false. For example, with two paths where the second fails in transport, Run returns
            // false with only the first day added.
            return (ResultCode.Success != _response.CommResult || false == _response.ExecuteResult) ? false : true;
        }

        #endregion

        #region private method

        /// <summary>
        /// Parses the XML text into a new XmlFile. Read errors are swallowed, including a null
        /// string reaching Encoding.UTF8.GetBytes, so a file is always returned and added, holding
        /// whatever Info is left after the failed read.
        /// </summary>
        private SignageDataManager.XmlFile<SignageXml.Info.DayInfoXml> getXmlFile(string xml)
        {
            var fileData = new SignageDataManager.XmlFile<SignageXml.Info.DayInfoXml>();

            try
            {
                using (var stream = new System.IO.MemoryStream(Encoding.UTF8.GetBytes(xml)))
                {
                    fileData.Info.ReadStream(stream);
                }
            }
            catch (Exception) {}

            return fileData;
        }

        #endregion
    }

    #endregion

    #region SignageReadScheduleXmlActor

    /// <summary>
    /// Loads schedule XML files, for day-schedules data only, and stores each one with its server
    /// path.
    /// </summary>
    public class SignageReadScheduleXmlActor : SignageExecuteActorBase
    {
        #region public method

        public SignageReadScheduleXmlActor(string srcFilePath) { }

        public override bool Run(ref ExecuteActorDataBase exeActorData)
        {
            if (exeActorData is ExecuteLoadDaySchedulesActorData)
            {
                // The response is reset only for ExecuteLoadDaySchedulesActorData; for any other
                // data type, Run returns based on whatever _response already holds.
                _response = new SignageResponseData(new SignageResponse(ResultCode.Success));

                foreach (var path in ((ExecuteLoadDaySchedulesActorData)exeActorData).XmlPathList)
                {
                    // Request to server.
                    var response = exeActorData.Client.GetFile(path, string.Empty);
                    // Parses into a throwaway ScheduleInfoXml to judge the reply; a transport
                    // failure breaks the loop before anything is added for that path.
                    _response = new SignageResponseData(new SignageXml.Info.ScheduleInfoXml(), response);
                    if (ResultCode.Success != _response.CommResult)
                    {
                        break;
                    }

                    // Create information xml.
                    ((ExecuteLoadDaySchedulesActorData)exeActorData).Schedules.Add(getXmlFile(path, response.Result));
                }
            }

            return (ResultCode.Success != _response.CommResult || false == _response.ExecuteResult) ? false : true;
        }

        #endregion

        #region private method

        /// <summary>
        /// Unlike the day reader, records the server path in FilePath before parsing, so the entry
        /// keeps its source even when parsing fails.
        /// </summary>
        private SignageDataManager.XmlFile<SignageXml.Info.ScheduleInfoXml> getXmlFile(string path, string xml)
        {
            var fileData = new SignageDataManager.XmlFile<SignageXml.Info.ScheduleInfoXml>();
            fileData.FilePath = path;
            try
            {
                using (var stream = new System.IO.MemoryStream(Encoding.UTF8.GetBytes(xml)))
                {
                    fileData.Info.ReadStream(stream);
                }
            }
            catch (Exception) { }

            return fileData;
        }

        #endregion
    }

    #endregion

    #region SignageReadWeekdayXmlActor

    /// <summary>
    /// Loads weekday XML files, for weekday-schedules data only, mirroring the schedule reader with
    /// WeekdayInfoXml.
    /// </summary>
    public class SignageReadWeekdayXmlActor : SignageExecuteActorBase
    {
        #region public method

        public SignageReadWeekdayXmlActor() { }

        public override bool Run(ref ExecuteActorDataBase exeActorData)
        {
            // Only this data type resets _response and reads files; other types leave the field
            // untouched.
            if (exeActorData is ExecuteLoadWeekdaySchedulesActorData)
            {
                _response = new SignageResponseData(new SignageResponse(ResultCode.Success));

                foreach (var path in ((ExecuteLoadWeekdaySchedulesActorData)exeActorData).XmlPathList)
                {
                    // Request to server.
                    var response = exeActorData.Client.GetFile(path, string.Empty);
                    _response = new SignageResponseData(new SignageXml.Info.WeekdayInfoXml(), response);
                    if (ResultCode.Success != _response.CommResult)
                    {
                        break;
                    }

                    // Create information xml.
                    ((ExecuteLoadWeekdaySchedulesActorData)exeActorData).Schedules.Add(getXmlFile(path, response.Result));
                }
            }

            // Same return rule as the other readers: the last stored response must pass both the
            // transport check and the XML check.
            return (ResultCode.Success != _response.CommResult || false == _response.ExecuteResult) ? false : true;
        }

        #endregion

        #region private method

        /// <summary>
        /// Stores the path first, then parses; read errors are swallowed, so one entry is returned
        /// for each fetched path.
        /// </summary>
        private SignageDataManager.XmlFile<SignageXml.Info.WeekdayInfoXml> getXmlFile(string path, string xml)
        {
            var fileData = new SignageDataManager.XmlFile<SignageXml.Info.WeekdayInfoXml>();
            fileData.FilePath = path;
            try
            {
                using (var stream = new System.IO.MemoryStream(Encoding.UTF8.GetBytes(xml)))
                {
                    fileData.Info.ReadStream(stream);
                }
            }
            catch (Exception) { }

            return fileData;
        }

        #endregion
    }

    #endregion

    #region SignageRegisterContentUploadActor

    /// <summary>
    /// Registers content during upload and accepts an already-registered result as success.
    /// </summary>
    class SignageRegisterContentUploadActor : SignageRegisterContentActor
    {
        #region public method

        public SignageRegisterContentUploadActor(SignageXml.Info.ContentInfoXml contentInfo)
            : base(contentInfo)
        {

        }

        #endregion

        #region protected method

        /// <summary>
        /// Accepts the base result first. Otherwise, only a transport success whose XML error code
        /// is AlreadyExistInfo counts, so any other error code, or a transport failure, returns
        /// false.
        /// </summary>
        protected override bool getResult()
        {
            if (base.getResult()) return true;

            // 既に登録済みの場合もOKにする
            // 「コンテンツ配信情報生成」と「コンテンツファイルアップロード」を交互に繰り返した場合に
            // サーバー上にある下記コンテンツ情報リストに重複が発生し、アップロード処理などが失敗する
            // 　・^\PAVC\DISPLAY\SCHEDULE\content_list.xml
            // 　・^\PAVC\DISPLAY\SCHEDULE\****\content_list.xml
            if ((ResultCode.Success == _response.CommResult) &&
                        (FlatContentXml.ErrorCode.AlreadyExistInfo == _response.ErrorCode))
            {
                return true;
            }

            return false;
        }

        #endregion
    }

    #endregion
}
