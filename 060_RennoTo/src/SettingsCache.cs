/*
 * Caches the general settings (status and keep-alive intervals, control and image permissions,
 * send times, unlock password) as one static Settings instance. The instance is loaded on first
 * GetData or reloaded by Update. ExistsRequiredData requires both intervals to be positive, and
 * IsChangedInterval compares only those two intervals against the cached copy.
 */
using System;
using PJAWRmConfigAccessor;
using RennoTo.Config;
using RennoTo.Helper;

namespace RennoTo
{
    /// <summary>
    /// 設定キャッシュ
    /// </summary>
    public class SettingsCache
    {
        #region プロパティ

        /// <summary>
        /// 現在使用している値
        /// </summary>
        private static Settings _settings = null;

        #endregion

        #region メソッド

        /// <summary>
        /// DBから値を取得して保持しているキャッシュの値を更新する
        /// </summary>
        public static void Update()
        {
            var repos = new SettingRepository();
            var settingEntity = repos.GetData(true);

            // Each entity value goes through Convert, so a value that cannot be converted throws
            // out of Update and the previous cache stays in place.
            _settings = new Config.Settings(Convert.ToInt32(settingEntity.Interval),
                                            Convert.ToInt32(settingEntity.KeepAliveInterval),
                                            Convert.ToBoolean(settingEntity.AllowControl),
                                            Convert.ToInt32(settingEntity.GatewayDataSendTime),
                                            Convert.ToBoolean(settingEntity.AllowSendImage),
                                            settingEntity.UnlockPassword,
                                            Convert.ToInt32(settingEntity.InitialSendTime));
        }

        /// <summary>
        /// 呼び出し側でキャッシュの値を使用してもらうメソッド
        /// </summary>
        public static Settings GetData()
        {
            if (_settings == null)
            {
                // The first call loads the settings. Later calls keep returning the same object
                // until Update replaces it.
                Update();
            }

            return _settings;
        }

        /// <summary>
        /// 必要な設定値がセットされているかを判定するメソッド
        /// </summary>
        /// <returns>セットされている:True、　セットされていない:False</returns>
        public static bool ExistsRequiredData()
        {
            if (_settings != null)
            {
                // Both intervals must be greater than zero. For example, a status interval of 60
                // with a keep-alive of 0 returns false.
                if (_settings.IntervalOfGettingStatus > 0 && _settings.KeepAliveInterval > 0)
                {
                    // データ値に問題がない場合
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// DataSend通信の処理間隔を判定するメソッド
        /// </summary>
        /// <param name="settings">DBから取得した今回取得したセット値を格納しているクラス</param>
        /// <returns>
        /// true:更新が必要
        /// false:更新不要
        /// </returns>
        public static bool IsChangedInterval(Settings settings)
        {
            // Reads _settings directly, so the cache must already be loaded. Changes to any other
            // field, such as AllowControl, do not count here.
            return settings.IntervalOfGettingStatus != _settings.IntervalOfGettingStatus
                                || settings.KeepAliveInterval != _settings.KeepAliveInterval;
        }
        #endregion
    }
}
