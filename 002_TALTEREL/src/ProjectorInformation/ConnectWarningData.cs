/*
 * Holds a device's count of no-signal readings and a flag recording whether a no-signal warning
 * has been raised. Callers read and write both values through the public properties and clear them
 * together with Reset. The class is marked serializable, so both values are part of the object's
 * serialized state.
 */
using System;
using System.Xml.Serialization;

namespace TALTEREL.ProjectorInformation
{
    /// <summary>
    /// 結線異常・接続異常取得用クラス
    /// </summary>
    [Serializable]
    public class ConnectWarningData
    {
        #region【定数】
        /// <summary>
        /// 無信号取得回数初期値
        /// </summary>
        private const int INITIAL_DISCONNECT_COUNT = 0;
        /// <summary>
        /// 無信号通知初期値
        /// </summary>
        private const bool INITIAL_IS_DISCONNECT_WARNING = false;

        #endregion
        #region【メンバ】
        /// <summary>
        /// 無信号取得回数
        /// </summary>
        private int _disconnectCount;
        /// <summary>
        /// 無信号通知フラグ
        /// </summary>
        private bool _isOccurredDisconnectWarning;
        #endregion
        #region【プロパティ】
        /// <summary>
        /// 無信号取得回数
        /// </summary>
        public int DisconnectCount
        {
            get { return _disconnectCount; }
            set { _disconnectCount = value; }
        }
        /// <summary>
        /// 無信号通知フラグ
        /// </summary>
        public bool IsOccurredDisconnectWarning
        {
            get { return _isOccurredDisconnectWarning; }
            set { _isOccurredDisconnectWarning = value; }
        }
        #endregion

        #region【メソッド】
        /// <summary>
        /// 保持している情報を初期化する
        /// </summary>
        public void Reset()
        {
            // Reset delegates to init so that both values return to their initial constants in one
            // step. A newly constructed object already holds the same values, because int and bool
            // fields default to 0 and false.
            init();
        }
        /// <summary>
        /// 初期化処理
        /// </summary>
        private void init()
        {
            // The count and the flag are cleared together, so after a reset no warning remains
            // raised and counting starts again from zero.
            _disconnectCount = INITIAL_DISCONNECT_COUNT;
            _isOccurredDisconnectWarning = INITIAL_IS_DISCONNECT_WARNING;

        }
        #endregion

        #region【コンストラクタ】
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ConnectWarningData()
        {
        }
        #endregion
    }
}
