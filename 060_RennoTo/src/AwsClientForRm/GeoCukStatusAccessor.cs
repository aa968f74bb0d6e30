/*
 * Turns the current GeoCUK adjustment result from the remote interface into a CukStatus for
 * sending. GetData returns null unless a result with a project name exists, and then builds each
 * sub-part with its own helper. Each helper answers null for a missing part, so one absent section
 * leaves the others intact. The message helpers all go through MakeMessages, which maps the three
 * language strings onto whatever message type the caller's factory builds.
 */
using System;
using TALTEREL;
using TALTEREL.RemoteInterface;
using TALTEREL.RemoteInterface.Data;
using RennoTo.Data;
using RennoTo.Data.DataForSending.GeoCukDataSection;

namespace RennoTo.AwsClientForRm
{
    /// <summary>
    /// CUK状態を取得するクラス
    /// </summary>
    internal sealed class GeoCukStatusAccessor
    {
        private IAwsRemoteClientAdapter _client;
        public GeoCukStatusAccessor(IAwsRemoteClientAdapter client)
        {
            _client = client;
        }

        /// <summary>
        /// CUK状態を取得
        /// </summary>
        /// <returns>CUK状態</returns>
        public CukStatus GetData()
        {
            // The error code is discarded; a null result or an empty project name means there is
            // no status to report.
            _ = _client.GetGeoCukAdjustResult(out GeoCukAdjustResult geoAdjustResult);
            if (geoAdjustResult is null)
            {
                return null;
            }
            if (string.IsNullOrEmpty(geoAdjustResult.ProjectName))
            {
                return null;
            }
            // Any of the helper results may be null, and CukStatus is built even when all of them
            // are.
            return new CukStatus(geoAdjustResult.ProjectName, geoAdjustResult.Status,
            geoAdjustResult.Progress, geoAdjustResult.ErrorCode, geoAdjustResult.EstimatedTime,
            MakeResultMessages(geoAdjustResult.ResultMessages),
            MakeEquipmentErrorMessages(geoAdjustResult.ErrorEquipmentMessages),
            MakeNotification(geoAdjustResult.Notification),
            MakeCameraMisalignmentInfo(geoAdjustResult),
            MakeProjectorMisalignmentInfo(geoAdjustResult),
            MakeColorShift(geoAdjustResult.ColorShift),
            MakeBlackLevelShift(geoAdjustResult.BlackLevelShift),
            MakeWhiteBalanceShift(geoAdjustResult.WhiteBalanceShift),
            MakeDefocusPJ(geoAdjustResult));
        }

        /// <summary>
        /// プロジェクタミスマッチ情報取得
        /// </summary>
        /// <param name="result">AWS APIで取得した情報</param>
        /// <returns>プロジェクタミスマッチ情報</returns>
        private ProjectorMisalignmentList MakeProjectorMisalignmentInfo(GeoCukAdjustResult result)
        {

            // Any exception while reading the list is swallowed and reported as null, the same as
            // missing data.
            try
            {
                if (result is null)
                {
                    return null;
                }
                if (result.ProjectorMisalignmentInfo is null)
                {
                    return null;
                }
                // An empty list returns null rather than an empty ProjectorMisalignmentList, so a
                // receiver cannot tell an empty list from an absent one.
                if (result.ProjectorMisalignmentInfo.Count == 0)
                {
                    return null;
                }

                var list = new ProjectorMisalignmentList();
                foreach (var element in result.ProjectorMisalignmentInfo)
                {
                    // Each entry keeps its equipment name and its x and y values unchanged.
                    list.Add(new ProjectorMisalignmentInfo(element.Equipment, element.x, element.y));
                }
                return list;
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// カメラミスマッチ情報取得
        /// </summary>
        /// <param name="result">AWS APIで取得した情報</param>
        /// <returns>カメラミスマッチ情報</returns>
        private CameraMisalignmentList MakeCameraMisalignmentInfo(GeoCukAdjustResult result)
        {

            // Follows the same rules as the projector version: null for a missing result, a
            // missing or empty list, or any exception.
            try
            {
                if (result is null)
                {
                    return null;
                }
                if (result.CameraMisalignmentInfo is null)
                {
                    return null;
                }
                if (result.CameraMisalignmentInfo.Count == 0)
                {
                    return null;
                }
                var list = new CameraMisalignmentList();
                foreach (var element in result.CameraMisalignmentInfo)
                {
                    list.Add(new CameraMisalignmentInfo(element.Equipment, element.x, element.y));
                }
                return list;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// しきい値オーバーのメッセージを作成する
        /// </summary>
        /// <param name="result">しきい値オーバーのメッセージ</param>
        /// <returns>自身で作成したクラス</returns>
        private Notification MakeNotification(LimitNotification result)
        {
            try
            {
                // A null resource yields no notification; otherwise both the status messages and
                // the detail messages are built.
                if (result is null)
                { return null; }
                // If Messages is null, this part comes back as default, and the Notification is
                // still built around it.
                var messagesStatus = MakeNotificationMessages(result.Messages);
                // If Details is null, the property access throws and the catch returns null. The
                // whole notification is then dropped, even when Messages was present.
                var messagesDetail = new NotificationDetailes(MakeNotificationDetailesMessage(result.Details.Messages));
                return new Notification(messagesStatus, messagesDetail);
            }
            catch (Exception)
            {
                return null;
            }
        }


        /// <summary>
        /// Result Massegesを作成する
        /// </summary>
        /// <param name="messages">Result Mesagesの情報を格納するクラス</param>
        /// <returns>Result Messagesの情報を格納するクラス</returns>
        private ResultMessages MakeResultMessages(MessageResource messages)
        {
            // A local function adapts the ResultMessages constructor to the factory shape
            // MakeMessages expects. The three sibling helpers below differ only in the type they
            // build.
            ResultMessages func(string jaJP, string enUS, string zhCHS)
            {
                return new ResultMessages(jaJP, enUS, zhCHS);
            }
            // MakeMessages does the null check and the exception handling once for every message
            // type.
            return MakeMessages(messages, func);
        }

        /// <summary>
        /// Equipment Error Messegesを作成する
        /// </summary>
        /// <param name="messages">Equipment Error Mesagesの情報を格納するクラス</param>
        /// <returns>Equipment Error Messagesの情報を格納するクラス</returns>
        private ErrorEquipmentMessages MakeEquipmentErrorMessages(MessageResource messages)
        {
            ErrorEquipmentMessages func(string jaJP, string enUS, string zhCHS)
            {
                return new ErrorEquipmentMessages(jaJP, enUS, zhCHS);
            }
            return MakeMessages(messages, func);
        }
        /// <summary>
        /// Notification Message Messegesを作成する
        /// </summary>
        /// <param name="messages">Notification Message Mesagesの情報を格納するクラス</param>
        /// <returns>Notification Message Messagesの情報を格納するクラス</returns>
        private NotificationMessages MakeNotificationMessages(MessageResource messages)
        {
            NotificationMessages func(string jaJP, string enUS, string zhCHS)
            {
                return new NotificationMessages(jaJP, enUS, zhCHS);
            }
            return MakeMessages(messages, func);
        }
        /// <summary>
        /// Notification Detailes Message Messegesを作成する
        /// </summary>
        /// <param name="messages">Notification Detailes Message Mesagesの情報を格納するクラス</param>
        /// <returns>Notification Detailes Message Messagesの情報を格納するクラス</returns>
        private NotificationDetailesMessage MakeNotificationDetailesMessage(MessageResource messages)
        {
            NotificationDetailesMessage func(string jaJP, string enUS, string zhCHS)
            {
                return new NotificationDetailesMessage(jaJP, enUS, zhCHS);
            }
            return MakeMessages(messages, func);
        }
        /// <summary>
        /// ColorShiftを作成する
        /// </summary>
        /// <param name="colorShift">ColorShiftの情報を格納するクラス</param>
        /// <returns>ColorShiftの情報を格納するクラス</returns>
        private Data.DataForSending.GeoCukDataSection.ColorShift MakeColorShift(MessageResource colorShift)
        {
            // A null message resource produces a null ColorShift rather than a ColorShift that
            // wraps null. The black-level and white-balance helpers below follow the same rule.
            ColorShiftMessages func(string jaJP, string enUS, string zhCHS)
            {
                return new ColorShiftMessages(jaJP, enUS, zhCHS);
            }
            var result = MakeMessages(colorShift, func);
            if (result == null)
            {
                return null;
            }
            return new Data.DataForSending.GeoCukDataSection.ColorShift(result);
        }
        /// <summary>
        /// BlackLevelShiftを作成する
        /// </summary>
        /// <param name="blackLevelShift">BlackLevelShiftの情報を格納するクラス</param>
        /// <returns>BlackLevelShiftの情報を格納するクラス</returns>
        private Data.DataForSending.GeoCukDataSection.BlackLevelShift MakeBlackLevelShift(MessageResource blackLevelShift)
        {
            BlackLevelShiftMessages func(string jaJP, string enUS, string zhCHS)
            {
                return new BlackLevelShiftMessages(jaJP, enUS, zhCHS);
            }
            var result = MakeMessages(blackLevelShift, func);
            if (result == null)
            {
                return null;
            }
            return new Data.DataForSending.GeoCukDataSection.BlackLevelShift(result);
        }
        /// <summary>
        /// WhiteBalanceShiftを作成する
        /// </summary>
        /// <param name="whiteBalanceShift">WhiteBalanceShiftの情報を格納するクラス</param>
        /// <returns>WhiteBalanceShiftの情報を格納するクラス</returns>
        private Data.DataForSending.GeoCukDataSection.WhiteBalanceShift MakeWhiteBalanceShift(MessageResource whiteBalanceShift)
        {
            WhiteBalanceShiftMessages func(string jaJP, string enUS, string zhCHS)
            {
                return new WhiteBalanceShiftMessages(jaJP, enUS, zhCHS);
            }
            var result = MakeMessages(whiteBalanceShift, func);
            if (result == null)
            {
                return null;
            }
            return new Data.DataForSending.GeoCukDataSection.WhiteBalanceShift(result);
        }
        /// <summary>
        /// DefocusPJを作成する
        /// </summary>
        /// <param name="result">DefocusPJの情報を格納するクラス</param>
        /// <returns>DefocusPJの情報を格納するクラス</returns>
        private DefocusPJList MakeDefocusPJ(GeoCukAdjustResult result)
        {
            // The null-conditional check covers both a null result and a null DefocusPJ list.
            if (result?.DefocusPJ is null)
            {
                return null;
            }
            var defocusPJ = new DefocusPJList();
            // Unlike the misalignment helpers, an empty source list gives an empty DefocusPJList
            // rather than null. No exception is caught here, and each element is wrapped as it is.
            result.DefocusPJ.ForEach(e => defocusPJ.Add(new DefocusPJ(e)));
            return defocusPJ;
        }

        /// <summary>
        /// メッセージを作成する
        /// </summary>
        /// <param name="messages">取得したメッセージ</param>
        /// <param name="func">作成したいクラス</param>
        /// <returns>SIRIUSのメッセージクラス</returns>
        private T MakeMessages<T>(MessageResource messages, Func<string, string, string, T> func)
        {
            // For a null resource, or if the factory throws, the method returns default(T), which
            // the callers treat as absent.
            try
            {
                if (messages == null)
                {
                    return default;
                }
                // The strings are passed in the order jaJP, enUS, zhCHS, matching the factory's
                // parameter order.
                return func(messages.jaJP, messages.enUS, messages.zhCHS);
            }
            catch (Exception)
            {
                return default;
            }
        }
    }
}
