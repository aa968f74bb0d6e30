/*
 * Writes notification activity to the trace log through Logger.Instance.WriteInfoTrace. It covers
 * the item list about to be sent, the current notification settings, alarm and mail decisions,
 * test-mail and CUK adjustment mail results, SNMP traps and the reasons a notification was held
 * back. Each public method builds one text block with StringBuilder and writes it in a single
 * call. Building each text is wrapped in a try with an empty catch, so a failure drops or shortens
 * the entry instead of reaching the caller. NotificationManager writes the list and setting logs
 * just before handing items to its notifiers.
 */
using Privatra.Snmp;
using System.Collections.Generic;
using System.Text;

namespace TALTEREL.Controller.Notification
{
    class NotificationLogger
    {
        /// <summary>
        /// 通知ログ出力
        /// </summary>
        /// <param name="itemList"></param>
        public static void WriteNotificationLog(NotificationItemList itemList)
        {
            // Building the text is guarded inside getNotificationItemListLog; an exception from
            // WriteInfoTrace itself passes to the caller.
            Logger.Instance.WriteInfoTrace(getNotificationItemListLog(itemList));
        }
        /// <summary>
        /// 通知設定ログ出力
        /// </summary>
        public static void WriteNotificationSettingLog()
        {
            Logger.Instance.WriteInfoTrace(getNotificationSettingLog());
        }

        /// <summary>
        /// アラーム通知ログ出力
        /// </summary>
        /// <param name="isExistAlarmRequiredError">アラーム要求エラー情報を含んでいるか</param>
        /// <param name="isExistAlarmRequiredInfo">アラーム要求インフォメーション情報を含んでいるか</param>
        public static void WriteAlarmNotifyLog(bool isExistAlarmRequiredError, bool isExistAlarmRequiredInfo)
        {
            // Any exception while building or writing lands in the empty catch, so no alarm entry
            // is written and the caller continues.
            try
            {
                StringBuilder logBuilder = new StringBuilder();
                //ノーティフ名
                logBuilder.AppendLine("Alarm Notfication: ");
                logBuilder.AppendLine();
                // Booleans render as True or False, and these lines end with an explicit CR LF
                // rather than Environment.NewLine as AppendLine uses.
                logBuilder.AppendFormat("AlarmRequiredError: {0}\r\n", isExistAlarmRequiredError);
                logBuilder.AppendFormat("AlarmRequiredInfo : {0}\r\n", isExistAlarmRequiredInfo);

                Logger.Instance.WriteInfoTrace(logBuilder.ToString());
            }
            catch 
            {
            }
        }
        /// <summary>
        /// メールノーティフ送信実施有無ログ出力
        /// </summary>
        /// <param name="pInfo"></param>
        /// <param name="isSend"></param>
        public static void WriteMailNotifyLog(TALTEREL.ProjectorInformation.DeviceInfoBase pInfo, bool isSend) 
        {
            try
            {
                StringBuilder logBuilder = new StringBuilder();
                //ノーティフ名
                logBuilder.AppendLine("Mail Notfication: ");
                logBuilder.AppendLine();

                //対象プロジェクター
                logBuilder.AppendLine("Projector : " + pInfo.Name);

                //ノーティフ送信実施 有無
                logBuilder.AppendFormat("NotifyRequired: {0}\r\n", isSend);

                Logger.Instance.WriteInfoTrace(logBuilder.ToString());
            }
            catch 
            {
            }
        }
        /// <summary>
        /// テストメールログ出力
        /// </summary>
        /// <param name="config"></param>
        /// <param name="result"></param>
        public static void WriteTestMailLog(TALTEREL.Configuration.MailConfig config, ErrorId result)
        {
            try 
            {
                StringBuilder logBuilder = new StringBuilder();
                //テスト送信 結果
                logBuilder.AppendFormat("Test Mail [{0}]\r\n", result);
                logBuilder.AppendLine();
                //SMTPサーバー情報 
                logBuilder.AppendLine(Utility.GetXmlStringMaskPassword(                  config ));
                Logger.Instance.WriteInfoTrace(logBuilder.ToString());
            }
            catch 
            {
            }
        }
        /// <summary>
        /// CUK調整 結果メールログ出力
        /// </summary>
        /// <param name="cukAdjustmentResult"></param>
        /// <param name="result"></param>
        public static void WriteCUKAdjustmentMailLog(TALTEREL.ProjectorInformation.CukAdjustmentResultMailInfo cukAdjustmentResult, ErrorId result)
        {
            try
            {
                StringBuilder logBuilder = new StringBuilder();
                //CUK調整メール送信 結果
                logBuilder.AppendFormat("CUK Adjustment Mail [{0}]\r\n", result);
                logBuilder.AppendLine();
                //プロジェクト情報 
                logBuilder.AppendLine("Project Name : " + cukAdjustmentResult.ProjectName);
                Logger.Instance.WriteInfoTrace(logBuilder.ToString());
            }
            catch
            {
            }
        }
        /// <summary>
        /// Snmpトラップ送信ログ出力
        /// </summary>
        /// <param name="messageList"></param>
        public static void WriteSnmpNotifyLog(List<SnmpMessage> messageList)
        {
            try
            {
                StringBuilder logBuilder = new StringBuilder();
                //ノーティフ名
                logBuilder.AppendLine("Snmp Notfication: ");
                logBuilder.AppendLine();

                foreach(SnmpMessage message in messageList)
                {
                    // Every message is cast to TrapPdu; a message carrying another PDU type
                    // throws, and since WriteInfoTrace comes after the loop, nothing is logged for
                    // the whole batch.
                    logBuilder.AppendFormat("Enterprise : {0}\r\n", ((TrapPdu)message.Data).Enterprise.IdString);
                    logBuilder.AppendFormat("Specific : {0}\r\n", ((TrapPdu)message.Data).SpecificTrap);
                    logBuilder.AppendLine();
                }

                Logger.Instance.WriteInfoTrace(logBuilder.ToString());
            }
            catch
            {
            }
        }

        /// <summary>
        /// 通知中止ログ出力
        /// </summary>
        /// <param name="reason"></param>
        public static void WritePreventNotiryLog(object reason)
        {
            try
            {
                // string.Format renders a null reason as empty, giving "Prevent notify ()"; other
                // objects appear through their ToString.
                string message = string.Format("Prevent notify ({0})", reason);

                //送信抑止条件設定とマッチしたなら、それを出力する
                if (reason is TALTEREL.Configuration.SendConditionConfig)
                {
                    // A SendConditionConfig reason replaces the default one-line text with a fixed
                    // heading plus the config's XML.
                    message = getPreventNotifyViaSendConditionLog((TALTEREL.Configuration.SendConditionConfig)reason);
                }

                Logger.Instance.WriteInfoTrace(message);
            }
            catch
            {
            }
                
        }

        private static string getPreventNotifyViaSendConditionLog(TALTEREL.Configuration.SendConditionConfig config)
        {
            StringBuilder logBuilder = new StringBuilder();

            logBuilder.AppendLine("Prevent sending mail. (Matched the prevent day and time settings).");
            logBuilder.AppendLine();
            // There is no try here; a serialization failure passes up to WritePreventNotiryLog,
            // whose catch drops the entry.
            logBuilder.AppendLine(Utility.GetXmlString(config));

            return logBuilder.ToString();
        }

        private static string getNotificationItemListLog( NotificationItemList itemList)
        {
            StringBuilder logBuilder = new StringBuilder();
            try
            {
                logBuilder.AppendLine("Start to Notify.");
                logBuilder.AppendLine();
                // If serialization throws, the empty catch returns only the two heading lines
                // already appended.
                logBuilder.AppendLine(Utility.GetXmlStringMaskPassword(itemList));
            }
            catch
            {
            }
            return logBuilder.ToString();
        }
        private static string getNotificationSettingLog()
        {
            StringBuilder logBuilder = new StringBuilder();
            try
            {
                // Both XML strings are built before anything is appended, so if either throws, the
                // method returns an empty string. A failure on a later line returns the lines
                // appended so far.
                string notificationConfigString = Utility.GetXmlString(ConfigManager.Instance.AdvanceWarningConfig.Notification);
                string errorWarningConfigString = Utility.GetXmlString(ConfigManager.Instance.AdvanceWarningConfig.ErrorWarning);

                // Reads ConfigManager.Instance on each call, so the log shows the settings in
                // force when the notification runs.
                logBuilder.AppendLine("Enable Snmp: " + ConfigManager.Instance.AdvanceWarningConfig.Snmp.EnableSnmp.ToString());
                logBuilder.AppendLine("Enable Mail: " + ConfigManager.Instance.AdvanceWarningConfig.Mail.EnableMail.ToString());
                logBuilder.AppendLine("Notification Setting: ");
                logBuilder.AppendLine(notificationConfigString);
                logBuilder.AppendLine("Error Warning Setting: ");
                logBuilder.AppendLine(errorWarningConfigString);
            }
            catch
            {
            }
            return logBuilder.ToString();
        }

    }
}
