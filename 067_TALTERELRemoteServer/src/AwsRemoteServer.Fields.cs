/*
 * Holds helper methods and shared static state for the partial AwsRemoteServer class. Two helpers
 * search temp folders for files whose names contain a session's GUID and return an empty array on
 * any error. Another maps a query request type to the command class that handles it. Two others
 * convert values: one trims decimal digits from a numeric string and one turns a three-digit
 * preview status into an external status code. The static fields are shared by every instance of
 * the server.
 */
using TALTEREL.RemoteInterface;
using System.IO;
using TALTEREL.RemoteInterface.Data;
using TALTEREL.ProjectorInformation;
using TALTEREL.Resource;
using System.ServiceModel;
using System;
using System.Collections.Generic;

namespace TALTEREL.RemoteServer
{
    /// <summary>
    /// リモートサーバー
    /// </summary>
    public partial class AwsRemoteServer : AwsRemoteInterface
    {
        #region Interface
        /// <summary>
        /// ネットワークカメラ保存ファイルパスリスト取得
        /// </summary>
        /// <param name="sessionId">セッションID</param>
        /// <returns>取得結果</returns>
        private string[] getNetworkCameraSaveFilePathListForSessionId(Guid sessionId)
        {
            try
            {
                // Matches files anywhere under the root whose names contain the GUID, in its
                // default hyphenated form, between two underscores; any exception, such as a
                // missing root folder, is swallowed and the method falls through to the empty
                // array.
                return Directory.GetFiles(getNetworkCameraSaveRootFolderPath(), string.Format("*_{0}_*", sessionId.ToString()), SearchOption.AllDirectories);
            }
            catch (Exception)
            {
            }

            return new string[] { };
        }

        /// <summary>
        /// DIO処理結果履歴のルートフォルダのパスを取得する。
        /// </summary>
        /// <returns>ルートフォルダ</returns>
        private string getDioResultHistoryRootFolderPath()
        {
            return Path.Combine(ApplicationInfo.WebTempFolderPath, DIO_RESULT_HISTORY_FOLDER);
        }

        /// <summary>
        /// DIO結果履歴ファイルパスリスト取得
        /// </summary>
        /// <param name="sessionId">セッションID</param>
        /// <returns>取得結果</returns>
        private string[] getDioResultHistoryFilePathListForSessionId(Guid sessionId)
        {
            try
            {
                // Unlike the camera search, the GUID must start the file name and be followed by
                // an underscore; errors again yield an empty array.
                return Directory.GetFiles(getDioResultHistoryRootFolderPath(), string.Format("{0}_*", sessionId.ToString()), SearchOption.AllDirectories);
            }
            catch (Exception)
            {
            }

            return new string[] { };
        }

        /// <summary>
        /// コマンド取得
        /// </summary>
        /// <param name="reqType">コマンドの種類</param>
        /// <returns>取得結果</returns>
        private Type getCommandType(QueryStateRequestType reqType)
        {
            // Unmapped request types yield null, so callers must check for it before using the
            // returned type.
            switch (reqType)
            {
                case QueryStateRequestType.UPDATEDEVICE:
                    return typeof(Command.AsyncUpdateDeviceInfo);
                case QueryStateRequestType.CHECKCONNECTION:
                    return typeof(Command.AsyncTestConnection);
                case QueryStateRequestType.SETDEVICE:
                    return typeof(Command.AsyncAddProjector);
                case QueryStateRequestType.CHANGEDEVICE:
                    return typeof(Command.AsyncChangeProjector);
                case QueryStateRequestType.CHANGENETWORKCAMERA:
                    return typeof(Command.AsyncChangeNetworkCamera);
                case QueryStateRequestType.CHANGEDIGITALLINKSWITCHER:
                    return typeof(Command.AsyncChangeDigitalLinkSwitcher);
                case QueryStateRequestType.DEVICECONTROL:
                    return typeof(Command.AsyncDeviceControl);
                default:
                    return null;
            }
        }

        /// <summary>
        /// 指定 桁数以降の小数点以下を切り捨て
        /// </summary>
        /// <returns>The removed string decimal point.</returns>
        /// <param name="decimal_string">小数点を含む文字列</param>
        /// <param name="num_of_decimal_place">文字数</param>
        private string getRemovedStringDecimalPoint(string decimal_string, int num_of_decimal_place)
        {
            string return_string = null;

            int decimal_point_pos = decimal_string.IndexOf('.');
            // Trims only when more than num_of_decimal_place characters follow the dot: for
            // "12.3456" with 2, the dot is at 2 and 7 - 2 = 5 > 3, so Substring(0, 5) gives
            // "12.34"; "12.3" or a string without a dot comes back unchanged, and nothing is
            // rounded.
            if (decimal_point_pos >= 0 && decimal_string.Length - decimal_point_pos > num_of_decimal_place + 1)
            {
                return_string = decimal_string.Substring(0, decimal_point_pos + num_of_decimal_place + 1);
            }
            else
            {
                return_string = decimal_string;
            }

            return return_string;
        }

        /// <summary>
        /// リモート用のプレビューステータスを外部用のステータスコードに変換
        /// </summary>
        /// <param name="remotePreviewStatus">情報</param>
        /// <returns>取得結果</returns>
        private int ConvertToExternalStatus(int remotePreviewStatus)
        {
            int remote_status = remotePreviewStatus;
            List<int> list = new List<int>();
            // Splits the status into decimal digits, least significant first: 123 gives [3, 2, 1],
            // so list[0] is the ones digit, list[1] the tens and list[2] the hundreds.
            while (remote_status > 0)
            {
                list.Add(remote_status % 10);
                remote_status = remote_status / 10;
            }

            // Only values from 100 to 999 have exactly three digits; zero, negatives and every
            // other length give PREVIEW_ERROR.
            if (list.Count != 3)
            {
                return (int)ExternalStatus.PREVIEW_ERROR;

            }

            // Checks run in priority order: the hundreds digit decides an error first, then the
            // ones digit, then the tens digit, and anything else falls through to PREVIEW_ETC.
            if (list[2] == (int)RemotePreviewStatus.PREVIEW_ERROR || list[2] == (int)RemotePreviewStatus.PREVIEW_WARNING)
            {
                return (int)ExternalStatus.PREVIEW_ERROR;
            }

            if (list[0] == (int)RemotePreviewStatus.PREVIEW_ON)
            {
                return (int)ExternalStatus.PREVIEW_DISPLAY;
            }

            if (list[1] == (int)RemotePreviewStatus.PREVIEW_OF_WITH_IMAGE_SUPPORT)
            {
                return (int)ExternalStatus.RGB_PREVIEW_STOP;
            }

            return (int)ExternalStatus.PREVIEW_ETC;
        }
        #endregion

        /// <summary>
        /// CSCデバイスのアイコンファイル名ベース
        /// </summary>
        private static readonly Dictionary<int, string> ICON_BASENAME = new Dictionary<int, string>() {
            {1, "Projector"},
            {1001, "FlatPanel"}
        };


        /// <summary>
        /// パラメータ名を最大値にする場合の名称変換用
        /// </summary>
        public static string[] MENU_INFO_KEY = new string[] { "InputSignal", "OperatingMode", "LightOutput", "BrigntnessControl", "MaxLightOutput", "DynamicContrast", "PictureMode", "SetRuntime", "LightOpeTime1", "LightOpeTime2" };//OnOffTimerがLightOpeTime1,LightOpeTime2[] に分かれている

        #region Member
        /// <summary>
        /// 接続回数カウント
        /// </summary>
        private static Dictionary<string, int> SuffixForPath = new Dictionary<string, int>();

        /// <summary>
        /// AwsRemoteServer停止要求フラグ
        /// </summary>
        private static bool _stopServiceFlag = false;

        /// <summary>
        /// CSCログ採取フラグ
        /// </summary>
        private static bool _cscLogMode = false;

        /// <summary>
        /// 保守情報作成対象予定数
        /// </summary>
        private static int _createMainteInfoTargetCnt = 0;

        /// <summary>
        /// 保守情報
        /// </summary>
        private static int _createMainteInfoFinishCnt = 0;

        /// <summary>
        /// 保守情報作成ファイル圧縮実行要求フラグ
        /// </summary>
        private static bool _createMainteInfoCompressing = false;

        /// <summary>
        /// 保守情報作成完了フラグ
        /// </summary>
        private static bool _createMainteInfoFinish = false;

        #endregion
    }
}
