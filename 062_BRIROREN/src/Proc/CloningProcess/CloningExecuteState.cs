/*
 * Defines the states of a cloning run. Each state's constructor records its progress step in the
 * CloningExecuteStateData it is given, and Execute returns the state to run next. IsEnd tells
 * whether the chain has stopped. ErrorState and CompleteState are terminal: IsEnd is true and
 * Execute returns the same instance, so calling it again keeps the chain where it is. Every state
 * writes the status label through the main control singleton that the base constructor fetches.
 */
using BRIROREN.Resource;

namespace BRIROREN.Proc.CloningProcess
{
    /// <summary>
    /// クローニング実行状態クラス
    /// </summary>
    internal abstract class CloningExecuteState
    {
        /// <summary>
        /// メインコントローラ
        /// </summary>
        public ClsBRIRORENMainControl _brirorenMainControl;

        /// <summary>
        /// クローニング実行状態データ
        /// </summary>
        protected CloningExecuteStateData _data;

        /// <summary>
        /// カウント
        /// </summary>
        public int iCount;

        /// <summary>
        /// クローニング実行状態データを設定する。
        /// </summary>
        /// <param name="data">クローニング実行状態データ</param>
        public CloningExecuteState(CloningExecuteStateData data)
        {
            // Keeps the data object that subclass constructors write ProgressStep and IsSuccess
            // into and that Execute hands to the next state.
            _data = data;
            _brirorenMainControl = ClsBRIRORENMainControl.GetInstance();
        }

        /// <summary>
        /// ステータスラベルの表示を更新する
        /// </summary>
        /// <param name="icnt">進捗値</param>
        public void SendCloningToStatusLabel(int icnt)
        {
            int iRunPer = icnt;
            // Only negative values are clamped, so -5 shows as [0%] while values above 100 pass
            // through unchanged.
            if(iRunPer < 0)
            {
                iRunPer = 0;
            }

            // The label is the localized text for this status followed by the percentage in
            // brackets, for example the resource text plus " [10%]".
            string sRun = string.Format("{0} [{1}%]", ClsZendaRa.GetString("StatusLabel_DuringSendCloningData"), iRunPer.ToString());

            _brirorenMainControl.setFlatContentsStatusLabel(sRun);

        }

        /// <summary>
        /// 実行処理
        /// </summary>
        public abstract CloningExecuteState Execute();

        /// <summary>
        /// 実行状態を取得。
        /// </summary>
        public virtual bool IsEnd
        {
            get { return false; }
        }
    }
    /// <summary>
    /// 転送状態：エラー時
    /// </summary>
    internal class ErrorState : CloningExecuteState
    {
        /// <summary>
        /// 転送状態：エラー時クラス
        /// </summary>
        /// <param name="data">クローニング実行状態データ</param>
        public ErrorState(CloningExecuteStateData data)
            : base(data)
        {
            // Sets the step to 100 but leaves IsSuccess and the status label unchanged, which is
            // what separates this end from CompleteState.
            data.ProgressStep = 100;
        }
        /// <summary>
        /// 実行状態を取得。
        /// </summary>
        public override bool IsEnd
        {
            get { return true; }
        }

        /// <summary>
        /// 実行処理
        /// </summary>
        public override CloningExecuteState Execute()
        {
            return this;
        }
    }
    /// <summary>
    /// 転送状態：完了時
    /// </summary>
    internal class CompleteState : CloningExecuteState
    {
        /// <summary>
        /// 転送状態：完了時クラス
        /// </summary>
        /// <param name="data">クローニング実行状態データ</param>
        public CompleteState(CloningExecuteStateData data)
            : base(data)
        {
            // Marks the run finished and successful and shows 100% in the status label at
            // construction time, before Execute is ever called.
            data.ProgressStep = 100;
            iCount = 100;
            data.IsSuccess = true;
            SendCloningToStatusLabel(iCount);
}
        /// <summary>
        /// 実行状態を取得。
        /// </summary>
        public override bool IsEnd
        {
            get { return true; }
        }
        /// <summary>
        /// 実行処理
        /// </summary>
        public override CloningExecuteState Execute()
        {
            return this;
        }
    }
}
