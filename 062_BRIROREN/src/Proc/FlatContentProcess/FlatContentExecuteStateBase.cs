/*
 * Base for the flat-content send states, where each state does its work in Execute and returns the
 * state to run next. IsEnd marks a final state. Every state keeps the shared actor data from its
 * constructor and fetches the main-control singleton, which Cancel and the status-label helper
 * write to.
 */
using System.Text;
using BRIROREN;
using BRIROREN.Data;
using BRIROREN.Proc.FlatContentProcess.Data;
using BRIROREN.Proc.FlatContentProcess.Actor;
using BRIROREN.Resource;
using System.Threading;

namespace BRIROREN.Proc.FlatContentProcess
{
    /// <summary>フラットコンテンツ送信の実行状態処理の基本クラスです。</summary>
    public abstract class FlatContentExecuteStateBase
    {
        protected FlatContentExecuteActorDataBase _exeActorData;

        /// <summary>
        /// Created signaled. Cancel resets it for the length of the cancel work and sets it again
        /// in finally, so it is signaled whenever no Cancel call is in progress.
        /// </summary>
        protected AutoResetEvent _cancelRequestEnd = new AutoResetEvent(true);//リクエスコンプリート確認

        /// <summary>動作状態情報を保持するためのデータを指定して、初期化処理を実行します。</summary>
        /// <param name="exeActorData"></param>
        public FlatContentExecuteStateBase(FlatContentExecuteActorDataBase exeActorData)
        {
            _exeActorData = exeActorData;
            _brirorenMainControl = ClsBRIRORENMainControl.GetInstance();
        }

        /// <summary>状態処理の処理を行います。</summary>
        /// <returns>次に行う状態処理</returns>
        public abstract FlatContentExecuteStateBase Execute();

        /// <summary>処理が終了しているかどうかを取得します。falseの場合処理が終了していない状態処理です。</summary>
        public virtual bool IsEnd
        {
            get
            {
                return false;
            }
        }
        public void Cancel()
        {
            _cancelRequestEnd.Reset();
            try
            {
                //中止処理判定フラグを立てる
                foreach (FlatContentExecuteActorBase exeActor in _exeActorData.ActorList)
                {
                    exeActor.Cancel();
                }
                // Set only after every actor in ActorList has been told to cancel. If an actor's
                // Cancel throws, neither this flag nor AbortFlag is set, but the finally block
                // still signals the event.
                _abort = true;

                //中止時のステータスバー表示用
                _brirorenMainControl.AbortFlag = true;
            }
            finally
            {
                _cancelRequestEnd.Set();
            }
        }

        #region 処理状況表示
        public bool _abort;	//動作結果

        public ClsBRIRORENMainControl _brirorenMainControl;
        public int iCount;

        /// <summary>
        /// FlatContentsステータスバー用表示文言の設定
        /// </summary>
        public void SetFlatContentsToStatusLabel(int icnt, int imax, string msg)
        {
            // Both branches compute the same percentage; a non-empty msg is only appended in
            // parentheses after it.
            if (msg == string.Empty)
            {
                // Clamping keeps the shown value from passing 99 when the count overshoots, e.g.
                // icnt 12 of imax 10 is treated as 10.
                if (icnt > imax) { icnt = imax; }
                // The percent is scaled and then lowered by one, so a finished count never reads
                // 100. For example, 10 of 10 gives 99 and 5 of 10 gives 49. 0 of 10 gives -1,
                // which the next line raises to 0.
                int iPercent = (icnt) * 100 / imax - 1;
                if (iPercent < 0) { iPercent = 0; }
                string flatLbl = string.Format("{0} [{1}%]", ClsZendaRa.GetString("StatusLabel_DuringSendFlatContents"), iPercent.ToString());
                //Labelコントロールに設定
                _brirorenMainControl.setFlatContentsStatusLabel(flatLbl);
            }
            else
            {
                if (icnt > imax) { icnt = imax; }
                int iPercent = (icnt) * 100 / imax - 1;
                if (iPercent < 0) { iPercent = 0; }
                string flatLbl = string.Format("{0} [{1}%] ({2})", ClsZendaRa.GetString("StatusLabel_DuringSendFlatContents"), iPercent.ToString(), msg);
                //Labelコントロールに設定
                _brirorenMainControl.setFlatContentsStatusLabel(flatLbl);
            }
        }


        #endregion
    }
}
