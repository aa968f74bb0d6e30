/*
 * Immutable event data for one progress report: an ImportStatus step plus a position and its
 * maximum. All three are fixed by the constructor and exposed read-only.
 */
using System;

namespace DefinitionsFileImporter
{
    /// 進捗状況通知変更のイベントのデータを格納するクラスです。
    public class ProgressChangedEventArgs : EventArgs
    {
        #region プロパティ
        /// <summary>
        /// 進捗状況を取得します。
        /// </summary>
        public ImportStatus Status
        {
            get
            {
                return _status;
            }
        }
        /// <summary>
        /// 現在の進捗の位置を取得します。
        /// </summary>
        public int Value
        {
            get
            {
                return _value;
            }
        }
        /// <summary>
        /// 最大の進捗位置を取得します。
        /// </summary>
        public int Maximum
        {
            get
            {
                return _max;
            }
        }
        #endregion

        #region フィールド
        /// <summary>
        /// 進捗状況
        /// </summary>
        private ImportStatus _status;
        /// <summary>
        /// 現在の進捗位置
        /// </summary>
        private int _value;
        /// <summary>
        /// 最大の進捗位置
        /// </summary>
        private int _max;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// インスタンスを初期化します。
        /// </summary>
        public ProgressChangedEventArgs(ImportStatus status, int value, int max)
        {
            // There is no range check here. Importer passes Value from 10 to 100 against Maximum
            // 100, so CompareVersion reported at 50 of 100 means half done.
            _status = status;
            _value = value;
            _max = max;
        }
        #endregion
    }
}
