/*
 * Sends one content item, with an optional interrupt setting, to each selected projector through
 * the shared base process. CreateExecuteData turns the ContentDeliveryInfo argument into a single
 * actor chain per projector. CheckBeforeExecute then verifies the content file on disk before the
 * projector is queued. OnOneScheduleDone turns each finished chain into a SendContentEventArgs
 * raised through OneSceduleDone. The same info object is used for every projector passed to
 * Execute.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Dorvitro.Comm.Projector;
using Dorvitro.Comm.Projector.Signage;
using BRIROREN.Proc.SignageProcess.Actor;
using BRIROREN.Proc.SignageProcess.Data;
using SignageDataManager;
using SignageDataManager.Data.SupportContents;
using SignageDataManager.FileListCreator;
using SignageXml.Info;

namespace BRIROREN.Proc.SignageProcess
{
	/// <summary>
	/// プロジェクタコミュニケーションモニタのデジタルサイネージ処理
	///  コンテンツを送信する処理
	/// </summary>
	public class SendContentsProcess : SignageProcessBase
	{
		/// <summary>
		/// スケジュール送信時のイベント
		/// </summary>
		public event EventHandler<SendContentEventArgs> OneSceduleDone = delegate { };

		/// <summary>
		/// SendContentsProcess
		/// </summary>
		public SendContentsProcess()
		{
		}

		/// <summary>
		/// スケジュール送信のデータを作成する
		/// </summary>
		/// <returns>スケジュール送信のデータ</returns>
		protected override SignageExecuteData CreateExecuteData(ClsProjectorInfo pjInfo, object obj)
		{
			// The cast throws if obj is some other type, but a null obj passes through and is
			// handled in createExecuteActorData.
			ContentDeliveryInfo info = (ContentDeliveryInfo)obj;
			SignageExecuteData exeData = new SignageExecuteData(pjInfo);
			exeData.ExeActorDataList = createExecuteActorData(exeData.IpAddress, exeData.UserId, exeData.Password, info);
			return exeData;
		}

		/// <summary>
		/// 実行前チェック
		/// </summary>
		/// <param name="data">実行データ</param>
		/// <returns>結果</returns>
		protected override ProcessResults CheckBeforeExecute(SignageExecuteData data)
		{
			// Execute calls this only once the actor data list is non-empty, and
			// createExecuteActorData builds at most one entry, so First is that entry.
			ExecuteSendContentActorData actorData = (ExecuteSendContentActorData)data.ExeActorDataList.First();
			// Success maps to Completed and a missing file to Error_ContentNotFound; every other
			// ErrorId, including NotSupportContents and any failure from the content's own check,
			// becomes Error_ContentInvalid.
			switch (checkContent(actorData.Args.Info.FilePath))
			{
				case ErrorId.Success:
					return ProcessResults.Completed;

				case ErrorId.ContentsNotFound:
					return ProcessResults.Error_ContentNotFound;

				default:
					return ProcessResults.Error_ContentInvalid;
			}
		}

		/// <summary>
		/// １つのスケジュール送信完了時
		/// </summary>
		/// <param name="actorData">スケジュール送信のデータ</param>
		protected override void OnOneScheduleDone(ClsProjectorInfo pjInfo, ExecuteActorDataBase actorData)
		{
			// The actor data here comes from createExecuteActorData, so the casts to
			// ExecuteSendContentActorData hold.
			SendContentEventArgs e = new SendContentEventArgs(pjInfo);
			e.ExecuteResult = actorData.OneScheduleResult;
			e.SignageCommResult = ((ExecuteSendContentActorData)actorData).SignageCommResult;
			e.SignageErrorDetail = ((ExecuteSendContentActorData)actorData).SignageErrorDetail;
			e.Args = ((ExecuteSendContentActorData)actorData).Args;
			OneSceduleDone(this, e);
		}

		private List<ExecuteActorDataBase> createExecuteActorData(string ip, string userName, string password, ContentDeliveryInfo info)
		{
			List<ExecuteActorDataBase> actorDataList = new List<ExecuteActorDataBase>();

			ExecuteActorDataBase actorData = new ExecuteSendContentActorData(ip, userName, password);
			// With no info the list stays empty, which the base Execute reports as
			// Error_Unexecuted without running anything.
			if (null == info)
			{
				return actorDataList;
			}
			ContentInfoXml content = (ContentInfoXml)info.ContentInfo;
			InterruptInfoXml interrupt = (InterruptInfoXml)info.InterruptInfo;
			((ExecuteSendContentActorData)actorData).Args.Info.FilePath = info.FilePath;
			// Steps run in this order: read projector info, register the content, then register
			// the interrupt only when one is given.
			actorData.ActorList.Add(new SignageGetProjectorInfoActor());
			actorData.ActorList.Add(new SignageRegisterContentActor(content));
			if (null != info.InterruptInfo)
			{
				actorData.ActorList.Add(new SignageRegisterInterruptActor(interrupt));
			}
			actorDataList.Add(actorData);

			return actorDataList;
		}

		/// <summary>
		/// Content is checked for existence first, then for a supported type (null from
		/// CreateContents gives NotSupportContents), then by the content's own input check.
		/// </summary>
		private ErrorId checkContent(string filePath)
		{
			if (!File.Exists(filePath))
			{
				return ErrorId.ContentsNotFound;
			}
			ContentsBase base64Conv = SupportContents.CreateContents(filePath);
			if (null == base64Conv)
			{
				return ErrorId.NotSupportContents;
			}
			return base64Conv.CheckInput();
		}

		public class SendContentEventArgs : OneScheduleEventArgsBase
		{
			public SignageDataManager.CreateContentDeliveryInfoArgs Args { get { return _args; } set { _args = value; } }
			private SignageDataManager.CreateContentDeliveryInfoArgs _args = new SignageDataManager.CreateContentDeliveryInfoArgs();

			public SendContentEventArgs(ClsProjectorInfo pjInfo)
				: base(pjInfo)
			{ }
		}
	}
}
