/*
 * Holds the two texts that ProfileEncription packs into an encrypted archive and reads back out of
 * it: the model-info text and the error-code text.
 */
namespace BRIRORENProjectorProfile
{
    /// <summary>
    /// プロジェクタ情報からとbyte配列のやり取りを行うクラス
    /// </summary>
    public class ProfileSource
    {
        #region private member variable

        /// <summary>
        /// Both fields stay null until set; unzip returns an instance only when both are non-empty.
        /// </summary>
        private string _brirorenModelInfoText;
        private string _pmtErrCodeText;

        #endregion

        #region public property

        /// <summary>
        /// BRIRORENModelInfoの文字列データを得る
        /// </summary>
        public string BRIRORENModelInfoText
        {
            get
            {
                return _brirorenModelInfoText;
            }

            set
            {
                _brirorenModelInfoText = value;
            }
        }

        /// <summary>
        /// PMTErrCodeファイルの内容を文字列で返す
        /// </summary>
        public string PMTErrCodeText
        {
            get
            {
                return _pmtErrCodeText;
            }

            set
            {
                _pmtErrCodeText = value;
            }
        }

        #endregion
    }
}
