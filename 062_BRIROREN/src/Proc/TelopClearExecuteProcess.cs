/*
 * Clears the telop display on a set of projectors and blocks the caller until every queued
 * projector has been handled. Execute screens each projector's model first. Unknown or telop-less
 * models get an immediate NotSupporting DoneOnce and are not queued. The rest go to a
 * MultiThreadingProcess, whose ThreadStarted callback checks power, sends the display-off command,
 * sets TelopStatus and raises DoneOnce with the result. Its Finished callback signals the wait
 * handle that Execute blocks on.
 */
using System;
using System.Collections.Generic;
using System.Threading;

using ValroLor;
using BRIRORENProjectorProfile;

namespace BRIROREN.Proc
{
	public class TelopClearExecuteProcess
	{
		public class DoneOnceEventArgs : EventArgs
		{
			public enum Results
			{
				NotExecute = 0,
				NotSupporting = 1,
				Error = 2,
				Complete = 3,
			}
			private ClsProjectorInfo _projInfo;
			public ClsProjectorInfo ProjInfo { get { return _projInfo; } }
			
			private Results _result;
			public Results Result { get { return _result; } }

			public DoneOnceEventArgs(ClsProjectorInfo projInfo, Results result)
			{
				_projInfo = projInfo;
				_result = result;
			}
		} // DoneOnceEventArgs
		
		public event EventHandler<DoneOnceEventArgs> DoneOnce = delegate { };

		private ClsBRIRORENDataControl _brirorenDataControl = null;
		/// <summary>
		/// Shared across all per-projector callbacks. Execute sets it to true, and any single
		/// power, state or command failure clears it.
		/// </summary>
		private bool _isSuccess = false;

		MultiThreadingProcess _multiThreading = new MultiThreadingProcess();
		/// <summary>
		/// Starts unsignalled. Execute resets it before starting, and the Finished handler sets it
		/// to release Execute.
		/// </summary>
		AutoResetEvent _waitFinish = new AutoResetEvent(false);

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public TelopClearExecuteProcess()
		{
			_brirorenDataControl = ClsBRIRORENDataControl.GetInstance();

			_multiThreading.ThreadStarted += new ParameterizedThreadStart(_multiThreading_ThreadStarted);
			_multiThreading.Finished += new EventHandler(_multiThreading_Finished);
		}

		/// <summary>
		/// 実行フラグ取得
		/// </summary>
		public bool IsDoing { get { return _multiThreading.IsDoing; } }

		/// <summary>
		/// プロセス中止
		/// </summary>
		public void Abort()
		{
			_multiThreading.Abort();
		}

		/// <summary>
		/// プロセス中止（強制）
		/// </summary>
		public void AbortForce()
		{
			_multiThreading.AbortForce();
		}

		/// <summary>
		/// テロップ消去する
		/// </summary>
		public bool Execute(ClsProjectorInfo[] projInfos)
		{
			// 本関数の処理成功フラグ
			_isSuccess = true;

			// 終了待ち受けオブジェクトリセット
			_waitFinish.Reset();

			// スレッド開始前準備
			List<object> queList = new List<object>();

			foreach (ClsProjectorInfo projInfo in projInfos)
			{
				// テロップ機能有無判定
				ClsBRIRORENModelInfo modelInfo = _brirorenDataControl.ModelInfo.GetModelInfo(projInfo.ModelName);
				if (modelInfo == null)
				{ // NotSupporting
					DoneOnce(this, new DoneOnceEventArgs(projInfo, DoneOnceEventArgs.Results.NotSupporting));
					continue;
				}
				else if (modelInfo.TelopSupport == EnuTelopSupport.NotSupporting)
				{ // NotSupporting
					DoneOnce(this, new DoneOnceEventArgs(projInfo, DoneOnceEventArgs.Results.NotSupporting));
					continue;
				}
				queList.Add(projInfo);
			}
			_multiThreading.Start(queList);

			// With nothing to process no wait happens, so the call returns false even if every
			// projector was merely unsupported.
			if (0 < _multiThreading.TotalCount)
			{ // 終了待ち処理
				_waitFinish.WaitOne();
			}
			else { _isSuccess = false; }

			return _isSuccess;
		} // Execute

		#region MultiThreading event

		/// <summary>
		/// MultiThreadingProcess.ThreadStartedハンドラ
		/// </summary>
		void _multiThreading_ThreadStarted(object obj)
		{
			ClsProjectorInfo projInfo = obj as ClsProjectorInfo;
			// A queued item that is not a ClsProjectorInfo ends with no DoneOnce event.
			if (projInfo == null) { return; }

			// データ送信コマンド
			ClsBRIRORENCommand brirorenCommand = ClsBRIRORENCommand.GetInstance();

			// The loop runs once, so break leaves after success while failures return early. The
			// fall-through reports a failed clear.
			do
			{
				// 電源状態取得
				if (!brirorenCommand.GetPowerInfo(projInfo))
				{ // Error
					_isSuccess = false;
					projInfo.TelopStatus = "---";

					DoneOnce(this, new DoneOnceEventArgs(projInfo, DoneOnceEventArgs.Results.Error));
					return;
				}
				if (projInfo.PowerInfo != EnmPowerInfos.POWER_ON)
				{
					_isSuccess = false;
					projInfo.TelopStatus = "Power Off";

					DoneOnce(this, new DoneOnceEventArgs(projInfo, DoneOnceEventArgs.Results.Error));
					return;
				}

				// A zero result from the display-off command counts as success. Any other value
				// marks the projector with "Telop Clear Error".
				int result = brirorenCommand.SetNTControlTelopStatus(projInfo, ValroLor.EnuNTControlCommand.DISPLAY_OFF, true);
				if (result == 0)
				{ // 成功
					projInfo.TelopStatus = "Stop";

					DoneOnce(this, new DoneOnceEventArgs(projInfo, DoneOnceEventArgs.Results.Complete));
					break;
				}
				_isSuccess = false;
				projInfo.TelopStatus = "Telop Clear Error";
				DoneOnce(this, new DoneOnceEventArgs(projInfo, DoneOnceEventArgs.Results.Error));
			} while (false);
		}

		/// <summary>
		/// MultiThreadingProcess.Finishedハンドラ
		/// </summary>
		void _multiThreading_Finished(object sender, EventArgs e)
		{
			_waitFinish.Set();
		}

		#endregion
	}
}
