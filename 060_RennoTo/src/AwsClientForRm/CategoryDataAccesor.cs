/*
 * Fetches single data categories through IAwsRemoteClientAdapter and wraps them into the RennoTo
 * send types, stamped with the caller's last update date. Each method discards the adapter's
 * ErrorId and decides only on the out value. A null result yields null, so callers must treat null
 * as nothing to send. The two error methods also look up the projector and attach it to the
 * ErrorForSend.
 */
using System;

using TALTEREL.RemoteInterface.Data;
using RennoTo.Data;

namespace RennoTo.AwsClientForRm
{
	/// <summary>
	/// Aws設備からデータを取得する
	/// 10分間隔ではないもの
	/// </summary>
	internal sealed class CategoryDataAccesor
	{
		private readonly IAwsRemoteClientAdapter _client;

		public CategoryDataAccesor(IAwsRemoteClientAdapter client)
		{
			_client = client;
		}

		/// <summary>
		/// 未読ログ数量を取得する
		/// </summary>
		internal ForGuiForSend GetNumberUnreadErrorLog()
		{
			_client.GetNumberUnreadErrorLog(out var numberUnreadErrorLogInfo);

			if (numberUnreadErrorLogInfo == null)
			{
				return null;
			}

			return new ForGuiForSend(numberUnreadErrorLogInfo.Number);
		}

		/// <summary>
		/// AroundDeviceInfoデータを取得する
		/// </summary>
		internal AroundDeviceForSend GetAroundDeviceInfo(DateTime lastUpdateDate, Guid deviceId)
		{
			 // Unlike the other methods here, this one takes lastUpdateDate before deviceId, so
			 // argument order must be watched at call sites.
			 _client.GetAroundDeviceInfo(deviceId, out var aroundDeviceInfo);

			if (aroundDeviceInfo == null)
			{
				return null;
			}

			return new AroundDeviceForSend(lastUpdateDate, deviceId, aroundDeviceInfo);
		}

		/// <summary>
		/// メンテナンス情報を取得する
		/// </summary>
		internal MainteForSend GetMaintenanceInfo(Guid deviceId, DateTime lastUpdateDate)
		{
			_client.GetMaintenanceInfo(deviceId, out var maintenanceInfo);

			if (maintenanceInfo == null)
			{
				return null;
			}

			return new MainteForSend(deviceId, lastUpdateDate, maintenanceInfo);
		}

		/// <summary>
		/// プロジェクターのエラー情報を取得する
		/// </summary>
		internal ErrorForSend GetProjectorError(Guid deviceId, DateTime lastUpdateDate)
		{
			_client.GetProjectorError(deviceId, out var projectorError);
			// The ErrorId of this lookup is not checked, so projector may be null when it is
			// handed to ErrorForSend.
			_client.GetProjector(deviceId, GetNodeType.ProjectorGateway, out var projector);

			if (projectorError == null)
			{
				return null;
			}

			// DateTime.Now stamps the moment of collection, kept separate from lastUpdateDate,
			// which comes from the caller.
			return new ErrorForSend(deviceId, DateTime.Now, projectorError.Error, lastUpdateDate, projector);
		}

		/// <summary>
		/// プロジェクター＋のエラー情報を取得する
		/// </summary>
		internal ErrorForSend GetProjectorErrorPlus(Guid deviceId, DateTime lastUpdateDate)
		{
			_client.GetProjectorErrorPlus(deviceId, out var projectorError);
			_client.GetProjector(deviceId, GetNodeType.ProjectorGateway, out var projector);

			if (projectorError == null)
			{
				return null;
			}

			return new ErrorForSend(deviceId, DateTime.Now, projectorError.Error, lastUpdateDate, projector);
		}
	}
}
