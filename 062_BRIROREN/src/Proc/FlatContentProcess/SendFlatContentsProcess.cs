/*
 * Prepares and reports the delivery of content files to a projector. For each projector it builds
 * one actor data object whose chain runs in order: login, status check, memory lock, one or more
 * batches of file list plus file data sends, content check, memory unlock and logout. Before
 * execution it checks that the first listed file exists and is supported and valid, then maps that
 * check onto a process result. When a schedule finishes, it copies the results from the actor data
 * into event arguments and raises OneSceduleDone.
 */
using FlatContentCommunicator.comm;
using FlatContentsDataManager;
using FlatContentXml;
using FlatContentXml.Info;
using BRIROREN.Proc.FlatContentProcess.Actor;
using BRIROREN.Proc.FlatContentProcess.Data;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TelopCommunicator.comm;

namespace BRIROREN.Proc.FlatContentProcess
{
    public class SendFlatContentsProcess : FlatContentProcessBase
    {
        /// <summary>
        /// Adds the creation-screen arguments to the base schedule fields, so handlers get back
        /// what the delivery was created from.
        /// </summary>
        public class SendFlatContentEventArgs : FlatContentProcessBase.OneScheduleEventArgsBase
        {
            private CreateFlatContentDeliveryInfoArgs _args = new CreateFlatContentDeliveryInfoArgs();

            public CreateFlatContentDeliveryInfoArgs Args
            {
                get
                {
                    return this._args;
                }
                set
                {
                    this._args = value;
                }
            }

            public SendFlatContentEventArgs(ClsProjectorInfo pjInfo) : base(pjInfo)
            {
            }
        }

        /// <summary>
        /// Starts with an empty handler, so raising the event needs no null check even when nobody
        /// has subscribed.
        /// </summary>
        public event EventHandler<SendFlatContentsProcess.SendFlatContentEventArgs> OneSceduleDone = delegate (object o, SendFlatContentsProcess.SendFlatContentEventArgs e)
        {
        };

        public SendFlatContentsProcess()
        {
        }

        protected override FlatContentExecuteData CreateFlatContentExecuteData(ClsProjectorInfo pjInfo, object obj)
        {
            // An object that is not a FlatContentDeliveryInfoList throws InvalidCastException
            // here; null passes through and yields an empty actor data list.
            FlatContentDeliveryInfoList list = (FlatContentDeliveryInfoList)obj;
            FlatContentExecuteData flatContentExecuteData = new FlatContentExecuteData(pjInfo);
            flatContentExecuteData.ExeActorDataList = createFlatExecuteActorData(flatContentExecuteData.IpAddress, flatContentExecuteData.UserId, flatContentExecuteData.Password, list);
            return flatContentExecuteData;
        }

        /// <summary>
        /// Same as the overload above, but the list arrives already typed, so no cast is needed.
        /// </summary>
        protected override FlatContentExecuteData CreateFlatContentExecuteData2(ClsProjectorInfo pjInfo, FlatContentDeliveryInfoList infolist)
        {
            FlatContentExecuteData flatContentExecuteData = new FlatContentExecuteData(pjInfo);
            flatContentExecuteData.ExeActorDataList = createFlatExecuteActorData(flatContentExecuteData.IpAddress, flatContentExecuteData.UserId, flatContentExecuteData.Password, infolist);
            return flatContentExecuteData;
        }

        protected override FPProcessResults CheckBeforeFlatContentExecute(FlatContentExecuteData data)
        {
            // Only the first file of the first actor data is checked. An empty actor data list
            // makes First throw, and an empty Info list makes the index throw. A zero result means
            // the content passed.
            switch (checkContent(((List<FlatContentsFileInfo>)((FlatContentExecuteSendContentActorData)data.ExeActorDataList.First<FlatContentExecuteActorDataBase>()).Args.Info)[0].FilePath))
            {
                case 0:
                    return FPProcessResults.Completed;
                case FlatContentsDataManager.Data.SupportContents.FPErrorId.ContentsNotFound:
                    return FPProcessResults.Error_ContentNotFound;
                default:
                    return FPProcessResults.Error_ContentInvalid;
            }
        }

        protected override void OnOneScheduleDone(ClsProjectorInfo pjInfo, FlatContentExecuteActorDataBase actorData)
        {
            SendFlatContentEventArgs sendFlatContentEventArgs = new SendFlatContentEventArgs(pjInfo);
            sendFlatContentEventArgs.ExecuteResult = actorData.OneScheduleResult;
            sendFlatContentEventArgs.ErrorProcMsg = actorData.ErrorProcMsg;
            // These casts assume the send content data type that this class builds; any other
            // actor data type throws InvalidCastException.
            sendFlatContentEventArgs.FlatContentCommResult = ((FlatContentExecuteSendContentActorData)actorData).FlatContentCommResult;
            sendFlatContentEventArgs.FlatContentErrorDetail = ((FlatContentExecuteSendContentActorData)actorData).FlatContentErrorDetail;
            sendFlatContentEventArgs.Args = ((FlatContentExecuteSendContentActorData)actorData).Args;
            this.OneSceduleDone(this, sendFlatContentEventArgs);
        }

        private List<FlatContentExecuteActorDataBase> createFlatExecuteActorData(string ip, string userName, string password, FlatContentDeliveryInfoList info)
        {
            List<FlatContentExecuteActorDataBase> list = new List<FlatContentExecuteActorDataBase>();
            FlatContentExecuteActorDataBase item = new FlatContentExecuteSendContentActorData(ip, userName, password);
            // With no delivery list the new item is discarded and an empty list is returned, so
            // the execute data has no actors to run.
            if (info == null)
            {
                return list;
            }

            item.ActorList.Add(new FlatContentLoginActor(info));
            item.ActorList.Add(new FlatContentStatusCheckActor(info));
            item.ActorList.Add(new FlatContentMemoryLockActor());
            List<string> fileNameList = new List<string>();
            bool exists = false;
            // Distinct entries are counted by FileName alone, so the split parts of one file count
            // once, and so do files with the same name in different paths.
            foreach (FlatContentsFileInfo fileInfo in info)
            {
                exists = false;
                foreach (string fileName in fileNameList)
                {
                    if (fileName == fileInfo.FileName)
                    {
                        exists = true;
                    }
                }

                if (!exists)
                {
                    fileNameList.Add(fileInfo.FileName);
                }
            }

            // Up to 100 distinct names go in a single batch: one file list actor for the whole
            // list, then one data actor per entry, including each split part.
            if (fileNameList.Count <= 100)
            {
                item.ActorList.Add(new FlatContentSendFilelistActor(info, 0));
                foreach (FlatContentsFileInfo fileInfo in info)
                {
                    item.ActorList.Add(new FlatContentSendDataActor(fileInfo.FilePath, fileInfo.FileSepNo, fileInfo.FileSepTotalNo, fileInfo.FileSeparatePath));
                }
            }
            else
            {
                FlatContentDeliveryInfoList sendList = new FlatContentDeliveryInfoList();
                List<string> sendNameList = new List<string>();
                bool registered = false;
                int processedCount = 0;
                int uniqueCount = 0;
                // Larger lists are cut into batches of about 100 distinct names, each with its own
                // file list actor followed by its data actors.
                foreach (FlatContentsFileInfo fileInfo in info)
                {
                    sendList.Add(fileInfo);
                    processedCount++;
                    registered = false;
                    foreach (string sendName in sendNameList)
                    {
                        if (fileInfo.FileName == sendName)
                        {
                            registered = true;
                        }
                    }

                    if (!registered)
                    {
                        sendNameList.Add(fileInfo.FileName);
                        uniqueCount++;
                    }

                    // A batch closes once it holds 100 distinct names, but only on an unsplit
                    // entry or the last part of a split file, so a split file is never divided
                    // between batches. Example: if the 100th name arrives as part 1 of 3, parts 2
                    // and 3 add no new names, and the batch closes at part 3 with 102 entries.
                    if (uniqueCount >= 100)
                    {
                        if (fileInfo.FileSepTotalNo == 0 || fileInfo.FileSepNo == fileInfo.FileSepTotalNo)
                        {
                            item.ActorList.Add(new FlatContentSendFilelistActor(sendList, 0));
                            foreach (FlatContentsFileInfo sendInfo in sendList)
                            {
                                item.ActorList.Add(new FlatContentSendDataActor(sendInfo.FilePath, sendInfo.FileSepNo, sendInfo.FileSepTotalNo, sendInfo.FileSeparatePath));
                            }

                            sendList.Clear();
                            // Clearing the names lets a name that reappears later count as new in
                            // the next batch, so any entry left after a flush raises uniqueCount
                            // above zero.
                            sendNameList.Clear();
                            uniqueCount = 0;
                        }
                    }

                    // Flushes the remainder after the last entry. If that entry just closed a full
                    // batch, uniqueCount is 0 and nothing is added twice. Example: 250 distinct
                    // unsplit files give batches of 100, 100 and 50.
                    if (processedCount == info.Count && uniqueCount != 0)
                    {
                        item.ActorList.Add(new FlatContentSendFilelistActor(sendList, 0));
                        foreach (FlatContentsFileInfo sendInfo in sendList)
                        {
                            item.ActorList.Add(new FlatContentSendDataActor(sendInfo.FilePath, sendInfo.FileSepNo, sendInfo.FileSepTotalNo, sendInfo.FileSeparatePath));
                        }

                        sendList.Clear();
                        uniqueCount = 0;
                    }
                }
            }

            // Added after every batch, so the content check receives the full delivery list
            // however the sends were split.
            item.ActorList.Add(new FlatContentContentCheckActor(info));
            item.ActorList.Add(new FlatContentMemoryUnlockActor());
            item.ActorList.Add(new FlatContentLogoutActor());
            list.Add(item);
            return list;
        }

        private FlatContentsDataManager.Data.SupportContents.FPErrorId checkContent(string filePath)
        {
            // A missing file is reported before any attempt to work out its content type.
            if (!File.Exists(filePath))
            {
                return FlatContentsDataManager.Data.SupportContents.FPErrorId.ContentsNotFound;
            }
            FlatContentsDataManager.Data.SupportContents.FPContentsBase fPContentsBase = FlatContentsDataManager.Data.SupportContents.FPSupportContents.CreateContents(filePath);
            if (fPContentsBase == null)
            {
                // Unsupported types fall into the default case of CheckBeforeFlatContentExecute
                // and become Error_ContentInvalid.
                return FlatContentsDataManager.Data.SupportContents.FPErrorId.NotSupportContents;
            }
            // Otherwise the content object's own input check decides the result, where zero counts
            // as passing.
            return fPContentsBase.CheckInput();
        }
    }
}
