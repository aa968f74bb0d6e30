
namespace TALTEREL.RemoteInterface.Data {
	/// <summary>
	/// Kinds of queued request; the member list carries no explicit values, so inserting a member
	/// shifts every later underlying number.
	/// </summary>
	public enum QueryStateRequestType {
		/// <summary>
		/// 未設定。
		/// </summary>
		Undefined,
		/// <summary>
		/// プロジェクター情報の更新。
		/// 更新のキーになるprojectorIdはOptionの１つめの値にセットする。
		/// </summary>
		UpdateProjectorInfo,
		/// <summary>
		/// 機器接続テストの開始。
		/// </summary>
		StartTestConnection,
		/// <summary>
		/// プロジェクターの追加。
		/// </summary>
		AddProjector,
		/// <summary>
		/// プロジェクターの編集。
		/// </summary>
		ChangeProjector,
		/// <summary>
		/// ネットワークカメラ情報の変更。
		/// </summary>
		ChangeNetworkCameraInfo,
		/// <summary>
		/// デジタルリンクスイッチャー情報の変更。
		/// </summary>
		ChangeDigitalLinkSwitcherInfo,
		/// <summary>
		/// 機器制御の要求。
		/// </summary>
		RequestDeviceControl,
		// The name RennoTo (060) queries device-control progress with.
		DeviceControl = RequestDeviceControl,
		// The names the remote server (067) maps to its commands.
		UPDATEDEVICE = UpdateProjectorInfo,
		CHECKCONNECTION = StartTestConnection,
		SETDEVICE = AddProjector,
		CHANGEDEVICE = ChangeProjector,
		CHANGENETWORKCAMERA = ChangeNetworkCameraInfo,
		CHANGEDIGITALLINKSWITCHER = ChangeDigitalLinkSwitcherInfo,
		DEVICECONTROL = RequestDeviceControl,
		// The names the GUI (062) polls by after each request it sends: the refresh of devices, a changed
		// projector, an added projector, a changed DIGITAL LINK switcher or network camera.
		GetThisClientState = UpdateProjectorInfo,
		Running = UpdateProjectorInfo,
		EWS_STATUS = ChangeProjector,
		ProjectorProps = ChangeProjector,
		AddProjectorTask = AddProjector,
		DigitalLinkSwitcher = ChangeDigitalLinkSwitcherInfo,
		NodeOrDeviceState = ChangeNetworkCameraInfo,
	}
	/// <summary>
	/// Progress of an invoked request; Finished and Failed are separate end states.
	/// </summary>
	public enum InvokeState {
		NotStarted,
		Doing,
		Finished,
		Failed,
		// The names RennoTo (060) waits on: a request not yet taken up, and one being carried out.
		Requested = NotStarted,
		Started = Doing,
		// The names of the remote server's (067) commands: asynchronous (NotYetStarted, Running, Finished,
		// Terminate) and synchronous (Wait, Run, Success, Fail), and the end states its QueryState reports.
		NotYetStarted = NotStarted,
		Wait = NotStarted,
		Running = Doing,
		Run = Doing,
		Success = Finished,
		COMPLETED = Finished,
		Terminate = Failed,
		Fail = Failed,
		STOP = Failed,
		// QueryState's answer for a request kind that no command serves, or for a request that was
		// not queued (refused before queueing, or removed): the wait loops end on it.
		NOT_ACCEPTED,
		// The names the GUI (062) polls by: the state it starts from and waits on while the request is
		// queued (a fresh QueryStateInfo's), and the one it waits on while the request is carried out.
		Standby = NotStarted,
		Unknown = NotStarted,
		Aborted = NotStarted,
		INVOKED = NotStarted,
		NoExecuting = NotStarted,
		ReceiveWait = NotStarted,
		Execution = Doing,
		Executing = Doing,
		RUNNING = Doing,
		Receive = Doing,
	}
}
