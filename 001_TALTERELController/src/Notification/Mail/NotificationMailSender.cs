/*
 * Builds, records and sends notification mails through one SMTP client created from server
 * settings at construction. Each Send*Mail method first creates content with
 * NotificationMailCreator and adds it to NotificationMailHistoryManager. It passes the mail to
 * SendMail only if the send type is not Empty and the send-time conditions allow. Spool goes to
 * the client's Spool and FlushSendMail calls the same client's Flush, so spooling and flushing
 * must use the same instance.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using TALTEREL.Configuration;
using TALTEREL.ProjectorInformation;
using TALTEREL.RemainingCapacityInfo;
using TALTEREL.Resource;
using TALTEREL.Smtp;
using SmtpClient = TALTEREL.Smtp.SmtpClient;

namespace TALTEREL.Controller.Notification.Mail
{
	public class NotificationMailSender
	{
		#region フィールド

		/// <summary>
		/// Created once in the constructor; every send, spool and flush of this instance goes
		/// through it.
		/// </summary>
		private SmtpClient _tkmpSmtpClient;

		#endregion

		#region コンストラクタ

		/// <summary>
		/// Uses the saved SMTP server settings; the other constructor takes settings explicitly, as
		/// the test mail does.
		/// </summary>
		public NotificationMailSender()
			: this(ConfigManager.Instance.AdvanceWarningConfig.Mail.SmtpServer)
		{ }

		public NotificationMailSender(SmtpServerConfig config)
		{
			this._tkmpSmtpClient = this.getSmtpClient(config);
		}

		#endregion

		#region メソッド

		/// <summary>
		/// Returns true once content is built and recorded, even when sending is skipped or
		/// SendMail reports an error; only an exception gives false, after being logged.
		/// </summary>
		public bool SendDeviceInfoMail(DeviceErrorStatus deviceErrorStatus, MailSendType sendType)
		{
			try
			{
				var mailConfig = ConfigManager.Instance.AdvanceWarningConfig.Mail;
				var mailCreator = new NotificationMailCreator(deviceErrorStatus.Projector);
				var managedObject = ProjectorManager.Instance.GetNode(deviceErrorStatus.Projector.Id) ?? deviceErrorStatus.Projector;
				NotificationMailContent mailContent;
				// Locks the node held by ProjectorManager when there is one, otherwise the passed
				// object, so content creation and the history entry are serialized with other code
				// locking the same node; the send happens outside the lock.
				lock (managedObject)
				{
					mailContent = mailCreator.CreateDeviceInfoMailContent(string.Empty, mailConfig, deviceErrorStatus);
					var id = NotificationMailHistoryManager.Instance.AddNotificationMail(mailContent);
					if (id != ErrorId.Success)
					{
						//エラー履歴の追加が失敗しても通知は行うので、警告ログだけ残しておく
						Logger.Instance.WriteTrace(EventLogEntryType.Error, id, "Failed to add DeviceInfoMail");
					}
				}
				if (sendType != MailSendType.Empty)
				{
					if (this.canSend(mailConfig))
					{
						this.SendMail(mailConfig, mailContent.SubjectString, mailContent.BodyString, string.Empty, sendType);
					}
				}
				return true;
			}
			catch (Exception e)
			{
				Logger.Instance.WriteTrace(e);
			}
			return false;
		}

		/// <summary>
		/// 異常警告/除外を通知メールを送る。
		/// </summary>
		/// <param name="projectorInfo"></param>
		/// <param name="detectionDateTime"></param>
		/// <param name="isNeedSysLog"></param>
		/// <param name="sendType"></param>
		/// <returns></returns>
		public bool SendNotificationMail(DeviceInfoBase projectorInfo, DateTime detectionDateTime, bool isNeedSysLog, MailSendType sendType)
		{
			try
			{
				string filePath = string.Empty;
				var mailConfig = ConfigManager.Instance.AdvanceWarningConfig.Mail;
				var mailCreater = new NotificationMailCreator(projectorInfo);
				var managedObject = ProjectorManager.Instance.GetNode(projectorInfo.Id) ?? projectorInfo;
				NotificationMailContent mailContent;
				lock (managedObject)
				{
					if (isNeedSysLog)
					{
						filePath = SystemLogManager.Instance.SaveSystemLog(projectorInfo, detectionDateTime, false);
						// システムログが取得出来なかったら、添付ファイルとしては無しにする。（メール本体には「添付ファイル：あり」と記述される）
						if (!File.Exists(filePath))
						{
							filePath = string.Empty;
						}
					}

					mailContent = mailCreater.CreateMailContent(
						filePath,
						mailConfig,
						detectionDateTime);
					var id = NotificationMailHistoryManager.Instance.AddNotificationMail(mailContent);
					if (id != ErrorId.Success)
					{
						//エラー履歴の追加が失敗しても通知は行うので、警告ログだけ残しておく
						Logger.Instance.WriteTrace(EventLogEntryType.Error, id, "Failed to add NotificationMail");
					}
				}
				if (sendType != MailSendType.Empty)
				{
					if (this.canSend(mailConfig))
					{
						this.SendMail(mailConfig, mailContent.SubjectString, mailContent.BodyString, filePath, sendType);
					}
				}
				return true;
			}
			catch (Exception e)
			{
				Logger.Instance.WriteTrace(e);
			}
			return false;
		}

		/// <summary>
		/// Unlike the other two send methods, no node lock is taken and no file is attached,
		/// because filePath stays empty.
		/// </summary>
		public bool SendRemainingNotificationMail(DeviceInfoBase projectorInfo, DateTime detectionDateTime, bool isNeedSysLog, MailSendType sendType, RemainingCapacityInfo.RemainingCapacityInfo remainingInfo)
		{
			try
			{
				string filePath = string.Empty;
				var mailConfig = ConfigManager.Instance.AdvanceWarningConfig.Mail;
				var mailCreater = new NotificationMailCreator(projectorInfo);

				var mailContent = mailCreater.CreateRemainingMailContent(filePath,mailConfig,detectionDateTime,remainingInfo);
				var id = NotificationMailHistoryManager.Instance.AddNotificationMail(mailContent);
				if (id != ErrorId.Success)
				{
					//エラー履歴の追加が失敗しても通知は行うので、警告ログだけ残しておく
					Logger.Instance.WriteTrace(EventLogEntryType.Error, id, "Failed to add NotificationMail");
				}
				
				if (sendType != MailSendType.Empty)
				{
					if (this.canSend(mailConfig))
					{
						this.SendMail(mailConfig, mailContent.SubjectString, mailContent.BodyString, filePath, sendType);
					}
				}
				return true;
			}
			catch (Exception e)
			{
				Logger.Instance.WriteTrace(e);
			}
			return false;
		}

		/// <summary>
		/// Returns the client's Flush result and logs failures; an exception is logged and reported
		/// as FailureSendMailControllerInternalError.
		/// </summary>
		public ErrorId FlushSendMail()
		{
			try
			{
				var result = this._tkmpSmtpClient.Flush();
				if (result != ErrorId.Success)
				{
					Logger.Instance.WriteTrace(EventLogEntryType.Error, result, "Failed to Flush NotificationMail");
				}
				return result;
			}
			catch (System.Exception e)
			{
				Logger.Instance.WriteTrace(e);
			}
			return ErrorId.FailureSendMailControllerInternalError;
		}

		/// <summary>
		/// Returns FailureSendMailControllerInvalidParam without touching the client when the
		/// sender address, an enabled recipient, the server name, the subject or the body is
		/// missing, or the port is negative; port 0 passes. A sendType of Empty matches neither
		/// branch, so FailureSendMailControllerInternalError is logged and returned.
		/// </summary>
		public ErrorId SendMail(
			MailConfig mailConfig,
			string subject,
			string body,
			string attachFilePath,
			MailSendType sendType)
		{
			if (string.IsNullOrEmpty(mailConfig.FromAddress) ||
				mailConfig.GetEnableToAddressList().Count <= 0 ||
				string.IsNullOrEmpty(mailConfig.SmtpServer.ServerName) ||
				mailConfig.SmtpServer.PortNumber < 0 ||
				string.IsNullOrEmpty(subject) ||
				string.IsNullOrEmpty(body))
			{
				return ErrorId.FailureSendMailControllerInvalidParam;
			}

			ErrorId id = ErrorId.FailureSendMailControllerInternalError;
			if (MailSendType.Send == sendType)
			{
				id = this._tkmpSmtpClient.Send(
					mailConfig.FromAddress,
					mailConfig.GetEnableToAddressList(),
					subject,
					body,
					attachFilePath);
			}
			else if (MailSendType.Spool == sendType)
			{
				id = this._tkmpSmtpClient.Spool(
					mailConfig.FromAddress,
					mailConfig.GetEnableToAddressList(),
					subject,
					body,
					attachFilePath);
			}

			if (id != ErrorId.Success)
			{
				Logger.Instance.WriteTrace(EventLogEntryType.Error, id, "Failed to send NotificationMail");
			}

			return id;
		}

		/// <summary>
		/// Same checks and dispatch as SendMail, but passes a list of attachment paths to Send2 or
		/// Spool2.
		/// </summary>
		public ErrorId SendMail2(
			MailConfig mailConfig,
			string subject,
			string body,
			List<string> listPath,
			MailSendType sendType)
		{
			if (string.IsNullOrEmpty(mailConfig.FromAddress) ||
				mailConfig.GetEnableToAddressList().Count <= 0 ||
				string.IsNullOrEmpty(mailConfig.SmtpServer.ServerName) ||
				mailConfig.SmtpServer.PortNumber < 0 ||
				string.IsNullOrEmpty(subject) ||
				string.IsNullOrEmpty(body))
			{
				return ErrorId.FailureSendMailControllerInvalidParam;
			}

			ErrorId id = ErrorId.FailureSendMailControllerInternalError;
			if (MailSendType.Send == sendType)
			{
				id = this._tkmpSmtpClient.Send2(
					mailConfig.FromAddress,
					mailConfig.GetEnableToAddressList(),
					subject,
					body,
					listPath);
			}
			else if (MailSendType.Spool == sendType)
			{
				id = this._tkmpSmtpClient.Spool2(
					mailConfig.FromAddress,
					mailConfig.GetEnableToAddressList(),
					subject,
					body,
					listPath);
			}

			if (id != ErrorId.Success)
			{
				Logger.Instance.WriteTrace(EventLogEntryType.Error, id, "Failed to send NotificationMail");
			}

			return id;
		}

		/// <summary>
		/// Evaluates the configured send conditions against the current local time and logs when
		/// sending is held back.
		/// </summary>
		private bool canSend(MailConfig mailConfig)
		{
			if (!mailConfig.SendConditions.CanSend(DateTime.Now))
			{
				NotificationLogger.WritePreventNotiryLog(mailConfig.SendConditions);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Maps the configured authentication to the client's type and credentials. An unmatched
		/// SMTP AUTH mechanism stays None, and an authentication type outside the three cases
		/// leaves the client null.
		/// </summary>
		private SmtpClient getSmtpClient(SmtpServerConfig smtpServerConfig)
		{
			SmtpAuthenticationType type = smtpServerConfig.AuthenticationType;
			SmtpClient client = null;
			switch (type)
			{
				case SmtpAuthenticationType.SmtpAuthentication:
					SmtpAuthenticationConfig smtpAuthentication = smtpServerConfig.AuthenticationConfig as SmtpAuthenticationConfig;
					TALTEREL.Smtp.AuthenticationType authType = TALTEREL.Smtp.AuthenticationType.None;
					switch(smtpAuthentication.Mechanism)
					{
						case SmtpAuthenticationMechanism.CramMd5:
							authType = TALTEREL.Smtp.AuthenticationType.SmtpCramMd5;
							break;
						case SmtpAuthenticationMechanism.Login:
							authType = TALTEREL.Smtp.AuthenticationType.SmtpLogin;
							break;
						case SmtpAuthenticationMechanism.Plain:
							authType = TALTEREL.Smtp.AuthenticationType.SmtpPlain;
							break;
					}
					client = new SmtpClient(
						authType, 
						smtpServerConfig.ServerName,
						smtpServerConfig.PortNumber,
						smtpAuthentication.UserName,
						smtpAuthentication.Password);
					break;
				// POP before SMTP passes the POP server's own host, port and credentials along
				// with the SMTP server.
				case SmtpAuthenticationType.PopBeforeSmtp:
					PopBeforeSmtpConfig popBeforeSmtp = smtpServerConfig.AuthenticationConfig as PopBeforeSmtpConfig;
					client = new SmtpClient(
						TALTEREL.Smtp.AuthenticationType.PopBeforeSmtp, 
						smtpServerConfig.ServerName,
						smtpServerConfig.PortNumber,
						popBeforeSmtp.PopServer.ServerName,
						popBeforeSmtp.PopServer.PortNumber,
						popBeforeSmtp.PopServer.UserName,
						popBeforeSmtp.PopServer.Password);
					break;
				case SmtpAuthenticationType.None:
					client = new SmtpClient(
						TALTEREL.Smtp.AuthenticationType.None, 
						smtpServerConfig.ServerName,
						smtpServerConfig.PortNumber);
					break;
			}
			return client;
		}
		#endregion
	}
}
