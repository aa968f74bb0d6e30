/*
 * Builds the Eco Web Service configuration record from three remote reads, and changes the refresh
 * interval in the general setting. GetEWSConfigData queries the language, the application info and
 * the general setting in that order. It throws on the first failure, so a caller gets either a
 * complete record or an exception. SetGeneralSetting reports failure as false instead of throwing.
 */
using System;
using TALTEREL;
using TALTEREL.RemoteInterface.Data;
using RennoTo.Exceptions;

namespace RennoTo.AwsClientForRm
{
    /// <summary>
    /// Eco Web Serviceの設定を取得するクラス
    /// </summary>
    internal sealed class EwsConfigDataAccesor
    {
        private readonly IAwsRemoteClientAdapter _client;
        public EwsConfigDataAccesor(IAwsRemoteClientAdapter client)
        {
            _client = client;
        }

        /// <summary>
        /// Eco Web Serviceの設定を取得する
        /// </summary>
        /// <returns>Eco Web Serviceの設定</returns>
        internal Data.EWSConfigData GetEWSConfigData()
        {
            // The offset is taken for the current instant, so any daylight saving in effect right
            // now is included.
            DateTime now = DateTime.Now;
            // Convert.ToInt32 rounds the fractional hours to the nearest integer, with ties going
            // to even: UTC+9 gives 9, and UTC+5:30 gives 5.5, which becomes 6.
            int timeZone = Convert.ToInt32(TimeZoneInfo.Local.GetUtcOffset(now).TotalHours);

            // Each remote call must return NoError; any other code aborts the whole build with
            // FailedToAccessAwsRemoteInterface.
            var error1 = _client.GetLanguage(out LanguageInfo languageInfo);
            if (error1 != ErrorId.NoError)
            {
                throw new FailedToAccessAwsRemoteInterface();
            }

            var error2 = _client.GetApplicationInfo(out RemoteApplicationInfo appInfo);
            if (error2 != ErrorId.NoError)
            {
                throw new FailedToAccessAwsRemoteInterface();
            }

            GeneralSetting generalSetting;
            var error3 = _client.GetGeneralSetting(out generalSetting);
            if (error3 != ErrorId.NoError)
            {
                throw new FailedToAccessAwsRemoteInterface();
            }
            return new Data.EWSConfigData(appInfo.ApplicationVersion, appInfo.Copyright,
appInfo.DefinitionFileVersion, Convert.ToInt32(languageInfo.Language), timeZone, Convert.ToInt32(generalSetting.Interval));
        }

        /// <summary>
        /// 更新間隔を設定する
        /// </summary>
        /// <param name="interval">取得間隔</param>
        /// <returns>処理結果（true:成功,false:失敗/間隔が1-90以外）</returns>
        public bool SetGeneralSetting(uint interval)
        {
            // Accepts 1 to 90 inclusive; 0 or 91 returns false before any remote call is made.
            if (interval < 1 || 90 < interval)
            {
                return false;
            }

            //間隔以外は変更しないため処理前の値を取得する
            var error = _client.GetGeneralSetting(out GeneralSetting before);
            if (error != ErrorId.NoError)
            {
                return false;
            }

            //間隔だけを変更した構造体をつくる
            GeneralSetting changed = new GeneralSetting()
            {
                Interval = interval,
                SaveLimit = before.SaveLimit,
                NtControlPortNumber = before.NtControlPortNumber,
                SelfNotificationEnabled = before.SelfNotificationEnabled,
                SelfNotificationPortNumber = before.SelfNotificationPortNumber,

            };

            // The adapter receives the values read beforehand together with the new ones; only
            // NoError counts as success.
            return ErrorId.NoError == _client.SetGeneralSetting(before, changed);

        }
    }
}
