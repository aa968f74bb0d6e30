/*
 * Carries state from one cloning step object to the next. It holds the run's fixed input data
 * together with the projector and model details, the progress step, a success flag and the current
 * cloning state, and any step may read or overwrite these. The steps shown set ProgressStep in
 * their constructors (50 for upload, 90 for end) and advance CloningState when they succeed.
 */
namespace BRIROREN.Proc.CloningProcess
{
        /// <summary>
        /// クローニングExecute処理ステートマシン間で共有する情報
        /// </summary>
        public class CloningExecuteStateData
        {

                #region メンバ変数

                /// <summary>
                /// Execte処理実行用情報
                /// </summary>
                private CloningExecuteData _executeData = null;

                /// <summary>
                /// プロジェクター情報
                /// </summary>
                public ClsProjectorInfo ProjInfo = null;

                /// <summary>
                /// プロジェクター設定情報
                /// </summary>
                public ClsBRIRORENModelInfo ModelInfo = null;

                /// <summary>
                /// プログレスバー進捗ステップ数
                /// </summary>
                public int ProgressStep = 0;

                /// <summary>
                /// 成功フラグ
                /// </summary>
                public bool IsSuccess = false;

                /// <summary>
                /// クローニング現在状態
                /// </summary>
                public EnuCloningState CloningState = EnuCloningState.NOT_EXECUTE;

                #endregion

                #region コンストラクタ

                /// <summary>
                /// コンストラクタ
                /// </summary>
                public CloningExecuteStateData(CloningExecuteData executeData)
                {
                        // Stored as given and exposed only through a getter, so the input stays
                        // the same object for the whole run while the public fields change.
                        _executeData = executeData;
                }

                #endregion

                #region プロパティ

                /// <summary>
                /// Execte処理実行用情報
                /// </summary>
                public CloningExecuteData ExecuteData
                {
                        get { return _executeData; }
                }
                #endregion

        }
}
