/*
 * Implements IAwsRemoteClientAdapter as a thin pass-through layer. Most methods hand their
 * arguments straight to the static PJAWServiceSender calls aliased as _app, and return that call's
 * ErrorId and out values unchanged. The projector tree, the projector list and a single projector
 * are read through PJAWDatabaseSender, aliased as _database, instead. For these three the adapter
 * works out the ErrorId itself from whether the out value came back null. The class holds no
 * state, so calls can be made in any order and each result depends only on the two senders.
 */
using _app = TALTEREL.AppCommunicator.PJAWServiceSender;
using _database = TALTEREL.AppCommunicator.PJAWDatabaseSender;
using TALTEREL;
using TALTEREL.FirmwareUpdate;
using TALTEREL.RemoteInterface.Data;
using System;
using System.Collections.Generic;

namespace RennoTo.AwsClientForRm
{
	/// <summary>
	/// IAwsRemoteClientAdapterインターフェイスの実装
	/// </summary>
	public sealed class AwsRemoteClientAdapter : IAwsRemoteClientAdapter
	{
		public ErrorId GetLastUpdateDate(out LastUpdateDate date)
		{
			return _app.GetLastUpdateDate(out date);
		}

		public ErrorId GetGeoCukAdjustResult(out GeoCukAdjustResult geoAdjustResult)
		{
			return _app.GetGeoCukAdjustResult(out geoAdjustResult);
		}

		public ErrorId GetGeoCukProjectList(out List<CukProjectList> infos)
		{
			return _app.GetGeoCukProjectList(out infos);
		}

		/// <summary>
		/// GeoCUKのパターンの再調整を要求する
		/// </summary>
		public ErrorId SetGeoCukRecalibration(string cukProjectName, int applicationID, int adjustmentItems = 0, int target = 0)
		{
			// The optional adjustmentItems and target default to 0 here and are forwarded as
			// given, so callers that omit them send 0 to the service.
			return _app.SetGeoCukRecalibration(cukProjectName, applicationID, adjustmentItems, target);
		}

		public ErrorId SetGeoCukMisalignmentRequest(string cukProjectName, int applicationID, int AdjustmentItems = 0)
		{
			return _app.SetGeoCukMisalignmentRequest(cukProjectName, applicationID, AdjustmentItems);
		}

		public ErrorId GetGeoCukAdjustmentHistory(out List<GeoCukAdjustmentHistory> histories)
		{
			return _app.GetGeoCukAdjustmentHistory(out histories);
		}

		public ErrorId GetIxritecCommandScheduleInfo(out List<CommandListScheduleInfo> scheduleInfo)
		{
			return _app.GetIxritecCommandScheduleInfo(out scheduleInfo);
		}

		public ErrorId SetUpdateIxritecCommandScheduleInfo(int action, List<CommandListScheduleInfo> infos)
		{
			return _app.SetUpdateIxritecCommandScheduleInfo(action, infos);
		}

		public ErrorId GetLanguage(out LanguageInfo info)
		{
			return _app.GetLanguage(out info);
		}

		public ErrorId GetApplicationInfo(out RemoteApplicationInfo info)
		{
			return _app.GetApplicationInfo(out info);
		}

		public ErrorId GetGeneralSetting(out GeneralSetting setting)
		{
			return _app.GetGeneralSetting(out setting);
		}

		public ErrorId SetGeneralSetting(GeneralSetting before, GeneralSetting changed)
		{
			return _app.SetGeneralSetting(before, changed);
		}

		public ErrorId GetProjectorTree(out RemoteTreeNode tree)
		{
			// The outcome is decided only by the out value: a null tree maps to DatabaseIsInvalid
			// and any non-null tree to Ok. Callers such as DeviceDataAccesor rely on Ok meaning
			// the root node is non-null.
			_database.GetProjectorTree(out tree);

			//tree は null でない事を確認する。
			if (tree == null)
			{
				return ErrorId.DatabaseIsInvalid;
			}

			return ErrorId.Ok;
		}

		public ErrorId GetProjectorList(out List<ProjectorListInfo> list)
		{
			// Same rule as the tree: Ok means list is non-null, though it may still be empty.
			_database.GetProjectorList(out list);

			//list は null でない事を確認する。
			if (list == null)
			{
				return ErrorId.DatabaseIsInvalid;
			}

			return ErrorId.Ok;
		}

		public ErrorId GetProjector(Guid id, GetNodeType type, out RemoteProjectorInfo info)
		{
			// Reads one projector by id from the database sender. A null info becomes
			// DatabaseIsInvalid, so callers that ignore the ErrorId must still check info for
			// null.
			_database.GetProjector(id, out info);

			//info は null でない事を確認する。
			if (info == null)
			{
				return ErrorId.DatabaseIsInvalid;
			}

			return ErrorId.Ok;
		}

		/// <summary>
		/// Projectorのエラー情報を取得する
		/// </summary>
		public ErrorId GetProjectorError(Guid id, out ProjectorErrorInfo info)
		{
			return _app.GetProjectorError(id, out info);
		}

		public ErrorId GetProjectorErrorPlus(Guid id, out ProjectorErrorInfo info)
		{
			return _app.GetProjectorErrorPlus(id, out info);
		}

		public ErrorId GetMaintenanceInfo(Guid id, out MaintenanceInfo info)
		{
			return _app.GetMaintenanceInfo(id, out info);
		}

		public ErrorId GetAroundDeviceInfo(Guid deviceId, out RemoteAroundDeviceInfo aroundDeviceInfo)
		{
			return _app.GetAroundDeviceInfo(deviceId, out aroundDeviceInfo);
		}

		/// <summary>
		/// 未読ログ数量の情報を取得する
		/// </summary>
		public ErrorId GetNumberUnreadErrorLog(out NumberUnreadErrorLogInfo info)
		{
			return _app.GetNumberUnreadErrorLog(out info);
		}

		/// <summary>
		/// 機器の制御をリクエストする
		/// </summary>
		public ErrorId RequestDeviceControl(List<ControlRequest> list)
		{
			return _app.RequestDeviceControl(list);
		}

		public ErrorId GetGeoCukRMIAInformation(out CukRMIAInformation information)
		{
			return _app.GetGeoCukRMIAInformation(out information);
		}


		public ErrorId QueryState(QueryStateRequestType type, out QueryStateInfo info)
		{
			return _app.QueryState(type, out info);
		}

		public ErrorId GetDeviceControlResult(out List<ControlResponse> ctrlResponse)
		{
			return _app.GetDeviceControlResult(out ctrlResponse);
		}

		/// <summary>
		/// The firmware request goes to the service sender keyed by device Guid, and result and the
		/// returned ErrorId both come from that sender.
		/// </summary>
		public ErrorId RequestFirmwareUpdate(Dictionary<Guid, FirmwareUpdateInfo> list, out FirmwareUpdateRequestResult result)
		{
			return _app.RequestFirmwareUpdate(list, out result);
		}

		public ErrorId RequestDeviceLog(List<Guid> list)
		{
			return _app.RequestDeviceLog(list);
		}

		public ErrorId RequestRemotePreview(List<Guid> list)
		{
			return _app.RequestRemotePreview(list);
		}

		public ErrorId RequestUpdateLicense(string filePath)
		{
			return _app.RequestUpdateLicense(filePath);
		}
	}
}
