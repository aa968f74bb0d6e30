/*
 * Holds one saved snapshot of a projector's menu settings and usage-time readings, stamped with
 * the time it was saved. Every value except the timestamp is kept as a string, and this class does
 * not parse or check any of them. CompareTo orders snapshots by SaveDateTime alone, so sorting a
 * list of them puts them in chronological order. Merge and Clone both copy every field. Because
 * all the fields are strings or a DateTime, a shallow copy cannot be changed through the original.
 */
using System;

namespace TALTEREL.MenuSettingsLog
{
    #region クラス
    /// <summary>
    /// クラス＜MenuSettingsHistory＞:メニュー履歴クラスです。
    /// </summary>
    [Serializable()]
    public class MenuSettingsHistory : IComparable
    {
        #region フィールド
        /// <summary>
        /// The only field used for ordering: CompareTo compares it, and MenuSettingsHistoryList
        /// uses it to pick the newest entry and to delete old entries.
        /// </summary>
        private DateTime _saveDateTime;                  // 履歴保存日時
        /// <summary>
        /// The remaining fields hold menu values as raw text. An unset field stays null, because
        /// neither the constructor nor the setters give it a default.
        /// </summary>
        private string _inputSelect;                    // 入力選択
        private string _operatingMode;                  // 運転モード
        private string _lightOutput;                    // 光出力設定
        private string _brightnessControl;              // 明るさ調整
        private string _maxLightOutput;                 // 光出力メーター
        private string _dynamicContrast;                // ダイナミックコントラスト制御
        private string _pictureMode;                    // 画質モードメニュー
        private string _totalUsedTime;                  // 使用時間情報
        private string _lightDevice1MRuntime;           // 光源ユニット1通算使用時間
        private string _lightDevice2MRuntime;           // 光源ユニット2通算使用時間
        #endregion

        #region プロパティ
        /// <summary>
        /// プロパティ＜SaveDateTime＞:履歴保存日時を取得設定します。
        /// </summary>
        public DateTime SaveDateTime
        {
            get { return _saveDateTime; }
            set { _saveDateTime = value; }
        }
        /// <summary>
        /// プロパティ＜InputSelect＞:入力選択を取得設定します。
        /// </summary>
        public string InputSelect
        {
            get { return _inputSelect; }
            set { _inputSelect = value; }
        }
        /// <summary>
        /// プロパティ＜OperatingMode＞:運転モードを取得設定します。
        /// </summary>
        public string OperatingMode
        {
            get { return _operatingMode; }
            set { _operatingMode = value; }
        }
        /// <summary>
        /// プロパティ＜LightOutput＞:光出力設定を取得設定します。
        /// </summary>
        public string LightOutput
        {
            get { return _lightOutput; }
            set { _lightOutput = value; }
        }
        /// <summary>
        /// プロパティ＜BrightnessControl＞:明るさ調整を取得設定します。
        /// </summary>
        public string BrightnessControl
        {
            get { return _brightnessControl; }
            set { _brightnessControl = value; }
        }
        /// <summary>
        /// プロパティ＜MaxLightOutput＞:光出力メーターを取得設定します。
        /// </summary>
        public string MaxLightOutput
        {
            get { return _maxLightOutput; }
            set { _maxLightOutput = value; }
        }
        /// <summary>
        /// プロパティ＜DynamicContrast＞:ダイナミックコントラスト制御を取得設定します。
        /// </summary>
        public string DynamicContrast
        {
            get { return _dynamicContrast; }
            set { _dynamicContrast = value; }
        }
        /// <summary>
        /// プロパティ＜PictureMode＞:画質モードメニューを取得設定します。
        /// </summary>
        public string PictureMode
        {
            get { return _pictureMode; }
            set { _pictureMode = value; }
        }
        /// <summary>
        /// プロパティ＜TotalUsedTime＞:使用時間情報を取得設定します。
        /// </summary>
        public string TotalUsedTime
        {
            get { return _totalUsedTime; }
            set { _totalUsedTime = value; }
        }
        /// <summary>
        /// プロパティ＜LightDevice1MRuntime＞:光源ユニット1通算使用時間を取得設定します。
        /// </summary>
        public string LightDevice1MRuntime
        {
            get { return _lightDevice1MRuntime; }
            set { _lightDevice1MRuntime = value; }
        }
        /// <summary>
        /// プロパティ＜LightDevice2MRuntime＞:光源ユニット2通算使用時間を取得設定します。
        /// </summary>
        public string LightDevice2MRuntime
        {
            get { return _lightDevice2MRuntime; }
            set { _lightDevice2MRuntime = value; }
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ＜MenuSettingsHistory＞:デフォルトコンストラクタです。
        /// </summary>
        public MenuSettingsHistory()
        {
        }
        #endregion

        #region メソッド
        /// <summary>
        /// メソッド＜Merge＞:メニュー設定値履歴をマージを行います。
        /// </summary>
        /// <param name="history">メニュー設定値履歴</param>
        public void Merge(MenuSettingsHistory history)
        {
            // A null source is rejected before any field is written, so a failed call leaves this
            // instance unchanged.
            if (history == null)
            {
                // The exception is created without a parameter name.
                throw new ArgumentNullException();
            }
            // The timestamp is copied as well, so after Merge this instance sorts exactly where
            // the source does. Example: an entry saved at 09:00 merged from one saved at 10:00 now
            // reports 10:00.
            _saveDateTime = history.SaveDateTime;
            _inputSelect = history.InputSelect;
            _operatingMode = history.OperatingMode;
            _lightOutput = history.LightOutput;
            _brightnessControl = history.BrightnessControl;
            _maxLightOutput = history.MaxLightOutput;
            _dynamicContrast = history.DynamicContrast;
            _pictureMode = history.PictureMode;
            _totalUsedTime = history.TotalUsedTime;
            // Every field is overwritten, including with null values from the source. No field
            // keeps its old value.
            _lightDevice1MRuntime = history.LightDevice1MRuntime;
            _lightDevice2MRuntime = history.LightDevice2MRuntime;
        }
        /// <summary>
        /// メソッド＜Clone＞:複製インスタンスを返します。
        /// </summary>
        /// <returns>コピー先インスタンス</returns>
        public MenuSettingsHistory Clone()
        {
            // MemberwiseClone makes a shallow copy. Since each field is a DateTime or an immutable
            // string, the copy and the original share no state that either could change.
            return (MenuSettingsHistory)this.MemberwiseClone();
        }

        public int CompareTo(object obj)
        {
            // The cast throws InvalidCastException for any other type. A null obj passes the cast
            // and then throws NullReferenceException when SaveDateTime is read.
            MenuSettingsHistory target = (MenuSettingsHistory)obj;
            // Equal save times return 0, so a sort gives no defined order among snapshots with the
            // same timestamp.
            return this.SaveDateTime.CompareTo(target.SaveDateTime);
        }
        #endregion
    }
    #endregion
}
