/*
 * Pushes stored table data to another process over a named pipe. Each public entry point first
 * makes sure the shared static pipe client exists, then calls one or more private senders. Each
 * sender reads its payload from PJAWDBUploadData and passes it to SendData under a fixed command
 * name. A null payload (or an empty definition XML) is skipped rather than sent. UploadDatabaseAll
 * sends thirteen payloads in a fixed order and then "SetComplete"; the license and firmware entry
 * points also end with "SetComplete", while the single-table entry points do not. Every SendData
 * reply is discarded, so no entry point reports success or failure to its caller.
 */
using System;
using NamedPipe.Client;

namespace TALTEREL.Controller.DBUpload
{
    internal static class PJAWDBUpload
    {
        #region Private Field

        #region Client

        /// <summary>
        /// Built once by SettingClient and then reused by every later upload in the process; the
        /// private senders dereference it without a null check.
        /// </summary>
        private static PipeClient? _client;

        #endregion

        #endregion

        #region Private Method

        #region Initialize

        /// <summary>
        /// 設定初期化
        /// </summary>
        private static void SettingClient()
        {
            // クライアントシェル
            if (_client == null)
            {
                // Thanks to the null check, only the first call creates the client; later calls
                // keep the same instance.
                _client = new PipeClient(PipeClient.Name.Controller);
            }
        }

        #endregion

        #endregion

        #region Public Method

        #region UploadDatabaseAll

        /// <summary>
        /// PJAW.mdbすべてを更新します
        /// </summary>
        public static void UploadDatabaseAll()
        {
            // This must run before any sender, because each sender calls _client.SendData directly
            // and would fail on a null client. The order of the calls below is the order in which
            // the messages go out, ending with "SetComplete" after the thirteenth send.
            SettingClient();

            // EwsConfigData
            UploadDBEwsConfigData();

            // DeviceList
            UploadDBDeviceData();

            // ProjectList
            UploadDbProjectList();

            // CukStatus
            UploadDbCukStatus();

            // AdjustHistory
            UploadDbAdjustHistory();

            // GwConfigData
            UploadDBGwConfigData();

            // ScheduleList
            UploadDbSchedule();

            // Rmiadata
            UploadDbRmiaData();

            // LicenseManagerData
            UploadDBLicenseManagerData();

            // LicenseActivateData
            UploadDBLicenseActivateData();

            // AllProjectorData
            UploadDBAllProjectorData();

            // ProjectorList
            UploadDBProjectorList();

            // ProjectorTree
            UploadDBProjectorTree();

            // 完了宣言
            UploadDbComplete();
        }

        #endregion

        #region UploadDatabaseSchedule

        /// <summary>
        /// PJAW.mdbTableのScheduleListを更新します
        /// </summary>
        public static void UploadDatabaseSchedule()
        {
            // Sends only the schedule table and no completion message.
            SettingClient();


            // ScheduleList
            UploadDbSchedule();
        }

        #endregion

        #region UploadDatabaseGwConfigData

        /// <summary>
        /// PJAW.mdbTableのGwConfigDataを更新します
        /// </summary>
        public static void UploadDatabaseGwConfigData()
        {
            SettingClient();

            // GwConfigData
            UploadDBGwConfigData();
        }
        #endregion

        #region UploadDatabaseGeoCukData

        /// <summary>
        /// PJAW.mdbTableのGeoCukに関連するデータを更新します
        /// </summary>
        public static void UploadDatabaseGeoCukData()
        {
            // Sends the three project, status and adjust-history tables in that order, with no
            // completion message.
            SettingClient();


            // ProjectList
            UploadDbProjectList();

            // CukStatus
            UploadDbCukStatus();

            // AdjustHistory
            UploadDbAdjustHistory();
        }

        #endregion

        #region UploadDBLicenseData

        /// <summary>
        /// PJAW.mdbTableのライセンスデータを更新します。
        /// </summary>
        public static void UploadDBLicenseData()
        {
            SettingClient();

            // Two license messages go out in this order; either is skipped if its data is null.
            UploadDBLicenseManagerData();

            UploadDBLicenseActivateData();

            // The completion message is sent even when both license payloads were null and nothing
            // else went out.
            UploadDbComplete();
        }

        #endregion

        #region UploadDBFirmwareUpdateData
        /// <summary>
        /// PJAW.mdbTableのFirmwareUpdateデータをアップロードします
        /// </summary>
        public static void UploadDBFirmwareUpdateData()
        {
            SettingClient();

            // The firmware result is skipped if null, but the completion message below is sent
            // either way.
            UploadDbFirmwareUpdateResult();

            UploadDbComplete();
        }
        #endregion

        #region UploadDatabaseAllProjectorData
        /// <summary>
        /// PJAW.mdbのAllProjectorDataをアップロードする
        /// </summary>
        public static void UploadDatabaseAllProjectorData()
        {
            SettingClient();

            UploadDBAllProjectorData();
        }
        #endregion

        #region UploadDatabaseUpdateProjectorData
        /// <summary>
        /// PJAW.mdbのUpdateProjectorDataをアップロードする
        /// </summary>
        /// <param name="deviceId">DeviceId</param>
        /// <param name="IsDeleteRequested">画面上から削除を受け付けている場合は True</param>
        public static void UploadDatabaseUpdateProjectorData(Guid deviceId, bool IsDeleteRequested = false)
        {
            SettingClient();

            // Only the delete flag decides whether the device's current data is read and sent; see
            // UploadDBUpdateProjectorData.
            UploadDBUpdateProjectorData(deviceId, IsDeleteRequested);
        }
        #endregion

        #region UploadDatabaseProjectorList
        /// <summary>
        /// PJAW.mdbTableのProjectorListをアップロードする
        /// </summary>
        public static void UploadDatabaseProjectorList()
        {
            SettingClient();

            UploadDBProjectorList();
        }
        #endregion

        #region UploadDatabaseProjectorTree
        /// <summary>
        /// PJAW.mdbTableのProjectorTreeをアップロードする
        /// </summary>
        public static void UploadDatabaseProjectorTree()
        {
            SettingClient();

            UploadDBProjectorTree();
        }
        #endregion

        #region UploadDatabaseDefinitionData

        /// <summary>
        /// PJAW.mdbTableのDefinitionDataをアップロードする
        /// </summary>
        public static void UploadDatabaseDefinitionData()
        {
            SettingClient();

            // Skips the send when the XML is null or empty; no completion message follows.
            UploadDBDefinitionData();
        }

        #endregion

        #endregion

        #region Private Method


        #region UploadDBEwsConfigData

        /// <summary>
        /// PJAW.mdbにEwsConfigDataをアップロードします
        /// </summary>
        private static void UploadDBEwsConfigData()
        {
            // EwsConfigDataがnullの場合は処理しない
            var ewsConfig = PJAWDBUploadData.GetEwsConfigData();
            // A null payload means the message is simply not sent; the other senders in
            // UploadDatabaseAll still run.
            if (ewsConfig != null)
            {

                // The discarded out value is the reply from the pipe, so a failed send is not
                // reported from here.
                _client.SendData("SetEwsConfigData", out _, ewsConfig);
            }
        }

        #endregion

        #region UploadDBDeviceData

        /// <summary>
        /// PJAW.mdbにDeviceDataをアップロードします
        /// </summary>
        private static void UploadDBDeviceData()
        {
            // Device一覧のListがnullの場合は処理しない
            var devices = PJAWDBUploadData.GetDeviceList();
            if (devices != null)
            {

                // Same pattern as the other senders: fetch, skip on null, send under the fixed
                // command name.
                _client.SendData("SetDeviceList", out _, devices);
            }
        }

        #endregion

        #region UploadDbProjectList

        /// <summary>
        /// DBにprojectListをアップロード
        /// </summary>
        private static void UploadDbProjectList()
        {
            // GeoCukProjectListがnullの場合は処理しない
            var projectList = PJAWDBUploadData.GetProjectList();
            if (projectList != null)
            {

                _client.SendData("SetProjectList", out _, projectList);
            }
        }

        #endregion

        #region UploadDbCukStatus

        /// <summary>
        /// DBにcukStatusをアップロード
        /// </summary>
        private static void UploadDbCukStatus()
        {
            // GeoCukStatusがnullの場合は処理しない
            var cukStatus = PJAWDBUploadData.GetCukStatus();
            if (cukStatus != null)
            {
                // Part of both UploadDatabaseAll and UploadDatabaseGeoCukData, so this message can
                // go out on either path.
                _client.SendData("SetCukStatus", out _, cukStatus);
            }
        }

        #endregion

        #region UploadDbAdjustHistory

        /// <summary>
        /// DBにadjustHistoryをアップロード
        /// </summary>
        private static void UploadDbAdjustHistory()
        {
            // GeoCukAdjustHistoryがnullの場合は処理しない
            var adjHist = PJAWDBUploadData.GetAdjustHistory();
            if (adjHist != null)
            {
                _client.SendData("SetAdjustHistory", out _, adjHist);
            }
        }

        #endregion

        #region UploadDBGwConfigData

        /// <summary>
        /// PJAW.mdbにGwConfigDataをアップロードします
        /// </summary>
        private static void UploadDBGwConfigData()
        {
            // GwConfigDataがnullの場合は処理しない
            var gwConfig = PJAWDBUploadData.GetGwConfigData();
            if (gwConfig != null)
            {
                _client.SendData("SetGwConfigData", out _, gwConfig);
            }
        }

        #endregion

        #region UploadDbSchedule

        /// <summary>
        /// DBにscheduleをアップロード
        /// </summary>
        private static void UploadDbSchedule()
        {
            // ScheduleListがnullの場合は処理しない
            var scheduleList = PJAWDBUploadData.GetScheduleList();
            if (scheduleList != null)
            {

                // Reached from both UploadDatabaseAll and UploadDatabaseSchedule.
                _client.SendData("SetScheduleList", out _, scheduleList);
            }
        }

        #endregion

        #region UploadDbRmiaData

        /// <summary>
        /// DBにrmiaをアップロード
        /// </summary>
        private static void UploadDbRmiaData()
        {
            // rmiaData がnullの場合は処理しない
            var rmiaData = PJAWDBUploadData.GetRmiaData();
            if (rmiaData != null)
            {

                _client.SendData("SetRmiaData", out _, rmiaData);
            }
        }

        /// <summary>
        /// Used only by UploadDBFirmwareUpdateData, so this message is never part of
        /// UploadDatabaseAll.
        /// </summary>
        private static void UploadDbFirmwareUpdateResult()
        {
            // result がnullの場合は処理しない
            var result = PJAWDBUploadData.GetFirmwareUpdateResult();
            if (result != null)
            {

                _client.SendData("SetFirmwareUpdateResult", out _, result);
            }
        }

        #endregion

        #region UploadDBLicense

        /// <summary>
        /// PJAW.mdbTableのLicenseManagerDataを更新します。
        /// </summary>
        private static void UploadDBLicenseManagerData()
        {
            // LicenseManagerDataがnullの場合は処理しない
            var licenseManagerData = PJAWDBUploadData.GetLicenseManagerData();
            if (licenseManagerData != null)
            {

                // Reached from both UploadDatabaseAll and UploadDBLicenseData.
                _client.SendData("SetLicenseManagerData", out _, licenseManagerData);
            }
        }

        /// <summary>
        /// PJAW.mdbTableのLicenseActivateDataを更新します
        /// </summary>
        private static void UploadDBLicenseActivateData()
        {
            // LicenseActivateDataがnullの場合は処理しない
            var licenseActivateData = PJAWDBUploadData.GetLicenseActivateData();
            if (licenseActivateData != null)
            {

                _client.SendData("SetLicenseActivateData", out _, licenseActivateData);
            }
        }

        #endregion

        #region UploadDBAllProjectorData
        /// <summary>
        /// PJAW.mdbのAllProjectorDataをアップロードする
        /// </summary>
        private static void UploadDBAllProjectorData()
        {
            var dict = PJAWDBUploadData.GetAllProjectorData();
            if (dict != null)
            {
                // Also sent on its own through UploadDatabaseAllProjectorData.
                _client.SendData("SetAllProjectorData", out _, dict);
            }
        }
        #endregion

        #region UploadDBUpdateProjectorData
        /// <summary>
        /// PJAW.mdbのUpdateProjectorDataをアップロードする
        /// </summary>
        /// <param name="deviceId">DeviceID</param>
        /// <param name="IsDeleteRequested">true=削除、false=更新</param>
        private static void UploadDBUpdateProjectorData(Guid deviceId, bool IsDeleteRequested)
        {
            // The payload differs by mode. A delete sends only the ID, while an update sends the
            // ID together with the stored projector data.
            object[]? param;
            if (IsDeleteRequested)
            {
                // A delete needs no stored data, so it is sent even when no projector data exists
                // for this ID.
                param = new object[1] { deviceId };
            }
            else
            {
                var prj = PJAWDBUploadData.GetProjectorData(deviceId);
                // For an update with no stored data, nothing is sent at all; the caller gets no
                // sign of this.
                if (prj == null) return;

                // Example: an update of device X sends [X, data of X], two elements, whereas a
                // delete of X sends [X], one element.
                param = new object[2] { deviceId, prj };
            }

            // The element count, one or two, is the only thing that tells a delete request from an
            // update in this message.
            _client.SendData("SetUpdateProjectorData", out _, param);
        }
        #endregion

        #region UploadDBProjectorList
        /// <summary>
        /// PJAW.mdbTableのProjectorListをアップロードする
        /// </summary>
        private static void UploadDBProjectorList()
        {
            var list = PJAWDBUploadData.GetProjectorList();
            if (list != null)
            {
                // Also sent on its own through UploadDatabaseProjectorList.
                _client.SendData("SetProjectorList", out _, list);
            }
        }
        #endregion

        #region UploadDBProjectorTree
        /// <summary>
        /// PJAW.mdbTableのProjectorTreeをアップロードする
        /// </summary>
        private static void UploadDBProjectorTree()
        {
            var list = PJAWDBUploadData.GetProjectorTree();
            if (list != null)
            {
                // Also sent on its own through UploadDatabaseProjectorTree.
                _client.SendData("SetProjectorTree", out _, list);
            }
        }
        #endregion

        #region UploadDBDefinitionData

        /// <summary>
        /// PJAW.mdbTableのDefinitionDataをアップロードする
        /// </summary>
        private static void UploadDBDefinitionData()
        {
            var xml = PJAWDBUploadData.GetDefinitionDataXml();
            // This sender alone treats an empty string like null, so "" is never sent.
            if (!string.IsNullOrEmpty(xml))
            {
                // Reached only through UploadDatabaseDefinitionData; UploadDatabaseAll does not
                // send definition data.
                _client.SendData("SetDefinitionData", out _, xml);
            }
        }

        #endregion

        #region UploadDbComplete

        /// <summary>
        /// DBに「完了」を送信
        /// </summary>
        private static void UploadDbComplete()
        {
            // Carries no payload. It goes out even when every preceding sender skipped its data.
            _client.SendData("SetComplete", out _);
        }

        #endregion

        #endregion
    }
}
