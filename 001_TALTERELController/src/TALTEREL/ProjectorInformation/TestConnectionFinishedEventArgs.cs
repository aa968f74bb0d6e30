using System;

namespace TALTEREL.ProjectorInformation
{
	/// <summary>
	/// TestConnectionFinishedHandlerにて使用するEventArgsクラス
	/// </summary>
	public class TestConnectionFinishedEventArgs : EventArgs
	{
		/// <summary>
		/// プロジェクタ
		/// </summary>
		private DeviceInfoBase _projector;
		/// <summary>
		/// リザルト
		/// </summary>
		private TALTEREL.ErrorId _result;

		/// <summary>
		/// プロジェクタ
		/// </summary>
		public DeviceInfoBase Projector
		{
			get
			{
				return _projector;
			}
		}

		/// <summary>
		/// リザルト
		/// </summary>
		public TALTEREL.ErrorId Result
		{
			get
			{
				return _result;
			}
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="projector">プロジェクタ</param>
		/// <param name="result">リザルト</param>
		public TestConnectionFinishedEventArgs(DeviceInfoBase projector, ErrorId result)
		{
			// The projector is cloned so that later changes to the caller's object do not alter
			// what handlers see; a null projector throws here.
			_projector = (DeviceInfoBase)projector.Clone();
			_result = result;
		}
	}
	
	/// <summary>
	/// ネットワークカメラTestConnectionFinishedHandlerにて使用するEventArgsクラス
	/// </summary>
	public class NetworkCameraTestConnectionFinishedEventArgs : EventArgs
	{
		/// <summary>
		/// ネットワークカメラ
		/// </summary>
		private NetworkCameraInfo _networkCamera;
		/// <summary>
		/// リザルト
		/// </summary>
		private TALTEREL.ErrorId _result;

		/// <summary>
		/// ネットワークカメラ
		/// </summary>
		public NetworkCameraInfo NetworkCamera
		{
			get
			{
				return _networkCamera;
			}
		}

		/// <summary>
		/// リザルト
		/// </summary>
		public TALTEREL.ErrorId Result
		{
			get
			{
				return _result;
			}
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="networkCamera">ネットワークカメラ</param>
		/// <param name="result">リザルト</param>
		public NetworkCameraTestConnectionFinishedEventArgs(NetworkCameraInfo networkCamera, ErrorId result)
		{
			// The camera info is cloned so that handlers get a snapshot taken when the test
			// finished, independent of later edits by the caller.
			_networkCamera = (NetworkCameraInfo)networkCamera.Clone();
			_result = result;
		}
	}

	/// <summary>
	/// デジタルリンクスイッチャーのTestConnectionFinishedHandlerにて使用するEventArgsクラス
	/// </summary>
	public class DigitalLinkSwitcherTestConnectionFinishedEventArgs : EventArgs
	{
		/// <summary>
		/// デジタルリンクスイッチャー
		/// </summary>
		private DigitalLinkSwitcherInfo _digitalLink;
		/// <summary>
		/// リザルト
		/// </summary>
		private TALTEREL.ErrorId _result;

		/// <summary>
		/// デジタルリンクスイッチャー
		/// </summary>
		public DigitalLinkSwitcherInfo DigitalLinkSwitcher
		{
			get
			{
				return _digitalLink;
			}
		}

		/// <summary>
		/// リザルト
		/// </summary>
		public TALTEREL.ErrorId Result
		{
			get
			{
				return _result;
			}
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="digitalLink">デジタルリンクスイッチャー</param>
        /// <param name="result">リザルト</param>
        public DigitalLinkSwitcherTestConnectionFinishedEventArgs(DigitalLinkSwitcherInfo digitalLink, ErrorId result)
		{
			// The switcher info is cloned for the same reason, giving handlers a snapshot that the
			// caller cannot change afterwards.
			_digitalLink = (DigitalLinkSwitcherInfo)digitalLink.Clone();
			_result = result;
		}
	}
}
