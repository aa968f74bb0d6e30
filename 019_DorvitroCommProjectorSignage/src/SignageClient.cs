/*
 * Wraps every signage server call behind one synchronous method per operation. Each method builds
 * a request object from a fresh parameter set and runs it through communicate. Session calls use
 * the API address and carry the caller's session id; GetFile uses the content address and no
 * session. While a request runs, communicate keeps it in _comm under _lockComm so that Stop,
 * called from another thread, can reach it. It also relays the request's start and finish events
 * as this client's own events.
 */
using System;
using System.Security;
using System.Security.Cryptography;
using Dorvitro.Comm.Projector.Signage.SignageInterface;

namespace Dorvitro.Comm.Projector.Signage
{
	public class SignageClient
	{
		#region "Field"
		/// <summary>
		/// The API address feeds every session-bound request. The content address below is used
		/// only by GetFile.
		/// </summary>
		private string _apiUri = null;
		private string _contentUri = null;
		private string _userId = null;
		private string _password = null;
		private string _userAgent = null;
		private string _langCode = null;

		/// <summary>
		/// Holds the request now executing, or null when idle. It holds only one request at a time,
		/// and every read and write of it goes through _lockComm.
		/// </summary>
		private SignageCommBase _comm = null;
		#endregion

		#region "Event"
		/// <summary>
		/// These events are raised with the client, not the request object, as sender, via the
		/// handlers at the end of the class.
		/// </summary>
		public EventHandler? CommunicateStarted;
		public EventHandler? CommunicateFinished;
		protected void OnCommunicateStarted()
		{
			CommunicateStarted?.Invoke(this, EventArgs.Empty);
		}
		protected void OnCommunicateFinished()
		{
			CommunicateFinished?.Invoke(this, EventArgs.Empty);
		}
		#endregion

		#region "Constructor"
		/// <summary>
		/// The values are stored as given, with no null checks; each later request copies them into
		/// its own parameter object.
		/// </summary>
		public SignageClient(string apiUri, string contentUri, string userId, string password, string userAgent, string langCode)
		{
			_apiUri = apiUri;
			_contentUri = contentUri;
			_userId = userId;
			_password = password;
			_userAgent = userAgent;
			_langCode = langCode;
		}
		#endregion

		#region "API(public)"
		/// <summary>
		/// Like every method down to GetHistory, this wraps sessionId in a new SessionCommParam
		/// aimed at _apiUri and blocks until Execute returns its SignageResponse.
		/// </summary>
		public SignageResponse Login(string sessionId)
		{
			Login login = new Login(createCommParam(sessionId));
			return communicate(login);
		}
		public SignageResponse Logout(string sessionId)
		{
			Logout logout = new Logout(createCommParam(sessionId));
			return communicate(logout);
		}
		
		public SignageResponse CanRegisterContent(string sessionId, string type, string filename, long? filesize)
		{
			CanRegisterContent can = new CanRegisterContent(createCommParam(sessionId), type, filename, filesize);
			return communicate(can);
		}
		public SignageResponse RegisterContent(string sessionId, string itemInfo, string contentFilePath)
		{
			RegisterContent reg = new RegisterContent(createCommParam(sessionId), itemInfo, contentFilePath);
			return communicate(reg);
		}
		public SignageResponse DeleteContent(string sessionId, string itemInfoPath)
		{
			DeleteContent del = new DeleteContent(createCommParam(sessionId), itemInfoPath);
			return communicate(del);
		}
		public SignageResponse GetContentList(string sessionId, string? type, string? search)
		{
			GetContentsList list = new GetContentsList(createCommParam(sessionId), type, search);
			return communicate(list);
		}
		
		public SignageResponse RegisterInterrupt(string sessionId, string interruptInfo)
		{
			RegisterInterrupt reg = new RegisterInterrupt(createCommParam(sessionId), interruptInfo);
			return communicate(reg);
		}
		public SignageResponse UpdateInterrupt(string sessionId, string interruptInfoPath, string interruptInfo)
		{
			UpdateInterrupt reg = new UpdateInterrupt(createCommParam(sessionId), interruptInfoPath, interruptInfo);
			return communicate(reg);
		}
		public SignageResponse DeleteInterrupt(string sessionId, string interruptInfoPath)
		{
			DeleteInterrupt del = new DeleteInterrupt(createCommParam(sessionId), interruptInfoPath);
			return communicate(del);
		}
		public SignageResponse GetInterruptList(string sessionId)
		{
			GetInterruptList list = new GetInterruptList(createCommParam(sessionId));
			return communicate(list);
		}

		public SignageResponse UpdateLoginData(string sessionId, string loginInfo)
		{
			UpdateLoginData upd = new UpdateLoginData(createCommParam(sessionId), loginInfo);
			return communicate(upd);
		}
		public SignageResponse UpdateEnvironment(string sessionId, string environmentInfo)
		{
			UpdateEnvironment upd = new UpdateEnvironment(createCommParam(sessionId), environmentInfo);
			return communicate(upd);
		}
		public SignageResponse UpdateDefault(string sessionId, string defaultInfo)
		{
			UpdateDefault upd = new UpdateDefault(createCommParam(sessionId), defaultInfo);
			return communicate(upd);
		}
		public SignageResponse GetProjectorInfo(string sessionId)
		{
			GetProjectorInfo get = new GetProjectorInfo(createCommParam(sessionId));
			return communicate(get);
		}
		public SignageResponse UpdateProjectorMode(string sessionId, bool? signageMode, bool? previewMode, string? previewFilename)
		{
			UpdateProjectorMode upd = new UpdateProjectorMode(createCommParam(sessionId), signageMode, previewMode, previewFilename);
			return communicate(upd);
		}

		public SignageResponse RegisterPlaylist(string sessionId, string playlistInfo, string filename)
		{
			RegisterPlayList reg = new RegisterPlayList(createCommParam(sessionId), playlistInfo, filename);
			return communicate(reg);
		}
		public SignageResponse GetPlaylistList(string sessionId)
		{
			GetPlaylistList get = new GetPlaylistList(createCommParam(sessionId));
			return communicate(get);
		}
		public SignageResponse DeletePlaylist(string sessionId, string playlistInfoPath)
		{
			DeletePlayList del = new DeletePlayList(createCommParam(sessionId), playlistInfoPath);
			return communicate(del);
		}

		public SignageResponse GetDayList(string sessionId, string? search)
		{
			GetDayList get = new GetDayList(createCommParam(sessionId), search);
			return communicate(get);
		}
		public SignageResponse RegisterDayInfo(string sessionId, string dayInfo)
		{
			RegisterDayInfo reg = new RegisterDayInfo(createCommParam(sessionId), dayInfo);
			return communicate(reg);
		}
		public SignageResponse DeleteDayInfo(string sessionId, string dayInfoPath)
		{
			DeleteDayInfo del = new DeleteDayInfo(createCommParam(sessionId), dayInfoPath);
			return communicate(del);
		}
		public SignageResponse GetScheduleList(string sessionId, string? startDate, string? endDate)
		{
			GetScheduleList get = new GetScheduleList(createCommParam(sessionId), startDate, endDate);
			return communicate(get);
		}
		public SignageResponse RegisterScheduleInfo(string sessionId, string scheduleInfo)
		{
			RegisterScheduleInfo reg = new RegisterScheduleInfo(createCommParam(sessionId), scheduleInfo);
			return communicate(reg);
		}
		public SignageResponse DeleteScheduleInfo(string sessionId, string scheduleInfoPath)
		{
			DeleteScheduleInfo del = new DeleteScheduleInfo(createCommParam(sessionId), scheduleInfoPath);
			return communicate(del);
		}
		public SignageResponse GetWeekdayList(string sessionId)
		{
			GetWeekdayList get = new GetWeekdayList(createCommParam(sessionId));
			return communicate(get);
		}
		public SignageResponse RegisterWeekdayInfo(string sessionId, string weekdayInfo, string weekId)
		{
			RegisterWeekdayInfo reg = new RegisterWeekdayInfo(createCommParam(sessionId), weekdayInfo, weekId);
			return communicate(reg);
		}
		public SignageResponse DeleteWeekdayInfo(string sessionId, string weekdayInfoPath)
		{
			DeleteWeekdayInfo del = new DeleteWeekdayInfo(createCommParam(sessionId), weekdayInfoPath);
			return communicate(del);
		}
		public SignageResponse GetOnAirInfo(string sessionId, DateTime targetDate)
		{
			GetOnAirInfo get = new GetOnAirInfo(createCommParam(sessionId), targetDate);
			return communicate(get);
		}
		public SignageResponse GetHistory(string sessionId)
		{
			GetHistory get = new GetHistory(createCommParam(sessionId));
			return communicate(get);
		}

		/// <summary>
		/// The only call that uses the parameterless createCommParam, so it targets _contentUri and
		/// sends no session id.
		/// </summary>
		public SignageResponse GetFile(string filename, string downloadFilePath)
		{
			GetFile get = new GetFile(createCommParam(), filename, downloadFilePath);
			return communicate(get);
		}

		/// <summary>
		/// Stop asks the running request to stop. When nothing is running, _comm is null and the
		/// call does nothing.
		/// </summary>
		public void Stop()
		{
			lock (_lockComm)
			{
				_comm?.Stop();
			}
		}
		#endregion

		#region "Communicating"
		private object _lockComm = new object();

		/// <summary>
		/// Execute runs inside try so that the finally block always detaches the handlers and
		/// clears _comm, even when Execute throws.
		/// </summary>
		private SignageResponse communicate(SignageCommBase comm)
		{
			lock (_lockComm)
			{
				// The request is published before it executes, so a Stop that arrives during
				// Execute can find it.
				_comm = comm;
			}

			try
			{
				addEventHandler(comm);
				return comm.Execute();
			}
			finally
			{
				// Detaching keeps a finished request from holding references to this client's
				// handlers.
				removeEventHandler(comm);
				lock (_lockComm)
				{
					// Clearing the slot stops a later Stop call from acting on a request that has
					// already ended.
					_comm = null;
				}
			}
		}

		private void addEventHandler(SignageCommBase comm)
		{
			// A null request is skipped here rather than throwing, and removeEventHandler guards
			// the same way.
			if (comm is null)
				return;

			comm.CommunicateStart += comm_CommunicateStart;
			comm.CommunicateFinished += comm_CommunicateFinished;
		}
		private void removeEventHandler(SignageCommBase comm)
		{
			if (comm is null)
				return;

			comm.CommunicateStart -= comm_CommunicateStart;
			comm.CommunicateFinished -= comm_CommunicateFinished;
		}
		#endregion

		#region "Private"
		/// <summary>
		/// Builds the sessionless parameters used by GetFile from the content address.
		/// </summary>
		private SignageCommParam createCommParam()
		{
			return new SignageCommParam(
				_contentUri,
				_userId,
				_password,
				_userAgent,
				_langCode
				);
		}
		/// <summary>
		/// Builds session parameters from the API address plus the given sessionId.
		/// </summary>
		private SessionCommParam createCommParam(string sessionId)
		{
			return new SessionCommParam(
				_apiUri,
				_userId,
				_password,
				sessionId,
				_userAgent,
				_langCode
				);
		}
		#endregion

		#region "Event Handler"
		/// <summary>
		/// Relays the request's start event through OnCommunicateStarted, so subscribers see the
		/// client as sender.
		/// </summary>
		void comm_CommunicateStart(object? sender, EventArgs e)
		{
			OnCommunicateStarted();
		}
		void comm_CommunicateFinished(object? sender, EventArgs e)
		{
			OnCommunicateFinished();
		}
		#endregion
	}
}
