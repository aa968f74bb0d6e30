/*
 * Uploads schedules to each selected projector through the shared base process, using an
 * UploadListCreator as the argument. For every schedule file it builds one actor chain: read
 * projector info, register the content items, playlists and day info found among that schedule's
 * files, then register the schedule or weekday itself. Files are sorted into these groups by their
 * XML root name, each pass removing what it used. A schedule whose files fail to load gets a
 * single failing step instead, and each finished schedule is raised through OneScheduleDone with
 * its schedule info.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dorvitro.Comm.Projector;
using Dorvitro.Comm.Projector.Signage;
using BRIROREN.Proc.SignageProcess.Actor;
using BRIROREN.Proc.SignageProcess.Data;
using SignageDataManager;
using SignageDataManager.FileListCreator;
using FlatContentXml;
using SignageXml;
using SignageXml.Info;

namespace BRIROREN.Proc.SignageProcess
{
    using ScheduleInfo = SignageDataManager.ScheduleInfo;
	/// <summary>
	/// プロジェクタコミュニケーションモニタのデジタルサイネージ処理
	///  スケジュールを送信する処理
	/// </summary>
	public class UploadSchedulesProcess : SignageProcessBase
	{
		/// <summary>
		/// Separate from the base class's private flag; passed to every LoadFromFile call below.
		/// </summary>
		protected const bool _is_crypt = true;

		/// <summary>
		/// スケジュール送信時のイベント
		/// </summary>
		public event EventHandler<UploadEventArgs> OneScheduleDone = delegate { };

		/// <summary>
		/// UploadSchedulesProcess
		/// </summary>
		public UploadSchedulesProcess()
		{
		}

		/// <summary>
		/// スケジュール送信のデータを作成する
		/// </summary>
		/// <returns>スケジュール送信のデータ</returns>
		protected override SignageExecuteData CreateExecuteData(ClsProjectorInfo pjInfo, object obj)
		{
			UploadListCreator creator = (UploadListCreator)obj;
			SignageExecuteData exeData = new SignageExecuteData(pjInfo);
			exeData.ExeActorDataList = createExecuteActorData(exeData.IpAddress, exeData.UserId, exeData.Password, creator);
			return exeData;
		}

		/// <summary>
		/// １つのスケジュール送信完了時
		/// </summary>
		/// <param name="actorData">スケジュール送信のデータ</param>
		protected override void OnOneScheduleDone(ClsProjectorInfo pjInfo, ExecuteActorDataBase actorData)
		{
			UploadEventArgs e = new UploadEventArgs(pjInfo);
			e.ExecuteResult = actorData.OneScheduleResult;
			e.SignageCommResult = ((ExecuteUploadActorData)actorData).SignageCommResult;
			e.SignageErrorDetail = ((ExecuteUploadActorData)actorData).SignageErrorDetail;
			e.Info = ((ExecuteUploadActorData)actorData).Info;
			OneScheduleDone(this, e);
		}

		private List<ExecuteActorDataBase> createExecuteActorData(string ip, string userName, string password, UploadListCreator creator)
		{
			List<ExecuteActorDataBase> actorDataList = new List<ExecuteActorDataBase>();
			// A null creator yields no schedules, which the base Execute reports as
			// Error_Unexecuted.
			if (null == creator)
			{
				return actorDataList;
			}
			foreach (ScheduleFileInfo info in creator.GetScheduleFiles())
			{
				ExecuteUploadActorData actorData = new ExecuteUploadActorData(ip, userName, password);
				List<FilePathInfo> files = new List<FilePathInfo>();

				// Added before the try blocks, though a load error later clears it along with
				// everything else.
				actorData.ActorList.Add(new SignageGetProjectorInfoActor());
				// If more than one group fails, only the last error is kept.
				Exception loadError = null;
				try
				{
					// Each group is caught on its own, and a bad file's error is kept so the
					// schedule is reported as failed instead of being sent without its steps.
					files = creator.GetFiles(info);
					// If GetFiles throws, files stays the empty list, so the playlist and day
					// passes add nothing before the error replaces the steps.
					actorData.ActorList.AddRange(getRegisterContentActor(creator, ref files));
				}
				catch (Exception ex)
				{ loadError = ex; }
				try
				{
					actorData.ActorList.AddRange(getRegisterPlaylistActor(ref files));
				}
				catch (Exception ex)
				{ loadError = ex; }
				try
				{
					actorData.ActorList.AddRange(getRegisterDayInfoActor(ref files));
				}
				catch (Exception ex)
				{ loadError = ex; }
				// The schedule or weekday step comes last, after its content, playlists and days;
				// an Xml of any other type adds no final step.
				if (info.Xml is ScheduleInfoXml)
				{
					actorData.ActorList.Add(new SignageRegisterScheduleInfoActor((ScheduleInfoXml)info.Xml));
				}
				else if (info.Xml is WeekdayInfoXml)
				{
					// The weekday code comes from the file name; this call sits outside the try
					// blocks, so a bad name throws out of CreateExecuteData.
					actorData.ActorList.Add(new SignageRegisterWeekdayInfoActor((WeekdayInfoXml)info.Xml, getWeekdayCode(info.Path)));
				}

				// A schedule whose files failed to load sends nothing: its only step fails, so it
				// ends as incomplete and the other schedules still go.
				if (null != loadError)
				{
					actorData.ActorList.Clear();
					actorData.ActorList.Add(new LoadErrorActor(loadError));
				}

				// Set even after a load error, so the event still tells which schedule failed.
				actorData.Info = info.Schedule;

				actorDataList.Add(actorData);
			}
			return actorDataList;
		}

		private List<SignageExecuteActorBase> getRegisterContentActor(UploadListCreator creator, ref List<FilePathInfo> filePathList)
		{
			List<SignageExecuteActorBase> actorList = new List<SignageExecuteActorBase>();
			List<FilePathInfo> deleteList = new List<FilePathInfo>();
			foreach (FilePathInfo path in filePathList)
			{
				// getXmlRoot opens the file once to classify it, and LoadFromFile reads it again
				// when it matches.
				if (XmlRoot.Item == getXmlRoot(path.Path))
				{
					ContentInfoXml xml = new ContentInfoXml();
					xml.LoadFromFile(path.Path, _is_crypt);
					// Looks up the content file path through the creator and stores it on the XML
					// for the upload step.
					xml.ExtendProperty.FilePath = creator.GetFilePath(xml);
					actorList.Add(new SignageRegisterContentUploadActor(xml));
					deleteList.Add(path);
				}
			}
			// Consumed files are removed after the loop, since removing inside the foreach would
			// invalidate the enumerator; later passes then see only the rest.
			filePathList.RemoveAll(item => deleteList.Contains(item));
			return actorList;
		}

		private List<SignageExecuteActorBase> getRegisterPlaylistActor(ref List<FilePathInfo> filePathList)
		{
			List<SignageExecuteActorBase> actorList = new List<SignageExecuteActorBase>();
			List<FilePathInfo> deleteList = new List<FilePathInfo>();
			foreach (FilePathInfo path in filePathList)
			{
				if (XmlRoot.PlayList == getXmlRoot(path.Path))
				{
					PlayListInfoXml xml = new PlayListInfoXml();
					xml.LoadFromFile(path.Path, _is_crypt);
					// The playlist actor also gets the path of its own file.
					actorList.Add(new SignageRegisterPlayListActor(xml, path.Path));
					deleteList.Add(path);
				}
			}
			filePathList.RemoveAll(item => deleteList.Contains(item));
			return actorList;
		}

		private List<SignageExecuteActorBase> getRegisterDayInfoActor(ref List<FilePathInfo> filePathList)
		{
			List<SignageExecuteActorBase> actorList = new List<SignageExecuteActorBase>();
			List<FilePathInfo> deleteList = new List<FilePathInfo>();
			foreach (FilePathInfo path in filePathList)
			{
				if (XmlRoot.Day == getXmlRoot(path.Path))
				{
					DayInfoXml xml = new DayInfoXml();
					xml.LoadFromFile(path.Path, _is_crypt);
					actorList.Add(new SignageRegisterDayInfoActor(xml));
					deleteList.Add(path);
				}
			}
			filePathList.RemoveAll(item => deleteList.Contains(item));
			return actorList;
		}

		/// <summary>
		/// Stands for the steps of a schedule whose files failed to load; its Init throws the load
		/// error, so the schedule ends as incomplete without anything being sent.
		/// </summary>
		private class LoadErrorActor : SignageExecuteActorBase
		{
			private Exception _error;

			public LoadErrorActor(Exception error)
			{
				_error = error;
			}

			public override bool Init()
			{
				throw _error;
			}
		}

		/// <summary>
		/// Carries the schedule info of the schedule just finished alongside the base result codes.
		/// </summary>
		public class UploadEventArgs : OneScheduleEventArgsBase
		{
			private ScheduleInfo _info;
			public ScheduleInfo Info { get { return _info; } set { _info = value; } }

			public UploadEventArgs(ClsProjectorInfo pjInfo)
				: base(pjInfo)
			{ }
		}
	}
}
