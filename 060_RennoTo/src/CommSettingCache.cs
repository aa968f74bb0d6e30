/*
 * Holds one process-wide copy of the communication settings, read from the repository and
 * converted into CommSettings. GetData loads the copy on first use, and Update can be called at
 * any time to replace it with fresh values.
 */
using PJAWRmConfigAccessor;
using RennoTo.Config;

namespace RennoTo
{
    /// <summary>
    /// 通信設定キャッシュ
    /// </summary>
    public static class CommSettingCache
    {
        #region プロパティ

        /// <summary>
        /// 現在使用している値
        /// </summary>
        private static CommSettings _setting = null;

        #endregion

        #region メソッド

        /// <summary>
        /// DBから値を取得してキャッシュの値を更新する
        /// </summary>
        public static void Update()
        {
            var repos = new CommSettingRepository();
            var settingEntity = repos.GetData(true);

            // A new instance replaces the old one as a whole, so earlier callers keep the object
            // they already received.
            _setting = new CommSettings(settingEntity.IsUseSelfSignedCertificate,
                                          settingEntity.IsUseProxyServer,
                                          settingEntity.IsUseUnregisteredCertificate,
                                          settingEntity.CertificationName,
                                          settingEntity.CertificationPassword,
                                          settingEntity.ProxyServer);
        }

        /// <summary>
        /// キャッシュ値を返します
        /// </summary>
        /// <returns>CommSettings</returns>
        public static CommSettings GetData()
        {
            if (_setting == null)
            {
                // The first GetData call loads the settings. Later calls return the same instance
                // until Update is called again.
                Update();
            }

            return _setting;
        }

        /// <summary>
        /// 必要な設定値がセットされているかを判定するメソッド
        /// </summary>
        /// <returns>セットされている:True、　セットされていない:False</returns>
        public static bool ExistsRequiredData()
        {
            // This only reports whether a load has happened; it never loads and does not look at
            // any field's value.
            if (_setting != null)
            {
                return true;
            }

            return false;
        }
        #endregion
    }
}
