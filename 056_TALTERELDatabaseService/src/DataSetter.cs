/*
 * Receives write requests on one pipe server, stores each payload in the Database singleton, and
 * announces when a load is finished. Start creates the write server with RecieveData as its
 * handler, plus a notice server and a notice client that are used only when "SetComplete" arrives.
 * Each setter case casts inputs[0] to the type the matching Database setter takes and replies
 * {true}. An unknown method or any exception, such as a wrong payload type or a null inputs array,
 * replies {false}. A sender loads data with the Set requests, then sends "SetComplete", which
 * raises the flag that CheckExistData reads.
 */
using System;

using NamedPipe.Client;
using NamedPipe.Server;

namespace TALTEREL.DatabaseService
{
    static class DataSetter
    { 
        /// <summary>
        /// サーバインスタンス
        /// </summary>
        private static PipeServer _setServer;

        /// <summary>
        /// サーバインスタンス結果通知用
        /// </summary>
        private static PipeServer _noticeServer;

        /// <summary>
        /// クライアントインスタンス結果通知用
        /// </summary>
        private static PipeClient _noticeClient;

        /// <summary>
        /// 開始
        /// </summary>
        public static void Start()
        {
            _setServer = new PipeServer(PipeServer.Name.DatabaseSet, 1);
            _setServer.OnReceiveTwoway += new PipeServer.ReceiveEventHandler(RecieveData);

            // The notice server and client are created only here. If SetComplete arrives before
            // Start has run, the calls on them throw and the request replies {false}.
            _noticeServer = new PipeServer(PipeServer.Name.DatabaseCmuComm, 1);
            _noticeClient = new PipeClient(PipeClient.Name.GateWayDatabaseNotice);
        }

        /// <summary>
        /// 受信データ処理
        /// </summary>
        private static object[] RecieveData(string method, object[] inputs)
        {
            try
            {
                switch (method)
                {
                    case "SetEwsConfigData":
                        // A null inputs[0] passes the cast for these reference types. The stored
                        // value then becomes null and the reply is still {true}.
                        Database.Instance.SetEwsConfigData((PJAWDataList.EwsConfigData)inputs[0]);
                        return new object[] { true };

                    case "SetDeviceList":
                        Database.Instance.SetDeviceList((System.Collections.Generic.Dictionary<System.Guid, PJAWDataList.DeviceInfo>)inputs[0]);
                        return new object[] { true };

                    case "SetProjectList":
                        // "SetProjectList" is stored through SetGetCukProjectList, which replaces
                        // GeoCukProjectList.
                        Database.Instance.SetGetCukProjectList((PJAWDataList.GeoCukProjectList)inputs[0]);
                        return new object[] { true };

                    case "SetCukStatus":
                        Database.Instance.SetGeoCukStatus((PJAWDataList.GeoCukStatus)inputs[0]);
                        return new object[] { true };

                    case "SetAdjustHistory":
                        Database.Instance.SetGeoCukHistory((PJAWDataList.GeoCukAdjustHistory)inputs[0]);
                        return new object[] { true };

                    case "SetGwConfigData":
                        Database.Instance.SetGwConfigData((PJAWDataList.GwConfigData)inputs[0]);
                        return new object[] { true };

                    case "SetScheduleList":
                        Database.Instance.SetScheduleData((System.Collections.Generic.List<PJAWDataList.ScheduleInfo>)inputs[0]);
                        return new object[] { true };

                    case "SetRmiaData":
                        Database.Instance.SetRmiaData((PJAWDataList.RmiaData)inputs[0]);
                        return new object[] { true };

                    case "SetFirmwareUpdateResult":
                        Database.Instance.SetFirmwareUpdateResult((PJAWDataList.FirmwareUpdateResult)inputs[0]);
                        return new object[] { true };

                    case "SetLicenseManagerData":
                        Database.Instance.SetLicenseManagerData((PJAWDataList.LicenseManagerData)inputs[0]);
                        return new object[] { true };

                    case "SetLicenseActivateData":
                        Database.Instance.SetLicenseActivateData((PJAWDataList.LicenseActivateData)inputs[0]);
                        return new object[] { true };

                    case "SetAllProjectorData":
                        Database.Instance.SetAllProjectorData((System.Collections.Concurrent.ConcurrentDictionary<System.Guid, TALTEREL.RemoteInterface.Data.RemoteProjectorInfo>)inputs[0]);
                        return new object[] { true };

                    case "SetUpdateProjectorData":
                        // The whole inputs array is passed on: {id} removes that projector, and
                        // {id, info} adds or replaces it. Database ignores any other shape, yet
                        // the reply is still {true}.
                        Database.Instance.SetUpdateProjectorData(inputs);
                        return new object[] { true };

                    case "SetProjectorList":
                        Database.Instance.SetProjectorList((System.Collections.Generic.List<TALTEREL.RemoteInterface.Data.ProjectorListInfo>)inputs[0]);
                        return new object[] { true };

                    case "SetProjectorTree":
                        Database.Instance.SetProjectorTree((TALTEREL.RemoteInterface.Data.RemoteTreeNode)inputs[0]);
                        return new object[] { true };

                    case "SetDefinitionData":
                        // Empty or unparseable XML does not fail the request. Database clears its
                        // definition data instead and the reply is {true}.
                        Database.Instance.SetDefinitionData((string)inputs[0]);
                        return new object[] { true };

                    case "SetComplete":
                        {
                            // The flag is set before either notification is sent, so a listener
                            // that queries CheckExistData after being notified sees true. If a
                            // notification then throws, the flag stays true while the reply is
                            // {false}.
                            Database.Instance.SetExistData(true);

                            // 格納完了を通知
                            _noticeServer.SendData("SetComplete");

                            object[] noticeReceiveResult;
                            // The reply to this notice is received but never inspected.
                            _noticeClient.SendData("AllProjectorUpdateCompleted", out noticeReceiveResult);

                            return new object[] { true };
                        }

                    // Unknown method names reply {false}, the same reply as a failed cast.
                    default:
                        return new object[] { false };
                }
            }
            catch
            {
                return new object[] { false };
            }
        }
    }
}
