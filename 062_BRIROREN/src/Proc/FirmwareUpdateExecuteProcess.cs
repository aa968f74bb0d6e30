/*
 * Distributes firmware updates to projectors over parallel threads and reports each projector's
 * start, outcome and the overall progress. FirmwareUpdateExecuteData bundles the projectors and
 * the update entries. Execute checks the first entry's tool file, then pairs each projector with
 * each update entry of the same model name and hands the pairs to a MultiThreadingProcess with up
 * to 128 threads. Each thread drives a state machine from StartingState until a state reports
 * IsEnd, then raises DoneOnce with Complete or Error. Execute blocks on an AutoResetEvent set by
 * the Finished handler and returns false if any pair failed.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.IO;
using BRIROREN.Common;
using BRIROREN.Proc.FirmwareUpdateProcess;

namespace BRIROREN.Proc
{
	/// <summary>本体ファームウェアアップデートデータ</summary>
	public class FirmwareUpdateExecuteData
	{
		/// <summary>プロジェクタ情報格納エリア</summary>
		private ClsProjectorInfo[] _projInfos;
		/// <summary>アップデート対象のリスト</summary>
		private FirmwareUpdate[] _firmwareUpdateList;

		public ClsProjectorInfo[] ProjInfos
		{
			set { _projInfos = value; }
			get { return _projInfos; }
		}

		public FirmwareUpdate[] UpdateList
		{
			get { return _firmwareUpdateList; }
			set { _firmwareUpdateList = value; }
		}

		public static FirmwareUpdateExecuteData Create(ClsProjectorInfo[] pjInfo, string[] dataFilePath, FirmwareUpdate[] updateList)
		{
			FirmwareUpdateExecuteData data = new FirmwareUpdateExecuteData();

			data._projInfos = pjInfo;
			data._firmwareUpdateList = updateList;
				
			return data;
		}
	}

	/// <summary>アップデート実行プロセスです</summary>
	public class FirmwareUpdateExecuteProcess
	{
		#region プロパティ

		/// <summary>親フォームのハンドル</summary>
		private System.Windows.Forms.Form _mainForm;

		/// <summary>スレッドの最大数</summary>
		private const int THREAD_MAX = 128;

		/// <summary>このタイムアウト時間が経過したら、強制中断するタイムアウト時間</summary>
		private const int FAILSAFE_THREAD_TIMEOUT = 50 * 1000; // 50秒（xml保存含む）
		/// <summary>PCTの共通データ管理クラスを格納する</summary>
		private ClsBRIRORENDataControl _brirorenDataControl;
		/// <summary>複数スレッドの実行を制御するクラスです</summary>
		private MultiThreadingProcess _multiThreading = new MultiThreadingProcess();
		/// <summary>スレッドが終了したことを通知するイベントのハンドラです</summary>
		private AutoResetEvent _waitFinish = new AutoResetEvent(false);

		#endregion

		#region イベント

		/// <summary>全体の進捗状況が変化した時に発生するイベント</summary>
		public event EventHandler<ProgressChangedEventArgs> ProgressChanged = delegate { };
		/// <summary>スレッドの処理が開始された時に発生するイベント</summary>
		public event EventHandler<OnceEventArgs> StartedOnce = delegate { };
		/// <summary>スレッドの処理結果が通知された時に発生するイベント</summary>
		public event EventHandler<OnceEventArgs> DoneOnce = delegate { };

		/// <summary>スレッドの処理結果を通知するイベント引数です</summary>
		public class OnceEventArgs : EventArgs
		{
			/// <summary>スレッドの処理結果を表す列挙子です</summary>
			public enum Results
			{
				NotExecute,
				NotSupporting,
				Error,
				Complete
			}

			/// <summary>プロジェクタ情報</summary>
			private ClsProjectorInfo _projInfo;
			/// <summary>結果ステータス</summary>
			private Results _result;
			/// <summary>データ保持エリア</summary>
			private FirmwareUpdateExecuteStateData _stateData;

			/// <summary>プロジェクタ情報を返します</summary>
			public ClsProjectorInfo ProjInfo
			{
				get { return _projInfo; }
			}

			/// <summary>処理の結果を返します</summary>
			public Results Result
			{
				get { return _result; }
			}

			/// <summary>処理データを返します</summary>
			public FirmwareUpdateExecuteStateData StateData
			{
				get { return _stateData; }
			}

			/// <summary>コンストラクタです</summary>
			/// <param name="projInfo">プロジェクタ情報</param>
			/// <param name="result">処理結果</param>
			public OnceEventArgs(ClsProjectorInfo projInfo, Results result)
				: this(projInfo, result, null)
			{
			}

			/// <summary>コンストラクタです</summary>
			/// <param name="projInfo">プロジェクタ情報</param>
			/// <param name="result">処理結果</param>
			/// <param name="stateData">処理結果の状況</param>
			public OnceEventArgs(ClsProjectorInfo projInfo, Results result, FirmwareUpdateExecuteStateData stateData)
			{
				_projInfo = projInfo;
				_result = result;
				_stateData = stateData;
			}
		}
		#endregion //イベント

		public FirmwareUpdateExecuteProcess()
		{
			_brirorenDataControl = ClsBRIRORENDataControl.GetInstance();
			// Up to 128 pairs run at once, and the handlers attached here stay for the object's
			// life.
			_multiThreading.ThreadMax = THREAD_MAX;
			_multiThreading.ThreadStarted += _multiThreading_ThreadStarted;
			_multiThreading.Finished += _multiThreading_Finished; 
		}

		/// <summary>親フォームのハンドルをセットします</summary>
		public void SetFormHandle(System.Windows.Forms.Form form)
		{
			_mainForm = form;
		}

		/// <summary>プロセスを実行しているかどうか</summary>
		public bool IsDoing
		{
			get { return _multiThreading.IsDoing; }
		}

		/// <summary>処理を強制的に中断します</summary>
		public void Abort()
		{
			_multiThreading.Abort();
		}

		/// <summary>処理を強制的に中断します</summary>
		public void AbortForce()
		{
			_multiThreading.AbortForce();
		}

		/// <summary>プロセス全体の進捗状況の値を返します</summary>
		/// <param name="value">進捗状況の値</param>
		/// <param name="max">進捗状況の最大値</param>
		public void GetProgressStep(out int value, out int max)
		{
			// Each pair is worth 100 points and adds its ProgressStep. With two pairs at steps 100
			// and 30, value is 130 of a max of 200.
			max = _multiThreading.AllDataList.Count * 100;
			value = 0;
			object[] objects = _multiThreading.AllDataList.ToArray();

			foreach (object obj in objects)
			{
				FirmwareUpdateExecuteStateData updateData = obj as FirmwareUpdateExecuteStateData;
				if (updateData != null)
				{
					value += updateData.ProgressStep;
				}
			}
		}

		/// <summary>プロセスの進捗状況が変化したときに発生するイベントです</summary>
		private void onProgressChanged()
		{
			int value, max;
			GetProgressStep(out value, out max);
			this.ProgressChanged(this, new ProgressChangedEventArgs(value, max));
		}

		/// <summary>スレッドがすべて完了した時に呼ばれるイベントハンドラです</summary>
		private void _multiThreading_Finished(object sender, EventArgs e)
		{
			_waitFinish.Set();
		}

		/// <summary>ファームウェアアップデートプロセスを実行します</summary>
		public bool Execute(FirmwareUpdateExecuteData executeData)
		{
			// Stays false if distribution throws, because the catch below swallows the exception.
			bool processDone = false;
			
			//ツールファイルが見つからない場合は正常終了しない
			if (executeData.UpdateList.Length != 0 && !File.Exists(executeData.UpdateList[0].ToolPath))
			{
				// Only the first entry's ToolPath is checked, and with an empty update list the
				// check is skipped.
				return false;
			}
			try
			{
				processDone = distributeFirmwareUpdateData(executeData);
			}
			catch (Exception)
			{
			}
			return processDone;
		}

		/// <summary>複数スレッドの実行を制御し、ファームウェアアップデートを実行します</summary>
		/// <param name="executeData">ファームウェアアップデート実行データ</param>
		/// <returns>処理結果</returns>
		private bool distributeFirmwareUpdateData(FirmwareUpdateExecuteData executeData)
		{
			List<FirmwareUpdateExecuteStateData> updateDataList = new List<FirmwareUpdateExecuteStateData>();
			// Cleared before starting so a Set left over from an earlier run cannot end this wait
			// at once.
			_waitFinish.Reset();

			bool processDone = true;

			for (int i = 0; i < executeData.ProjInfos.Length; i++)
			{
				// A projector with no model info gets a NotSupporting DoneOnce for each update
				// entry of its model name, and no thread runs for it.
				if (_brirorenDataControl.ModelInfo.GetModelInfo(executeData.ProjInfos[i].ModelName) == null)
				{
					for (int j = 0; j < executeData.UpdateList.Length; j++)
					{
						if (executeData.ProjInfos[i].ModelName == executeData.UpdateList[j].ModelName)
						{
							ClsProjectorInfo pjInfo = executeData.ProjInfos[i];
							DoneOnce(this, new OnceEventArgs(pjInfo, OnceEventArgs.Results.NotSupporting));
						}
					}
				}
				else
				{
					for (int j = 0; j < executeData.UpdateList.Length; j++)
					{
						if (executeData.ProjInfos[i].ModelName == executeData.UpdateList[j].ModelName)
						{
							// One state object is made per matching pair, so a projector matched
							// by two entries is updated twice.
							FirmwareUpdateExecuteStateData data = new FirmwareUpdateExecuteStateData(executeData);
							data.ProjInfo = executeData.ProjInfos[i];
							data.updateInfo = executeData.UpdateList[j];

							updateDataList.Add(data);
						}
					}
				}
			}

			// With nothing to run, processDone stays true.
			if (0 < updateDataList.Count)
			{
				// Start hands over every pair. The loop below waits in 50-second slices and exits
				// once Finished signals or MultiThreadingProcess reports IsDoing false.
				_multiThreading.Start(new List<object>(updateDataList));

				// 完了を待つ
				while (!_waitFinish.WaitOne(FAILSAFE_THREAD_TIMEOUT, false) && _multiThreading.IsDoing)
				{
					//処理が完了しているかどうかをチェック
				}

				// Every pair is checked after the wait, and a single failure makes the whole
				// result false.
				foreach (FirmwareUpdateExecuteStateData logData in updateDataList)
				{
					if (!logData.IsSuccess)
					{
						processDone = false;
					}
				}
			}

			return processDone;
		}

		#region "プロセスプログレス処理"

		/// <summary>スレッドで実行する処理です</summary>
		/// <param name="obj">状態オブジェクト</param>
		private void _multiThreading_ThreadStarted(Object obj)
		{
			// FirmwareUpdateExecuteStateで使用したデータを取得
			FirmwareUpdateExecuteStateData data = (FirmwareUpdateExecuteStateData)obj;
			// 開始状態のステートを作成
			FirmwareUpdateExecuteState state = new StartingState(data);
			try
			{
				//アップデート対象のプロジェクタから作成したスレッドのみ
				if (data.ProjInfo.ModelName == data.updateInfo.ModelName)
				{
					//アップデート対象のプロジェクタの場合はスレッド開始のイベントを発行
					StartedOnce(this, new OnceEventArgs(data.ProjInfo, OnceEventArgs.Results.Complete));
				}
				// Each Execute call returns the next state, and progress is raised before every
				// step.
				while (!state.IsEnd)
				{
					onProgressChanged();

					state = state.Execute();
				}
			}
			finally
			{
				onProgressChanged();

				// An exception escaping a state arrives here with a state other than
				// CompleteState, so it is reported as Error.
				if (state is CompleteState)
				{
					if (data.ProjInfo.ModelName == data.updateInfo.ModelName)
					{
						DoneOnce(this, new OnceEventArgs(data.ProjInfo, OnceEventArgs.Results.Complete));
					}
				}
				else
				{
					if (data.ProjInfo.ModelName == data.updateInfo.ModelName)
					{
						DoneOnce(this, new OnceEventArgs(data.ProjInfo, OnceEventArgs.Results.Error));
					}
				}
			}
		}

		#endregion "プロセスプログレス処理"
    }//end of class
}
