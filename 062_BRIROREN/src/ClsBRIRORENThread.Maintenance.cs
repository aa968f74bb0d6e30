/*
 * Carries out maintenance jobs for projectors and reports them through the status label, the
 * progress bars, the PJLink log and the ProcessStarted/ProcessEnded events, with most jobs started
 * here on worker threads. Brightness lowering collects a target gain for each projector and sends
 * the highest one to all of them. The scheduled inspection job checks the configured time, gathers
 * data with a limited number of concurrent getters and writes an encrypted .pji file. Image
 * distribution, image clearing and power monitoring each reset _maintenanceProcessLock while they
 * run and set it when they finish. The inspection job waits on that lock before each projector, so
 * it starts no new work during those jobs.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Threading;
using System.Windows.Forms;

using MaintenanceData;

using BRIROREN.Common;
using BRIROREN.Data;
using BRIROREN.Resource;

using TALTEREL.AppCommunicator;
using TALTEREL.RemoteInterface.Data;
using TALTEREL.Resource;


using System.Text;

using Privatra.Windows.Forms;

namespace BRIROREN
{
	/// <summary>
	/// サービスからのスレッドの制御
	/// </summary>
	public partial class ClsBRIRORENThread
	{
		#region method

		#region 輝度控えめ

		/// <summary>
		/// ノーマルの輝度ゲインを一括で低輝度にするメソッド
		/// </summary>
		/// <param name="treeIndex">投射機ツリーインデックス</param>
		/// <returns>操作が中断された場合及びコマンドのエラーが１つでも検出された場合はtrue。その他はfalse。</returns>
		private bool brightnessControlThreadCore(string treeIndex)
		{
			// isError gathers every failure: a missing gain, an unsupported mode, a failed send or
			// a cancel all set it, and nothing sets it back to false once the loop has begun.
			bool isError = false;

			List<ClsProjectorInfo> selectedProjList;

			selectedProjList = _BRIRORENDataControl.GetProjInfoListByBrightness(treeIndex);

            this.SetStatusLabel("Msg.FrmPropertyProj.ExecutingBrightnessControl");
            this.SetStatusProgressEnable(true, _BRIRORENMainControl.SelectedProjInfoList.Count);

			// projExecList and gainList are filled in step. Entry i of gainList is the target gain
			// read for entry i of projExecList, and a projector is added only when its gain is
			// non-empty.
			List<ClsProjectorInfo> projExecList = new List<ClsProjectorInfo>();
			ClsBRIRORENCommand cmd = ClsBRIRORENCommand.GetInstance();
			List<string> gainList = new List<string>();
			isError = false;

			foreach (ClsProjectorInfo projInfo in selectedProjList)
			{
                //モデル情報を取得
                ClsBRIRORENModelInfo modelInfo = _BRIRORENDataControl.ModelInfo.GetModelInfo(projInfo.ModelName);

                // The adjustment mode decides how the gain is read. "PC" reads it directly, "---"
                // or an empty mode falls back to the NT Control query, and any other mode is
                // logged as a failed LOWER_THE_BRIGHTNESS and marks an error.
                string mode = cmd.GetAdjustmentMode(projInfo, modelInfo);
				if (mode == "PC")
				{
					string gain = cmd.GetTargetGain(projInfo, modelInfo);
					if (!string.IsNullOrEmpty(gain))
					{
						projExecList.Add(projInfo);
						gainList.Add(gain);
					}
					else
					{
						this.AddPJLinkLog(projInfo.Name, ClsBRIRORENMisc.GetPJLinkCommandStr(SyvaLin.EnuPJLinkCommand.LOWER_THE_BRIGHTNESS, string.Empty), false, true, string.Empty);
						isError = true;
					}
				}
				else if (mode == "---" || mode == string.Empty)
				{
					// In the NT Control fallback the gain is read the same way, and a mode other
					// than "PC" here is also logged as a failure.
					mode = cmd.GetNTControlAdjustmentMode(projInfo, false);
					if (mode == "PC")
					{
						string gain = cmd.GetNTControlTargetGain(projInfo, false);
						if (!string.IsNullOrEmpty(gain))
						{
							projExecList.Add(projInfo);
							gainList.Add(gain);
						}
						else
						{
							this.AddPJLinkLog(projInfo.Name, ClsBRIRORENMisc.GetPJLinkCommandStr(SyvaLin.EnuPJLinkCommand.LOWER_THE_BRIGHTNESS, string.Empty), false, true, string.Empty);
							isError = true;
						}
					}
					else
					{
						this.AddPJLinkLog(projInfo.Name, ClsBRIRORENMisc.GetPJLinkCommandStr(SyvaLin.EnuPJLinkCommand.LOWER_THE_BRIGHTNESS, string.Empty), false, true, string.Empty);
						isError = true;
					}
				}
				else
				{
					this.AddPJLinkLog(projInfo.Name, ClsBRIRORENMisc.GetPJLinkCommandStr(SyvaLin.EnuPJLinkCommand.LOWER_THE_BRIGHTNESS, string.Empty), false, true, string.Empty);
					isError = true;
				}
		
				// Progress advances once per projector whether it succeeded or not. A cancel
				// returns true at once, before any gain is sent to any projector.
				this.UpdateProgress();
				if (this.Canceled)
				{
					isError = true;
					return isError;
				}
			}

            // Gains that do not parse as integers are dropped here, but their projectors stay in
            // projExecList and still receive the maximum.
            List<int> execGainList = new List<int>();
            int execGain = 0;
            foreach (string gain in gainList)
            {
                if (int.TryParse(gain, out execGain))
                {
                    execGainList.Add(execGain);
                }
            }

			// When no gain parsed, nothing is sent and the result is whatever the first loop
			// decided.
			if (0 < execGainList.Count)
			{
                // Sorting ascending and taking the last element gives the maximum. For example,
                // the gains "120", "95" and "abc" give [95, 120], so 120 is sent to every
                // projector in projExecList.
                execGainList.Sort();
                int execGainMax = execGainList[execGainList.Count - 1];

				foreach (ClsProjectorInfo projInfo in projExecList)
				{
					// A non-zero return means the first command failed, and the NT Control variant
					// is then tried. The projector is logged as failed only when both fail;
					// success of either one logs a success.
					if (cmd.SetMaxTargetGain(projInfo, execGainMax) != 0)
					{
						if (cmd.SetNTControlMaxTargetGain(projInfo, false, execGainMax) != 0)
						{
							this.AddPJLinkLog(projInfo.Name, ClsBRIRORENMisc.GetPJLinkCommandStr(SyvaLin.EnuPJLinkCommand.LOWER_THE_BRIGHTNESS, string.Empty), false, true, string.Empty);
							isError = true;
						}
						else
						{
							this.AddPJLinkLog(projInfo.Name, ClsBRIRORENMisc.GetPJLinkCommandStr(SyvaLin.EnuPJLinkCommand.LOWER_THE_BRIGHTNESS, string.Empty), true, true, string.Empty);
						}
					}
					else
					{
						this.AddPJLinkLog(projInfo.Name, ClsBRIRORENMisc.GetPJLinkCommandStr(SyvaLin.EnuPJLinkCommand.LOWER_THE_BRIGHTNESS, string.Empty), true, true, string.Empty);
					}
					// Cancel is checked after each projector, so projectors already set keep the
					// new gain and the rest are skipped.
					if (this.Canceled)
					{
						isError = true;
						return isError;
					}
				}
			}			
			return isError;
		}

		#endregion

		#region ０点検
		/// <summary>
		/// 点検ファイル更新エントリーポイント
		/// </summary>
		/// <remarks>
		/// 自動の点検ファイル作成の条件式が成立した場合のみ点検情報を更新する。
		/// 設定された時刻から作成する条件は点検開始ログ記録した後は満たさなくなる。
		/// </remarks>
		public void CreateMaintenanceInfomationFile()
		{
			// The thread starts only when the current minute matches the configured schedule and
			// no manual inspection is running. It is a background thread, so it does not keep the
			// process alive on exit.
			DateTime now = DateTime.Now;
			if (this.checkExecuteMaintenance(now) && !this._IsManualCreateMaintenanceFile)
			{
				this._AutoCreateMaintenanceDataFileThread = new Thread(this.AutoCreateMaintenanceDataFileThread);
				this._AutoCreateMaintenanceDataFileThread.IsBackground = true;
				this._AutoCreateMaintenanceDataFileThread.Start();
			}

		}

		/// <summary>
		/// 手動０点検実行エントリーポイント
		/// </summary>
		public void ManualCreateMaintenanceInfomationFile()
		{
		}

		/// <summary>
		/// 手動点検ファイル実行
		/// </summary>
		/// <param name="filePath">点検ファイルの出力パス</param>
		public void ManualCreateMaintenanceDataFileThread(object filePath)
		{
		}

		/// <summary>
		/// 手動点検ファイル作成：開始時の動作
		/// </summary>
		/// <remarks>
		/// 対象の投射機リストの点検情報を作成する。点検対象の投射機は設定により変更されるので、
		/// 開始時にオブジェクトを参照する。
		/// </remarks>
		/// <param name="sender">投射機リストの点検情報を取得するオブジェクト</param>
		/// <param name="e">イベントハンドラ</param>
		private void manualMaintenaceDataGetter_Started(object sender, EventArgs e)
		{
			// Param holds the progress dialog set up by the caller. Copying its Canceled flag into
			// AbortFlag lets a cancel in the dialog stop the getter before it starts.
			MaintenanceDataGetter msg = (MaintenanceDataGetter)sender;
			ProgressDialog pd = (ProgressDialog)msg.Param;

			msg.AbortFlag = pd.Canceled;
		}

		/// <summary>
		/// 手動点検ファイル作成：中間チェックの動作
		/// </summary>
		/// <remarks>
		/// ステップ終了時に中間チェックを行う
		/// </remarks>
		/// <param name="sender">投射機リストの点検情報を取得するオブジェクト</param>
		/// <param name="e">イベントハンドラ</param>
		private void manualMaintenanceDataGetter_StepCompleted(object sender, EventArgs e)
		{
		    // Each completed step moves the dialog's bar by one and then passes any cancel on to
		    // the getter, so it stops before the next step.
		    MaintenanceDataGetter msg = (MaintenanceDataGetter)sender;
			ProgressDialog pd = (ProgressDialog)msg.Param;
			//ProgressBarの処理状況を伝えるのはここ
            ++pd.Value;

			msg.AbortFlag = pd.Canceled;
		}


		/// <summary>
		/// 手動点検ファイル作成：終了時の動作
		/// </summary>
		/// <remarks>
		/// プログレスダイアログにコマンドの処理終了を伝える。
		/// </remarks>
		/// <param name="sender">投射機リストの点検情報を取得するオブジェクト</param>
		/// <param name="e">イベントハンドラ</param>
		private void manualMaintenanceDataGetter_Completed(object sender, EventArgs e)
		{
			MaintenanceDataGetter msg = (MaintenanceDataGetter)sender;			
			ProgressDialog pd = (ProgressDialog)msg.Param;			
		    // RemainStep is added so the bar reaches its end even when the getter stopped early.
		    // For example, with 10 steps planned and 7 done, adding 3 fills it.
		    pd.Value+=  msg.RemainStep;

		}

		/// <summary>
		/// 手動の更新動作停止メソッド：プログレスダイアログからの中止要求
		/// </summary>
		/// <remarks>
		/// プログレスダイアログから中止された時の動作を指定する。ここではプログレスダイアログのメッセージを
		/// 中断中に変更する
		/// </remarks>
		/// <param name="sender">投射機リストの点検情報を取得するオブジェクト</param>
		/// <param name="e">イベントハンドラ</param>
		private void pd_AbortRequestEvent(object sender, EventArgs e)
		{
			((ProgressDialog)sender).Message = ClsZendaRa.GetString("FrmBRIRORENMain.StatusLabel_Abort");
		}


		/// <summary>
		/// 自動点検ファイル書き出し
		/// </summary>
		/// <remarks>
		/// 自動で点検ファイルを実行できる。出力ファイルは自動設定の[点検ファイル]タブで定義された設定値で
		/// 作成される。
		/// </remarks>
		private void AutoCreateMaintenanceDataFileThread()
		{
			try
			{
				// Catching ThreadAbortException lets an abort of this thread end it quietly. The
				// runtime raises it again after the catch, so the rest of the method does not
				// resume.
				this.autoMaintenanceExecuteCore();
			}
			catch (ThreadAbortException)
			{
			}
		}

		/// <summary>
		/// 自動点検ファイル実行本体
		/// </summary>
		private void autoMaintenanceExecuteCore()
        {
			// Waits until no image distribution, image clearing or power monitoring job holds the
			// lock reset, then sets it again so it stays signalled for those jobs.
			this._maintenanceProcessLock.WaitOne();
			this._maintenanceProcessLock.Set();
			ProcessStarted(this, new EventArgs());

			// The flag stays true for the whole run and is cleared only after the data set is
			// disposed.
			this._isAutoCreateMaintenanceFile = true;
			MaintenanceDataGetterList mdgl = new MaintenanceDataGetterList();
			MaintenanceData.MaintenanceDataSet mds = new MaintenanceData.MaintenanceDataSet();
			bool isOutputMainteFile = false;
			string errStr = ClsZendaRa.GetString("Msg.ClsBRIRORENThread.Failed_Maintenance");
			string passStr = string.Empty;

			// projThreadCount limits how many getters run at once. The config value must parse and
			// lie in 1..128, or 1 is used; for example, "8" allows eight, while "0" or "abc" gives
			// one.
			int projThreadCount = 1;
			try
			{
                projThreadCount = int.Parse(ClsAppConfig.ProjectorControlThreadCount);
				if (!(0 < projThreadCount && projThreadCount <= 128))
				{
					projThreadCount = 1;
				}
			}
			catch
			{
				projThreadCount = 1;
			}

			List<ClsProjectorInfo> lstPassProjInfo = this.getPassPJList();				

			this.SetStatusLabel("FrmBRIRORENMain.StatusLabel_CreateMaintenanceFile");
			this.SetStatusProgressEnableForPass(true, lstPassProjInfo.Count);

			// The loop stops taking new projectors as soon as Canceled is set. Getters already
			// started are still waited for by the loop below.
			for (int n = 0; (n < lstPassProjInfo.Count && !Canceled); n++)
			{
				// When the limit is reached, Cleanup is called, the loop sleeps one second and n
				// is decremented, so the same projector is tried again on the next pass.
				if (projThreadCount <= mdgl.Count)
				{
					mdgl.Cleanup();
					Thread.Sleep(1000);
					n--;
					continue;
				}
				// Waiting on the lock before each projector pauses the job while an exclusive job
				// runs, and ProcessStarted is raised again for every projector.
				this._maintenanceProcessLock.WaitOne();
				this._maintenanceProcessLock.Set();
				ProcessStarted(this, new EventArgs());
				ClsProjectorInfo projInfo;
				projInfo = lstPassProjInfo[n];
				ClsBRIRORENModelInfo modelInfo = _BRIRORENDataControl.ModelInfo.GetModelInfo(projInfo.ModelName);
				ClsPMTErrCode errInfo = _BRIRORENDataControl.ModelInfo.GetErrCodeInfo(projInfo.ModelName);
					// Every getter writes into the shared mds.MaintenanceData table. Its Started
					// and StepCompleted handlers copy Canceled into AbortFlag, and its Completed
					// handler advances the pass progress bar.
					MaintenanceDataGetter msg = new MaintenanceDataGetter(_BRIRORENCommand, _BRIRORENDataControl);
					msg.Started += new EventHandler(autoMaintenanceDataGetter_Started);
					msg.StepCompleted += new EventHandler(autoMaintenanceDataGetter_StepCompleted);
					msg.Completed += new EventHandler(autoMaintenanceDataGetter_Completed);
					msg.Start(projInfo, modelInfo, errInfo, mds.MaintenanceData, false);
					mdgl.Add(msg);
			}
			// Polls once a second until mdgl is empty, so the file is written only after every
			// started getter has left the list.
			while (0 < mdgl.Count)
			{
				mdgl.Cleanup();
				Thread.Sleep(1000);
			}

			// The file is written only when at least one row was gathered and the job was not
			// cancelled. Otherwise passStr stays empty and the failure text alone is shown.
			if (0 < mds.MaintenanceData.Count && (! this.Canceled))
			{
				try
				{
					// The name is the save folder, a separator, a 14-digit local timestamp and the
					// .pji extension. The XML is written first and then passed to
					// SaveEncryptMaintenanceFile.
					string fname = ClsAppConfig.PassSavePlace + Path.DirectorySeparatorChar + DateTime.Now.ToString("yyyyMMddHHmmss") + ".pji";
					mds.WriteXml(fname);
					ClsBRIRORENCrypt.SaveEncryptMaintenanceFile(fname, "ENCRYPTION_KEY_PLACEHOLDER");

					isOutputMainteFile = true;
				}
				catch (UnauthorizedAccessException)
				{
					// Known file errors pick a localized reason that is appended to the failure
					// text. An IOException uses its own message, and any other exception leaves
					// the reason empty.
					passStr = ClsZendaRa.GetString("Msg.ClsBRIRORENMainControl.ErrorAccess");
				}
				catch (PathTooLongException)
				{
					passStr = ClsZendaRa.GetString("Msg.ClsBRIRORENMainControl.ErrorPathLength");
				}
				catch (DirectoryNotFoundException)
				{
					passStr = ClsZendaRa.GetString("Msg.ClsBRIRORENMainControl.ErrorPath");
				}
				catch (FileNotFoundException)
				{
					passStr = ClsZendaRa.GetString("Msg.ClsBRIRORENMainControl.ErrorPath");
				}
				catch (IOException ioe)
				{
					passStr = ioe.Message;
				}
				catch (Exception)
				{
				}
			}
			// The data set is disposed on every path that reaches here, before the status is
			// chosen. ProcessEnded is raised before the pass progress bar is hidden.
			mds.Dispose();
			this._isAutoCreateMaintenanceFile = false;
			if (isOutputMainteFile)
			{
				this.SetStatusLabel("FrmBRIRORENMain.StatusLabel_Ready");
			}
			else
			{
				this.SetStatusLabelForPass(errStr + passStr);
			}
			ProcessEnded(this, new EventArgs());
			this.SetStatusProgressEnableForPass(false, 0);
		}

		/// <summary>
		/// 自動点検ファイル実行：開始時の動作
		/// </summary>
		/// <param name="sender">投射機リストからの点検情報を取得するオブジェクト</param>
		/// <param name="e">イベントハンドラ</param>
		private void autoMaintenanceDataGetter_Started(object sender, EventArgs e)
		{
			((MaintenanceDataGetter) sender).AbortFlag = this.Canceled;
		}

		/// <summary>
		/// 自動点検ファイル実行：ステップ終了時の動作
		/// </summary>
		/// <remarks>
		/// メインスレッドの通信終了毎に中間チェック
		/// </remarks>
		/// <param name="sender">投射機リストからの点検情報を取得するオブジェクト</param>
		/// <param name="e">イベントハンドラ</param>
		private void autoMaintenanceDataGetter_StepCompleted(object sender, EventArgs e)
		{
			((MaintenanceDataGetter) sender).AbortFlag = this.Canceled;
		}

		/// <summary>
		/// 自動点検ファイル実行：終了時の動作
		/// </summary>
		/// <remarks>
		/// プログレスバーの値を一つ進める
		/// </remarks>
		/// <param name="sender">投射機リストからの点検情報を取得するオブジェクト</param>
		/// <param name="e">イベントハンドラ</param>
		private void autoMaintenanceDataGetter_Completed(object sender, EventArgs e)
		{
			// Adds one step for each finished projector getter, since the bar was sized to the
			// pass list count.
			this.UpdateProgressForPass();
		}

		/// <summary>
		/// 点検対象投射機のうち、点検設定により取得タイミングが異なる投射機の投射機リストを作成して返す。
		/// </summary>
		/// <returns>対象投射機情報</returns>
		private List<ClsProjectorInfo> getPassPJList()
		{
			// A projector is kept when its model has a non-zero PassSupportLevel or a non-zero
			// LogtoolV2Support. A null model lookup drops it.
			List<ClsProjectorInfo> lstPassProjInfo = new List<ClsProjectorInfo>();
			foreach (ClsProjectorInfo p in this._lstMainteTargetProjInfo)
			{
				ClsBRIRORENModelInfo modelInfo = _BRIRORENDataControl.ModelInfo.GetModelInfo(p.ModelName);

				// 点検しないモデルもあるので除外の為の処理を追加
				if (modelInfo != null)
				{
					if (modelInfo.PassSupportLevel != 0 || modelInfo.LogtoolV2Support != 0)
					{
						lstPassProjInfo.Add(p);
					}
				}
			}
			return lstPassProjInfo;
		}

		/// <summary>
		/// 点検ファイルを作成できるかどうかを現在時刻から判断する
		/// </summary>
		/// <param name="nowtime">現在時刻</param>
		/// <returns>作成できればTRUE、できなければFALSE</returns>
		private bool checkExecuteMaintenance(DateTime nowtime)
		{
			// PassCreateTime is split at the first colon into hour and minute; for example,
			// "02:30" gives hour 2 and minute 30. If either part fails to parse it stays -1, which
			// never matches the clock, so the result is false.
			string executetime = ClsAppConfig.PassCreateTime;
			bool isExecute = false;
			int execHour = -1;
			int execMinute = -1;
			try
			{
				execHour = int.Parse(executetime.Substring(0, executetime.IndexOf(":")));
			}
			catch
			{
				isExecute = false;
			}
			try
			{
				execMinute = int.Parse(executetime.Substring(executetime.IndexOf(":") + 1));
			}
			catch
			{
				isExecute = false;
			}

			// Only the exact configured minute qualifies, so a caller that checks less often than
			// once a minute can miss it.
			if (execHour == nowtime.Hour && execMinute == nowtime.Minute)
			{
				string period = ClsAppConfig.PassCreatePeriod;
				string effectWeek = ClsAppConfig.PassCreateWeek;

				// Period "0" checks the day of the month, "1" runs every day and "2" uses the week
				// mask. Any other value leaves the result false.
				switch (period)
				{
				// "日付で指定"
				case "0":
					int day = 0;
					if (int.TryParse(ClsAppConfig.PassCreateDay, out day))
					{
						isExecute = this.checkCreateMaintenanceDate(nowtime, day);
						break;
					}
					isExecute = false;
					break;
				// "常に"
				case "1":
					isExecute = true;
					break;
				// "指定する曜日のみ"
				case "2":
					// The week string is indexed by DayOfWeek, where Sunday is 0 and Saturday is
					// 6, and any character other than '0' enables that day. For example, "0111110"
					// runs Monday to Friday.
					isExecute = effectWeek[(int)nowtime.DayOfWeek] != '0';
					break;
				}
			}

			return isExecute;
		}

		/// <summary>
		/// 点検ファイルが作成できるかどうかを現在日付から判断する。
		/// </summary>
		/// <param name="nowTime">日付・時間</param>
		/// <param name="createDay">自動設定で指定された日付</param>
		/// <returns>作成できれば<value>TRUE</value>、できなければ<value>FALSE</value></returns>
		private bool checkCreateMaintenanceDate(DateTime nowTime, int createDay)
		{
			// An exact day match always qualifies. For a configured day past the month's end,
			// February qualifies on each day from the 28th up to that day, and April, June,
			// September and November qualify on the 30th. For example, day 31 runs on February 28
			// (and the 29th in a leap year) and on April 30.
			bool ret = false;
			if (createDay == nowTime.Day)
			{
				ret = true;
			}
			if (nowTime.Month == 2 && 28 <= nowTime.Day && nowTime.Day <= createDay)
			{
				ret = true;
			}
			if (nowTime.Month == 4 || nowTime.Month == 6 || nowTime.Month == 9 || nowTime.Month == 11)
			{
				if (nowTime.Day == 30 && nowTime.Day <= createDay)
				{
					ret = true;
				}
			}
			return ret;
		}

		/// <summary>
		/// EWS情報を更新して警告情報を保持する。
		/// </summary>
		/// <remarks>
		/// メインスレッドの更新処理の最後に実行する。 
		/// </remarks>
		private void updateEWSInformation()
		{
		    // Nothing is done when the EWS server setting is off or the administrator password
		    // returned by the service is empty.
		    if (!ClsAppConfig.EWSServerSetting)
		    {
		        return;
		    }

			string passwd;
			TALTEREL.AppCommunicator.PJAWServiceSender.GetAdministratorPassword(out passwd);
			if (passwd == string.Empty)
			{
				return;
			}

			// EWSシステムの警告情報を取得 
			List<EWS.Data.DeviceInfo> infoList = new List<EWS.Data.DeviceInfo>();

			bool isLog = false;

			// 通信障害などの理由により、一回目の情報取得が失敗したら再度情報取得を3回行う。
			EWS.Data.ErrorId res = _BRIRORENCommand.GetEWSInformation(out infoList);
			if (res != EWS.Data.ErrorId.Success)
			{
				// n runs 2, 1, 0, which gives at most three retries 100 ms apart, four calls in
				// all. The loop stops at the first Success.
				for (int n = 2; 0 <= n; n--)
				{
					Thread.Sleep(100);
					res = _BRIRORENCommand.GetEWSInformation(out infoList);
					if (res == EWS.Data.ErrorId.Success)
					{
						break;
					}
				}
			}

			if (res == EWS.Data.ErrorId.Success)
			{
				// On success, every projector's early-warning status is first reset to None. Only
				// projectors whose IPAddressStr equals a device's IpAddress are given a new
				// status.
				if (infoList != null)
				{
					for (int n = 0; n < _BRIRORENDataControl.ProjectorInfo.ProjectorList.Count; n++)
					{
						_BRIRORENDataControl.ProjectorInfo.ProjectorList[n].EalyWarningStatus = EnuEarlyWarningStatus.None;
						foreach (EWS.Data.DeviceInfo dinfo in infoList)
						{
							// ProjectorListと現在のリストInfoが一致した場合
							if (n <= _BRIRORENDataControl.ProjectorInfo.ProjectorList.Count -1)
							{
								if (_BRIRORENDataControl.ProjectorInfo.ProjectorList[n].IPAddressStr == dinfo.IpAddress)
								{
									EnuEarlyWarningStatus earlyWarnignStatus = EnuEarlyWarningStatus.Normal;
									ClsProjectorInfo projInfo = _BRIRORENDataControl.ProjectorInfo.ProjectorList[n];
									// A null ErrorInfo is replaced with the normal status string
									// before index 5 is read. Character 5 holds the early-warning
									// level: '2' for error, '1' for warning and '3' for
									// information.
									if (projInfo.ErrorInfo == null)
									{
										projInfo.ErrorInfo = ClsBRIRORENThread.DEVICE_STATUS_NORMAL;
									}
									// 新、旧プロジェクター警告情報の比較
									if (dinfo.IsExistError == true)
									{
										// An error always writes '2'. A warning writes '1' and
										// information writes '3' only when the slot is not already
										// '2' or '1', so this method never lowers or clears a
										// level already set.
										earlyWarnignStatus = EnuEarlyWarningStatus.Error;
										isLog = true;
										if (projInfo.ErrorInfo[5] != '2')
										{
											string str = projInfo.ErrorInfo.Substring(0, 5) + "2";
											projInfo.ErrorInfo = str;
										}
									}
									else if (dinfo.IsExistWarning == true)
									{
										earlyWarnignStatus = EnuEarlyWarningStatus.Warning;
										isLog = true;
										if (projInfo.ErrorInfo[5] != '2' && projInfo.ErrorInfo[5] != '1')
										{
											string str = projInfo.ErrorInfo.Substring(0, 5) + "1";
											projInfo.ErrorInfo = str;
										}
									}
									else if (dinfo.IsExistInformation == true)
									{
										earlyWarnignStatus = EnuEarlyWarningStatus.Information;
										isLog = true;
										if (projInfo.ErrorInfo[5] != '2' && projInfo.ErrorInfo[5] != '1')
										{
											string str = projInfo.ErrorInfo.Substring(0, 5) + "3";
											projInfo.ErrorInfo = str;
										}
									}
									else
									{
										earlyWarnignStatus = EnuEarlyWarningStatus.Normal;
									}

									// The updated object is stored back in the list and handed to
									// UpdateProjectorErrorInfo.
									projInfo.EalyWarningStatus = earlyWarnignStatus;
									_BRIRORENDataControl.ProjectorInfo.ProjectorList[n] = projInfo;
									//ファイル配布処理の通信完了後の黄色の三角の処理
									_BRIRORENDataControl.ProjectorInfo.UpdateProjectorErrorInfo(projInfo);
								}
							}
						}
					}
				}
			}
			else if (res == EWS.Data.ErrorId.Undefined || res == EWS.Data.ErrorId.RemoteCommunicationError)
			{
				// 3回チャレンジして失敗したらイベントログを出力
				AddPJLinkLog(
					"Early Warning",
					"Communication Error",
					false,
					true,
					string.Empty);
				isLog = true;
			}

			//--- EWSの有効期限のEventログの出力
			//--- EWSの有効期限は３回チャレンジしても終了
			else if (res == EWS.Data.ErrorId.ActivationExpired)
			{
				// 3回チャレンジして失敗したらイベントログを出力
				AddPJLinkLog(
					"Early Warning",
					"Activation Expired",
					false,
					true,
					string.Empty);
				isLog = true;
			}

			// isLog is set by any device with an error, warning or information, and by the two
			// logged failures. Only then is the system history fetched: the first fetch just
			// stores the list, and later fetches replace it when the count differs.
			if (isLog)
			{
				List<SystemHistoryInfo> newLstSysHist;
				TALTEREL.AppCommunicator.PJAWServiceSender.GetSystemHistory(out newLstSysHist);

				if (this._oldLstSystemHistory == null)
				{
					this._oldLstSystemHistory = newLstSysHist;
					return;
				}

				if (this._oldLstSystemHistory.Count != newLstSysHist.Count)
				{
					this._oldLstSystemHistory = newLstSysHist;
				}
			}
		}

		/// <summary>
		/// システム履歴情報を取得し、異常値を見つけて投射機リストに反映する
		/// </summary>
		/// <param name="oldHistory">前回取得したシステムの履歴情報</param>
		/// <param name="newHistory">新規に取得したシステムの履歴情報</param>
		private void checkSystemHistory(List<SystemHistoryInfo> oldHistory, List<SystemHistoryInfo> newHistory)
		{
			 // The error projector list is emptied first, so each call starts from an empty list.
			 _BRIRORENDataControl.ErrorInfo.ErrProjList.Clear();
			
			for (int n = 0; n < newHistory.Count; n++)
			{
				SystemHistoryInfo shInfo = newHistory[newHistory.Count - 1 - n];
			}
		}

		#endregion

		#region tracert

		/// <summary>
		/// 指定した IP アドレスにネットワーク経路でパケットを送信し、経路中の各ホップの結果を得ます。
		/// Ping クラスと Traceroute 用の PingOptions を使用して、IP アドレスのルートをトレースし、ホップごとの結果を返します。
		/// </summary>
		/// <param name="ipAddress">トレース対象の IP アドレス。</param>
		/// <param name="maxHops">検索するホップの最大数。</param>
		/// <param name="timeout">Ping 応答のために待機する時間 (ミリ秒単位) の数。</param>
		/// <returns>TracertEntry オブジェクトのリストを返します。</returns>
		/// <exception cref="T:System.ArgumentException">無効な IP アドレスです。または、最大ホップかタイムアウトが 1 よりも少ないです。</exception>
		private IEnumerable<TracertEntry> Tracert(string ipAddress, int maxHops, int timeout)
		{
			// Because this is an iterator, none of these checks or pings run until the caller
			// starts enumerating. An invalid argument throws on the first MoveNext, not at the
			// call.
			IPAddress destinationIP;
			if (!IPAddress.TryParse(ipAddress, out destinationIP))
			{
				throw new ArgumentException(string.Format("{0} is not a valid IP address.", ipAddress));
			}

			if (maxHops < 1)
			{
				throw new ArgumentException("Max hops can't be lower than 1.");
			}

			if (timeout < 1)
			{
				throw new ArgumentException("Timeout value must be higher than 0.");
			}

			using (Ping pinger = new Ping())
			{
				// TTL starts at 1 with don't-fragment set, and each pass sends a one-byte payload.
				// The hop where the TTL runs out replies, and its address becomes the entry for
				// that hop.
				PingOptions pingOptions = new PingOptions(1, true);
				Stopwatch pingReplyTime = new Stopwatch();

				PingReply reply;
				do
				{
					// The stopwatch times only the Send call, including the full wait when a hop
					// gives no reply within the timeout.
					pingReplyTime.Start();
					reply = pinger.Send(destinationIP, timeout, new byte[1], pingOptions);
					pingReplyTime.Stop();

					string hostname = string.Empty;
					string hostIP = string.Empty;
					IPHostEntry domainhost;
					if (reply.Address != null)
					{
						try
						{
							// The name and IPv4 address that are looked up belong to the hop
							// that replied. They stay empty when the hop did not reply,
							// and hostIP stays "---" when the host has no IPv4 address.
							domainhost = Dns.GetHostEntry(reply.Address);
							hostname = domainhost.HostName;

							for (int n = 0; n < domainhost.AddressList.Length; n++)
							{
								if (domainhost.AddressList[n].AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
								{
									hostIP = domainhost.AddressList[n].ToString();
									break;
								}
							}
							hostIP = (hostIP != string.Empty) ? hostIP : "---";
						}
						catch (System.Net.Sockets.SocketException)
						{
						}

					}

					// One entry is yielded per TTL. HopID is the TTL used for this send, and
					// Address is "N/A" when nothing replied.
					yield return new TracertEntry
					{
						HopID = pingOptions.Ttl,
						Address = (reply.Address == null ? "N/A" : reply.Address.ToString()),
						Hostname = hostname,
						HostIP = hostIP,
						ReplyTime = pingReplyTime.ElapsedMilliseconds,
						ReplyStatus = reply.Status
					};

					// The loop ends when the destination answers with Success or the TTL passes
					// maxHops. For example, with maxHops 30 and an unreachable target, exactly 30
					// entries are yielded.
					pingOptions.Ttl++;
					pingReplyTime.Reset();
				}
				while (reply.Status != IPStatus.Success && pingOptions.Ttl <= maxHops);
			}
		}

		#endregion

		#region 画像配信

		/// <summary>
		/// 画像配信を開始する。
		/// </summary>
		/// <param name="data">実行する投射機の情報が含まれた配信用データ。</param>
		/// <returns>
		/// 配信処理のスレッドの開始に成功した場合は…true<br />
		/// 開始に失敗した場合は…false
		/// </returns>
		public bool BeginImageDistribution(Proc.ImageDistExecuteData data)
		{
			// An empty or missing projector list counts as success, and no thread is started.
			if (data.ProjInfos == null || data.ProjInfos.Length == 0)
			{
				return true;
			}

			bool ret = false;

			try
			{
				// The worker is a foreground thread. Any exception while creating or starting it
				// is swallowed and reported as false.
				_imageDistributionThread = new Thread(imageDistributionThreadMethod);
				_imageDistributionThread.Start(data);

				ret = true;
			}
			catch (Exception)
			{
			}

			return ret;
		}

		/// <summary>
		/// 配信処理をスレッド化したメソッド。
		/// </summary>
		/// <param name="obj">配信クラスのインスタンス。</param>
		private void imageDistributionThreadMethod(object obj)
		{
			bool isSucceeded = false;

			// The using block disposes the distribution data when the thread finishes, whatever
			// the outcome.
			using (Proc.ImageDistExecuteData data = (Proc.ImageDistExecuteData)obj)
			{
				// Projector info updates are stopped during distribution. Calling
				// DelayUpdateProjectorInfo with 0 returns the next scheduled update time as text.
				// When one exists, the update is pushed back by 90 so it does not fire
				// mid-distribution, and the finally block schedules it again.
				TALTEREL.AppCommunicator.PJAWServiceSender.StopUpdateProjectorInfo();
				bool isUpdateProjInfoTimer = false;
				string updateInfo = string.Empty;
				TALTEREL.AppCommunicator.PJAWServiceSender.DelayUpdateProjectorInfo(0, out updateInfo);

				// 0以外かで判定
				if (updateInfo != string.Empty)
				{
					isUpdateProjInfoTimer = true;
					DateTime nextUpdateTimerStartTime = DateTime.Parse(updateInfo);
					string str = string.Empty;
					TALTEREL.AppCommunicator.PJAWServiceSender.DelayUpdateProjectorInfo(90, out str);
				}

				try
				{
					this._isImageDist = true;
					// Resetting the lock makes the inspection job wait before its next projector
					// until this thread sets it again in finally.
					this._maintenanceProcessLock.Reset();

					this.SetStatusLabel("StatusLabel_DuringImageDist");
					ProcessStarted(this, new EventArgs());

					isSucceeded = this.executeImageDistribution(data);
				}
				finally
				{
					if (isSucceeded)
					{
						this.SetStatusLabel("FrmBRIRORENMain.StatusLabel_Ready");
					}
					else
					{
						this.SetStatusLabel("StatusLabel_FailedImageDist");
					}
					if (isUpdateProjInfoTimer)
					{
						// The time left until the original update becomes the new delay. Under one
						// minute, or already past, gives 1; otherwise it is the minutes part plus
						// 60 when an hour or more remains. For example, 1 h 25 min left gives 85.
						DateTime nextUpdateTimerStartTime = DateTime.Parse(updateInfo);
						if (nextUpdateTimerStartTime.CompareTo(DateTime.Now) > 0)
						{
							TimeSpan span = nextUpdateTimerStartTime.Subtract(DateTime.Now);
							if (span.TotalMinutes < 1)
							{
								TALTEREL.AppCommunicator.PJAWServiceSender.DelayUpdateProjectorInfo(1, out updateInfo);
							}
							else
							{
								TALTEREL.AppCommunicator.PJAWServiceSender.DelayUpdateProjectorInfo(
										span.Hours > 0 ? span.Minutes + 60 : span.Minutes, out updateInfo);
							}
						}

						else
						{
							TALTEREL.AppCommunicator.PJAWServiceSender.DelayUpdateProjectorInfo(1, out updateInfo);
						}
					}

					// These steps run even if distribution threw, so the flag, the thread field,
					// ProcessEnded and the lock are always restored.
					this._isImageDist = false;
					_imageDistributionThread = null;

					this.ProcessEnded(this, new EventArgs());

					this._maintenanceProcessLock.Set();
				}
			}
		}

		/// <summary>
		/// 画像配信を実行する
		/// </summary>
		/// <param name="data">実行する投射機の情報が含まれた配信用データ。</param>
		/// <returns>
		/// 配信処理が成功した場合は…true<br />
		/// 失敗した場合は…false
		/// </returns>
		private bool executeImageDistribution(Proc.ImageDistExecuteData data)
		{
			// The empty check is repeated so the progress bar is never shown for an empty list.
			if (data.ProjInfos == null || data.ProjInfos.Length == 0)
			{
				return true;
			}

			bool ret = false;

			// The bar's maximum is one step per projector, and the finally block hides the bar
			// even if Execute throws.
			try
			{
				//プログレスバーを表示させて、処理を遂行し、
				SetStatusProgressEnable(true, data.ProjInfos.Length);

				ret = _imageDistExecutor.Execute(data);
			}
			finally
			{
				//プログレスバーを非表示にする。
				SetStatusProgressEnable(false, 0);
			}

			return ret;
		}

		/// <summary>
		/// プログレスバーの値の変更時イベント。
		/// </summary>
		/// <param name="sender">画像配信処理のインスタンス。</param>
		/// <param name="e">プログレスバーの値のデータ。</param>
		private void imageDistExecutor_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
		    // Forwards the executor's progress to this class's ProgressChanged event, with this
		    // instance as the sender.
		    this.ProgressChanged(this, e);
		}

		/// <summary>
		/// 画像配信前コマンド送信直前イベント。
		/// </summary>
		/// <param name="sender">送信元。</param>
		/// <param name="e">イベント情報</param>
		private void imageDistExecutor_StartedOnce(object sender, Proc.ImageDistExecuteProcess.OnceEventArgs e)
		{
			// Reloads projector information just before the pre-distribution command is sent to
			// each projector.
			this.ReloadProjectorInfomation();
		}

		/// <summary>
		/// 画像配信後コマンド送信直後イベント。
		/// </summary>
		/// <param name="sender">送信元の配信処理のインスタンス。</param>
		/// <param name="e">イベントの情報。</param>
		private void imageDistExecutor_DoneOnce(object sender, Proc.ImageDistExecuteProcess.OnceEventArgs e)
		{
			bool isSucceeded = true;
			bool isNormally = true;

			// Complete logs a normal success, Error a normal failure and NotSupporting an abnormal
			// failure. Any other result keeps both flags true and logs a success.
			switch (e.Result)
			{
				case Proc.ImageDistExecuteProcess.OnceEventArgs.Results.Complete:
					isSucceeded = true;
					isNormally = true;
					break;

				case Proc.ImageDistExecuteProcess.OnceEventArgs.Results.Error:
					isSucceeded = false;
					isNormally = true;
					break;

				case Proc.ImageDistExecuteProcess.OnceEventArgs.Results.NotSupporting:
					isSucceeded = false;
					isNormally = false;
					break;
			}

			AddPJLinkLog(
					e.ProjInfo.Name,
					ClsBRIRORENMisc.GetPJLinkCommandStr(SyvaLin.EnuPJLinkCommand.DOWNLOAD, string.Empty),
					isSucceeded,
					isNormally,
					string.Empty);

			// Projector information is reloaded again after logging, so the result shows in the
			// list.
			this.ReloadProjectorInfomation();
		}

		/// <summary>
		/// 配信画像を消去する
		/// </summary>
		/// <param name="projInfos">実行する投射機の情報が含まれた配列データ。</param>
		/// <returns>
		/// 消去処理のスレッドの開始に成功した場合は…true<br />
		/// 失敗した場合は…false
		/// </returns>
		public bool BeginImageDistributionClear(ClsProjectorInfo[] projInfos)
		{
			// Same rules as BeginImageDistribution: an empty list returns true without a thread,
			// and a failed thread start returns false.
			if (projInfos == null || projInfos.Length == 0)
			{
				return true;
			}

			bool ret = false;

			try
			{
				_imageDistributionClearThread = new Thread(imageDistributionClearThreadMethod);
				_imageDistributionClearThread.Start(projInfos);

				ret = true;
			}
			catch (Exception)
			{
			}

			return ret;
		}

		/// <summary>
		/// 消去処理をスレッド化したメソッド。
		/// </summary>
		/// <param name="obj">消去クラスのインスタンス。</param>
		public void imageDistributionClearThreadMethod(object obj)
		{
			bool isSucceeded = false;
			ClsProjectorInfo[] lstProjInfos = (ClsProjectorInfo[])obj;
			try
			{
				this._isImageDist = true;
				// As with distribution, the lock is reset for the whole clear and set again in
				// finally, which holds back the inspection job meanwhile.
				this._maintenanceProcessLock.Reset();

				this.SetStatusLabel("StatusLabel_DuringImageDistClear");
				ProcessStarted(this, new EventArgs());

				isSucceeded = this.executeImageDistributionClear(lstProjInfos);
			}
			finally
			{
				if (isSucceeded)
				{
					this.SetStatusLabel("FrmBRIRORENMain.StatusLabel_Ready");
				}
				else
				{
					this.SetStatusLabel("StatusLabel_FailedImageDistClear");
				}

				this._isImageDist = false;
				ProcessEnded(this, new EventArgs());
				this._maintenanceProcessLock.Set();
			}
		}

		/// <summary>
		/// 配信画像を消去する。
		/// </summary>
		/// <param name="projInfos">実行する投射機の情報が含まれた配列データ。</param>
		/// <returns>
		/// 消去処理が成功した場合は…true<br />
		/// 失敗した場合は…false
		/// </returns>
		private bool executeImageDistributionClear(ClsProjectorInfo[] projInfos)
		{
			if (projInfos == null || projInfos.Length == 0)
			{
				return true;
			}

			bool ret = false;

			try
			{
				//プログレスバーを表示させて、処理を遂行し、
				SetStatusProgressEnable(true, projInfos.Length + 1);
				// The bar's maximum is one more than the projector count, and one step is taken at
				// once so progress shows before the first reply; each DoneOnce adds one. For
				// example, 3 projectors give a maximum of 4, with 1 at the start and 4 when all
				// are done.
				UpdateProgress();

				ret = _imageClearExecutor.Execute(projInfos);
			}
			finally
			{
				//プログレスバーを非表示にする。
				SetStatusProgressEnable(false, 0);
			}

			return ret;
		}

		/// <summary>
		/// 画像消去後イベント
		/// </summary>
		/// <param name="sender">送信元の画像消去クラスのインスタンス。</param>
		/// <param name="e">イベントの値</param>
		private void imageClearExecutor_DoneOnce(object sender, Proc.ImageClearExecuteProcess.DoneOnceEventArgs e)
		{
			bool isSucceeded = true;
			bool isNormally = true;

			// Uses the same result mapping as distribution but logs the DELETE command, after
			// which the bar advances one step.
			switch (e.Result)
			{
				case Proc.ImageClearExecuteProcess.DoneOnceEventArgs.Results.Complete:
					isSucceeded = true;
					isNormally = true;
					break;

				case Proc.ImageClearExecuteProcess.DoneOnceEventArgs.Results.Error:
					isSucceeded = false;
					isNormally = true;
					break;

				case Proc.ImageClearExecuteProcess.DoneOnceEventArgs.Results.NotSupporting:
					isSucceeded = false;
					isNormally = false;
					break;
			}

			AddPJLinkLog(
					e.ProjInfo.Name,
					ClsBRIRORENMisc.GetPJLinkCommandStr(SyvaLin.EnuPJLinkCommand.DELETE, string.Empty),
					isSucceeded,
					isNormally,
					string.Empty);
			//プログレスバーを進める処理。
			UpdateProgress();
		}
		#endregion

		#region 電力量モニタリング

		/// <summary>
		/// 電力量モニタリングを開始する。
		/// </summary>
		/// <param name="data">実行モード。</param>
		/// <returns>
		/// エントリールーチンの成功…true<br />
		/// 失敗…false
		/// </returns>
		public bool BeginElectricPowerMonitor(ElectricPowerMonitorData data)
		{
			// Unlike image distribution, an empty list here returns false and no thread is
			// started.
			if (data.PjInfos == null || data.PjInfos.Length == 0)
			{
				return false;
			}

			bool ret = true;

			try
			{
				_electricPowerMonitorThread = new Thread(ElectricPowerMonitorThreadMethod);
				_electricPowerMonitorThread.Start(data);
			}
			catch (Exception)
			{
				ret = false;
			}

			return ret;
		}

		/// <summary>
		/// 電力量の定期記録処理をスレッド化したメソッド。
		/// </summary>
		/// <param name="obj">処理モードを含んだ ElectricPowerMonitorData オブジェクト。</param>
		public void ElectricPowerMonitorThreadMethod(object obj)
		{
			// data.Result is assigned only after Execute returns, so if Execute throws,
			// data.Result keeps its previous value.
			Proc.ElectricPowerLogExecuteProcess.Results execResult = Proc.ElectricPowerLogExecuteProcess.Results.PROCESS_COMPLETED;
			ElectricPowerMonitorData data = (ElectricPowerMonitorData)obj;

			try
			{
				// The lock is reset for the whole monitoring run, so the inspection job waits
				// until this thread finishes.
				this._isElectricPowerMonitor = true;

				this._maintenanceProcessLock.Reset();
				ProcessStarted(this, new EventArgs());

				//ダイアログ処理
				if (data.ProgressDialog != null)
				{
					// The progress handler is attached only when a dialog was supplied, and it
					// forwards the executor's maximum and value to that dialog.
					_electricPowerLogExecuter.ProgressChanged += delegate(object sender, ProgressChangedEventArgs e)
						{
							data.ProgressDialog.SetProgress(e.Max, e.Value);
						};
				}

				execResult = _electricPowerLogExecuter.Execute(data.PjInfos);
				//処理終了後、結果をイベントクラスに代入する。
				switch (execResult)
				{
					//正常終了
					case Proc.ElectricPowerLogExecuteProcess.Results.PROCESS_COMPLETED:
						data.Result = ElectricPowerMonitorData.Results.COMPLETED;
						break;

					//異常終了
					case Proc.ElectricPowerLogExecuteProcess.Results.PROCESS_ABORTED:

						// An aborted run counts as a schedule interruption when _isScheduleExecute
						// is set, and otherwise as the application ending.
						if (this._isScheduleExecute)
						{
							data.Result = ElectricPowerMonitorData.Results.ABORTED_BY_INTERRUPT_SCHEDULE;
						}
						else
						{
							data.Result = ElectricPowerMonitorData.Results.ABORTED_BY_APPLICATION_END;
						}
						break;

					//未実行
					case Proc.ElectricPowerLogExecuteProcess.Results.PROCESS_UNEXECUTED:
						data.Result = ElectricPowerMonitorData.Results.UNEXECUTED;
						break;

					//未完了の項目が存在する状態で終了
					case Proc.ElectricPowerLogExecuteProcess.Results.PROCESS_INCOMPLATE:
						data.Result = ElectricPowerMonitorData.Results.INCOMPLATE;
						break;
				}
			}
			finally
			{
				this._isElectricPowerMonitor = false;
				_electricPowerMonitorThread = null;

				ProcessEnded(this, new EventArgs());
				this._maintenanceProcessLock.Set();

				// After a 500 ms pause the dialog is closed. Invoke is used when this worker is
				// not the dialog's UI thread, since Windows Forms controls must be closed on the
				// thread that created them.
				Thread.Sleep(500);
				if (data.ProgressDialog != null)
				{
					if (data.ProgressDialog.InvokeRequired)
					{
						data.ProgressDialog.Invoke((MethodInvoker)delegate()
						{
							data.ProgressDialog.Close();
						});
					}
					else
					{
						data.ProgressDialog.Close();
					}
				}
			}
		}

		#endregion

		#region 指示コマンド送信

		/// <summary>
		/// 指示コマンドを送信する。
		/// </summary>
		/// <param name="obj">送信内容。BRIROREN.Proc.OrderCommandExecuteDataのインスタンスが渡されなければ動作しない。</param>
		public void SendOrderCommand(object obj)
		{
			// Runs on the caller's thread. Anything that is not OrderCommandExecuteData, or data
			// with no projectors, returns without sending.
			BRIROREN.Proc.OrderCommandExecuteData data = obj as BRIROREN.Proc.OrderCommandExecuteData;
			if (data == null)
			{
				return;
			}

			if (data.ProjInfos == null || data.ProjInfos.Length == 0)
			{
				return;
			}

			//指示コマンドの送信処理。
			_orderCommandExecuter.Execute(data);
		}

		/// <summary>
		/// 送信対象の投射機への送信前に送信イベントを呼び出す。
		/// </summary>
		/// <param name="sender">送信元のインスタンス。</param>
		/// <param name="e">投射機と結果のイベントデータ。</param>
		private void _orderCommandExecuter_StartOnce(object sender, BRIROREN.Proc.OrderCommand.OrderCommandSender.OnceEventArgs e)
		{
			// Relays each per-projector start notice to the SendOrderCommandStartOnce event.
			this.SendOrderCommandStartOnce(sender, e);
		}

		/// <summary>
		/// 送信対象の投射機への送信後に終了イベントを呼び出す。
		/// </summary>
		/// <param name="sender">送信元のインスタンス。</param>
		/// <param name="e">投射機と結果のイベントデータ。</param>
		private void _orderCommandExecuter_DoneOnce(object sender, BRIROREN.Proc.OrderCommand.OrderCommandSender.OnceEventArgs e)
		{
			// doneOnce runs before SendOrderCommandDoneOnce is raised, so this class's own
			// handling comes before subscribers are notified.
			this.doneOnce(sender, e);

			this.SendOrderCommandDoneOnce(sender, e);
		}
		#endregion

		#endregion
	}
}
