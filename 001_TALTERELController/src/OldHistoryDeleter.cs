using System;
using System.IO;
using System.Diagnostics;
using System.Timers;

namespace TALTEREL.Controller
{
#region Delete Error Log
  /// <summary>
  /// Runs the error-log cleanup through OldLogDeleter's deleteOldLog hook and keeps the inherited
  /// StopElapsed, because it has no stop flag of its own to set.
  /// </summary>
  class ErrorLogDeleter : OldLogDeleter {
    /// <summary>
    /// Holds the ErrorLogManager singleton reference, taken when this deleter is constructed.
    /// </summary>
    ErrorLogManager _lm = ErrorLogManager.Instance;

    public ErrorLogDeleter() { }

    /// <summary>
    /// No handler wraps this call, so an exception from DeleteOldLog reaches the caller of
    /// deleteOldLog and no "Finished" trace is written.
    /// </summary>
    protected override ErrorId deleteOldLog() {
      ErrorId ret = _lm.DeleteOldLog();
      // Only NoError is traced as Information; every other ErrorId, including partial failures the
      // manager reports, is traced as Error with the code in the message.
      EventLogEntryType type = (ret == ErrorId.NoError) ? EventLogEntryType.Information : EventLogEntryType.Error;
      Logger.Instance.WriteTrace(type, ret, string.Format("Finished Delete Old Error Log ({0})", ret.ToString()));
      return ret;
    }
  }
#endregion

#region Delete ACCurrent History

  /// <summary>
  /// Wraps ACCurrentHistoryManager's cleanup in the template that the history deleters below share:
  /// call the manager, trace the result, turn any exception into an ErrorId, and raise the
  /// manager's stop flag on StopElapsed.
  /// </summary>
  class ACCurrentHistoryDeleter : OldLogDeleter {
    ACCurrentHistoryManager _chm = ACCurrentHistoryManager.Instance;

    public ACCurrentHistoryDeleter() { }

    /// <summary>
    /// Always returns an ErrorId and never throws: the manager's own code on a normal return, or
    /// UnexpectedException if anything in the try block throws.
    /// </summary>
    protected override ErrorId deleteOldLog()
    {
      ErrorId ret = ErrorId.NoError;
      try
      {
        // The returned code is passed through unchanged, so the caller sees exactly what the
        // manager reported.
        ret = _chm.DeleteOldACCurrentHistory();
        EventLogEntryType type = (ret == ErrorId.NoError) ? EventLogEntryType.Information : EventLogEntryType.Error;
        Logger.Instance.WriteTrace(type, ret, string.Format("Finished Delete Old ACCurrent History ({0})", ret.ToString()));
      }
      catch (Exception e)
      {
        // This overwrites the manager's code, so an exception thrown while writing the trace after
        // a successful delete also ends as UnexpectedException.
        ret = ErrorId.UnexpectedException;
        Logger.Instance.WriteTrace("Deleting Old ACCurrent History Failed because an Exception Occurred.", e, ret);
      }
      return ret;
    }

    /// <summary>
    /// 動作を停止し、サービス停止までの時間を稼ぎます。
    /// </summary>
    protected override void StopElapsed() {
      // The flag is set on the shared singleton and nothing here clears it, so it stays raised for
      // every user of that manager.
      _chm.StopServiceFlag = true;
    }
  }

#endregion

#region Delete ACVoltage History

  /// <summary>
  /// Same pattern as ACCurrentHistoryDeleter, applied to the ACVoltage history manager.
  /// </summary>
  class ACVoltageHistoryDeleter : OldLogDeleter {
    ACVoltageHistoryManager _vhm = ACVoltageHistoryManager.Instance;

    public ACVoltageHistoryDeleter() { }

    protected override ErrorId deleteOldLog() {
      ErrorId ret = ErrorId.NoError;
      try {
        // NoError from the initializer is kept only if this call returns it; any exception
        // replaces it below.
        ret = _vhm.DeleteOldACVoltageHistory();
        EventLogEntryType type = (ret == ErrorId.NoError) ? EventLogEntryType.Information : EventLogEntryType.Error;
        Logger.Instance.WriteTrace(type, ret, string.Format("Finished Delete Old ACVoltage History ({0})", ret.ToString()));
      }
      catch (Exception e) {
        ret = ErrorId.UnexpectedException;
        Logger.Instance.WriteTrace("Deleting Old ACVoltage History Failed because an Exception Occurred.", e, ret);
      }
      return ret;
    }

    /// <summary>
    /// 動作を停止し、サービス停止までの時間を稼ぎます。
    /// </summary>
    protected override void StopElapsed() {
      // Raises the stop flag on the shared ACVoltageHistoryManager instance.
      _vhm.StopServiceFlag = true;
    }
  }

#endregion

#region Delete Temperature History

  /// <summary>
  /// Same pattern as ACCurrentHistoryDeleter, applied to the temperature history manager.
  /// </summary>
  class TemperatureHistoryDeleter : OldLogDeleter {
    TemperatureHistoryManager _thm = TemperatureHistoryManager.Instance;

    public TemperatureHistoryDeleter() { }

    protected override ErrorId deleteOldLog() {
      ErrorId ret = ErrorId.NoError;
      try {
        ret = _thm.DeleteOldTemperatureHistory();
        EventLogEntryType type = (ret == ErrorId.NoError) ? EventLogEntryType.Information : EventLogEntryType.Error;
        Logger.Instance.WriteTrace(type, ret, string.Format("Finished Delete Old Temperature History ({0})", ret.ToString()));
      }
      catch (Exception e) {
        ret = ErrorId.UnexpectedException;
        Logger.Instance.WriteTrace("Deleting Old Temperature History Failed because an Exception Occurred.", e, ret);
      }
      return ret;
    }

    /// <summary>
    /// 動作を停止し、サービス停止までの時間を稼ぎます。
    /// </summary>
    protected override void StopElapsed() {
      // Raises the stop flag on the shared TemperatureHistoryManager instance.
      _thm.StopServiceFlag = true;
    }
  }

#endregion

#region Delete FanInfo History

  /// <summary>
  /// Same pattern as ACCurrentHistoryDeleter, applied to the fan-info history manager.
  /// </summary>
  class FanInfoHistoryDeleter : OldLogDeleter
  {
    FanInfoHistoryManager _fhm = FanInfoHistoryManager.Instance;

    public FanInfoHistoryDeleter() { }

    protected override ErrorId deleteOldLog()
    {
      ErrorId ret = ErrorId.NoError;
      try
      {
        ret = _fhm.DeleteOldFanInfoHistory();
        EventLogEntryType type = (ret == ErrorId.NoError) ? EventLogEntryType.Information : EventLogEntryType.Error;
        Logger.Instance.WriteTrace(type, ret, string.Format("Finished Delete Old FanInfo History ({0})", ret.ToString()));
      }
      catch (Exception e)
      {
        ret = ErrorId.UnexpectedException;
        Logger.Instance.WriteTrace("Deleting Old FanInfo History Failed because an Exception Occurred.", e, ret);
      }
      return ret;
    }

    /// <summary>
    /// 動作を停止し、サービス停止までの時間を稼ぎます。
    /// </summary>
    protected override void StopElapsed()
    {
      // Raises the stop flag on the shared FanInfoHistoryManager instance.
      _fhm.StopServiceFlag = true;
    }
  }

#endregion

#region Delete Brightness History

  /// <summary>
  /// 投射画面状態の削除を行います
  /// </summary>
  class BrightnessHistoryDeleter : OldLogDeleter
  {
    /// <summary>
    /// Holds the BrightnessHistoryManager singleton reference, captured at construction.
    /// </summary>
    BrightnessHistoryManager _bhm = BrightnessHistoryManager.Instance;

    public BrightnessHistoryDeleter() { }

    protected override ErrorId deleteOldLog()
    {
      ErrorId ret = ErrorId.NoError;
      try
      {
        ret = _bhm.DeleteOldBrightnessHistory();
        EventLogEntryType type = (ret == ErrorId.NoError) ? EventLogEntryType.Information : EventLogEntryType.Error;
        Logger.Instance.WriteTrace(type, ret, string.Format("Finished Delete Old Brightness History ({0})", ret.ToString()));
      }
      catch (Exception e)
      {
        ret = ErrorId.UnexpectedException;
        Logger.Instance.WriteTrace("Deleting Old Brightness History Failed because an Exception Occurred.", e, ret);
      }
      return ret;
    }

    /// <summary>
    /// 動作を停止し、サービス停止までの時間を稼ぎます。
    /// </summary>
    protected override void StopElapsed()
    {
      // Raises the stop flag on the shared BrightnessHistoryManager instance.
      _bhm.StopServiceFlag = true;
    }
  }
#endregion

#region Delete BrightnessSensorLightDrive History

  /// <summary>
  /// Same pattern again; the work and the stop flag both go through
  /// BrightnessSensorLightDriveHistoryManager.
  /// </summary>
  class BrightnessSensorLightDriveHistoryDeleter : OldLogDeleter
  {
    BrightnessSensorLightDriveHistoryManager _bhm = BrightnessSensorLightDriveHistoryManager.Instance;

    public BrightnessSensorLightDriveHistoryDeleter() { }

    protected override ErrorId deleteOldLog()
    {
      ErrorId ret = ErrorId.NoError;
      try
      {
        // The method is named DeleteOldBrightnessHistory, but it is called on the
        // BrightnessSensorLightDrive manager held in this class's own _bhm field.
        ret = _bhm.DeleteOldBrightnessHistory();
        EventLogEntryType type = (ret == ErrorId.NoError) ? EventLogEntryType.Information : EventLogEntryType.Error;
        Logger.Instance.WriteTrace(type, ret, string.Format("Finished Delete Old BrightnessSensorLightDrive History ({0})", ret.ToString()));
      }
      catch (Exception e)
      {
        ret = ErrorId.UnexpectedException;
        Logger.Instance.WriteTrace("Deleting Old BrightnessSensorLightDrive History Failed because an Exception Occurred.", e, ret);
      }
      return ret;
    }

    /// <summary>
    /// 動作を停止し、サービス停止までの時間を稼ぎます。
    /// </summary>
    protected override void StopElapsed()
    {
      _bhm.StopServiceFlag = true;
    }
  }
#endregion

#region Delete MenuSettings History

  /// <summary>
  /// Same pattern as ACCurrentHistoryDeleter, applied to the menu-settings history manager.
  /// </summary>
  class MenuSettingsHistoryDeleter : OldLogDeleter
  {
    MenuSettingsHistoryManager _mhm = MenuSettingsHistoryManager.Instance;

    public MenuSettingsHistoryDeleter() { }

    protected override ErrorId deleteOldLog()
    {
      ErrorId ret = ErrorId.NoError;
      try
      {
        ret = _mhm.DeleteOldMenuSettingsHistory();
        EventLogEntryType type = (ret == ErrorId.NoError) ? EventLogEntryType.Information : EventLogEntryType.Error;
        Logger.Instance.WriteTrace(type, ret, string.Format("Finished Delete Old MenuSettings History ({0})", ret.ToString()));
      }
      catch (Exception e)
      {
        ret = ErrorId.UnexpectedException;
        Logger.Instance.WriteTrace("Deleting Old MenuSettings History Failed because an Exception Occurred.", e, ret);
      }
      return ret;
    }

    /// <summary>
    /// 動作を停止し、サービス停止までの時間を稼ぎます。
    /// </summary>
    protected override void StopElapsed()
    {
      // Raises the stop flag on the shared MenuSettingsHistoryManager instance.
      _mhm.StopServiceFlag = true;
    }
  }
#endregion

#region Delete LsAccumulateData Backup
  /// <summary>
  /// Deletes year-old files from the LS storage Backup folder. It does not override StopElapsed, so
  /// a stop request cannot interrupt a deletion loop already in progress.
  /// </summary>
  class LsAccumulateDataDeleter : OldLogDeleter
  {
    DownloadDataManager _ddm = DownloadDataManager.Instance;

    public LsAccumulateDataDeleter() { }

    protected override ErrorId deleteOldLog()
    {
      // When the manager reports that its text file is absent, this returns NoError straight away
      // and writes no trace at all.
      if (!_ddm.IsSwa740txtExists()) return ErrorId.NoError;

      // Starts with the failure code, so only a completed DeleteBackup turns the result into
      // success.
      ErrorId ret = ErrorId.LsAccumulateDataFailedBackup;
      try
      {
        ret = DeleteBackup();
      }
      catch (Exception)
      {
        // The exception is dropped and not passed to the trace. Only the ErrorId is logged, for
        // example when the Backup folder does not exist and EnumerateFiles throws
        // DirectoryNotFoundException.
        ret = ErrorId.LsAccumulateDataFailedBackup;
      }

      // One trace line covers both outcomes, after the try/catch has settled the code.
      EventLogEntryType type = (ret == ErrorId.NoError) ? EventLogEntryType.Information : EventLogEntryType.Error;
      Logger.Instance.WriteTrace(type, ret, string.Format("Finished Delete Old LsAccumulate Backup ({0})", ret.ToString()));
      return ret;
    }

    /// <summary>
    /// Throws rather than returning an error code; deleteOldLog turns any throw into
    /// LsAccumulateDataFailedBackup.
    /// </summary>
    private ErrorId DeleteBackup()
    {
      string dir = "";
      dir = _ddm.GetLsStoragePathFromText();
      // A null or empty storage path means there is nothing to clean, and this counts as success.
      if (string.IsNullOrEmpty(dir)) return ErrorId.NoError;

      var di = new DirectoryInfo(Path.Combine(dir, "Backup"));

      // The cutoff is exactly one year before the current local time, computed once before the
      // loop.
      DateTime? compare = DateTime.Now.AddYears(-1);
      // If Delete throws partway through, the files not yet visited stay untouched and the whole
      // run is reported as failed.
      foreach (var fi in di.EnumerateFiles())
      {
        var dbtime = _ddm.ExtractDateFromFilename(fi.Name);
        // Files whose names yield no date are never deleted.
        if (!dbtime.HasValue) continue;
        // The comparison is strict: a file dated 13 months ago is deleted, while one dated 11
        // months ago, or exactly at the cutoff, is kept.
        if (compare > dbtime) fi.Delete();
      }
      return ErrorId.NoError;
    }
  }
#endregion

}
