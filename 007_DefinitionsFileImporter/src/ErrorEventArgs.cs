/*
 * Carries a list of ErrorId values for an error notification. The constructor copies the caller's
 * list, so later changes to that list do not show through ErrorList.
 */
using System.Collections.Generic;
using TALTEREL;

namespace DefinitionsFileImporter
{
    /// 定義ファイルエラー通知のイベントデータを格納するクラスです。
    public class ErrorEventArgs : System.EventArgs
    { 
        #region プロパティ
        /// <summary>
        /// エラー一覧を取得します。
        /// </summary>
        public List<ErrorId> ErrorList
        {
            get
            {
                // Returns the stored list itself, not a copy.
                return _errorList ?? new List<ErrorId>();
            }
        }
        #endregion

        #region フィールド
        /// <summary>
        /// エラー一覧
        /// </summary>
        private List<ErrorId> _errorList = new List<ErrorId>();
        #endregion

        #region コンストラクタ
        /// <summary>
        /// インスタンスを初期化します。
        /// </summary>
        public ErrorEventArgs(List<ErrorId> errorList)  : base()
        {
            _errorList = new List<ErrorId>(errorList);
        }
        #endregion
    }
}
