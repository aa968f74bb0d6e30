/*
 * Runs cloning on a set of projectors in parallel and reports the outcome for each projector and
 * the overall progress through events. Execute checks the first data file path.
 * distributeCloningData then drops projectors whose model lacks cloning support and wraps each
 * remaining one in a CloningExecuteStateData. It hands that list to MultiThreadingProcess and
 * blocks until the Finished handler sets _waitFinish or IsDoing turns false. Each worker callback
 * steps a state machine to its end, raising ProgressChanged around every step and DoneOnce when it
 * finishes. Progress is computed on demand from every item in the shared AllDataList, at 100 units
 * per projector.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace BRIROREN.Proc{
    /// <summary>
    /// クローニングの実行時のデータ
    /// </summary>
    public class CloningExecuteData{
        //ここにデータを蓄積

        /// <summary>
        /// プロジェクター情報
        /// </summary>
        private ClsProjectorInfo[] _projInfos;

        /// <summary>
        /// 保存データファイルへのパス
        /// </summary>
        public string[] _dataFilePath;

        /// <summary>
        /// Stores both arrays as given without checking them; Execute later reads only
        /// DataFilePath[0] and ProjInfos.
        /// </summary>
        public static CloningExecuteData Create(ClsProjectorInfo[] pjInfo,string[] dataFilePath){
            return new CloningExecuteData(){ _projInfos = pjInfo,_dataFilePath = dataFilePath};
        }

        public ClsProjectorInfo[] ProjInfos {
            get { return _projInfos; }
            set { _projInfos = value; }
        }
        public string[] DataFilePath {
            get { return _dataFilePath; }
            set { _dataFilePath = value; }
        }
    }

    public class CloningExecuteProcess{

        #region メンバ定数/変数

        /// <summary>
        /// スレッドの起動数
        /// </summary>
        const int THREAD_MAX = 128;

        /// <summary>
        /// スレッドが終わらない時のタイムアウト
        /// </summary>
        private const int FAILSAFE_THREAD_TIMEOUT = 50000;

        /// <summary>
        /// メインフォーム
        /// </summary>
        private Form _mainForm;

        /// <summary>
        /// プロジェクター情報データ
        /// </summary>
        private ClsBRIRORENDataControl _brirorenDataControl;

        /// <summary>
        /// 同時実行に関する実処理
        /// </summary>
        private MultiThreadingProcess _multiThreading = new MultiThreadingProcess();

        /// <summary>実行終了を待つためのイベント</summary>
        private System.Threading.AutoResetEvent _waitFinish = new System.Threading.AutoResetEvent(false);

        #endregion

        #region イベント

        /// <summary>
        /// 実行ステップが進んだ時のイベント
        /// </summary>
        public event EventHandler<ProgressChangedEventArgs> ProgressChanged
            = (o, e) =>{ };

        /// <summary>
        /// 各プロジェクター通信開始時のイベント
        /// </summary>
        public event EventHandler<OnceEventArgs> StartedOnce
            = (o, e) =>{ };

        /// <summary>
        /// 各プロジェクター通信終了時のイベント
        /// </summary>
        public event EventHandler<OnceEventArgs> DoneOnce
            = (o, e) =>{ };

        #endregion

        #region 初期化処理

        /// <summary>
        /// Handlers are attached once per instance and serve every later Execute call; ThreadMax
        /// caps parallel workers at 128.
        /// </summary>
        public CloningExecuteProcess(){
            _brirorenDataControl = BRIROREN.ClsBRIRORENDataControl.GetInstance();
            _multiThreading.ThreadMax = THREAD_MAX;
            _multiThreading.ThreadStarted += _multiThreading_ThreadStarted;
            _multiThreading.Finished += _multiThreading_Finished;
        }

        /// <summary>
        /// フォーム用初期化
        /// </summary>
        /// <param name="form"></param>
        public void SetFormHandle(Form form){
            _mainForm = form;
        }

        #endregion

        #region 公開プロパティ/関数

        /// <summary>
        /// 実行中かどうか
        /// </summary>
        public bool IsDoing {
            get { return this._multiThreading.IsDoing; }
        }

        /// <summary>
        /// 実行中止
        /// </summary>
        public void Abort() {
            this._multiThreading.Abort();
        }

        /// <summary>
        /// 進捗の最大値を取得
        /// </summary>
        /// <param name="value"></param>
        /// <param name="max"></param>
        public void GetProgressStep(out int value,out int max){
            // Each queued item adds 100 to max and its ProgressStep to value; for example, three
            // projectors at 100, 50 and 0 give value 150 and max 300. Items that are not
            // CloningExecuteStateData still count toward max but add nothing to value.
            max = _multiThreading.AllDataList.Count * 100;
            value = 0;
            // Iterates a ToArray snapshot; this method is also called from worker threads through
            // onProgressChanged.
            foreach (var item in _multiThreading.AllDataList.ToArray()){
                var data = (item as CloningProcess.CloningExecuteStateData);
                if (data == null){
                    continue;
                }
                value = value + data.ProgressStep;
            }
        }

        /// <summary>
        /// 実行時に中断を伝える
        /// </summary>
        public void AbortForce() {
            _multiThreading.AbortForce();
        }
        /// <summary>
        /// クローニングを実行する
        /// （同時実行がある時はこの関数で起動する）
        /// </summary>
        /// <param name="executeData"></param>
        /// <returns></returns>
        public bool Execute(CloningExecuteData executeData){
            //必要な値を調べる
            bool ret = false;

            //保存データファイルの存在を確認
            if ((executeData.DataFilePath.Length > 0) && (!System.IO.File.Exists(executeData.DataFilePath[0])))
            {
                //ファイル不存在
                return false;
            }

            //実行できるか確認ここまで
            try{
                #region クローニングデータの送信

                // Only the first data file path is checked for existence, and an empty array skips
                // the check. Any exception raised during distribution is swallowed, so the caller
                // then sees false.
                ret = distributeCloningData(executeData);

                #endregion
            }
            catch (Exception){
                //ここにエラーが来ることは基本ない。
            }

            return ret;
        }

        #endregion

        #region クローニング送信処理

        /// <summary>
        /// クローニングデータを送信する
        /// </summary>
        /// <param name="executeData"></param>
        /// <returns></returns>
        private bool distributeCloningData(CloningExecuteData executeData){
            // Holds only the projectors that will actually be sent to; its count decides whether
            // worker threads start at all.
            List<CloningProcess.CloningExecuteStateData> stateDataList = new List<CloningProcess.CloningExecuteStateData>();

            // Clears any signal left from an earlier run, so that this run's wait below is not
            // ended early.
            _waitFinish.Reset();

            //送信の必要な情報を確認する
            bool retOK = true;
            foreach (var pjInfo in executeData.ProjInfos){
                // Projectors with no model info, or with CloningSupport 0, are reported as
                // NotSupporting at once on the calling thread. They are left out of the run and do
                // not make the result false.
                var model = _brirorenDataControl.ModelInfo.GetModelInfo(pjInfo.ModelName);
                if (model == null){
                    //機種モデル情報のないデータ
                    //実行終了時のイベントを呼ぶ
                    DoneOnce?.Invoke(this,
                        new OnceEventArgs(pjInfo, OnceEventArgs.Results.NotSupporting));

                    continue;
                }
                if (model.CloningSupport == 0){
                    //クローニング機能非対応機種
                    //クローニング非対応の時はレスポンス待たない

                    //実行終了時のイベントを呼ぶ
                    DoneOnce?.Invoke(this,
                        new OnceEventArgs(pjInfo, OnceEventArgs.Results.NotSupporting));

                    continue;
                }

                //プロジェクター個々のデータ
                var stateData =
                    new CloningProcess.CloningExecuteStateData(executeData);

                // This object is what the worker callback later receives as obj; it carries the
                // shared execute data plus its own target projector and model.
                stateData.ProjInfo = pjInfo;      //ターゲットのプロジェクター情報
                stateData.ModelInfo = model;      //ターゲットのモデル情報

                //リストに追加
                //ここで初めてListコンテナに追加
                stateDataList.Add(stateData);

            }

            //1件以上送信の必要な情報があった時
            if (0 < stateDataList.Count){
                #region 複数スレッド処理

                // Starts the workers with the filtered states; each ThreadStarted callback
                // receives one of these items as obj.
                _multiThreading.Start(new List<object>(stateDataList));

                //終了待ち
                while (true){
                    // Waits in 50-second slices. The loop ends when _multiThreading_Finished sets
                    // the event or when a timeout finds IsDoing already false; otherwise it waits
                    // again.
                    if (_waitFinish.WaitOne(FAILSAFE_THREAD_TIMEOUT, false)
                        || (_multiThreading.IsDoing == false)){
                        break;
                    }
                }

                foreach (var stateData in stateDataList){
                    // The result is false if any started projector did not end in success; if
                    // every projector was filtered out, no threads run and true is returned.
                    if (stateData.IsSuccess == false){
                        //レスポンス取れない機種があった時はfalse
                        retOK = false;
                    }
                }
                #endregion
            }

            return retOK;
        }

        /// <summary>
        /// スレッド実行中に行う処理
        /// </summary>
        /// <param name="obj"></param>
        void _multiThreading_ThreadStarted(object obj){
            // This is a direct cast, since distributeCloningData queues only
            // CloningExecuteStateData items.
            var stateData = (CloningProcess.CloningExecuteStateData)obj;

            // Each state's Execute returns the next state, starting from StartingState, until one
            // reports IsEnd.
            CloningProcess.CloningExecuteState state
                = new CloningProcess.StartingState(stateData);

            CloningProcess.CloningExecuteState nextState = null;

            try{
                while (!state.IsEnd){
                    // Raised before every step, so listeners see the progress each state starts
                    // from.
                    onProgressChanged();
                    nextState = state.Execute();
                    state = nextState;
                }
            }
            finally{
                // The finally block runs even if a state throws, so a final progress report and a
                // DoneOnce are still raised. Only ending in CompleteState counts as Complete; any
                // other end, including an exception, reports Error.
                onProgressChanged();

                if (state is CloningProcess.CompleteState){
                    //クローニングの受信成功時
                    DoneOnce?.Invoke(this,
                        new OnceEventArgs(stateData.ProjInfo, OnceEventArgs.Results.Complete));
                }
                else{
                    DoneOnce?.Invoke(this,
                        new OnceEventArgs(stateData.ProjInfo, OnceEventArgs.Results.Error));
                }
            }
        }

        /// <summary>
        /// 進捗処理の実行
        /// </summary>
        private void onProgressChanged(){
            // Recomputes the totals from all items on each call, so every worker sends a full
            // snapshot rather than a delta.
            int val = 0, max = 0;
            GetProgressStep(out val, out max);
            ProgressChanged?.Invoke(this, new ProgressChangedEventArgs(val, max));
        }

        /// <summary>
        /// スレッド終了時に行う処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void _multiThreading_Finished(object sender, EventArgs e){
            // Releases the wait loop in distributeCloningData.
            _waitFinish.Set();
        }

        #endregion

        #region イベントクラス

        /// <summary>
        /// 一台のプロジェクターへの送信開始/終了に関するイベントインスタンスを生成するため
        /// </summary>
        public class OnceEventArgs : EventArgs{
            /// <summary>
            /// The outcome reported for each projector; this class raises NotSupporting, Error and
            /// Complete.
            /// </summary>
            public enum Results{
                NotExecute = 0,     //実行しなかった
                NotSupporting = 1,  //クローニングの必要なさそうなので実行しなかった
                Error = 2,          //送信エラー
                Complete = 3        //送信成功
            }

            private ClsProjectorInfo _projInfo;

            private Results _result;

            //実行中のプロセス
            private BRIROREN.Proc.CloningProcess.CloningExecuteStateData _stateData;

            public ClsProjectorInfo ProjInfo {
                get { return _projInfo; }
            }

            public Results Result {
                get { return _result; }
            }
            public BRIROREN.Proc.CloningProcess.CloningExecuteStateData StateData {
                get { return _stateData; }
            }


            /// <summary>
            /// Every DoneOnce raised in this class uses this short form, so StateData is null in
            /// those events.
            /// </summary>
            public OnceEventArgs(ClsProjectorInfo projInfo, Results result)
                : this(projInfo, result,
                    null){ }
            public OnceEventArgs(ClsProjectorInfo projInfo, Results result,
                BRIROREN.Proc.CloningProcess.CloningExecuteStateData stateData){
                _projInfo = projInfo;
                _result = result;
                _stateData = stateData;
            }

        }
        #endregion

    }
}
