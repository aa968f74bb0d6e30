/*
 * Decides which projector status changes become notification mails and hands them to
 * NotificationMailSender. Notify walks a NotificationItemList and filters each item by its added
 * and recovered statuses. It picks Spool or Empty from the mail settings and the prohibition ID
 * list, then flushes the shared sender once at the end. With Empty, the sender still builds and
 * records the mail in history but sends nothing. The CUK adjustment and device-info paths spool
 * onto a sender supplied by the caller and do not flush it, while TestNotify builds its own sender
 * and sends at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TALTEREL.Configuration;
using TALTEREL.Controller.Notification.Mail;
using TALTEREL.ProjectorInformation;
using TALTEREL.Resource;

namespace TALTEREL.Controller.Notification.Mail
{
	/// <summary>
	/// Holds no state, so every method reads the current ConfigManager settings on each call.
	/// </summary>
	class MailNotify : INotification
	{
		#region コンストラクタ&デストラクタ

		public MailNotify()
		{
		}

		#endregion

		#region メソッド

		/// <summary>
		/// One sender serves the whole loop, so mails spooled for every item are flushed by the
		/// single FlushSendMail call after it.
		/// </summary>
		public void Notify(NotificationItemList itemList)
		{
			// Set once a remaining-capacity mail is spooled. From then on, the remaining-capacity
			// branch is skipped for every later item in this call. When mail is disabled the type
			// is Empty, this stays false, and each item is still recorded.
			bool isSpoolSendMail = false;
			var mailSender = new NotificationMailSender();
			foreach (NotificationItem item in itemList.Items)
			{
				if (this.isNeedNotifyMail(item))
				{
					bool isNeedSyslog = this.isNeedSystemLog(item);
					bool isNotifyRequired = this.isNotifyRequired(item);
					var sendType = isNotifyRequired ? MailSendType.Spool : MailSendType.Empty;
					NotificationLogger.WriteMailNotifyLog(item.Projector, isNotifyRequired);
					mailSender.SendNotificationMail(item.Projector, item.OccurredDateTime, isNeedSyslog, sendType);
					// The device log backup runs for every item that passed isNeedNotifyMail,
					// whether or not a mail is sent.
					BackupLogManager.Instance.SaveDeviceLogForWSA700(item.Projector);
				}
				if (item.IsWarningCapacityInfo && !isSpoolSendMail)
				{
					//残量情報の通知メール
					var sendType = ConfigManager.Instance.AdvanceWarningConfig.Mail.EnableMail ? MailSendType.Spool : MailSendType.Empty;
					NotificationLogger.WriteMailNotifyLog(item.Projector, true);
					if(sendType == MailSendType.Spool)
					{
						//一つでもSpooledが来たらフラッシュまでしない
						isSpoolSendMail = true;
					}
					mailSender.SendRemainingNotificationMail(item.Projector, item.OccurredDateTime, false, sendType, item.RemainingCapacityInfo);
				}

			}
			mailSender.FlushSendMail();
		}

		/// <summary>
		/// Sends immediately with Send rather than Spool, using the SMTP server from the given
		/// config, and does not check EnableMail or the send-time conditions that canSend applies
		/// on the normal path.
		/// </summary>
		public ErrorId TestNotify(MailConfig config)
		{
			var mailSender = new NotificationMailSender(config.SmtpServer);
			var subject = string.Format(ResourceManager.Instance.GetString("NotificationMailContent.Subject"),
				ResourceManager.Instance.GetString("MailNotify.TestMailSubject"));
			var body = string.Format(ResourceManager.Instance.GetString("MailNotify.TestMailBody"),
				ResourceManager.Instance.GetString("MailNotify.ApplicationName"));
			var id = mailSender.SendMail(config, subject, body, string.Empty, MailSendType.Send);
			NotificationLogger.WriteTestMailLog(config, id);
			return id;
		}

		/// <summary>
		/// For Spool, mail must be enabled and a qualifying change must have been added. Category
		/// flags only count when their own notify setting is on. At least one added status must
		/// also not be fully prohibited.
		/// </summary>
		private bool isNotifyRequired(NotificationItem item)
		{
			var notificationConfig = ConfigManager.Instance.AdvanceWarningConfig.Notification;
			if (!ConfigManager.Instance.AdvanceWarningConfig.Mail.EnableMail)
			{
				return false;
			}
			// 取得したエラー番号が1件で通知抑止対象　の判定ロジックを　抑止対象エラー番号リストで除外対象と一致するエラー番号を除外した残りが0件　と　する。
			if (item.IsExistAddedError || item.IsExistAddedWarning ||
				notificationConfig.NotifySettingPartsReplacement.EnableNotifyMail && item.IsExistAddedReplaceInfo ||
				notificationConfig.NotifySettingPartsCleaning.EnableNotifyMail && item.IsExistAddedCleaningInfo ||
				notificationConfig.NotifySettingOverhaul.EnableNotifyMail && item.IsExistAddedOverhaulInfo ||
				notificationConfig.ContinuousOperationConfig.EnableNotifyContinuousOperationInfomation && item.IsExistAddedContinuousOperationInfo ||
				item.IsExistAddedUnconditionallyNotifyInfo)
			{
				// 対象応答追加件数取得
				int intAddedCount = item.AddedStatusList.Count;
				// Example: 3 added statuses of which 2 are wholly prohibited gives 3 != 2, so a
				// mail is required; if all 3 were prohibited the counts match and no mail is sent.
				// An empty added list returns false even when a flag above is set.
				if (0 < intAddedCount)
				{
					// 除外対象追加件数取得
					int intProhibitionCount = this.GetProhibitionIDFromStatusList(item.AddedStatusList);
					if (intAddedCount != intProhibitionCount)
					{
						// 除外対象以外の追加応答がある場合は通知有り
						return true;
					}
					else
					{
						// 応答が除外対象しかない場合は通知無し
						return false;
					}
				}

				// 追加応答が無い場合は通知無し
				return false;
			}
			// 除外対象以外の応答が無い場合は通知無し
			return false;
		}

		/// <summary>
		/// Counts statuses that are completely suppressed. A status without sub-statuses counts
		/// when its own DetailMessageId is in the prohibition list. A status with sub-statuses
		/// counts only when every sub-status matches, and its own ID is ignored. E.g. sub-IDs A and
		/// B with only A prohibited gives subCount 1 of 2, so it is not counted. An empty
		/// prohibition list yields 0.
		/// </summary>
		private int GetProhibitionIDFromStatusList(List<ErrorStatus> statusList)
		{
			int intProhibitionCount = 0;
			var prohibitionIDConfig = ConfigManager.Instance.AdvanceWarningConfig.ProhibitionIDInfo;    // 抑止対象エラー番号

			foreach (var errStatus in statusList)
			{
				if (errStatus.SubStatusList.Count == 0)
				{
					foreach (var prohibitionID in prohibitionIDConfig.ProhibitionIDList)
					{
						// エラー番号前三桁が抑止対象
						if (prohibitionID.ID == errStatus.DetailMessageId)
						{
							intProhibitionCount++;
							break;
						}
					}
				}
				else
				{
					int subCount = 0;
					foreach (var subError in errStatus.SubStatusList)
					{
						foreach (var prohibitionID in prohibitionIDConfig.ProhibitionIDList)
						{
							// エラー番号前三桁が抑止対象
							if (prohibitionID.ID == subError.DetailMessageId)
							{
								subCount++;
								break;
							}
						}
					}

					if (errStatus.SubStatusList.Count() == subCount)
					{
						intProhibitionCount++;
					}
				}
			}
			return intProhibitionCount;
		}

		/// <summary>
		/// A system log is attached only when the projector is connected and reports at least one
		/// status entry.
		/// </summary>
		private bool isNeedSystemLog(NotificationItem item)
		{
			if (item.Projector.ConnectStatus != ProjectorConnectStatus.Connected)
				return false;

			if (item.Projector.Status.List.Count == 0)
				return false;

			return true;
		}

		/// <summary>
		/// E.g. 0 added, 1 recovered and 2 current statuses gives 1 &gt; 0 and 2 &gt; 0, so true; a
		/// projector with an empty status list never qualifies.
		/// </summary>
		private bool isNeedNotifyMail(NotificationItem item)
		{
			var addCount = item.AddedStatusList.Count;
			var recoveredCount = item.RecoveredStatusList.Count;
			var statusCount = item.Projector.Status.List.Count;
			return 0 < (addCount + recoveredCount) && 0 < statusCount;
		}

		#endregion

		#region CUK調整結果メール通知処理

		/// <summary>
		/// Spools a plain-text CUK adjustment report with listPath as attachments on the caller's
		/// sender, without flushing it. When mail is disabled, nothing is built and Success is
		/// returned.
		/// </summary>
		public ErrorId NotifyCukAdjustmentResult(NotificationMailSender sender, CukAdjustmentResultMailInfo adjustmentResultMailInfo, List<string> listPath)
		{
			ErrorId retVal = ErrorId.Success;

			var mailConfig = ConfigManager.Instance.AdvanceWarningConfig.Mail;
			if (mailConfig.EnableMail)
			{
				// 件名、本文の作成
				string subject = ResourceManager.Instance.GetString("CukAdjustment.Subject");
				// Result codes matching none of the branches keep this ERROR text;
				// ResultCompleteWithError also reports ERROR when a limit message is present.
				string AdjustmentResult = ResourceManager.Instance.GetString("CukAdjustment.ERROR");
				if (adjustmentResultMailInfo.AdjustmentResult == (int)TALTEREL.ProjectorInformation.CukAdjustmentResult.ResultSuccess)
				{
					AdjustmentResult = ResourceManager.Instance.GetString("CukAdjustment.DONE0");
				}
				else if (adjustmentResultMailInfo.AdjustmentResult == (int)TALTEREL.ProjectorInformation.CukAdjustmentResult.ResultWarningNotOK)
				{
					AdjustmentResult = ResourceManager.Instance.GetString("CukAdjustment.DONE1");
				}
				else if (adjustmentResultMailInfo.AdjustmentResult == (int)TALTEREL.ProjectorInformation.CukAdjustmentResult.ResultCompleteWithError)
				{
					if (string.IsNullOrEmpty(adjustmentResultMailInfo.LimitNotificationMsg))
					{
						AdjustmentResult = ResourceManager.Instance.GetString("CukAdjustment.DONE2");
					}
					else
					{
						AdjustmentResult = ResourceManager.Instance.GetString("CukAdjustment.ERROR");
					}
				}
				else if (adjustmentResultMailInfo.AdjustmentResult == (int)TALTEREL.ProjectorInformation.CukAdjustmentResult.ResultInterrupt)
				{
					AdjustmentResult = ResourceManager.Instance.GetString("CukAdjustment.INTRPT");
				}
				else if (adjustmentResultMailInfo.AdjustmentResult == (int)TALTEREL.ProjectorInformation.CukAdjustmentResult.ResultSendOnly)
				{
					AdjustmentResult = ResourceManager.Instance.GetString("CukAdjustment.DONE");
				}
				else if (adjustmentResultMailInfo.AdjustmentResult == (int)TALTEREL.ProjectorInformation.CukAdjustmentResult.ResultSendOnlyNotOK)
				{
					AdjustmentResult = ResourceManager.Instance.GetString("CukAdjustment.WARNING");
				}
				// プロジェクターから応答なしという応答が帰ってきた場合に、
				// エラーメールを送信する
				else if (adjustmentResultMailInfo.AdjustmentResult == (int)TALTEREL.ProjectorInformation.CukAdjustmentResult.ResultSendOnlyError)
				{
					AdjustmentResult = ResourceManager.Instance.GetString("CukAdjustment.ERROR");
				}

				// プロジェクト名
				string body = ResourceManager.Instance.GetString("CukAdjustment.ProjectName") + " : " + adjustmentResultMailInfo.ProjectName + Environment.NewLine;
				// 調整日時
				body += ResourceManager.Instance.GetString("CukAdjustment.AdjustmentDate") + " : " + adjustmentResultMailInfo.AdjustmentDateTime.ToString() + Environment.NewLine;

				// ドライの時は調整項目は無い
				if (adjustmentResultMailInfo.AdjustmentItems != (int)CukAdjustItems.CUKADJ_ITEM_NONE)
				{
					// 動作モード
					string cukMode = string.Empty;
					// Mode and item lines are written only when AdjustmentItems is not
					// CUKADJ_ITEM_NONE; any menu other than Recalibration is reported as the
					// misalignment check.
					if (adjustmentResultMailInfo.ExecutionMenu == (int)TALTEREL.ProjectorInformation.CukAdjustmentMenu.Recalibration)
					{
						cukMode = ResourceManager.Instance.GetString("CukAdjustment.Reclibration");
					}
					else
					{
						cukMode = ResourceManager.Instance.GetString("CukAdjustment.CheckMislignment");
					}
					body += ResourceManager.Instance.GetString("CukAdjustment.Mode") + " : " + cukMode + Environment.NewLine;

					// 調整項目
					string adjustmentItems = string.Empty;
					// AdjustmentItems is a bit mask, and each set flag appends its label in the
					// order edge, color, white balance, black level, autofocus, separated by
					// commas. E.g. EDGE and WB set gives the EdgeBlending label, a comma, then the
					// WhiteBalance label.
					if ((adjustmentResultMailInfo.AdjustmentItems & (int)CukAdjustItems.CUKADJ_ITEM_EDGE) == (int)CukAdjustItems.CUKADJ_ITEM_EDGE)
					{
						if (adjustmentItems != string.Empty)
						{
							adjustmentItems += ",";
						}
						adjustmentItems += ResourceManager.Instance.GetString("CukAdjustment.EdgeBlending");
					}
					if ((adjustmentResultMailInfo.AdjustmentItems & (int)CukAdjustItems.CUKADJ_ITEM_COLOR) == (int)CukAdjustItems.CUKADJ_ITEM_COLOR)
					{
						if (adjustmentItems != string.Empty)
						{
							adjustmentItems += ",";
						}
						adjustmentItems += ResourceManager.Instance.GetString("CukAdjustment.ColorMatching");
					}
					if ((adjustmentResultMailInfo.AdjustmentItems & (int)CukAdjustItems.CUKADJ_ITEM_WB) == (int)CukAdjustItems.CUKADJ_ITEM_WB)
					{
						if (adjustmentItems != string.Empty)
						{
							adjustmentItems += ",";
						}
						adjustmentItems += ResourceManager.Instance.GetString("CukAdjustment.WhiteBalance");
					}
					if ((adjustmentResultMailInfo.AdjustmentItems & (int)CukAdjustItems.CUKADJ_ITEM_BL) == (int)CukAdjustItems.CUKADJ_ITEM_BL)
					{
						if (adjustmentItems != string.Empty)
						{
							adjustmentItems += ",";
						}
						adjustmentItems += ResourceManager.Instance.GetString("CukAdjustment.BlackLevel");
					}
					if ((adjustmentResultMailInfo.AdjustmentItems & (int)CukAdjustItems.CUKADJ_ITEM_AFOCUS) == (int)CukAdjustItems.CUKADJ_ITEM_AFOCUS)
					{
						if (adjustmentItems != string.Empty)
						{
							adjustmentItems += ",";
						}
						adjustmentItems += ResourceManager.Instance.GetString("CukAdjustment.AutoFocus");
					}
					body += ResourceManager.Instance.GetString("CukAdjustment.AdjustmentItems") + " : " + adjustmentItems + Environment.NewLine;
				}
				// 調整結果
				body += ResourceManager.Instance.GetString("CukAdjustment.AdjustmentResult") + " : " + AdjustmentResult + " (" + adjustmentResultMailInfo.ErrorCode + ")";

				// The result line ends with the raw ErrorCode in parentheses, and a limit message
				// goes on its own line after it.
				if (!string.IsNullOrEmpty(adjustmentResultMailInfo.LimitNotificationMsg))
				{
					body += Environment.NewLine + adjustmentResultMailInfo.LimitNotificationMsg;
				}
				// The returned id is logged together with the adjustment info and then returned.
				retVal = sender.SendMail2(mailConfig, subject, body, listPath, MailSendType.Spool);
				NotificationLogger.WriteCUKAdjustmentMailLog(adjustmentResultMailInfo, retVal);
			}

			return retVal;
		}
		#endregion

		#region 機器情報（型式、定格ランプ情報）変更メール通知処理

		/// <summary>
		/// Each entry is recorded and, where allowed, spooled on the caller's sender; the log line
		/// is written with true whatever the send type.
		/// </summary>
		public void NotifyDeviceInfo(NotificationMailSender sender, List<DeviceErrorStatus> deviceErrorStatusList)
		{
			foreach (var item in deviceErrorStatusList)
			{
				var sendType = this.isNotifyDeviceInfoRequired(item) ? MailSendType.Spool : MailSendType.Empty;
				sender.SendDeviceInfoMail(item, sendType);
				NotificationLogger.WriteMailNotifyLog(item.Projector, true);
			}
		}

		/// <summary>
		/// True only when mail is enabled and at least one error status has a DetailMessageId
		/// absent from the prohibition list. An empty or all-prohibited list yields false, so the
		/// mail is recorded but not sent.
		/// </summary>
		private bool isNotifyDeviceInfoRequired(DeviceErrorStatus item)
		{
			var isNotifyRequired = false;
			var notificationConfig = ConfigManager.Instance.AdvanceWarningConfig.Notification;
			if (ConfigManager.Instance.AdvanceWarningConfig.Mail.EnableMail)
			{
				if (item.ErrorStatusList.Count > 0)
				{
					var prohibitionIDConfig = ConfigManager.Instance.AdvanceWarningConfig.ProhibitionIDInfo;    // 抑止対象エラー番号
					foreach (var errStatus in item.ErrorStatusList)
					{
						if (!prohibitionIDConfig.ProhibitionIDList.Exists(n => n.ID == errStatus.DetailMessageId))
						{
							//エラー番号がwsaErrStat1とwsaErrStat2に混在しているので、抑止リストと突き合わせる
							isNotifyRequired = true;
						}
					}
				}
			}

			return isNotifyRequired;
		}

		#endregion
	}
}
