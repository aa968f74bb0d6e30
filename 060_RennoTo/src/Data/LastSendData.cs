/*
 * Keeps a process-wide record of what was last sent. SaveLastEwsData replaces six static
 * references at once, and the per-device getters look entries up in the saved lists by device id
 * so that new data can be diffed against them. Every getter returns null before the first save or
 * when nothing matches. The lists are stored by reference, not copied, so later changes the caller
 * makes to them are also seen here.
 */
using System;
using System.Collections.Generic;
using TALTEREL.RemoteInterface.Data;
using PJAWDataList;

namespace RennoTo.Data
{
    /// <summary>
    /// ＥＷＳに前回送信した情報を保持するスタティッククラス
    /// </summary>
    public static class LastSendData
    {
        /// <summary>EWSに前回送信したProjectorInfoに対応するデータ</summary>
        private static List<RemoteProjectorInfo> _projDetail;
        /// <summary>EWSに前回送信したErrorInfoに対応するデータ</summary>
        private static List<ErrorForSend> _errorForSend;
        /// <summary>EWSに前回送信したMaintenanceに対応するデータ</summary>
        private static List<MainteForSend> _mainteForSend;
        /// <summary>EWSに前回送信したFunctionSettingに対応するデータ</summary>
        private static List<AroundDeviceForSend> _aroundDeviceForSend;
        /// <summary>EWSに前回送信したDeviceMemo1/DeviceMemo2に対応するデータ</summary>
        private static ProjectList _cukProjectListForSend;

        /// <summary>EWSに前回送信したForGuiForSendに対応するデータ</summary>
        public static ForGuiForSend LastForGuiForSend { get; private set; }

        /// <summary>
        /// 前回送信した情報の登録
        /// </summary>
        /// <param name="projDetail">装置情報</param>
        /// <param name="errorForSend">装置エラー情報</param>
        /// <param name="mainteForSend">装置設定情報</param>
        /// <param name="aroundDeviceForSend">機能詳細（周辺機器）情報</param>
        /// <param name="forGuiForSend">GUI表示用情報</param>
        /// <param name="cukProjectList">プロジェクト情報</param>
        public static void SaveLastEwsData(List<RemoteProjectorInfo> projDetail, List<ErrorForSend> errorForSend,
            List<MainteForSend> mainteForSend, List<AroundDeviceForSend> aroundDeviceForSend, ForGuiForSend forGuiForSend,
            ProjectList cukProjectList)
        {
            // Any argument may be null, and the matching getter then returns null. All six
            // references are overwritten together, so one of them cannot be updated on its own.
            _projDetail = projDetail;
            _errorForSend = errorForSend;
            _mainteForSend = mainteForSend;
            _aroundDeviceForSend = aroundDeviceForSend;
            LastForGuiForSend = forGuiForSend;
            _cukProjectListForSend = cukProjectList;
        }

        /// <summary>
        /// EWSに前回送信したProjectorInfoに対応する情報のＩＤ単位の取得
        /// </summary>
        /// <param name="deviceId">ID</param>
        /// <returns>ID単位のProjectorInfoに対応する情報の取得</returns>
        public static RemoteProjectorInfo GetLastRemoteProjectorInfo(Guid deviceId)
        {
            if (_projDetail == null)
            {
                return null;
            }

            // List.Find returns the first projector with this id, or null when none has it.
            return _projDetail.Find(p => p.Id == deviceId);
        }

        /// <summary>
        /// EWSに前回送信したErrorInfoに対応する情報のＩＤ単位の取得
        /// </summary>
        /// <param name="deviceId">ID</param>
        /// <returns>ID単位のErrorInfoに対応する情報の取得</returns>
        public static ErrorForSend GetLastErrorForSend(Guid deviceId)
        {
            if (_errorForSend == null)
            {
                return null;
            }

            try
            {
                // DeviceId is held as a string and parsed for each element in turn. If an element
                // before the match fails to parse, the exception ends the search and the lookup
                // returns null, even when a later element would match.
                return _errorForSend.Find(e => Guid.Parse(e.DeviceId) == deviceId);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// EWSに前回送信したMaintenanceに対応する情報のＩＤ単位の取得
        /// </summary>
        /// <param name="deviceId">ID</param>
        /// <returns>ID単位のMaintenanceに対応する情報の取得</returns>
        public static MainteForSend GetLastMainteForSend(Guid deviceId)
        {
            if (_mainteForSend == null)
            {
                return null;
            }

            try
            {
                // Same parse-and-match rule as the error lookup: the first match, or null,
                // including when a parse fails before the match.
                return _mainteForSend.Find(m => Guid.Parse(m.DeviceId) == deviceId);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// EWSに前回送信したFunctionSettingに対応する情報のＩＤ単位の取得
        /// </summary>
        /// <param name="deviceId">ID</param>
        /// <returns>ID単位のFunctionSettingに対応する情報の取得</returns>
        public static AroundDeviceForSend GetLastAroundDeviceForSend(Guid deviceId)
        {
            if (_aroundDeviceForSend == null)
            {
                return null;
            }

            try
            {
                // Same lookup rule as above, applied to the peripheral-device list.
                return _aroundDeviceForSend.Find(m => Guid.Parse(m.DeviceId) == deviceId);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// 前回送信したプロジェクト情報の取得
        /// </summary>
        /// <returns>プロジェクト情報</returns>
        public static ProjectList GetLastGeoCukProjectListForSend()
        {
            // Returns the stored reference itself, or null if nothing has been saved yet.
            return _cukProjectListForSend;
        }
    }
}
