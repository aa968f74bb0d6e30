using System.Collections.Generic;

namespace TALTEREL.Controller
{
    internal partial class OldLogDeleter
    {
        /// <summary>
        /// 古いログ/履歴を削除する対象(エラーログ、各履歴、LSストレージのバックアップ)
        /// </summary>
        public OldLogDeleter()
            : base((int)DefaultInterval.TotalMilliseconds)
        {
            _targets = new List<DeleteTarget>
            {
                new DeleteTarget { Name = "Error Log", DeleteAction = ErrorLogManager.Instance.DeleteOldLog },
                new DeleteTarget { Name = "ACCurrent History", DeleteAction = ACCurrentHistoryManager.Instance.DeleteOldACCurrentHistory },
                new DeleteTarget { Name = "ACVoltage History", DeleteAction = ACVoltageHistoryManager.Instance.DeleteOldACVoltageHistory },
                new DeleteTarget { Name = "Temperature History", DeleteAction = TemperatureHistoryManager.Instance.DeleteOldTemperatureHistory },
                new DeleteTarget { Name = "FanInfo History", DeleteAction = FanInfoHistoryManager.Instance.DeleteOldFanInfoHistory },
                new DeleteTarget { Name = "Brightness History", DeleteAction = BrightnessHistoryManager.Instance.DeleteOldBrightnessHistory },
                new DeleteTarget { Name = "BrightnessSensorLightDrive History", DeleteAction = BrightnessSensorLightDriveHistoryManager.Instance.DeleteOldBrightnessHistory },
                new DeleteTarget { Name = "MenuSettings History", DeleteAction = MenuSettingsHistoryManager.Instance.DeleteOldMenuSettingsHistory },
                new DeleteTarget { Name = "LsAccumulate Backup", DeleteAction = DownloadDataManager.Instance.DeleteOldDownloadData },
            };
        }
    }
}
