/*
 * Mutable record handed from state to state during one image distribution. The execute data is
 * fixed by the constructor, while the public fields are filled in and updated by the states.
 */
using BRIROREN;
using BRIROREN.Command;
using BRIROREN.Data;

namespace BRIROREN.Proc.ImageDist
{
    public class ImageDistExecuteStateData
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="executeData">画像投射実行データ</param>
        public ImageDistExecuteStateData(ImageDistExecuteData executeData)
        {
            _executeData = executeData;
        }

        /// <summary>画像投射動作時に使用するデータを取得します。</summary>
        public ImageDistExecuteData ExecuteData
        {
            get
            {
                return _executeData;
            }
        }
        private ImageDistExecuteData _executeData;

        public ClsProjectorInfo ProjInfo;
        public ClsBRIRORENModelInfo ModelInfo;
        public int ProgressStep;
        public bool IsSuccess;
        /// <summary>
        /// Starts NotExecute and keeps that value when PowerOnState creates no executor for the
        /// model.
        /// </summary>
        public AbstractSndImgExecutor.Results SndImgResult = AbstractSndImgExecutor.Results.NotExecute;
    }
}
