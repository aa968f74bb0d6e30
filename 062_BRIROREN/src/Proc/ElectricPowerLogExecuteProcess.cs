/*
 * Collects electric power logs from several projectors in parallel and blocks until they finish.
 * Execute keeps the projectors whose model info allows power monitoring and wraps each in an
 * ElectricPowerLogGetter. It hands them to a MultiThreadingProcess capped at ten threads, then
 * waits on an AutoResetEvent that the Finished handler sets. Each thread runs one getter and
 * raises ProgressChanged before, during and after it. After the wait the shared power log is
 * written to its XML file, and the abort flag set by Abort or AbortForce, or else the getters'
 * results, decide the returned status.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using BRIROREN.Proc.ElectricPowerLog;

namespace BRIROREN.Proc
{
	/// <summary>電力ログ取得プロセスの実行クラスです</summary>
	public class ElectricPowerLogExecuteProcess
	{
		/// <summary>複数スレッドの実行を制御するクラスです</summary>
		private MultiThreadingProcess _multiThreading = new MultiThreadingProcess();

        /// <summary>PCTの共通データ管理クラスを格納する</summary>
        private ClsBRIRORENDataControl _brirorenDataControl;

		/// <summary>スレッドが終了したことを通知するイベントのハンドラです</summary>
		private System.Threading.AutoResetEvent _waitFinish = new AutoResetEvent(false);

		/// <summary>プロセスの実行結果を表す列挙子です</summary>
		public enum Results
		{
			/// <summary>プロセス完了</summary>
			PROCESS_COMPLETED,
			/// <summary>プロセス中断</summary>
			PROCESS_ABORTED,
			/// <summary>プロセス未実行</summary>
			PROCESS_UNEXECUTED,
			/// <summary>プロセス未完了</summary>
			PROCESS_INCOMPLATE,
			/// <summary>プロセスエラー</summary>
			PROCESS_ERROR,
		}
        /// <summary>全体の進捗状況が変化した時に発生するイベントです</summary>
        public event EventHandler<ProgressChangedEventArgs> ProgressChanged = delegate { };

        /// <summary>強制終了したか</summary>
        private bool _isAbort = false;

        /// <summary>スレッドの最大数</summary>
        private const int THREAD_MAX = 10;

        /// <summary>このタイムアウト時間が経過したら、強制中断するタイムアウト時間</summary>
        private const int FAILSAFE_THREAD_TIMEOUT = 300 * 1000; // 5min

        /// <summary>電力ログ取得プロセスを実行しているかどうか</summary>
		public bool IsDoing
		{
			get { return _multiThreading.IsDoing; }
		}

        /// <summary>Logを出力対象となっているProjectorのリスト (Index)</summary>
        public List<string> ExecuteIndexList
		{
			get { return _executeIndexList; }
		}
		/// <summary>
		/// Execute appends the index of each projector it selects; callers read the list through
		/// ExecuteIndexList.
		/// </summary>
		private List<string> _executeIndexList = new List<string>();

		/// <summary>コンストラクタです</summary>
		public ElectricPowerLogExecuteProcess()
		{
			_brirorenDataControl = ClsBRIRORENDataControl.GetInstance();
			// Concurrent getters are capped at 10, and the handlers attached here stay for the
			// object's life.
			_multiThreading.ThreadMax = THREAD_MAX;
			_multiThreading.ThreadStarted += _multiThreading_ThreadStarted;
			_multiThreading.Finished += _multiThreading_Finished;
		}

		/// <summary>処理を強制的に中断します</summary>
		public void Abort()
		{
			// Execute reads this flag after the wait to return PROCESS_ABORTED, then clears it.
			_isAbort = true;
			_multiThreading.Abort();
		}

		/// <summary>処理を強制的に中断します</summary>
		public void AbortForce()
		{
			_isAbort = true;
			_multiThreading.AbortForce();
		}

		/// <summary>プロセス全体の進捗状況の値を返します</summary>
		/// <param name="value">進捗状況の値</param>
		/// <param name="max">進捗状況の最大値</param>
		private void getProgressValue(out int value, out int max)
		{
			// Each getter is worth 100 points, and getters whose Result is still NONE add nothing.
			// With three getters, one NONE and two at 40 and 100, value is 140 of a max of 300.
			max = _multiThreading.AllDataList.Count * 100;
			value = 0;
			object[] objects = _multiThreading.AllDataList.ToArray();

			foreach (object obj in objects)
			{
				ElectricPowerLogGetter getter = obj as ElectricPowerLogGetter;
				if (getter == null || ElectricPowerLogGetterData.Results.NONE == getter.Data.Result)
				{
					continue;
				}
				value += getter.Data.ProgressValue;
			}
		}

		/// <summary>スレッドで実行する処理です</summary>
		/// <param name="obj">プロセスの実行データ(ElectricPowerLogGetter)</param>
		private void _multiThreading_ThreadStarted(Object obj)
		{
			ElectricPowerLogGetter getter = (ElectricPowerLogGetter)obj;
			try
			{
				onProgressChanged();
				// The progress handler is attached only while this getter runs and is removed in
				// finally even if Execute throws, so no finished getter keeps it.
				getter.UpdateProgress += getter_UpdateProgress;
				getter.Execute();
			}
			finally
			{
				getter.UpdateProgress -= getter_UpdateProgress;
				onProgressChanged();
			}          
		}

        /// <summary>プロセスの進捗状況が変化したときに発生するイベントです</summary>
        private void onProgressChanged()
        {
            int value, max;
            getProgressValue(out value, out max);
            this.ProgressChanged(this, new ProgressChangedEventArgs(value, max));
        }

		/// <summary>スレッドがすべて完了した時に呼ばれるイベントハンドラです</summary>
		private void _multiThreading_Finished(object sender, EventArgs e)
		{
			_waitFinish.Set();
		}

        /// <summary>進捗状況の値が変化した時に呼ばれるイベントハンドラです</summary>
        private void getter_UpdateProgress(object sender, EventArgs e)
        {
            onProgressChanged();
        }

        /// <summary>電力ログデータ取得プロセスを実行します</summary>
        /// <param name="pjList">電力ログデータ出力対象プロジェクター</param>
        /// <returns>プロセスの実行結果</returns>
        public Results Execute(ClsProjectorInfo[] pjList)
		{
			Results resultStatus = Results.PROCESS_COMPLETED;

			List<ElectricPowerLogGetter> getterList = new List<ElectricPowerLogGetter>();

            foreach (ClsProjectorInfo projector in pjList)
            {
                ClsBRIRORENModelInfo brirorenModelInfo = _brirorenDataControl.ModelInfo.GetModelInfo(projector.ModelName);
                // A projector is skipped when its model is unknown, its ElectricPowerMonitor value
                // is 0, or its status is MODEL_DIFFERENT. With none left, nothing starts and
                // PROCESS_COMPLETED is returned.
                if ((brirorenModelInfo != null) && (0 != brirorenModelInfo.ElectricPowerMonitor) && (EnuInfoStatus.MODEL_DIFFERENT != projector.InfoStatus))
                {
                    ElectricPowerLogGetter getter = new ElectricPowerLogGetter(projector, brirorenModelInfo);
                    getterList.Add(getter);
                    _executeIndexList.Add(projector.Index);
                }
            }
			// ログデータ出力対象がある場合
			if (0 < getterList.Count)
			{
				// Start queues every getter at once, and threads begin as they are queued.
				_multiThreading.Start(new List<object>(getterList));

				// 完了を待つ
				while (!_waitFinish.WaitOne(FAILSAFE_THREAD_TIMEOUT, false) && _multiThreading.IsDoing)
				{
					// 処理が完了しているかどうかをチェック
				}

				// ログを書き込む
				_brirorenDataControl.ElectricPowerLog.WriteLog(_brirorenDataControl.ElectricPowerLog.XmlFilePath);

				// WriteLog has already run above, so an aborted run still writes the log file.
				if (_isAbort)
				{
					resultStatus = Results.PROCESS_ABORTED;
					_isAbort = false;
				}
				else
				{
					// The status comes from the first getter in the list that reports an error;
					// if none does, it stays PROCESS_COMPLETED.
					foreach (ElectricPowerLogGetter logGetter in getterList)
					{
						// ERR_CANNOT_CONNECT_PJ maps to PROCESS_UNEXECUTED and
						// ERR_COMMUNICATION_FAULT to PROCESS_INCOMPLATE; any other result leaves
						// PROCESS_COMPLETED.
						if (logGetter.Data.Result == ElectricPowerLogGetterData.Results.ERR_CANNOT_CONNECT_PJ)
						{
                            resultStatus = Results.PROCESS_UNEXECUTED;
                            break;
						}
						else if (logGetter.Data.Result == ElectricPowerLogGetterData.Results.ERR_COMMUNICATION_FAULT)
						{
                            resultStatus = Results.PROCESS_INCOMPLATE;
                            break;
						}

						resultStatus = Results.PROCESS_COMPLETED;
					}
				}
			}

			return resultStatus;
		}
	}
}
