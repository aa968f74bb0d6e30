/*
 * Registers, updates and renews a projector entry from the property form, doing the device probing
 * on a background thread. CreateProjInfo, UpdateProjInfo and TestPJLink first fill a projector
 * info object from the controls with SetProjInfo and then start a worker. Each worker asks the
 * device for its initial-password state over UDP, then tries TryGetNTControlInfo with a PJLink
 * fallback, then loads model, serial and input data before saving. The workers share _ProjInfo
 * (the stored entry), _TestProjInfo (values just read from the controls) and _thread with the UI
 * thread, and the three ...Thread wrappers clear _thread in a finally block. Results reach the
 * form through the Invoke helpers and BeginInvoke delegates.
 */
using BRIROREN.Properties;
using BRIROREN.Resource;
using BRIROREN.Window;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Diagnostics;
using System.Text;
using System.Threading;
using System.Net.Sockets;
using System.Net;
namespace BRIROREN
{
	/// <summary>
	/// プロジェクター設定画面
	/// </summary>
	public partial class FrmPropertyProj :  TALTEREL.Gui.Window.AdvanceWarningBaseForm
	{
		/// <summary>
		/// IPAddress、ID、PASSの値を取得、もしくは設定
		/// </summary>
		/// <param name="info">返送則プロジェクター情報</param>
		/// <param name="checkModel">機種取得を実施するか</param>
		/// <returns>判定結果</returns>
		/// -1:モデル情報取得失敗
		/// 0:確認失敗 
		/// 1:確認成功 
		int GetAdminLoginStatus(ClsProjectorInfo info, bool checkModel, bool bUpdVerCheck, out int httpRes)
		{
			// Starts as 0. A non-zero PJLink result, a null model name or a model name containing
			// the excluded marker returns 0 without any further probe.
			int _nRet = 0;	//確認失敗
			int _nHttpResult = 0;

            // 登録している Index を引き継ぐ処理
            if(String.IsNullOrEmpty(_ProjInfo.Index))
            {
                // Only an empty Index is taken from info, so an entry that already has an Index
                // keeps it even when info carries a different one.
                _ProjInfo.Index = info.Index;
            }

			// Address, credentials and memos are copied into _ProjInfo before the probe, so
			// GetPJLinkInfo queries with the caller's values. These changes to _ProjInfo stay in
			// place whatever the result.
			_ProjInfo.IPAddress = info.IPAddress;
			_ProjInfo.User = info.User;
			_ProjInfo.Password = info.Password;
			_ProjInfo.PJLinkPassword = info.PJLinkPassword;
			_ProjInfo.Memo = info.Memo;
			_ProjInfo.Memo2 = info.Memo2;

            // ModelName and Developer are read from _ProjInfo after GetPJLinkInfo returns, and
            // only a return of 0 continues. The null test keeps IndexOf from being called on a
            // null name.
            if (_BRIRORENCommand.GetPJLinkInfo(_ProjInfo, false) == 0 &&
                _ProjInfo.ModelName != null && _ProjInfo.ModelName.IndexOf("YFB200") < 0)
			{
				// Only the two developer strings go through the model and serial check. Any other
				// developer that passed PJLink counts as success (1) in the else branch.
				if (_ProjInfo.Developer == "Lorvolin" ||
					_ProjInfo.Developer == "SECO")//プロジェクターのみのチェック
				{
					// loadModelInfo returning -1 is the only way this method returns -1. Its HTTP
					// status is handed out through httpRes so the caller can tell why model data
					// failed to load.
					if (loadModelInfo(_ProjInfo, bUpdVerCheck, out _nHttpResult) == -1)
					{
						httpRes = _nHttpResult;
						return -1;
					}

					// May be null when no model entry matches ModelName; both branches below still
					// attempt the serial query.
					ClsBRIRORENModelInfo _mdlInfo = _DataControl.ModelInfo.GetModelInfo(_ProjInfo.ModelName);

					if (_mdlInfo != null)
					{
                        // NTControlの情報取得でカテゴリによってコマンドを変更するので
                        // ここでモデル情報からカテゴリを設定する
                        _ProjInfo.CategoryStatus = (int)_mdlInfo.CategoryStatus;
                        // CategoryStatus is set from the model before the serial query, and
                        // ModelID is cleared at the same point.
                        _ProjInfo.ModelID = null;

                        // シリアル番号に表示する情報を取得
						_BRIRORENCommand.GetNTControlSerialInfo(_ProjInfo, _mdlInfo, true);

						// Success depends only on SerialNumber being non-null after
						// GetNTControlSerialInfo; the call's own return value is not looked at.
						if (_ProjInfo.SerialNumber != null)
						{
							_nRet = 1;	// 確認成功
						}
						else
						{
							_nRet = 0;	//確認失敗
						}
					}
					else
					{
						// シリアル番号に表示する情報を取得
						_BRIRORENCommand.GetNTControlSerialInfo(_ProjInfo, _mdlInfo, true);
						// Same serial test when the model is unknown. Here GetNTControlSerialInfo
						// receives a null model info, and CategoryStatus keeps whatever value it
						// had before.
						if (_ProjInfo.SerialNumber != null)
						{
							_nRet = 1;	// 確認成功
						}
						else
						{
							_nRet = 0;	//確認失敗
						}
					}
				}
				else
				{
					_nRet = 1; // 確認成功
				}
			}

			// HTTPのレスポンスコードを出力する
			httpRes = _nHttpResult;

			// httpRes stays 0 unless loadModelInfo ran and set a status.
			return _nRet;
		}

		//初期パスワード確認用
		int CheckSetInitialPassword(String targetIP)
		{
			// Defaults to 0. This is also the result when the address parse, send, receive or
			// reply decoding throws, because the empty catch leaves it unchanged.
			int iRet = 0;
			// The same port number is bound locally and used as the destination port. Binding
			// happens in the using statement before the try, so an exception from the constructor
			// is not caught here.
			int iPort = 10000;
			using (UdpClient objUdpClient = new UdpClient(iPort))
			{
				try
				{
					// 送信先
					IPAddress targetAd = IPAddress.Parse(targetIP);

					//	検索コマンドを送信する
					byte[] contentsToSend = Encoding.UTF8.GetBytes("Z00SEARCH");
					// With the 2000 ms receive timeout, a device that stays silent makes Receive
					// throw after about two seconds, and the catch turns that into 0.
					objUdpClient.Client.SendTimeout = 2000;				// 送信失敗時、2000ms後に処理を返す。
					objUdpClient.Client.ReceiveTimeout = 2000;			// 受信失敗時、2000ms後に処理を返す。

					// A plain unicast send to the single target address.
					objUdpClient.EnableBroadcast = false;  // ブロードキャストはしないにする。
					IPEndPoint ep = new IPEndPoint(targetAd, iPort);
					objUdpClient.Send(contentsToSend, contentsToSend.Length, ep);


					//返事をまつ
					IPEndPoint recvEP = null;
					//受信したデータと送信者の情報をとる
					byte[] recvBytes = objUdpClient.Receive(ref recvEP);

					//プロジェクターから返事があれば初期パスワードの状態を確認する
					if (recvEP != null)
					{
						// Receive sets recvEP whenever it returns normally, so any datagram that
						// arrives within the timeout is decoded. The sender is not compared with
						// targetIP.
						iRet = CheckInitialPassword(recvBytes);
					}
				}
				catch
				{
				}
			}
			return iRet;

		}

		/// <summary>
		/// 受け取ったデータで、初期パスワードの状態を確認する
		/// </summary>
		/// <param name="data">受け取ったデータ</param>
		/// <returns>初期パスワードの状態
		/// 0			:		PJにない。
		/// 1			:		設定していない
		/// 2			:		設定している
		/// </returns>
		int CheckInitialPassword(byte[] data)
		{
			// 返しで使う結果
			int iRet = 0;

			// Reads the fourth byte as the reply type and bit 0 of the sixth byte as the flag.
			// Examples: [3]=0x42 with [5]=0x03 gives 2, [3]=0x42 with [5]=0x02 gives 1, and any
			// other [3] gives 0. A shorter array makes the indexer throw, which
			// CheckSetInitialPassword's catch turns into 0.
			if (data[3] == 0x42)			// レスポンスがＢの時とき
			{
				if ((data[5] & 0x01) == 0x01)
				{
					iRet = 2;
				}
				else
				{
					iRet = 1;						// 初期パスワードが設定されていない。
				}
			}
			else
			{
				iRet = 0;
			}
			return iRet;
		}


		/// <summary>
		/// 登録台数を表示する
		/// </summary>
		private void CurrentEWSRegisteredNum()
		{
			// Counts entries returned by GetProjInfoList for the argument shown that have
			// EWSRigistSupport set.
			int iCount = 0;

			foreach (ClsProjectorInfo proj in _DataControl.GetProjInfoList("20000"))
			{
				if (proj.EWSRigistSupport)
				{
					iCount++;
				}
			}

			// The count fills placeholder 0 and _iEWSRegistMax fills placeholder 1; for example, 3
			// registered with a maximum of 10 inserts "3" and "10". This sets a label, so it must
			// run on the UI thread, and the update worker reaches it through BeginInvoke.
			lblCurrentRegisteredNum.Text = String.Format(BRIROREN.Resource.ClsZendaRa.GetString("FrmPropertyProj.EarlyWarning_RegistTotalNum"), 
														iCount.ToString(),
														_iEWSRegistMax.ToString());


		}

		/// <summary>
		/// プロジェクター接続テストボタンが押された時の処理
		/// </summary>
		private void TestPJLink()
		{
			//登録済みのIndexを引き継ぐ
			if(!String.IsNullOrEmpty(_ProjInfo.Index))
			{
				// Index is copied only when _ProjInfo has one. Testing an unregistered projector
				// leaves _TestProjInfo.Index as it was.
				_TestProjInfo.Index = _ProjInfo.Index;
			}

			// プロジェクター設定どれを使うか
			_TestProjInfo.ModelName = _ProjInfo.ModelName;

			// dummy保存ずみにするためにtrueを設定
			_TestProjInfo.EWSRigistSupport = true;

			// false from SetProjInfo stops here, before any thread is created.
			if (!SetProjInfo(_TestProjInfo))
			{
				return;
			}

			// The worker is a background thread. Its reference goes into _thread, the same field
			// that the create, update and renew workers also use.
			_thread = new Thread(TestPJLinkThread);
			_thread.IsBackground = true;
			_thread.Start();
		}

		/// <summary>
		/// プロジェクター登録情報生成
		/// スレッド処理開始
		/// </summary>
		private void CreateProjInfoThread()
		{
			// スレッド完了後にスレッド参照をクリア
			try
			{
				// The finally clears _thread whether the core returns early, finishes or throws.
				CreateProjInfoThreadCore();
			}
			finally
			{
				_thread = null;
			}
		}

		/// <summary>
		/// プロジェクター登録情報生成
		/// </summary>
		private void CreateProjInfoThreadCore()
		{
			int _nRet = 0;

			// Controls are disabled through the invoke helper while the slow network work runs.
			_SetEnableInvoke(false, false);

			//パスワードの初期設定確認
			int iInitialPass = CheckSetInitialPassword(_TestProjInfo.IPAddressStr);

			// 初期パスワードを設定していない場合は
			if (iInitialPass == 1)
			{
				// 確認メッセージでOKの場合はブラウザで設定画面を開き、
				// 登録処理は中断する
				DialogResult result = IxritecMessageBox.Show(
					BRIROREN.Resource.ClsZendaRa.GetString("FrmPropertyProj.NotSetInitialPassword"),
						BRIROREN.Resource.ClsZendaRa.GetString("Msg.Title"),
						MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);

				// Yesのときはブラウザを起動
				if (result == DialogResult.OK)
				{
					StringBuilder _urlBuilder = new StringBuilder();
					_urlBuilder.Append("http://");
					_urlBuilder.Append(_TestProjInfo.IPAddressStr);
					Process.Start(_urlBuilder.ToString());
				}

				// Controls are re-enabled with the update button set to _UpdateButtonEnable.
				// Registration stops without storing anything, whichever button the user pressed.
				_SetEnableInvoke(true, _UpdateButtonEnable);

				return;
			}
			else
			{
				// TryGetNTControlInfo is tried first. Only a non-zero result falls back to
				// GetPJLinkInfo and a new model lookup.
				_nRet = _BRIRORENCommand.TryGetNTControlInfo(_ProjInfo, false);
				if (_nRet != 0)
				{
					_nRet = _BRIRORENCommand.GetPJLinkInfo(_ProjInfo, false);
					_ModelInfo = _DataControl.ModelInfo.GetModelInfo(_ProjInfo.ModelName);
					// PJLinkで取得できた自社製のフラットパネル以外の機種の場合
					if (_nRet == 0 && _ProjInfo.Developer == "Lorvolin" &&
						_ModelInfo != null && _ModelInfo.CategoryStatus != EnuCategoryStatus.FlatPanel)
					{
						// -25 marks a device that answered only over PJLink, reports the first
						// developer string, and has a known model that is not a flat panel. It is
						// handled as a failure and leads to the network error message below.
						_nRet = -25;
					}
				}
			}

			bool _bUpdVerCheck = true;
			int _nHttpResult = 0;
			// Runs on _TestProjInfo and copies its address, credentials and memos into _ProjInfo.
			// A return of -1 means model data could not be loaded.
			int _nLoginStatus = GetAdminLoginStatus(_TestProjInfo, false, _bUpdVerCheck, out _nHttpResult);

			if ((_ProjInfo.Developer == "Lorvolin" ||
				 _ProjInfo.Developer == "SECO"))
			{
				if (_nLoginStatus == -1)
				{
					// For the two developer strings, -1 aborts with the credential message only
					// when the UDP probe got a password-state reply. Since 1 already returned
					// above, in practice only 2 reaches this point; 0 (no reply) continues to the
					// _nRet check.
					if (iInitialPass == 1 || iInitialPass == 2)
					{
						// IDもしくはパスワードが違っている場合のみ
						_ShowMessageInvoke("Msg.FrmPropertyProj.IdPassFailed_CreateProjector", "Msg.Title", MessageBoxButtons.OK, MessageBoxIcon.Error);
						_SetEnableInvoke(true, true);
						return;
					}
				}
			}

			// Only a 0 from the connection probe stores the new entry.
			if (_nRet == 0)
			{
				// プロジェクター登録情報生成成功
				// 残りのデータ取得
				// PJLinkのパスワードが判明した時点でモデル情報を取得する
				bool _bUpdate = false;
				int _nFailHttpStatus = 0;
				// The update flag is false here, and both the return value and the HTTP status are
				// ignored; the model lookup below is null-checked instead.
				loadModelInfo(_ProjInfo, _bUpdate, out _nFailHttpStatus);

				_ModelInfo = _DataControl.ModelInfo.GetModelInfo(_ProjInfo.ModelName);

				if (_ModelInfo != null)
				{
					//カテゴリ設定
					_ProjInfo.CategoryStatus = (int)_ModelInfo.CategoryStatus;

					// Non-flat-panel models get serial and input through the form's helpers, while
					// flat panels get GetNTControlInfo.
					if (_ModelInfo.CategoryStatus != EnuCategoryStatus.FlatPanel)
					{
						//シリアル番号取得
						GetSerialNumber();

						//入力切替先取得
						GetInputSignal();
					}
					else
					{
						//フラットは NTCONTROLのステータスを取ってくる
						_BRIRORENCommand.GetNTControlInfo(_ProjInfo, _ModelInfo, true);
					}
				}

                // The key code is derived from the entry's current address string.
                _ProjInfo.KeyCode = ClsBRIRORENMisc.GetKeyCode(_ProjInfo.IPAddressStr);

                // 周辺機器情報を取得
                ClsProjectorInfo rinfo = _ucnAroundDeviceRegistView.GetAroundDeviceInfo();
                // Camera and digital link box settings come from the registration view. A null
                // result leaves the values already in _ProjInfo.
                if (rinfo != null)
                {
                    _ProjInfo.NetworkCameraIP = rinfo.NetworkCameraIP;
                    _ProjInfo.NetworkCameraJudgment = rinfo.NetworkCameraJudgment;
                    _ProjInfo.NetworkCameraPassword = rinfo.NetworkCameraPassword;
                    _ProjInfo.NetworkCameraUserName = rinfo.NetworkCameraUserName;
                    _ProjInfo.ValidNetworkCamera = rinfo.ValidNetworkCamera;
                    _ProjInfo.DigitalLinkBoxIP = rinfo.DigitalLinkBoxIP;
                    _ProjInfo.DigitalLinkBoxPassword = rinfo.DigitalLinkBoxPassword;
                    _ProjInfo.DigitalLinkBoxUserName = rinfo.DigitalLinkBoxUserName;
                    _ProjInfo.ValidDigitalLinkBox = rinfo.ValidDigitalLinkBox;

                }

				//プロジェクター情報登録
                RegistNewProjInfo();
                // After RegistNewProjInfo, an entry whose ErrorState is not Normal is also added
                // to the error projector list.
                if (_ProjInfo.ErrorState != EnuErrorStates.Normal)
                {
                    AddErrorProjInfo(_ProjInfo);
                }
                // Cleared before the close request; the finally in CreateProjInfoThread clears it
                // again.
                _thread = null;
                _CloseFormInvoke();
			}
			else
			{
				// -13 selects the credential message. Every other non-zero code, including -25,
				// shows the network message.
				if (_nRet == -13)
				{
					// IDもしくはパスワードが違っている場合のみ
					_ShowMessageInvoke("Msg.FrmPropertyProj.IdPassFailed_CreateProjector", "Msg.Title", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				else
				{
					_ShowMessageInvoke("Msg.FrmPropertyProj.NetworkFailed_CreateProjector", "Msg.Title", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}

				// Both the controls and the update button are re-enabled so the user can correct
				// the input and retry.
				_SetEnableInvoke(true, true);
			}
		}

		/// <summary>
		/// プロジェクター登録処理
		/// 
		/// </summary>
		private void CreateProjInfo()
		{
			// コントロールからデータ取得
			if (!SetProjInfo(_ProjInfo))
			{
				return;
			}

			// Same background-thread pattern as TestPJLink, using the shared _thread field.
			_thread = new Thread(CreateProjInfoThread);
			_thread.IsBackground = true;
			_thread.Start();
		}

		/// <summary>
		/// プロジェクター情報更新
		/// </summary>
		private void UpdateProjInfoThread()
		{
			// スレッド完了後にスレッド参照をクリア
			try
			{
				// Runs the update; the finally below refreshes the registered-count label
				// afterward.
				UpdateProjInfoThreadCore();
			}
			finally
			{
				// Queued on the UI thread with BeginInvoke, so the registered count is refreshed
				// after every update attempt, including early returns and exceptions.
				this.BeginInvoke(new CurrentEWSRegisteredNumDelegate(CurrentEWSRegisteredNum), new object[] { });
				_thread = null;
			}
		}
		/// <summary>
		/// Probes the device with the edited values in _TestProjInfo. On success it copies them
		/// into _ProjInfo, refreshes model, serial, input and signage data, updates the
		/// early-warning registration and push setting, and saves. Result codes: 0 saves, -15
		/// passes to RenewProjInfo, and -13 or any other code shows an error and restores the
		/// display.
		/// </summary>
		private void UpdateProjInfoThreadCore()
		{
			_SetEnableInvoke(false, false);

			//パスワードの初期設定確認
			int iInitialPass = CheckSetInitialPassword(_TestProjInfo.IPAddressStr);

			// Same initial-password handling as in registration: a reply of 1 offers the device's
			// web page and stops.
			if (iInitialPass == 1)
			{
				DialogResult result = IxritecMessageBox.Show(
					BRIROREN.Resource.ClsZendaRa.GetString("FrmPropertyProj.NotSetInitialPassword"),
						BRIROREN.Resource.ClsZendaRa.GetString("Msg.Title"),
						MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);

				if (result == DialogResult.OK)
				{
					StringBuilder _urlBuilder = new StringBuilder();
					_urlBuilder.Append("http://");
					_urlBuilder.Append(_TestProjInfo.IPAddressStr);
					Process.Start(_urlBuilder.ToString());
				}
				_SetEnableInvoke(true, _UpdateButtonEnable);

				return;
			}

			// Unlike the create path, this probes _TestProjInfo, and its fallback is
			// CheckConnectPJLink rather than GetPJLinkInfo.
			int _nRet = _BRIRORENCommand.TryGetNTControlInfo(_TestProjInfo, true);
			if (_nRet != 0)
			{
				_nRet = _BRIRORENCommand.CheckConnectPJLink(_TestProjInfo, true);
				_ModelInfo = _DataControl.ModelInfo.GetModelInfo(_TestProjInfo.ModelName);
				// PJLinkで取得できた自社製のフラットパネル以外の機種の場合
				if (_nRet == 0 && _TestProjInfo.Developer == "Lorvolin" &&
					_ModelInfo != null && _ModelInfo.CategoryStatus != EnuCategoryStatus.FlatPanel)
				{
					// Same -25 rule as in registration, applied to the test object.
					_nRet = -25;
				}
			}

			//ID、パスワード確認
			bool _bUpdVerCheck = false;
			int _nHttpResult = 0;
			if (_nRet == 0)
			{
				// The return value is not kept. The call still copies _TestProjInfo's address,
				// credentials and memos into _ProjInfo and may load model data.
				GetAdminLoginStatus(_TestProjInfo, true, _bUpdVerCheck, out _nHttpResult);
			}

			if (_nRet == 0)
			{
				// Connection fields, the EWS support flag and the peripheral settings move from
				// the test object into the stored entry before any server update.
				_ProjInfo.IPAddress = _TestProjInfo.IPAddress;
				_ProjInfo.User = _TestProjInfo.User;
				_ProjInfo.Password = _TestProjInfo.Password;
				_ProjInfo.PJLinkPassword = _TestProjInfo.PJLinkPassword;
				_ProjInfo.Memo = _TestProjInfo.Memo;
				_ProjInfo.Memo2 = _TestProjInfo.Memo2;
				_ProjInfo.EWSRigistSupport = true;

				// 周辺機器情報を設定
				_ProjInfo.ValidNetworkCamera		= _TestProjInfo.ValidNetworkCamera;
				_ProjInfo.NetworkCameraIP			= _TestProjInfo.NetworkCameraIP;
				_ProjInfo.NetworkCameraUserName		= _TestProjInfo.NetworkCameraUserName;
				_ProjInfo.NetworkCameraPassword		= _TestProjInfo.NetworkCameraPassword;
				_ProjInfo.NetworkCameraJudgment		= _TestProjInfo.NetworkCameraJudgment;
				_ProjInfo.ValidDigitalLinkBox		= _TestProjInfo.ValidDigitalLinkBox;
				_ProjInfo.DigitalLinkBoxIP			= _TestProjInfo.DigitalLinkBoxIP;
				_ProjInfo.DigitalLinkBoxUserName	= _TestProjInfo.DigitalLinkBoxUserName;
				_ProjInfo.DigitalLinkBoxPassword	= _TestProjInfo.DigitalLinkBoxPassword;

				// PJLinkのパスワードが判明した時点でモデル情報を取得する
				bool _bUpdate = false;
				int _nFailHttpStatus = 0;
				// The update flag is false and the result is ignored; a missing model leaves
				// CategoryStatus and the serial, input and signage steps untouched.
				loadModelInfo(_ProjInfo, _bUpdate, out _nFailHttpStatus);

				_ModelInfo = _DataControl.ModelInfo.GetModelInfo(_ProjInfo.ModelName);
				
				if (_ModelInfo != null)
				{
					// カテゴリ設定
					_ProjInfo.CategoryStatus = (int)_ModelInfo.CategoryStatus;

					// Both branches make the same calls, so flat panels also get serial, input
					// channel and signage settings.
					if (_ModelInfo.CategoryStatus != EnuCategoryStatus.FlatPanel)
					{
						//シリアル番号取得
						_BRIRORENCommand.GetNTControlSerialNumber(_ProjInfo, _ModelInfo, true);

						//入力CH取得
						_BRIRORENCommand.GetNTControlInputChannel(_ProjInfo, _ModelInfo, true);

						// Signage settings are copied from _TestProjInfo into _ProjInfo. _ProjInfo
						// is then passed by ref, so the called method can replace the object the
						// field refers to.
						setDisplaySignageSettingCopy(_TestProjInfo, _ProjInfo);
						setProjectorInfoSignageSetting(ref _ProjInfo);
					}
					else
					{
						//シリアル番号取得
						_BRIRORENCommand.GetNTControlSerialNumber(_ProjInfo, _ModelInfo, true);

						//入力CH取得
						_BRIRORENCommand.GetNTControlInputChannel(_ProjInfo, _ModelInfo, true);


						//フラットでも一応取得
						setDisplaySignageSettingCopy(_TestProjInfo, _ProjInfo);
						setProjectorInfoSignageSetting(ref _ProjInfo);
					}
				}


				// 早期警戒登録の更新
				TALTEREL.ErrorId _nErr = SetEWSRegistUpdate(_ProjInfo);
				// Only Success from SetEWSRegistUpdate leads to saving. The peripheral values from
				// the settings view then overwrite those just copied from _TestProjInfo.
				if (_nErr == TALTEREL.ErrorId.Success)
				{
                    // 周辺機器情報を取得
                    ClsProjectorInfo rinfo = _ucnAroundDeviceSettinsView.GetAroundDeviceSettingsInfo();
                    // A null from the settings view keeps the peripheral values copied from
                    // _TestProjInfo.
                    if (rinfo != null)
                    {
                        _ProjInfo.NetworkCameraIP = rinfo.NetworkCameraIP;
                        _ProjInfo.NetworkCameraJudgment = rinfo.NetworkCameraJudgment;
                        _ProjInfo.NetworkCameraPassword = rinfo.NetworkCameraPassword;
                        _ProjInfo.NetworkCameraUserName = rinfo.NetworkCameraUserName;
                        _ProjInfo.ValidNetworkCamera = rinfo.ValidNetworkCamera;
                        _ProjInfo.DigitalLinkBoxIP = rinfo.DigitalLinkBoxIP;
                        _ProjInfo.DigitalLinkBoxPassword = rinfo.DigitalLinkBoxPassword;
                        _ProjInfo.DigitalLinkBoxUserName = rinfo.DigitalLinkBoxUserName;
                        _ProjInfo.ValidDigitalLinkBox = rinfo.ValidDigitalLinkBox;
                    }

					// Saves the entry to local data only after the server accepted the update.
					_DataControl.ProjectorInfo.UpdateProjectorInfo(_ProjInfo);
				}
				else
				{
					// On any other error id, the server's projector list is searched for this
					// entry so the form can show the registration state the server holds.
					TALTEREL.RemoteInterface.Data.ProjectorListInfo project = new TALTEREL.RemoteInterface.Data.ProjectorListInfo();

					List<TALTEREL.RemoteInterface.Data.ProjectorListInfo> lstProject;
					TALTEREL.AppCommunicator.PJAWDatabaseSender.GetProjectorList(out lstProject);

					bool projectFind = false;

					// Matching uses EWSDeviceID when it is non-empty and differs from the
					// new-session id; otherwise it uses the IP address. The first match ends the
					// search.
					foreach(TALTEREL.RemoteInterface.Data.ProjectorListInfo info in lstProject)
					{
						//EWSのデバイスIDが登録済みの場合はデバイスIDで比較する
						if(_ProjInfo.EWSDeviceID != string.Empty && _ProjInfo.EWSDeviceID!=ClsBRIRORENDefine.NEW_SESSION_ID.ToString())
						{
							if (info.DeviceId.ToString() == _ProjInfo.EWSDeviceID)
							{
								projectFind = true;
								project = info;
								break;
							}
						}
						else
						{
							//もともと早期警戒未登録機の場合
							if (info.IpAddress == _ProjInfo.IPAddressStr)
							{
								projectFind = true;
								project = info;
								break;
							}
						}
					}

					// The form is reset to its default settings and re-enabled before the server's
					// state is read back.
					_SetDefaultSettingInvove();
					_SetEnableInvoke(true, _UpdateButtonEnable);

					// 登録されているEWS登録状態を画面に反映する
					if (projectFind)
					{
						TALTEREL.RemoteInterface.Data.RemoteProjectorInfo prjectorInfo;
						// SupportEws from the matching device record is posted to the UI thread to
						// set the registration checkbox. With no match or a null record, the
						// checkbox is left as it is.
						TALTEREL.AppCommunicator.PJAWDatabaseSender.GetProjector(project.DeviceId, out prjectorInfo);
						if (prjectorInfo != null)
						{
							this.BeginInvoke(new UpdateEWSRegistStatusDelegate(UpdateEWSRegistStatus), new object[] { prjectorInfo.SupportEws });
						}
					}

					// Returns without saving, without a success dialog and without the final
					// _SetEnableInvoke.
					return;
				}

				// 更新完了
				string _strNormaltredit = ClsZendaRa.GetString("Msg.FrmPropertyProj.Success_UpdateProjector");
				string _strAlerttredit = string.Empty;
				// The dialog text starts with the success line; push-notification notes are
				// appended to it.
				string _strMsg = _strNormaltredit + "\r\n";

				// プッシュ通知サーバの設定を変更
				if (_ProjInfo.PushNotification != chkPushNotification.Checked)
				{
					// Codes: -1 means the model has no push support (forced off, alert text); 0
					// means changed (a note is added to the main message); 1 means failed (back to
					// _ProjInfoOrg's value, alert text); 2 means no change was needed (takes the
					// checkbox value silently); any other code forces it off silently. Example:
					// checkbox on, stored off, return 0 gives a two-line message and stores on.
					int _pushErr = SetPushNotification(_ProjInfo, chkPushNotification.Checked);
					if (_pushErr == -1)
					{
						_strAlerttredit = ClsZendaRa.GetString("Msg.FrmPropertyProj.NotPushNotificationModel") + "\r\n";
						_ProjInfo.PushNotification = false;
						this.BeginInvoke(new PushNoticeDelegate(PushNotice), new object[] { false });
					}
					else if (_pushErr == 0)
					{
						_strMsg += ClsZendaRa.GetString("Msg.FrmPropertyProj.ChangePushNotification") + "\r\n";
						_ProjInfo.PushNotification = chkPushNotification.Checked;
						this.BeginInvoke(new PushNoticeDelegate(PushNotice), new object[] { chkPushNotification.Checked });
					}
					else if (_pushErr == 1)
					{
						_strAlerttredit = ClsZendaRa.GetString("Msg.FrmPropertyProj.FailedChangePushNotification") + "\r\n";
						_ProjInfo.PushNotification = _ProjInfoOrg.PushNotification;
						this.BeginInvoke(new PushNoticeDelegate(PushNotice), new object[] { _ProjInfoOrg.PushNotification });
					}
					else if (_pushErr == 2)
					{
						// 変更不要
						_strAlerttredit = string.Empty;
						_ProjInfo.PushNotification = chkPushNotification.Checked;
					}
					else
					{
						_strAlerttredit = string.Empty;
						_ProjInfo.PushNotification = false;
					}

					// The entry is saved a second time only when the push setting was changed.
					_DataControl.ProjectorInfo.UpdateProjectorInfo(_ProjInfo);
				}
				else
				{
					_strAlerttredit = string.Empty;
				}


				// キー制御状態継承
				UpdateKeyRelationList();
				// Key control relations and brightness control relations are rebuilt and stored
				// under the entry's Index.
				_DataControl.KeyRelation.UpdateKeyRelationInfo(_ProjInfo.Index, _KeyIndexList);

				// 輝度制御状態継承
				UpdateBrightnessControlRelationList();
				_DataControl.BrightnessRelation.UpdateBrightnessControlRelationInfo(_ProjInfo.Index, _BrightnessControlIndexList);
				
				// 更新状態変更
				_UpdateButtonEnable = false;


				//ダイアログ
				IxritecMessageBox.Show(_strMsg + _strAlerttredit, BRIROREN.Resource.ClsZendaRa.GetString("Msg.Title"), MessageBoxButtons.OK, MessageBoxIcon.Information);

				// The key code is recomputed from the address after the dialog closes and then
				// shown on the form.
				_ProjInfo.KeyCode = ClsBRIRORENMisc.GetKeyCode(_ProjInfo.IPAddressStr);
				setKeyCode(_ProjInfo.KeyCode);


				setAfterControl();
              
			}
			else if (_nRet == -15)
			{
				//更新する。
				RenewProjInfo();
			}
			else
			{
				// -15 was handled by RenewProjInfo above. -13 shows the credential message, any
				// other code shows the network message, and TabPagePropertyInfoChanged puts back
				// the values that were displayed before.
				if (_nRet == -13)
				{
					// IDもしくはパスワードが違っている場合のみ
					_ShowMessageInvoke("Msg.FrmPropertyProj.IdPassFailed_UpdateProjector", "Msg.Title", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				else
				{
					_ShowMessageInvoke("Msg.FrmPropertyProj.NetworkFailed_UpdateProjector", "Msg.Title", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}

				// 表示していた情報をもとの表示に戻す。
				TabPagePropertyInfoChanged();

			}
			// Reached after success, -15 and error paths. Controls are re-enabled with
			// _UpdateButtonEnable, which the success path set to false.
			_SetEnableInvoke(true, _UpdateButtonEnable);
		}

		/// <summary>
		/// プロジェクター情報更新
		/// </summary>
		private void UpdateProjInfo()
		{
			// プロジェクター情報が無い場合は処理しない
			if (_ProjInfo == null)
			{
				return;
			}

			// Index and ModelName are copied first so that the test object refers to the same
			// stored entry and model when SetProjInfo reads the controls.
			_TestProjInfo.Index = _ProjInfo.Index;
			// プロジェクター設定どれを使うか
			_TestProjInfo.ModelName = _ProjInfo.ModelName;
			if (!SetProjInfo(_TestProjInfo))
			{
				return;
			}

			// プロジェクターが登録したプロジェクターと違う機種の場合
			if (!_CheckProjectorModeInvoke(_TestProjInfo))
			{
				// When _CheckProjectorModeInvoke returns false, the device's model is judged not
				// to match the registered one; a warning is shown and no worker starts.
				ClsBRIRORENMisc.ShowMessage("Msg.FrmPropertyProj.Confirm_ProjectorModeAndNotCorrespond",
									   "Msg.Title", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			// Same background-thread pattern, again using the shared _thread field.
			_thread = new Thread(UpdateProjInfoThread);
			_thread.IsBackground = true;
			_thread.Start();
		}

		/// <summary>
		/// プロジェクター情報更新
		/// </summary>
		private void RenewProjInfoThread()
		{
			// スレッド完了後にスレッド参照をクリア
			try
			{
				// Runs the renewal; the finally below clears _thread on every exit.
				RenewProjInfoThreadCore();
			}
			finally
			{
				_thread = null;
			}
		}
		/// <summary>
		/// Replaces the stored entry's connection settings with those in _TestProjInfo and probes
		/// the device. On success it renews the registration on the server and locally, and removes
		/// errors, power logs, signage contents and flagged schedules tied to the entry's Index. On
		/// a probe failure it restores the saved values.
		/// </summary>
		private void RenewProjInfoThreadCore()
		{
			int _nRet;

			// Holds _ProjInfo's current connection, memo and peripheral values so they can be put
			// back on failure.
			ClsProjectorInfo _projInfoSaveForTempRenew = new ClsProjectorInfo();

			_SetEnableInvoke(false, false);

			//パスワードの初期設定確認
			int iInitialPass = CheckSetInitialPassword(_TestProjInfo.IPAddressStr);

			if (iInitialPass == 1)
			{
				DialogResult result = IxritecMessageBox.Show(
					BRIROREN.Resource.ClsZendaRa.GetString("FrmPropertyProj.NotSetInitialPassword"),
						BRIROREN.Resource.ClsZendaRa.GetString("Msg.Title"),
						MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);

				if (result == DialogResult.OK)
				{
					StringBuilder _urlBuilder = new StringBuilder();
					_urlBuilder.Append("http://");
					_urlBuilder.Append(_TestProjInfo.IPAddressStr);
					Process.Start(_urlBuilder.ToString());
				}
				_SetEnableInvoke(true, _UpdateButtonEnable);

				return;
			}

			// The snapshot must be taken before the copy from _TestProjInfo below, or the old
			// values would be lost.
			_projInfoSaveForTempRenew.IPAddress			= _ProjInfo.IPAddress;
			_projInfoSaveForTempRenew.User				= _ProjInfo.User;
			_projInfoSaveForTempRenew.Password			= _ProjInfo.Password;
			_projInfoSaveForTempRenew.PJLinkPassword	= _ProjInfo.PJLinkPassword;
			_projInfoSaveForTempRenew.Memo				= _ProjInfo.Memo;
			_projInfoSaveForTempRenew.Memo2				= _ProjInfo.Memo2;

			_projInfoSaveForTempRenew.ValidNetworkCamera			= _ProjInfo.ValidNetworkCamera;
			_projInfoSaveForTempRenew.NetworkCameraIP				= _ProjInfo.NetworkCameraIP;
			_projInfoSaveForTempRenew.NetworkCameraUserName			= _ProjInfo.NetworkCameraUserName;
			_projInfoSaveForTempRenew.NetworkCameraPassword			= _ProjInfo.NetworkCameraPassword;
			_projInfoSaveForTempRenew.NetworkCameraJudgment			= _ProjInfo.NetworkCameraJudgment;
			_projInfoSaveForTempRenew.ValidDigitalLinkBox			= _ProjInfo.ValidDigitalLinkBox;
			_projInfoSaveForTempRenew.DigitalLinkBoxIP				= _ProjInfo.DigitalLinkBoxIP;
			_projInfoSaveForTempRenew.DigitalLinkBoxUserName		= _ProjInfo.DigitalLinkBoxUserName;
			_projInfoSaveForTempRenew.DigitalLinkBoxPassword		= _ProjInfo.DigitalLinkBoxPassword;


			// From here _ProjInfo carries the new address and credentials, so the probes below
			// talk to the device just entered.
			_ProjInfo.IPAddress = _TestProjInfo.IPAddress;
			_ProjInfo.User = _TestProjInfo.User;
			_ProjInfo.Password = _TestProjInfo.Password;
			_ProjInfo.PJLinkPassword = _TestProjInfo.PJLinkPassword;
			_ProjInfo.Memo = _TestProjInfo.Memo;
			_ProjInfo.Memo2 = _TestProjInfo.Memo2;

			// デジタルリンクの機能継承
			// -----------------------------
			_ProjInfo.ValidDigitalLinkBox = _TestProjInfo.ValidDigitalLinkBox;
			// Digital link box settings follow the new values; network camera settings are not
			// copied at this point.
			_ProjInfo.DigitalLinkBoxIP = _TestProjInfo.DigitalLinkBoxIP;
			_ProjInfo.DigitalLinkBoxUserName = _TestProjInfo.DigitalLinkBoxUserName;
			_ProjInfo.DigitalLinkBoxPassword = _TestProjInfo.DigitalLinkBoxPassword;
			// -----------------------------


			_nRet = _BRIRORENCommand.TryGetNTControlInfo(_ProjInfo, false);
			// Same NTControl-first probe with a PJLink fallback as in registration, run on
			// _ProjInfo.
			if (_nRet != 0)
			{
				_nRet = _BRIRORENCommand.GetPJLinkInfo(_ProjInfo, false);
				ClsBRIRORENModelInfo _mdlInfo = _DataControl.ModelInfo.GetModelInfo(_ProjInfo.ModelName);

				// PJLinkで取得できた自社製のフラットパネル以外の機種の場合
				if (_nRet == 0 && _ProjInfo.Developer == "Lorvolin" &&
					_mdlInfo != null && _mdlInfo.CategoryStatus != EnuCategoryStatus.FlatPanel)
				{
					// Same -25 rule as in registration, applied to the renewed entry.
					_nRet = -25;
				}
			}

			if (_nRet == 0)
			{
				// 取得成功
				_DataControl.ErrorInfo.ErrProjList.Remove(_ProjInfo.Index);
				// Errors recorded for this Index are removed from both the in-memory list and the
				// store. A non-Normal state found by the new probe is added again further down.
				_DataControl.ErrorInfo.DeleteByProjector(_ProjInfo.Index);

				//シリアル番号
				GetSerialNumber();

				// 入力ソース
				GetInputSignal();

                // NewModelName is set to the probed model before the server call. On Success a
                // non-empty NewModelName becomes ModelName and is then cleared.
                _ProjInfo.NewModelName = _ProjInfo.ModelName;

                TALTEREL.ErrorId _nErr = SetEWSRegistRenewUpdate(_ProjInfo);
                if (_nErr == TALTEREL.ErrorId.Success)
                {
                    // 変更前プロジェクター更新成功
                    if (_ProjInfo.NewModelName != string.Empty)
                    {
                        _ProjInfo.ModelName = _ProjInfo.NewModelName;
                        _ProjInfo.NewModelName = string.Empty;
                    }
                }
                else
                {
                    // When the server rejects the renewal, the saved values are put back, the
                    // controls are re-enabled and the method returns here.
                    _ProjInfo.IPAddress = _projInfoSaveForTempRenew.IPAddress;
                    _ProjInfo.User = _projInfoSaveForTempRenew.User;
                    _ProjInfo.Password = _projInfoSaveForTempRenew.Password;
                    _ProjInfo.PJLinkPassword = _projInfoSaveForTempRenew.PJLinkPassword;
                    _ProjInfo.Memo = _projInfoSaveForTempRenew.Memo;
                    _ProjInfo.Memo2 = _projInfoSaveForTempRenew.Memo2;
                    _ProjInfo.ValidDigitalLinkBox = _projInfoSaveForTempRenew.ValidDigitalLinkBox;
                    _ProjInfo.DigitalLinkBoxIP = _projInfoSaveForTempRenew.DigitalLinkBoxIP;
                    _ProjInfo.DigitalLinkBoxUserName = _projInfoSaveForTempRenew.DigitalLinkBoxUserName;
                    _ProjInfo.DigitalLinkBoxPassword = _projInfoSaveForTempRenew.DigitalLinkBoxPassword;
                    _SetEnableInvoke(true, _UpdateButtonEnable);
                    // The snapshot is disposed before this early return.
                    _projInfoSaveForTempRenew.Dispose();
                    return;
                }

                // Without signage support, signage settings are reset to their defaults before the
                // entry is renewed.
                if (!this._isSignageSupport)
                {
                    _ProjInfo.SetDefaultSignageSetting();
                }

				//プロジェクター情報変更する
                _DataControl.ProjectorInfo.RenewProjectorInfo(_ProjInfo);

				// 更新成功メッセージ作成
				String _strMsgSuccess =
					String.Format("{0}\r\n", BRIROREN.Resource.ClsZendaRa.GetString("Msg.FrmPropertyProj.Success_UpdateProjector"));

				// プッシュ通知サーバの変更
				String _strMsgPush = string.Empty;
				// Same push-code handling as in the update path. The entry is renewed a second
				// time only when the setting changed.
				if (_ProjInfo.PushNotification != chkPushNotification.Checked)
				{
					int _pushErr = SetPushNotification(_ProjInfo, chkPushNotification.Checked);
					if (_pushErr == -1)
					{
						_strMsgPush = String.Format("{0}\r\n", ClsZendaRa.GetString("Msg.FrmPropertyProj.NotPushNotificationModel"));
						_ProjInfo.PushNotification = false;
						this.BeginInvoke(new PushNoticeDelegate(PushNotice), new object[] { false });
					}
					else if (_pushErr == 0)
					{
						_strMsgPush = String.Format("{0}\r\n", ClsZendaRa.GetString("Msg.FrmPropertyProj.ChangePushNotification"));
						_ProjInfo.PushNotification = chkPushNotification.Checked;
						this.BeginInvoke(new PushNoticeDelegate(PushNotice), new object[] { chkPushNotification.Checked });
					}
					else if (_pushErr == 1)
					{
						_strMsgPush = String.Format("{0}\r\n", ClsZendaRa.GetString("Msg.FrmPropertyProj.FailedChangePushNotification"));
						_ProjInfo.PushNotification = _ProjInfoOrg.PushNotification;
						this.BeginInvoke(new PushNoticeDelegate(PushNotice), new object[] { _ProjInfoOrg.PushNotification });
					}
					else if (_pushErr == 2)
					{
						// 変更不要
						_strMsgPush = String.Empty;
						_ProjInfo.PushNotification = chkPushNotification.Checked;
					}
					else
					{
						_strMsgPush = String.Empty;
						_ProjInfo.PushNotification = false;
					}

					_DataControl.ProjectorInfo.RenewProjectorInfo(_ProjInfo);
				}
				else
				{
					_strMsgPush = String.Empty;
				}

				// 輝度制御をリセットするか？
				if (this._isBrightnessControlReset)
				{
					// Brightness control is reset through the invoke helper only when the flag is
					// set.
					resetBrightControlInvoke();
				}

				//輝度制御により配信スケジュールを削除する
				if (this._isImageDistScheduleDelete)
				{
					// Each of the three flagged schedule lists is deleted item by item and then
					// set to null.
					foreach (ScheduleInfo tmpSchedule in this._deleteImageDistScheduleList)
					{
						_DataControl.Schedule.Delete(tmpSchedule);
					}
					this._deleteImageDistScheduleList = null;
				}
				//コンテンツ送信により配信スケジュールを削除する
				if (this._isSendContentsScheduleDelete)
				{
					foreach (ScheduleInfo tmpSchedule in this._deleteSendContentsScheduleList)
					{
						_DataControl.Schedule.Delete(tmpSchedule);
					}
					this._deleteSendContentsScheduleList = null;
				}
				//テロップ配信スケジュールのを削除する
				if (this._isTelopDistScheduleDelete)
				{
					foreach (ScheduleInfo tmpSchedule in this._deleteTelopDistScheduleList)
					{
						_DataControl.Schedule.Delete(tmpSchedule);
					}
					this._deleteTelopDistScheduleList = null;
				}

				// キー制御状態継承
				UpdateKeyRelationList();
				// Key control and brightness relations are rebuilt under the same Index, so they
				// carry over to the renewed entry.
				_DataControl.KeyRelation.UpdateKeyRelationInfo(_ProjInfo.Index, _KeyIndexList);

				// 輝度制御状態継承
				UpdateBrightnessControlRelationList();
				_DataControl.BrightnessRelation.UpdateBrightnessControlRelationInfo(_ProjInfo.Index, _BrightnessControlIndexList);
				//電力ログ削除
				_DataControl.ElectricPowerLog.DeleteByProjector(_ProjInfo.Index);
				//サイネージコンテンツ削除
				_DataControl.Signage.DeleteSignageContents(_ProjInfo.Index);

				// A non-Normal state from the new probe puts the entry back on the error list.
				if (_ProjInfo.ErrorState != EnuErrorStates.Normal)
				{
					AddErrorProjInfo(_ProjInfo);
				}

				// プロジェクター情報更新
				Updated(_ProjInfo);

				// 更新状態変更
				_UpdateButtonEnable = false;

				// 成功メッセージを表示する
				IxritecMessageBox.Show(_strMsgSuccess + _strMsgPush, BRIROREN.Resource.ClsZendaRa.GetString("Msg.Title"), MessageBoxButtons.OK, MessageBoxIcon.Information);

				// The key code is recomputed from the new address and shown on the form.
				_ProjInfo.KeyCode = ClsBRIRORENMisc.GetKeyCode(_ProjInfo.IPAddressStr);
				setKeyCode(_ProjInfo.KeyCode);

				// Cleared before the close request; RenewProjInfoThread's finally clears it again.
				_thread = null;

				// The update button is disabled with the false value set above before the form
				// closes.
				ButtonUpdatePropertyEnabled(_UpdateButtonEnable);

				_CloseFormInvoke();
			}
			else
			{
				//エラーになったら、元の情報から再設定
				_ProjInfo.IPAddress			= _projInfoSaveForTempRenew.IPAddress;
				_ProjInfo.User				= _projInfoSaveForTempRenew.User;
				_ProjInfo.Password			= _projInfoSaveForTempRenew.Password;
				_ProjInfo.PJLinkPassword	= _projInfoSaveForTempRenew.PJLinkPassword;
				_ProjInfo.Memo				= _projInfoSaveForTempRenew.Memo;
				_ProjInfo.Memo2				= _projInfoSaveForTempRenew.Memo2;

				// Address, credentials and memos return to the snapshot, while the peripheral
				// fields are taken from _TestProjInfo.
				_ProjInfo.ValidNetworkCamera			= _TestProjInfo.ValidNetworkCamera;
				_ProjInfo.NetworkCameraIP				= _TestProjInfo.NetworkCameraIP;
				_ProjInfo.NetworkCameraUserName			= _TestProjInfo.NetworkCameraUserName;
				_ProjInfo.NetworkCameraPassword			= _TestProjInfo.NetworkCameraPassword;
				_ProjInfo.NetworkCameraJudgment			= _TestProjInfo.NetworkCameraJudgment;
				_ProjInfo.ValidDigitalLinkBox			= _TestProjInfo.ValidDigitalLinkBox;
				_ProjInfo.DigitalLinkBoxIP				= _TestProjInfo.DigitalLinkBoxIP;
				_ProjInfo.DigitalLinkBoxUserName		= _TestProjInfo.DigitalLinkBoxUserName;
				_ProjInfo.DigitalLinkBoxPassword		= _TestProjInfo.DigitalLinkBoxPassword;

				// -13 selects the credential message; any other code, including -25, shows the
				// network message.
				if (_nRet == -13)
				{
					// IDもしくはパスワードが違っている場合のみ
					_ShowMessageInvoke("Msg.FrmPropertyProj.FailedUserNameOrPassWordUpdateRenewProjector", "Msg.Title", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				else
				{
					_ShowMessageInvoke("Msg.FrmPropertyProj.NetworkFailed_UpdateProjector", "Msg.Title", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}

				// The update button stays enabled so the user can retry with corrected values.
				_UpdateButtonEnable = true;

				_SetEnableInvoke(true, _UpdateButtonEnable);


			}

				// Reached on both the success path and the probe-failure path.
				_projInfoSaveForTempRenew.Dispose();
		}

		/// <summary>
		/// EWS計測地点登録状態
		/// </summary>
		/// <param name="flag"></param>
		private void UpdateEWSRegistStatus(bool flag)
		{
			// Runs on the UI thread through BeginInvoke from the update worker and shows the
			// server's SupportEws value.
			chkEWSRegist.Checked = flag;
		}

    }
}
