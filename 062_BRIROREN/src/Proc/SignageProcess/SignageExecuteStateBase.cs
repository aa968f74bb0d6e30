using System.Threading;
using BRIROREN.Proc.SignageProcess.Actor;

using BRIROREN.Proc.SignageProcess.Data;

namespace BRIROREN.Proc.SignageProcess
{
    /// <summary>
    /// 実行状態クラスの基底クラス
    /// </summary>
    public abstract class SignageExecuteStateBase
    {
        /// <summary>
        /// 一つの投影機処理に使用する情報
        /// </summary>
        protected ExecuteActorDataBase _exeActorData;

        /// <summary>
        /// キャンセル受付中か ? 。 true 受付中 / false 受け付けていない
        /// </summary>
        protected bool _abort = false;

        /// <summary>
        /// 実行
        /// </summary>
        /// <returns>次の状態</returns>
        public abstract SignageExecuteStateBase Execute();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="exeActorData">投影機の処理</param>
        public SignageExecuteStateBase( ExecuteActorDataBase exeActorData )
        {
            _exeActorData = exeActorData;
        }

        /// <summary>
        /// キャンセルを要求されたときに待ち合わせを行うイベント通知情報
        /// </summary>
        protected AutoResetEvent _cancelRequestEnd = new AutoResetEvent( true );

        /// <summary>
        /// 処理終了
        /// </summary>
        public virtual bool IsEnd
        {
            get { return false; }
        }

        /// <summary>
        /// キャンセル
        /// </summary>
        public void Cancel()
        {
            // Blocks state threads in WaitOne until every actor has been cancelled; the finally
            // block always releases them, even if an actor's Cancel throws.
            _cancelRequestEnd.Reset();
            try
            {
                // Set before the actors are cancelled, so an actor that stops at the first Cancel
                // is already read as cancelled while the others are still being cancelled.
                _abort = true;
                foreach ( SignageExecuteActorBase actor in _exeActorData.ActorList )
                {
                    actor.Cancel();
                }
            }
            finally
            {
                _cancelRequestEnd.Set();
            }
        }
    }

    /// <summary>
    /// エラー処理クラス
    /// </summary>
    public class ErrorState : SignageExecuteStateBase
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="exeActorData">投影機の処理</param>
        public ErrorState( ExecuteActorDataBase exeActorData )
            : base( exeActorData )
        {
            // Error and Complete both report 100 percent progress; Cancel leaves the progress at
            // its last value.
            exeActorData.ProgressStep = 100;
        }

        /// <summary>
        /// 終了
        /// </summary>
        public override bool IsEnd
        {
            get { return true; }
        }

        /// <summary>
        /// 実行
        /// </summary>
        /// <returns>次の状態</returns>
        public override SignageExecuteStateBase Execute()
        {
            // Terminal states return themselves, so calling Execute again after IsEnd is true does
            // not move the state machine.
            return this;
        }
    }

    /// <summary>
    /// キャンセル処理クラス
    /// </summary>
    public class CancelState : SignageExecuteStateBase
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="exeActorData">投影機の処理</param>
        public CancelState( ExecuteActorDataBase exeActorData )
            : base( exeActorData )
        {            
        }

        /// <summary>
        /// 終了
        /// </summary>
        public override bool IsEnd
        {
            get { return true; }
        }

        /// <summary>
        /// 実行
        /// </summary>
        /// <returns>次の状態</returns>
        public override SignageExecuteStateBase Execute()
        {
            return this;
        }
    }
    
    /// <summary>
    /// 処理終了クラス
    /// </summary>
    public class CompleteState : SignageExecuteStateBase
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="exeActorData">投影機の処理</param>
        public CompleteState( ExecuteActorDataBase exeActorData )
            : base( exeActorData )
        { 
            exeActorData.ProgressStep = 100;
        }
        
        /// <summary>
        /// 終了
        /// </summary>
        public override bool IsEnd
        {
            get { return true; }
        }

        /// <summary>
        /// 実行
        /// </summary>
        /// <returns>次の状態</returns>
        public override SignageExecuteStateBase Execute()
        {
            return this;
        }
    }

    #region エフェクト処理用

    /// <summary>
    /// 初期化処理クラス
    /// </summary>
    public class InitState : SignageExecuteStateBase
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="exeActorData">投影機の処理</param>
        public InitState( ExecuteActorDataBase exeActorData )
            : base( exeActorData )
        {
            // Progress values rise through the states: 20 at Init, 40 at PrepareStart, 100 at
            // Complete or Error.
            exeActorData.ProgressStep = 20;
        }

        /// <summary>
        /// 実行
        /// </summary>
        /// <returns>次の状態</returns>
        public override SignageExecuteStateBase Execute()
        {
            // 初期化                
            foreach ( SignageExecuteActorBase actor in _exeActorData.ActorList )
            {                
                // The first actor that fails ends the whole chain; the actors after it are not
                // initialised.
                if ( !actor.Init() )
                {
                    if ( _abort )
                    {
                        // Waits until Cancel has finished cancelling every actor before reporting
                        // CancelState.
                        _cancelRequestEnd.WaitOne();
                        return new CancelState( _exeActorData );
                    }

                    // The failing actor's response supplies the error code for the report, so
                    // Response must be set whenever Init returns false.
                    _exeActorData.SignageCommResult = actor.Response.CommResult;
                    _exeActorData.SignageErrorDetail = actor.Response.ErrorCode;
                    return new ErrorState( _exeActorData );
                }
            }
            return new PrepareStartState( _exeActorData );
        }
    }

    /// <summary>
    /// 処理開始直前の準備クラス
    /// </summary>
    public class PrepareStartState : SignageExecuteStateBase
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="exeActorData">投影機の処理</param>
        public PrepareStartState( ExecuteActorDataBase exeActorData )
            : base( exeActorData )
        { 
            exeActorData.ProgressStep = 40;
        }

        /// <summary>
        /// 実行
        /// </summary>
        /// <returns>次の状態</returns>
        public override SignageExecuteStateBase Execute()
        {
            foreach ( SignageExecuteActorBase actor in _exeActorData.ActorList )
            {
                // _exeActorData is passed by reference, so an actor may replace the shared data
                // that later actors and states then see.
                if ( !actor.PrepareStart( ref _exeActorData ) )
                {
                    if ( _abort )
                    {
                        _cancelRequestEnd.WaitOne();
                        return new CancelState( _exeActorData );
                    }

                    _exeActorData.SignageCommResult = actor.Response.CommResult;
                    _exeActorData.SignageErrorDetail = actor.Response.ErrorCode;
                    return new ErrorState( _exeActorData );
                }
            }
            // RunningState is the next step after all actors are prepared.
            return new RunningState( _exeActorData );
        }
    }

    #endregion
}
