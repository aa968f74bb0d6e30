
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
		Started = Doing
	}
}
