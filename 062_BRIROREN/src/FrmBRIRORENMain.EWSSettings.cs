/*
 * Handles the main form's early-warning (EWS), gateway, license and device-definition buttons, and
 * draws projector status and error icons for the projector list. Most EWS buttons first require an
 * administrator password and pass a trial-license check, then open the EWS setting window in a
 * mode chosen by the button. Gateway connection status is queried over a named pipe on a worker
 * task under _gatewayStatusLock, and the results are posted back to the UI thread with
 * BeginInvoke. UpdateSystemHistory rebuilds the error-projector list from the service's system
 * history, using getSelfDiagnoses for each match. GetProjectorStatusImage builds one status bitmap
 * per row and calls GetErrorStatusImage to compose the error icon strip.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO.Compression;
using System.Reflection;
using System.Security.AccessControl;
using System.Text;
using System.IO.Pipes;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading.Tasks;
using System.Timers;
using TALTEREL.Gui.Window;
using TALTEREL;
using TALTEREL.AppCommunicator;
using TALTEREL.Gui.Control;
using TALTEREL.RemoteInterface.Data;
using TALTEREL.Manager.Activation;
using NamedPipe;
using TALTEREL.Activation;
using BRIROREN.Resource;
using static BRIROREN.ClsBRIRORENDefine;
using BRIROREN.Window;
using NamedPipe.Client;
using LicenseStatusInfo = BRIROREN.License.LicenseStatusInfo;

namespace BRIROREN
{
	/// <summary>
	/// メイン画面のフォームクラスです。[Partial]
	/// </summary>
	public partial class FrmBRIRORENMain : AdvanceWarningBaseForm
	{
		/// <summary>
		/// [Partial]機器監視登録を行うボタンをクリックした時のイベントを受け取ります。[Partial]
		/// </summary>
		/// <param name="sender">イベント送信元</param>
		/// <param name="e">イベント時の状態</param>
		private void btnEWSSettingsCamera_Click(object sender, EventArgs e)
		{
			// An empty result from getAdministratorPassword means no administrator password is
			// set, so the button shows a warning and opens nothing.
			if (getAdministratorPassword() == string.Empty)
			{
				IxritecMessageBox.Show(ClsZendaRa.GetString("FrmBRIRORENMain.EarlyWarning_AdminPasswordlabel"), ApplicationInfo.GetAppName(),
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			#region 有効期限チェック処理
			// Only the first license entry is examined. With at least one entry, the button is
			// blocked when that entry is not Active and the activation is TRIAL. With no entries,
			// any TRIAL activation is blocked.
			List<LicenseStatusInfo> lstLicenseStatusInfo = _BRIRORENMainControl.BRIRORENDataControl.GetLicenseStatusInfo();
			if (lstLicenseStatusInfo.Count > 0)
			{
				if (lstLicenseStatusInfo[0].Status != LicenseStatus.Active && _activationInfo.Status == ActivateStatus.TRIAL)
				{
					IxritecMessageBox.Show(ClsZendaRa.GetString("ErrorMessage.ActivationExpired")
						+ ClsZendaRa.GetString("ErrorMessage.FirstExtendLicenseActivation"),
						ApplicationInfo.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
			}
			else
			{
				// An empty license list means no license is on record, so a trial activation is
				// refused outright, whatever its state.
				if (_activationInfo.Status == ActivateStatus.TRIAL)
				{
					IxritecMessageBox.Show(ClsZendaRa.GetString("ErrorMessage.ActivationExpired")
						+ ClsZendaRa.GetString("ErrorMessage.FirstExtendLicenseActivation"),
						ApplicationInfo.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
			}
			#endregion
			// DIO mode is used for device monitoring registration, and no extra argument is
			// passed.
			_BRIRORENMainControl.ShowEWSSettingWindow(_ewsRegistInfo, EnuEWSSettings.DIO, "");
		}

		/// <summary>
		/// [Partial]機器監視ファイルアップロードを行うボタンをクリックした時のイベントを受け取ります。[Partial]
		/// </summary>
		/// <param name="sender">イベント送信元</param>
		/// <param name="e">イベント時の状態</param>
		private void btnEWSRMPFUser_Click(object sender, EventArgs e)
		{
			// Unlike the camera and download buttons, this one skips the license expiry check and
			// needs only the administrator password.
			if (getAdministratorPassword() == string.Empty)
			{
				IxritecMessageBox.Show(ClsZendaRa.GetString("FrmBRIRORENMain.EarlyWarning_AdminPasswordlabel"), ApplicationInfo.GetAppName(),
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			// Opens the shared EWS setting window in USER mode.
			_BRIRORENMainControl.ShowEWSSettingWindow(_ewsRegistInfo, EnuEWSSettings.USER, "");
		}

		/// <summary>
		/// [Partial]機器監視ダウンロードを行うボタンをクリックした時のイベントを受け取ります。[Partial]
		/// </summary>
		/// <param name="sender">イベント送信元</param>
		/// <param name="e">イベント時の状態</param>
		private void btnEWSRMPFDownload_Click(object sender, EventArgs e)
		{
			if (getAdministratorPassword() == string.Empty)
			{
				IxritecMessageBox.Show(ClsZendaRa.GetString("FrmBRIRORENMain.EarlyWarning_AdminPasswordlabel"), ApplicationInfo.GetAppName(),
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			#region 有効期限チェック処理
			// This check is the same as the one in btnEWSSettingsCamera_Click, so both buttons
			// block the same license states.
			List<LicenseStatusInfo> lstLicenseStatusInfo = _BRIRORENMainControl.BRIRORENDataControl.GetLicenseStatusInfo();
			if (lstLicenseStatusInfo.Count > 0)
			{
				if (lstLicenseStatusInfo[0].Status != LicenseStatus.Active && _activationInfo.Status == ActivateStatus.TRIAL)
				{
					IxritecMessageBox.Show(ClsZendaRa.GetString("ErrorMessage.ActivationExpired")
						+ ClsZendaRa.GetString("ErrorMessage.FirstExtendLicenseActivation"),
						ApplicationInfo.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
			}
			else
			{
				if (_activationInfo.Status == ActivateStatus.TRIAL)
				{
					IxritecMessageBox.Show(ClsZendaRa.GetString("ErrorMessage.ActivationExpired")
						+ ClsZendaRa.GetString("ErrorMessage.FirstExtendLicenseActivation"),
						ApplicationInfo.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
			}
			#endregion

			// Opens the same window as the local-storage button below, which uses the same
			// RMPF_DOWNLOAD mode but a different gate.
			_BRIRORENMainControl.ShowEWSSettingWindow(_ewsRegistInfo, EnuEWSSettings.RMPF_DOWNLOAD, "");
		}

		/// <summary>
		/// [Partial]ライセンス登録を行うボタンをクリックした時のイベントを受け取ります。[Partial]
		/// </summary>
		/// <param name="sender">イベント送信元</param>
		/// <param name="e">イベント時の状態</param>
		private void btnEWSRMPFLicense_Click(object sender, EventArgs e)
		{
			// No password or license check is done here, so the license dialog stays reachable
			// even when the other buttons are blocked.
			LicenseSettingForm licenseSettingForm = new LicenseSettingForm();
			licenseSettingForm.ShowDialog();
		}

		/// <summary>
		/// [Partial]保守情報ローカル保存設定ボタンをクリックした時のイベントを受け取ります。[Partial]
		/// </summary>
		/// <param name="sender">イベント送信元</param>
		/// <param name="e">イベント時の状態</param>
		private void btnRMPFLocalStorageDownload_Click(object sender, EventArgs e)
		{
			// Administrator password gate, the same as in the other EWS buttons.
			if (getAdministratorPassword() == string.Empty)
			{
				IxritecMessageBox.Show(ClsZendaRa.GetString("FrmBRIRORENMain.EarlyWarning_AdminPasswordlabel"), ApplicationInfo.GetAppName(),
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			#region 有効期限チェック処理
			// In the inactive-trial case this gate is looser than the download button's. The
			// action is refused only when no license was ever registered, or when the
			// local-storage folder is configured but holds no files. In any other case it falls
			// through and opens the window.
			List<LicenseStatusInfo> lstLicenseStatusInfo = _BRIRORENMainControl.BRIRORENDataControl.GetLicenseStatusInfo();
			if (lstLicenseStatusInfo.Count > 0)
			{
				if (lstLicenseStatusInfo[0].Status != LicenseStatus.Active && _activationInfo.Status == ActivateStatus.TRIAL)
				{
					// A default DateTime, with both StartDate and EndDate left at it, marks a
					// license entry that was never registered.
					DateTime uoninitializedDateTime = new DateTime();
					//ライセンスが未登録の場合は使用不可の旨を表示
					if (lstLicenseStatusInfo[0].StartDate == uoninitializedDateTime && lstLicenseStatusInfo[0].EndDate == uoninitializedDateTime)
					{
						IxritecMessageBox.Show(ClsZendaRa.GetString("Msg.LocalStorage.NotAvailable"), ApplicationInfo.GetAppName(),
						   MessageBoxButtons.OK, MessageBoxIcon.Error);
						return;
					}

					//保守情報フォルダがないまたは、保守情報フォルダ内にファイルがない場合は使用不可の旨を表示
					string settingFilePath = Path.Combine(Environment.GetFolderPath
					   (Environment.SpecialFolder.CommonApplicationData), LS_SETTING_DIR);
					// If the settings file is missing, or its text is empty, no folder check is
					// made and the window opens.
					if (File.Exists(settingFilePath))
					{
						string lsDir = ReadTextFile(settingFilePath);

						// The settings file's decoded text is used unchanged as the folder path.
						if (lsDir != string.Empty)
						{
							string jsonDir = Path.Combine(lsDir, "Json");
							// Only subdirectories of the Json folder are listed. A missing Json
							// folder gives an empty array and counts as having no files.
							string[] dirfiles = Directory.Exists(jsonDir)
								? Directory.GetDirectories(jsonDir, "*", SearchOption.AllDirectories)
								: new string[0];
							bool fileNothingFlg = false;
							// Files directly in the Json folder are not counted, only files inside
							// its subdirectories (at any depth). For example, Json/a/x.json counts
							// 1, but a lone Json/x.json leaves the count at 0.
							if (dirfiles.Length == 0)
							{
								fileNothingFlg = true;
							}
							else
							{
								int jsonfilesCount = 0;
								for (int i = 0; i < dirfiles.Length; i++)
								{
									string[] files = Directory.GetFiles(dirfiles[i], "*", SearchOption.AllDirectories);
									jsonfilesCount = jsonfilesCount + files.Length;
								}
								if (jsonfilesCount == 0)
								{
									fileNothingFlg = true;
								}
							}
							// Set when no subdirectories exist or when they hold zero files in
							// total.
							if (fileNothingFlg)
							{
								IxritecMessageBox.Show(ClsZendaRa.GetString("Msg.LocalStorage.NotAvailable"), ApplicationInfo.GetAppName(),
									 MessageBoxButtons.OK, MessageBoxIcon.Error);
								return;
							}
						}
					}
				}
			}
			else
			{
				// The empty-list case matches the other buttons: any trial activation is refused.
				if (_activationInfo.Status == ActivateStatus.TRIAL)
				{
					IxritecMessageBox.Show(ClsZendaRa.GetString("ErrorMessage.ActivationExpired")
						+ ClsZendaRa.GetString("ErrorMessage.FirstExtendLicenseActivation"),
						ApplicationInfo.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
			}
			#endregion

			// Reached when the license is active, when the activation is not trial, or when
			// local-storage data exists.
			_BRIRORENMainControl.ShowEWSSettingWindow(_ewsRegistInfo, EnuEWSSettings.RMPF_DOWNLOAD, "");
		}

		/// <summary>
		/// ファイルのエンコーディングを気にすることなくテキストファイルを読み込む
		/// </summary>
		/// <param name="path">ファイルのパス</param>
		/// <returns>ファイルの中身</returns>
		private string ReadTextFile(string path)
		{
			// Convenience overload that discards the detected encoding.
			Encoding enc;
			return ReadTextFile(path, out enc);
		}

		/// <summary>
		/// ファイルのエンコーディングを気にすることなくテキストファイルを読み込む
		/// </summary>
		/// <param name="path">ファイルのパス</param>
		/// <param name="enc">読み込んだファイルのエンコーディング（出力）</param>
		/// <returns>ファイルの中身</returns>
		private string ReadTextFile(string path, out Encoding enc)
		{
			// Every undecodable byte sequence becomes this multi-character string instead of
			// throwing, so a wrong encoding produces longer output.
			System.Text.DecoderReplacementFallback replacement = new System.Text.DecoderReplacementFallback("�[FALLBACK]");
			Func<int, Encoding> GetEncoding = (int cp) =>
			{
				// The encoding is cloned because the cached Encoding instance is read-only and its
				// DecoderFallback cannot be set.
				System.Text.Encoding encoding = (System.Text.Encoding)System.Text.Encoding.GetEncoding(cp).Clone();

				// U+FFFD を出力したら、その内容は誤ったコードだと判定
				encoding.DecoderFallback = replacement;
				return encoding;
			};
			// The candidates are tried in this order. Since only a strictly smaller score replaces
			// the current pick, an earlier code page wins any tie.
			int[] codePages = new int[]
			{
				Encoding.UTF8.CodePage,
				932, // Shift_JIS
				Encoding.Unicode.CodePage, // UTF16LE
				Encoding.BigEndianUnicode.CodePage, // UTF16BE
				51932  // EUC-JP
			};
			// The score starts at int.MaxValue, so the first candidate is always accepted, and an
			// empty file decodes to an empty string rather than null.
			int minunknownChars = int.MaxValue;
			string result = null;
			enc = null;
			// The whole file is read once and the same bytes are decoded with each candidate.
			byte[] bytes = File.ReadAllBytes(path);
			foreach (int cp in codePages)
			{
				Encoding e = GetEncoding(cp);
				var tmp = e.GetString(bytes);

				// The score is the decoded text's length in UTF-8 bytes. For the ASCII bytes
				// "abcd", UTF-8 and Shift_JIS both score 4, while UTF-16LE yields two CJK
				// characters of 3 bytes each, scoring 6. UTF-8 wins because it comes first.
				int unknownChars = Encoding.UTF8.GetByteCount(tmp);
				if (unknownChars < minunknownChars)
				{ // 誤った文字コードには、'\uFFFD' (en: 'REPLACEMENT CHARACTER') が多く含まれると仮定する
					minunknownChars = unknownChars;
					result = tmp;
					enc = e;
				}
			}
			// Returns the text with the lowest score, and enc holds the clone that produced it.
			return result;
		}

		/// <summary>
		/// [Partial]GW設定を行うボタンをクリックした時のイベントを受け取ります。[Partial]
		/// </summary>
		/// <param name="sender">イベント送信元</param>
		/// <param name="e">イベント時の状態</param>
		private void btnGWSettings_Click(object sender, EventArgs e)
		{
			// Modal gateway settings dialog, opened with no password or license check.
			GwSettingForm f = new GwSettingForm();
			f.ShowDialog();
		}

		/// <summary>
		/// [Partial]LinktoImageAdjust設定を行うボタンをクリックした時のイベントを受け取ります。[Partial]
		/// </summary>
		/// <param name="sender">イベント送信元</param>
		/// <param name="e">イベント時の状態</param>
		private void btnLinkToImageAdjust_Click(object sender, EventArgs e)
		{
			// シリアルNo取得（内部でアクティベーション情報更新）
			ActiveLstInfo activeInfoNew = _manager.GetNewActiveLstInfo();
			// When the manager returns a new activation list, the serial list is refreshed before
			// the activation info is fetched again.
			if (null != activeInfoNew)
			{
				setSerialLst(activeInfoNew.SerialLstInfo);
			}

			// アクティベーション情報取得
			PJAWServiceSender.GetActivationInfo(out _activationInfo);
			// _activationInfo is overwritten here, so later license checks in other buttons see
			// this refreshed value.
			if (null != _activationInfo)
			{
				displayActivationInfo(_activationInfo);
			}
			// A stored password locks the password setting button in grey and shows the value. An
			// empty one re-enables the button with the black style and clears the box.
			if (_geometryManagerProServiceInfo.Pass != string.Empty)
			{
				this.btnCUKPasswordSetting.Enabled = false;
				this.btnCUKPasswordSetting.BackColor = SystemColors.Control;
				this.btnCUKPasswordSetting.ForeColor = System.Drawing.Color.DimGray;
				this.tbxCUKPassword.Text = _geometryManagerProServiceInfo.Pass;
			}
			else
			{
				this.btnCUKPasswordSetting.Enabled = true;
				this.btnCUKPasswordSetting.BackColor = System.Drawing.Color.Black;
				this.btnCUKPasswordSetting.ForeColor = System.Drawing.Color.White;
				this.tbxCUKPassword.Text = string.Empty;
			}
			// The dialog gets the current password and registration info, and using disposes it
			// once it closes.
			using (LinkToImageAdjustForm f = new LinkToImageAdjustForm())
			{
				f.SetRMIAPassword(_geometryManagerProServiceInfo.Pass);
				f.SetEWSRegInfo(_ewsRegistInfo);
				f.ShowDialog();
			}
		}
		#region ネットワーク未接続時のスレッド処理
		/// <summary>
		/// 接続状況フィールドの排他用オブジェクト
		/// </summary>
		private readonly object _gatewayStatusLock = new object();

		/// <summary>
		/// 接続状況を変更する
		/// </summary>
		/// <param name="state"></param>
		private void ChangeConnectionStatus(bool status, string type)
		{
			// The call can arrive from a non-UI thread, so the update is posted to the UI thread
			// without waiting.
			if (InvokeRequired == true)
			{
				// Invokeする
				BeginInvoke(new MethodInvoker(() => DisplayConnectionStatus(status, type)));
				return;
			}
			DisplayConnectionStatus(status, type);
		}

		/// <summary>
		/// 接続状況を変更する
		/// </summary>
		/// <param name="state"></param>
		private void DisplayConnectionStatus(bool isConnected, string destType)
		{
			try
			{
				// The pipe query runs on a thread-pool task so the UI thread is not blocked. This
				// method therefore returns before any status is displayed.
				Task.Run(() =>
					{
						lock (_gatewayStatusLock)
						{
							// A new pipe client is created on every call and stored in the shared
							// field. The lock keeps two tasks from replacing it and updating the
							// status fields at the same time.
							_clientEws = new PipeClient(PipeClient.Name.EWS);
							object[] arg = null;
							_clientEws.SendData("GetGwServerInfo", out arg, null);
							// A null reply counts as a failed service call. Element 1 of a reply
							// is taken to be the GwServerInfo.
							if (arg != null)
							{
								GwServerInfo retEws = (GwServerInfo)arg[1];
								// Any reply resets the failure counter and clears the error flag.
								this._iPJAWServiceCommErrorCount = 0;
								this._bPJAWCommErrorDetect = false;
								if (retEws != null)
								{
									// Destination type "2" hides the status display. Any other
									// type shows it, unless the first license entry has both dates
									// at default, meaning it was never registered.
									if (retEws.DestinationType != "2")
									{
										DateTime uoninitializedDateTime = new DateTime();
										if (this._lstLicenseStatusInfo.Count > 0 &&
											this._lstLicenseStatusInfo[0].StartDate == uoninitializedDateTime &&
											this._lstLicenseStatusInfo[0].EndDate == uoninitializedDateTime)
										{//ライセンスが未登録の場合は、Gateway未稼働の旨のメッセージを表示把握しない
											this._bStatusDispFlag = false;
										}
										else if (retEws.DestinationType != "2")
										{
											this._bStatusDispFlag = true;
										}
										else
										{
											this._bStatusDispFlag = false;
										}
										// Type "0" is labelled "Cloud Server", and every other
										// non-"2" type is labelled "Local Storage".
										this._tgtServer = retEws.DestinationType.Equals("0") ? "Cloud Server" : "Local Storage";
										if (isConnected == true)
										{
											this._bConnectFlag = true;
										}
										else
										{
											this._bConnectFlag = false;
										}
									}
									else
									{
										this._bStatusDispFlag = false;
									}
								}
							}
							else
							{
								// The counter is clamped to 5 once it passes 5. Failures 1 through
								// 5 raise nothing, and the 6th sets the flag and resets the count
								// to 5, so every later failure (5 to 6) sets it again until a
								// reply clears it.
								this._iPJAWServiceCommErrorCount++;
								if (this._iPJAWServiceCommErrorCount > 5)
								{
									this._bPJAWCommErrorDetect = true;
									this._iPJAWServiceCommErrorCount = 5;
								}
							}
							// These fields are read after the worker has set them, under the same lock.
							this.BeginInvoke(new GatewayCommStatusDelegate(GatewayCommStatus), this._bStatusDispFlag, this._tgtServer, this._bConnectFlag);
							// The error message is posted on each failing call while the flag is
							// set, not only once.
							if (this._bPJAWCommErrorDetect)
							{
								string errmsg = ClsZendaRa.GetString("Msg.General.FailedToStopPJAWService");

								this.BeginInvoke(new PJAWCommErrorMessageDelegate(PJAWCommErrorMessage), errmsg);
							}
						}
					});
			}
			catch
			{ }
		}

		/// <summary>
		/// GW通信ステータス処理
		/// </summary>
		/// <param name="state"></param>
		private void GatewayCommStatus(bool disp, string target, bool connect)
		{
			// When display is off, both the label and the icon are hidden and the other arguments
			// are ignored.
			if (disp == false)
			{
				lblConnectionStatus.Visible = false;
				pbxConnectionStatus.Visible = false;
				return;
			}
			lblConnectionStatus.Visible = true;
			pbxConnectionStatus.Visible = true;
			// For example, target "Cloud Server" with connect true shows "[Cloud Server]
			// Connected" with the normal icon.
			if (connect == true)
			{
				lblConnectionStatus.Text = "[" + target + "] Connected";
				pbxConnectionStatus.Image = global::BRIROREN.Properties.Resources.gw_connection_state_normal;
			}
			else
			{
				lblConnectionStatus.Text = "[" + target + "] Not Connected";
				pbxConnectionStatus.Image = global::BRIROREN.Properties.Resources.gw_connection_state_abnormal;
			}
		}
		#endregion



		/// <summary>
		/// [Partial]機器情報の初期設定を行うボタンをクリックした時のイベントを受け取ります。[Partial]
		/// </summary>
		/// <param name="sender">イベント送信元</param>
		/// <param name="e">イベント時の状態</param>
		private void btn_EWSInfoImport_Click(object sender, EventArgs e)
        {
			// Stays at the unknown-error ID if a non-Win32 exception occurs before the exit code
			// is read, so that failure is still reported.
			ErrorId errorId = ErrorId.ERROR_EWSDFI_UNKNOWN_ERROR;

			try
            {
				// The form is disabled for the whole run, because the DoEvents loop below would
				// otherwise let clicks start a second import.
				this.Enabled = false;

				// The importer executable is expected in the application's install folder.
				string fileImportExePath = Path.Combine(TALTEREL.ApplicationInfo.InstallFolderPath, DEFINITIONS_FILE_IMPORT_EXE_NAME);

				this._definitionsFileImportProcess = new Process();

				ProcessStartInfo startInfo = new ProcessStartInfo(fileImportExePath);
				// UseShellExecute lets the importer start through the shell, including an
				// elevation prompt. Cancelling that prompt raises a Win32Exception from Start.
				startInfo.UseShellExecute = true;

				this._definitionsFileImportProcess.StartInfo = startInfo;
				this._definitionsFileImportProcess.Start();

				// Polls until the importer exits, pumping UI messages so the form keeps
				// repainting. This is a busy loop and uses CPU while it waits.
				while (false == this._definitionsFileImportProcess.HasExited)
				{
					Application.DoEvents();
				}

				// The importer's exit code is read directly as an ErrorId value.
				errorId = (ErrorId)this._definitionsFileImportProcess.ExitCode;

			}
			catch ( Exception exc )
            {
				// For a Win32Exception the method returns without showing a result, but the
				// finally block still cleans up and re-enables the form.
				if (exc is System.ComponentModel.Win32Exception)
				{
					// ユーザーによるダイアログのキャンセル
					return;
				}
            }
			finally
			{
				// Runs on every path, so the process field is always released and the form is
				// re-enabled and brought forward.
				this.finishDefinitionsFileImportProcess();

				this.Activate();
				this.Enabled = true;
			}

			// Skipped on the Win32Exception path, because that returns from inside the catch.
			this.showDefitinitionsFileImportResult(errorId);
		}

		/// <summary>
		/// 機器情報取り込みプログラムを終了させます。
		/// </summary>
		private void finishDefinitionsFileImportProcess()
        {
			// Returns at once when there is no process, so repeated calls do no harm.
			if ( null == this._definitionsFileImportProcess)
            {
				return;
			}

			try
			{
				// Kills the importer only if it is still running. That happens only when the wait
				// loop was left by an exception.
				if (false == this._definitionsFileImportProcess.HasExited)
				{
					this._definitionsFileImportProcess.Kill();
				}
			}
			catch
			{ }

			try
            {
				// Errors from Kill and Dispose are swallowed, so cleanup never throws into the
				// caller's finally block.
				this._definitionsFileImportProcess.Dispose();
			}
			catch
			{ }

			// Clearing the field makes the next import start from a fresh Process.
			this._definitionsFileImportProcess = null;
		}

		/// <summary>
		/// 機器情報取り込み結果を表示します
		/// </summary>
		/// <param name="errorId"></param>
		private void showDefitinitionsFileImportResult(ErrorId errorId)
        {
			// A cancelled import ends silently.
			if (ErrorId.OPERATION_CANCELED == errorId)
			{
				return;
			}

			// Any other non-success code is shown in an error box together with the ErrorId.
			if (ErrorId.NO_ERROR != errorId)
			{
				IxritecMessageBox.Show(errorId
					, ClsZendaRa.GetString("Msg.FrmBRIRORENMain.EarlyWarning_FailedDefinitionsFileImport")
					, ApplicationInfo.GetAppName()
					, MessageBoxButtons.OK
					, MessageBoxIcon.Error);

				return;
			}

			// On success, the message starts with the completion caption, and the library version
			// is added on a second line.
			string caption = ClsZendaRa.GetString("FrmBRIRORENMain.EarlyWarning_SuccessDefinitionsFileImport");

			string fileVersionString = this.GetDeviceProfileLibVersionString();

			string message = caption;   // XXX.Packが取り込まれて完了しました。
			// GetDeviceProfileLibVersionString always returns non-empty text, so the version line
			// is appended on every successful import.
			if(false == string.IsNullOrEmpty(fileVersionString) )
            {
				string versionLabel = ClsZendaRa.GetString("FrmBRIRORENMain.EarlyWarning_DefinitionsFileVersionTitle");
				message += Environment.NewLine + string.Format("{0} : {1}", versionLabel, fileVersionString);
			}

			IxritecMessageBox.Show(message
				, ApplicationInfo.GetAppName()
				, MessageBoxButtons.OK
				, MessageBoxIcon.Information);
		}

		private string GetDeviceProfileLibVersionString()
        {
			Version	deviceProfilelibraryVersion = GetDeviceProfileLibVersion();

			if ( null != deviceProfilelibraryVersion )
            {
				return string.Format("Ver. {0}.{1}.{2}"
					, deviceProfilelibraryVersion.Major
					, deviceProfilelibraryVersion.Minor
					, deviceProfilelibraryVersion.Build);
			}

			// When the version cannot be read, it returns the placeholder "Ver. -.-.-" rather than
			// null.
			return string.Format("Ver. {0}.{1}.{2}"
				, "-"
				, "-"
				, "-");
		}

		private Version GetDeviceProfileLibVersion()
        {
			DefinitionInfo	dfnInfo;

			// Asks the service for the loaded definition info. A failing ErrorId or a null info
			// both make this return null.
			ErrorId	errorId = PJAWServiceSender.GetDefinitionInfo(out dfnInfo);

			if (ErrorId.NO_ERROR != errorId || null == dfnInfo)
			{
				return null;
			}

			return dfnInfo.Version;
		}

		/// <summary>
		///  UACの盾アイコンをボタンにセットします。
		/// </summary>
		private void setShieldIcon()
		{
			// The icon is disposed when the using block ends, and the button keeps only the bitmap
			// converted from it.
			using ( Icon ico = getShieldIcon(true) )
            {
				if(null != ico )
                {
					Bitmap bitmap = ico.ToBitmap();

					this.btn_EWSInfoImport.Image = bitmap;
				}
			}
		}

		/// <summary>
		/// [Partial]プロジェクタの自己診断用コードを返します。[Partial]
		/// </summary>
		/// <param name="projInfo">プロジェクタ情報</param>
		private string getSelfDiagnoses(ClsProjectorInfo projInfo)
		{
			// Returned when the model is unknown or the diagnosis command fails.
			string result = "---";

			ClsBRIRORENModelInfo modelInfo = _BRIRORENMainControl.BRIRORENDataControl.ModelInfo.GetModelInfo(projInfo.ModelName);
			// Model info is looked up by model name, and an unknown model gives "---" without
			// sending any command.
			if (modelInfo == null) { return result; }

			// Flat panels use a separate command that signals failure with the string "ERROR",
			// while other models use the HTTP command, where 0 means success. On success, the
			// projector's SelfDiagnosis is returned as it stands after the command.
			if (modelInfo.CategoryStatus != EnuCategoryStatus.FlatPanel)
			{
				int ret = _BRIRORENCommand.GetHttpSelfDiagnoses(projInfo, modelInfo);
				if (ret == 0) { result = projInfo.SelfDiagnosis; }
			}
			else
			{
				string ret = _BRIRORENCommand.GetFlatSelfDiagnosesInfo(projInfo, false);
				if (ret != "ERROR") { result = projInfo.SelfDiagnosis; }
			}

			return result;
		}

		/// <summary>
		/// [Partial]実行設定のイベントを送出します。[Partial]
		/// </summary>
		private void UpdateSystemHistory()
		{
			// Fetches the service's full system history on every call.
			List< SystemHistoryInfo > lstSystemHistory;
			PJAWServiceSender.GetSystemHistory ( out lstSystemHistory );

			// The list is rebuilt only on the first call or when the number of entries changes. A
			// history with the same count but different entries is not re-processed.
			bool updateHistory = false;
			if (this._oldLstSystemHistory == null)
			{
				updateHistory = true;
				this._oldLstSystemHistory = lstSystemHistory;
			}
			else if (this._oldLstSystemHistory.Count != lstSystemHistory.Count)
			{
				updateHistory = true;
				this._oldLstSystemHistory = lstSystemHistory;
			}
			if (updateHistory == false) { return; }

			// エラープロジェクタ情報を更新
			_BRIRORENMainControl.BRIRORENDataControl.ErrorInfo.ErrProjList.Clear();
			// Both error lists are cleared before the rebuild, so the entries reflect only the
			// current history.
			_BRIRORENMainControl.BRIRORENDataControl.ErrorInfo.ErrProjListOrg.Clear();

			// Entries are visited from the end of the list toward its start.
			for (int i = 0; i < lstSystemHistory.Count; i++)
			{
				SystemHistoryInfo syshistoryInfo = lstSystemHistory[lstSystemHistory.Count - 1 - i];

				// One error record per history entry. It is added only if a projector matches, and
				// if none does, nothing is recorded for that entry.
				ClsErrorProjectorInfo errorInfo = new ClsErrorProjectorInfo();
				foreach (ClsProjectorInfo projInfo in _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.ProjectorList)
				{
					// Projectors with a real device ID are matched by that ID only. Projectors
					// with an empty ID or the new-session ID fall to the IP address comparison
					// below, so a projector with a different real ID is skipped without checking
					// its IP.
					if ((projInfo.EWSDeviceID != string.Empty) && (projInfo.EWSDeviceID != ClsBRIRORENDefine.NEW_SESSION_ID.ToString())) // デバイスＩＤ
					{
						if (syshistoryInfo.DeviceId.ToString() != projInfo.EWSDeviceID) { continue; }
						errorInfo.ProjIndex = projInfo.Index;         // プロジェクトインデックス
						errorInfo.CheckedTime = string.Format("{0:yyyy/MM/dd HH:mm:ss}", syshistoryInfo.Date);

						// Flags are tested in a fixed order: Warning gives "000002", Error gives
						// "000001", Notice gives "000003", and Power or Unmatch give "000001". If
						// none is set, ErrorStatus keeps its constructor value.
						if ((syshistoryInfo.ErrorLog.Status & PJAWManagerErrorLog.Status.Warning) == PJAWManagerErrorLog.Status.Warning)
						{
							errorInfo.ErrorStatus = "000002";
						}
						else if ((syshistoryInfo.ErrorLog.Status & PJAWManagerErrorLog.Status.Error) == PJAWManagerErrorLog.Status.Error)
						{
							errorInfo.ErrorStatus = "000001";
						}
						else if ((syshistoryInfo.ErrorLog.Status & PJAWManagerErrorLog.Status.Notice) == PJAWManagerErrorLog.Status.Notice)
						{
							errorInfo.ErrorStatus = "000003";
						}
						else if ((syshistoryInfo.ErrorLog.Status & PJAWManagerErrorLog.Status.Power) == PJAWManagerErrorLog.Status.Power)
						{
							errorInfo.ErrorStatus = "000001";
						}
						else if ((syshistoryInfo.ErrorLog.Status & PJAWManagerErrorLog.Status.Unmatch) == PJAWManagerErrorLog.Status.Unmatch)
						{
							errorInfo.ErrorStatus = "000001";
						}

						errorInfo.DetailInfo = syshistoryInfo.ErrorLog.Detail;          // エラー詳細
						errorInfo.SelfDiagnosis = projInfo.SelfDiagnosis;               // 自己診断
						// Sends a live self-diagnosis command to the projector for each matched
						// entry, so a large history means one request per match.
						errorInfo.SelfTest = getSelfDiagnoses(projInfo);                // 自己診断
						errorInfo.SerialNo = syshistoryInfo.SerialNumber;               // シリアルＮｏ

						// The record is stored in the data control and also pushed to the UI list.
						_BRIRORENMainControl.BRIRORENDataControl.ErrorInfo.ErrProjList.Add(errorInfo);
						_AddProjErrorInfoInvoke(errorInfo);

						// エラープロジェクタ検索有無の更新
						_BRIRORENMainControl.BRIRORENDataControl._errorProjectorDetect = EnuErrorProjectorDetect.Detect;
						// Raises the error-projector detection state and refreshes the display.
						// The break then stops the search at the first matching projector.
						_UpdateErrorProjectorInvoke();
						break;
					}
					else if (projInfo.IPAddressStr == syshistoryInfo.IpAddr)
					{
						// Matching by IP fills the record exactly as the device-ID branch does.
						errorInfo.ProjIndex = projInfo.Index;                           // プロジェクトインデックス
						errorInfo.CheckedTime = string.Format("{0:yyyy/MM/dd HH:mm:ss}", syshistoryInfo.Date);
						if ((syshistoryInfo.ErrorLog.Status & PJAWManagerErrorLog.Status.Warning) == PJAWManagerErrorLog.Status.Warning)
						{
							errorInfo.ErrorStatus = "000002";
						}
						else if ((syshistoryInfo.ErrorLog.Status & PJAWManagerErrorLog.Status.Error) == PJAWManagerErrorLog.Status.Error)
						{
							errorInfo.ErrorStatus = "000001";
						}
						else if ((syshistoryInfo.ErrorLog.Status & PJAWManagerErrorLog.Status.Notice) == PJAWManagerErrorLog.Status.Notice)
						{
							errorInfo.ErrorStatus = "000003";
						}
						else if ((syshistoryInfo.ErrorLog.Status & PJAWManagerErrorLog.Status.Power) == PJAWManagerErrorLog.Status.Power)
						{
							errorInfo.ErrorStatus = "000001";
						}
						else if ((syshistoryInfo.ErrorLog.Status & PJAWManagerErrorLog.Status.Unmatch) == PJAWManagerErrorLog.Status.Unmatch)
						{
							errorInfo.ErrorStatus = "000001";
						}

						errorInfo.DetailInfo = syshistoryInfo.ErrorLog.Detail;          // エラー詳細
						errorInfo.SelfDiagnosis = projInfo.SelfDiagnosis;               // 自己診断
						errorInfo.SelfTest = getSelfDiagnoses(projInfo);                // 自己診断
						errorInfo.SerialNo = syshistoryInfo.SerialNumber;
						_BRIRORENMainControl.BRIRORENDataControl.ErrorInfo.ErrProjList.Add(errorInfo);
						_AddProjErrorInfoInvoke(errorInfo);

						// エラープロジェクタ検索有無の更新
						_BRIRORENMainControl.BRIRORENDataControl._errorProjectorDetect = EnuErrorProjectorDetect.Detect;
						_UpdateErrorProjectorInvoke();

						break;
					}
				}
			}
		}

		/// <summary>
		/// [Partial]ステータス画像を取得します。[Partial]
		/// </summary>
		/// <param name="projInfo">プロジェクタ情報</param>
		protected Bitmap GetProjectorStatusImage(ClsProjectorInfo projInfo)
		{
			// The bitmap is as wide as the status column and as tall as one status icon, with
			// icons placed side by side on it.
			Bitmap image = new Bitmap(this.MapColumn_Status.Width, STATUS_IMAGE_WIDTH);
			Graphics gImage = Graphics.FromImage(image);

			Bitmap bmpErrorStatus = null;

			// Only the OK state draws power, AV mute and error icons. The other states draw a
			// single icon at the left edge.
			switch (projInfo.InfoStatus)
			{
				case EnuInfoStatus.OK:
					// An OK projector without power info shows only the no-information icon.
					if (projInfo.PowerInfo == EnmPowerInfos.NO_INFO)
					{
						gImage.DrawImage(this.ImageList_ProjectorStatus.Images[ClsBRIRORENMisc.GetNoInformationImageIndex()], 0, 0);
					}
					else
					{
						// Power goes at x=0, AV mute one icon width to the right, and the error
						// strip at the fixed offset 52.
						gImage.DrawImage(this.ImageList_ProjectorStatus.Images[ClsBRIRORENMisc.GetPowerStatusImageIndex(projInfo.PowerInfo)], 0, 0);
						gImage.DrawImage(this.ImageList_ProjectorStatus.Images[ClsBRIRORENMisc.GetAVMuteStatusImageIndex(projInfo.AVMuteInfo)], STATUS_IMAGE_WIDTH, 0);

						// Projectorの情報表示のみ、Lampは別途取得した情報を取る。
						bmpErrorStatus = this.GetErrorStatusImage(projInfo.ErrorInfo, projInfo);
						// A null error strip, which happens when the error string is not 6
						// characters, is replaced by the no-information icon.
						gImage.DrawImage((null != bmpErrorStatus) ? bmpErrorStatus : this.ImageList_ProjectorStatus.Images[ClsBRIRORENMisc.GetNoInformationImageIndex()], 52, 0);
					}
					break;
				case EnuInfoStatus.NETWORK_ERROR:
					gImage.DrawImage(this.ImageList_ProjectorStatus.Images[ClsBRIRORENMisc.GetNetworkErrorImageIndex()], 0, 0);
					break;
				case EnuInfoStatus.MODEL_DIFFERENT:
					gImage.DrawImage(this.ImageList_ProjectorStatus.Images[ClsBRIRORENMisc.GetModelDifferentImageIndex()], 0, 0);
					break;
				default:
					gImage.DrawImage(this.ImageList_ProjectorStatus.Images[ClsBRIRORENMisc.GetNoInformationImageIndex()], 0, 0);
					break;
			}
			// The EWS icon is drawn only when the first license entry has a non-default start or
			// end date, the EWS server setting is on, and the projector supports EWS registration.
			List< LicenseStatusInfo > lstLicenseStatusInfo = _BRIRORENMainControl.BRIRORENDataControl.GetLicenseStatusInfo();

			if (0 < lstLicenseStatusInfo.Count)
			{
				DateTime uoninitializedDateTime = new DateTime();
				if( lstLicenseStatusInfo[ 0 ].StartDate != uoninitializedDateTime ||
					lstLicenseStatusInfo[ 0 ].EndDate   != uoninitializedDateTime )
				{
					if (ClsAppConfig.EWSServerSetting && projInfo.EWSRigistSupport)
					{
						// The EWS icon is placed at a fixed offset of 27 pixels from the column's
						// right edge.
						gImage.DrawImage(this.ImageList_ProjectorStatus.Images[ClsBRIRORENMisc.GetEWSImageIndex(projInfo.EalyWarningStatus)]	, this.MapColumn_Status.Width - (8*3+2) - 1, 0); // 位置調整
					}
				}
			}
			gImage.Dispose();
			return image;
		}

		/// <summary>
		/// [Partial]Errorステータス画像を取得します。[Partial]
		/// </summary>
		/// <param name="errorStatus">Errorステータス文字列</param>
		protected Bitmap GetErrorStatusImage( string	errorStatus
											, ClsProjectorInfo projInfo )
		{
			// The strip is built on a canvas of the maximum error width, with up to four icons
			// packed from the left.
			Bitmap image = new Bitmap( ERROR_IMAGE_WIDTH_MAX, STATUS_IMAGE_WIDTH );
			Graphics gImage = Graphics.FromImage(image);

			// Each character of the input and of the 4-slot result is compared against these
			// codes. Any other character, such as '0', draws no icon for that slot.
			const char		NO_ERROR	= '2';
			const char		WARNING		= '1';
			const char		CAUTION		= '3';
			int				nDrawIndex	= 0;
			int				outerLoopIndex;				// ステップごとのＩｎｄｅｘを保持
			const int		MAX_OUTER_LOOP = 6;
			// Slot 0 holds TEMP, slot 1 FILT, slot 2 HUMD, and slot 3 a combined result for Lamp,
			// FAN and COVR. Each slot starts at '0', meaning no icon.
			string			convertErrorStatus = "0000";

			// 一時記憶変数
			int	dLampRemainTimeError	= 0;
			int	dLampRemainTimeWarning	= 0;

			// Both thresholds come from config text and default to 0 when empty. Non-numeric text
			// makes int.Parse throw.
			if (!string.IsNullOrEmpty(ClsAppConfig.LampRemainTimeError))
			{
				dLampRemainTimeError = int.Parse(ClsAppConfig.LampRemainTimeError);
			}
			if (!string.IsNullOrEmpty(ClsAppConfig.LampRemainTimeWarning))
			{
				dLampRemainTimeWarning = int.Parse(ClsAppConfig.LampRemainTimeWarning);
			}

			// errorStatusが６ケタ
			if (null != errorStatus && errorStatus.Length == 6)
			{
				// Each of the 6 input positions updates one slot of the 4-character result.
				for (outerLoopIndex = 0; outerLoopIndex < MAX_OUTER_LOOP; outerLoopIndex++)
				{
					switch (outerLoopIndex)
					{
						// Positions 0, 3 and 5 share slot 3, where '2' always wins, '1' wins over
						// '3', and '3' fills only an empty slot. For example, "100200" makes slot
						// 3 become '1' at position 0 and then '2' at position 3, giving "0002".
						case 0: // Lamp
						case 3: // FAN
						case 5: // COVR
							if (errorStatus[outerLoopIndex] == NO_ERROR)
							{
								convertErrorStatus = convertErrorStatus.Substring(0, 0 + 3) + NO_ERROR.ToString();
								break;
							}
							else if (errorStatus[outerLoopIndex] == WARNING)
							{
								// A '1' does not overwrite a '2' already placed by an earlier
								// position.
								if (convertErrorStatus[0 + 3] != NO_ERROR)
								{
									convertErrorStatus = convertErrorStatus.Substring(0, 0 + 3) + WARNING.ToString();
								}
								break;
							}
							else if (errorStatus[outerLoopIndex] == CAUTION)
							{
								// A '3' fills slot 3 only if neither '2' nor '1' is already there.
								if ((convertErrorStatus[0 + 3] != NO_ERROR) && (convertErrorStatus[0 + 3] != WARNING))
								{
									convertErrorStatus = convertErrorStatus.Substring(0, 0 + 3) + CAUTION.ToString();
								}
								break;
							}
							break;
						case 1:	// TEMP
							// Slot 0 also becomes '2' or '1' when the projector's lamp check
							// passes against the error or warning threshold, even if the TEMP
							// character itself is different.
							if (errorStatus[outerLoopIndex] == NO_ERROR || (projInfo != null && ClsBRIRORENMisc.CheckLampRemainTime(dLampRemainTimeError, projInfo)))
							{
								convertErrorStatus = NO_ERROR.ToString() + convertErrorStatus.Substring(0 + 1, 0 + 3);
							}
							else if (errorStatus[outerLoopIndex] == WARNING || (projInfo != null && ClsBRIRORENMisc.CheckLampRemainTime(dLampRemainTimeWarning, projInfo)))
							{
								convertErrorStatus = WARNING.ToString() + convertErrorStatus.Substring(0 + 1, 0 + 3);
							}
							break;
						case 2: // HUMD
							// HUMD rewrites only slot 2, keeping slots 0, 1 and 3 unchanged.
							if (errorStatus[outerLoopIndex] == NO_ERROR)
							{
								convertErrorStatus = convertErrorStatus.Substring(0, 0 + 2) + NO_ERROR.ToString() + convertErrorStatus.Substring(3, 1);
							}
							else if (errorStatus[outerLoopIndex] == WARNING)
							{
								convertErrorStatus = convertErrorStatus.Substring(0, 0 + 2) + WARNING.ToString() + convertErrorStatus.Substring(3, 1);
							}
							break;
						case 4: // FILT
							// FILT rewrites only slot 1, keeping slot 0 and slots 2 to 3
							// unchanged.
							if (errorStatus[outerLoopIndex] == NO_ERROR)
							{
								convertErrorStatus = convertErrorStatus.Substring(0, 0 + 1) + NO_ERROR.ToString() + convertErrorStatus.Substring(2, 0 + 2);
							}
							else if (errorStatus[outerLoopIndex] == WARNING)
							{
								convertErrorStatus = convertErrorStatus.Substring(0, 0 + 1) + WARNING.ToString() + convertErrorStatus.Substring(2, 0 + 2);
							}
							break;
						default:
							break;
					}
				}
				// ER画像作成
				for (outerLoopIndex = 0; outerLoopIndex < 4; outerLoopIndex++)
				{
					// With an empty image list, no icons are drawn and a blank strip is returned.
					if(this.ImageList_ErrorStatus.Images.Count == 0) { break; }

					// For slot i, '2' draws image i, '1' draws image i+4, and '3' draws the shared
					// image 8. Slots with any other value are skipped without moving the draw
					// position, so the drawn icons sit next to each other.
					if (convertErrorStatus[outerLoopIndex] == NO_ERROR)
					{
						gImage.DrawImage(this.ImageList_ErrorStatus.Images[outerLoopIndex], nDrawIndex, 0);
						nDrawIndex += STATUS_IMAGE_WIDTH;
					}
					else if (convertErrorStatus[outerLoopIndex] == WARNING)
					{
						gImage.DrawImage(this.ImageList_ErrorStatus.Images[outerLoopIndex + 4], nDrawIndex, 0);
						nDrawIndex += STATUS_IMAGE_WIDTH;
					}
					else if (convertErrorStatus[outerLoopIndex] == CAUTION)
					{
						gImage.DrawImage(this.ImageList_ErrorStatus.Images[8], nDrawIndex, 0);
						nDrawIndex += STATUS_IMAGE_WIDTH;
					}
				}
			}
			else
			{
				// Returns null for a missing or wrong-length status, and the caller then draws the
				// no-information icon in its place.
				image = null;
			}
			gImage.Dispose();
			return image;
		}
	}
}
