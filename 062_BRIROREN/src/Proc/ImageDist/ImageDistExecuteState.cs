/*
 * Base for the image-distribution states. Each state receives the shared step data, fetches the
 * command and data-control singletons, does its work in Execute and returns the next state. IsEnd
 * stays false unless a subclass overrides it.
 */
using BRIROREN;
using BRIROREN.Command;
using BRIROREN.Data;

namespace BRIROREN.Proc.ImageDist
{
    /// <summary>画像投射の実行状態処理の基本クラスです。</summary>
    internal abstract class ImageDistExecuteState
    {
        protected ClsBRIRORENCommand _brirorenCommand;
        protected ClsBRIRORENDataControl _brirorenDataControl;
        /// <summary>
        /// One instance is passed along through every state of a run, so a value such as
        /// ProjInfo.PowerInfo written by one state is read by the next.
        /// </summary>
        protected ImageDistExecuteStateData _data;

        /// <summary>動作状態情報を保持するためのデータを指定して、初期化処理を実行します。</summary>
        /// <param name="data"></param>
        public ImageDistExecuteState(ImageDistExecuteStateData data)
        {
            // Each state's constructor runs after this and writes its own ProgressStep, so the
            // progress value changes as soon as the next state is created, before its Execute
            // runs.
            _data = data;
            _brirorenCommand = ClsBRIRORENCommand.GetInstance();
            _brirorenDataControl = ClsBRIRORENDataControl.GetInstance();
        }

        /// <summary>状態処理の処理を行います。</summary>
        /// <returns>次に行う状態処理</returns>
        public abstract ImageDistExecuteState Execute();

        /// <summary>処理が終了しているかどうかを取得します。falseの場合処理が終了していない状態処理です。</summary>
        public virtual bool IsEnd
        {
            get
            {
                return false;
            }
        }
    }
}
