/*
 * Turns CUK adjustment results into notification mail and looks up error details for CUK error IDs
 * using the CUK100 self-check bit definitions. CukAdjustmentResultProc queues one result mail per
 * entry when mail is enabled, plus device-status mail for entries with device errors, flushes the
 * sender once, then deletes the log files it passed to the mails.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TALTEREL.Controller
{
    public class CukAdjustmentResultManager
    {
        private static CukAdjustmentResultManager _instance = new CukAdjustmentResultManager();

        public const string DEFAULT_CUK_MODEL_NAME = "CUK100";

        public static CukAdjustmentResultManager Instance => _instance;

        private CukAdjustmentResultManager() { }

        /// <summary>
        /// The ref outputs change only when the lookup returns NONE. Result is PJ901 if the lookup
        /// throws, otherwise the lookup's own code; exceptions are written to the console, not the
        /// logger.
        /// </summary>
        public ErrorId GetErrorWarningInfoFromCukErrorID(int iErrorID, ref ProjectorInformation.ErrorType errorType, ref string detailMessageId, ref List<string> procedureMessageIdList)
        {
            var ret = ErrorId.PJ901;
            ModelInformation.SelfCheckBitDefinition definition = null;
            try
            {
                ret = SystemManager.Instance.GetSelfCheckBitDefinition(DEFAULT_CUK_MODEL_NAME, iErrorID, out definition);
                if (ret == ErrorId.NONE)
                {
                    errorType = definition.ErrorType;
                    detailMessageId = definition.DetailMessageId;
                    procedureMessageIdList = definition.ProcedureMessageId;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return ret;
        }

        /// <summary>
        /// CUK GEO調整結果 処理.
        /// </summary>
        /// <param name="execInfoList"></param>
        public void CukAdjustmentResultProc(List<ProjectorInformation.CukAdjustmentResultInfo> execInfoList)
        {
            // AdvanceWarningConfig returns a Clone, so the mail settings are read once and used
            // for the whole batch.
            var smtp = ConfigManager.Instance.AdvanceWarningConfig.Mail;
            var mailSender = new Notification.Mail.NotificationMailSender(smtp.SmtpServer);
            List<string> cukAdjustLogFileNames = new List<string>();

            foreach (var info in execInfoList)
            {
                Notification.Mail.MailNotify notice = new Notification.Mail.MailNotify();

                if (smtp.EnableMail)
                {
                    // Each non-empty name returned here is remembered for deletion after sending.
                    var ret = BackupLogManager.Instance.GetEncryptCUK100Log(info.AdjustmentResultMailInfo.ProjectName);
                    notice.NotifyCukAdjustmentResult(mailSender, info.AdjustmentResultMailInfo, ret);
                    foreach (var file in ret)
                    {
                        if (file != string.Empty)
                        {
                            cukAdjustLogFileNames.Add(file);
                        }
                    }
                }

                if (info.DeviceErrorStatusList.Count() > 0)
                {
                    notice.NotifyDeviceInfo(mailSender, info.DeviceErrorStatusList);
                }
            }
            // The sender is flushed once after every entry is queued, and only then are the log
            // files removed, since the queued mails were given their names.
            mailSender.FlushSendMail();

            // 一時作成したCUK100ログファイルを削除する
            foreach (var file in cukAdjustLogFileNames)
            {
                if (file != string.Empty)
                {
                    Utility.DeleteFile(file);
                }
            }
        }
    }
}
