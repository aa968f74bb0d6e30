using System.Threading;
using BRIROREN.Proc.TelopProcess.Actor;
using BRIROREN.Proc.TelopProcess.Data;

namespace BRIROREN.Proc.TelopProcess
{
    /// <summary>
    /// テロップ送出の実行状態クラスの基底クラス
    /// (Init → PrepareStart → Running → Complete / Error / Cancel)
    /// </summary>
    public abstract class TelopExecuteStateBase
    {
        /// <summary>一つの投影機処理に使用する情報</summary>
        protected TelopExecuteActorDataBase _exeActorData;

        /// <summary>キャンセル受付済みか</summary>
        protected bool _abort = false;

        /// <summary>キャンセル要求完了の待ち合わせ</summary>
        protected AutoResetEvent _cancelRequestEnd = new AutoResetEvent(true);

        public TelopExecuteStateBase(TelopExecuteActorDataBase exeActorData)
        {
            _exeActorData = exeActorData;
        }

        /// <summary>実行</summary>
        /// <returns>次の状態</returns>
        public abstract TelopExecuteStateBase Execute();

        /// <summary>処理終了</summary>
        public virtual bool IsEnd
        {
            get { return false; }
        }

        /// <summary>キャンセル</summary>
        public void Cancel()
        {
            _cancelRequestEnd.Reset();
            try
            {
                foreach (TelopExecuteActorBase actor in _exeActorData.ActorList)
                {
                    actor.Cancel();
                }
                _abort = true;
            }
            finally
            {
                _cancelRequestEnd.Set();
            }
        }

        /// <summary>失敗したアクターの結果を写し、中止かエラーの状態を返す</summary>
        protected TelopExecuteStateBase failed(TelopExecuteActorBase actor)
        {
            if (_abort)
            {
                _cancelRequestEnd.WaitOne();
                return new CancelState(_exeActorData);
            }
            if (actor.Response != null)
            {
                _exeActorData.TelopCommResult = actor.Response.CommResult;
                _exeActorData.TelopErrorDetail = actor.Response.ErrorCode;
            }
            return new ErrorState(_exeActorData);
        }
    }

    /// <summary>エラー終了</summary>
    public class ErrorState : TelopExecuteStateBase
    {
        public ErrorState(TelopExecuteActorDataBase exeActorData)
            : base(exeActorData)
        {
            exeActorData.ProgressStep = 100;
        }

        public override bool IsEnd
        {
            get { return true; }
        }

        public override TelopExecuteStateBase Execute()
        {
            return this;
        }
    }

    /// <summary>中止終了</summary>
    public class CancelState : TelopExecuteStateBase
    {
        public CancelState(TelopExecuteActorDataBase exeActorData)
            : base(exeActorData)
        {
        }

        public override bool IsEnd
        {
            get { return true; }
        }

        public override TelopExecuteStateBase Execute()
        {
            return this;
        }
    }

    /// <summary>正常終了</summary>
    public class CompleteState : TelopExecuteStateBase
    {
        public CompleteState(TelopExecuteActorDataBase exeActorData)
            : base(exeActorData)
        {
            exeActorData.ProgressStep = 100;
        }

        public override bool IsEnd
        {
            get { return true; }
        }

        public override TelopExecuteStateBase Execute()
        {
            return this;
        }
    }

    /// <summary>初期化</summary>
    public class InitState : TelopExecuteStateBase
    {
        public InitState(TelopExecuteActorDataBase exeActorData)
            : base(exeActorData)
        {
            exeActorData.ProgressStep = 20;
        }

        public override TelopExecuteStateBase Execute()
        {
            foreach (TelopExecuteActorBase actor in _exeActorData.ActorList)
            {
                if (!actor.Init())
                {
                    return failed(actor);
                }
            }
            return new PrepareStartState(_exeActorData);
        }
    }

    /// <summary>送出開始前の準備（ログイン）</summary>
    public class PrepareStartState : TelopExecuteStateBase
    {
        public PrepareStartState(TelopExecuteActorDataBase exeActorData)
            : base(exeActorData)
        {
            exeActorData.ProgressStep = 40;
        }

        public override TelopExecuteStateBase Execute()
        {
            foreach (TelopExecuteActorBase actor in _exeActorData.ActorList)
            {
                string msg;
                if (!actor.PrepareStart(ref _exeActorData, out msg))
                {
                    return failed(actor);
                }
            }
            return new RunningState(_exeActorData);
        }
    }

    /// <summary>送出実行（データ送信、ログアウト）</summary>
    public class RunningState : TelopExecuteStateBase
    {
        public RunningState(TelopExecuteActorDataBase exeActorData)
            : base(exeActorData)
        {
            exeActorData.ProgressStep = 60;
        }

        public override TelopExecuteStateBase Execute()
        {
            foreach (TelopExecuteActorBase actor in _exeActorData.ActorList)
            {
                string msg;
                if (!actor.Run(ref _exeActorData, out msg))
                {
                    TelopExecuteStateBase next = failed(actor);
                    _exeActorData.restoreStopedActorList();
                    return next;
                }
            }

            _exeActorData.backupCompletedActorList();
            if (0 < _exeActorData.NextActorList.Count)
            {
                _exeActorData.setNextActorList();
                return new RunningState(_exeActorData);
            }
            _exeActorData.restoreCompletedActorList();
            return new CompleteState(_exeActorData);
        }
    }
}
