/*
 * Builds the full set of sendable data and sends only the sections that differ from the last
 * successfully sent set. LastData is the shared record of what has been sent. InitialSend and
 * CukStatusResultSend also write it through UpdateLastData and InitializeLastData, and
 * CukStatusResultSend reads it through IsSentInitialData. Send is triggered by the timer and, in
 * MonitorController, by database and push events.
 */
using RennoTo.Data;
using RennoTo.Data.PJAWDatabase;
using RennoTo.Loggers;
using System;

namespace RennoTo
{
  /// <summary>
  /// RM本体の情報を送信するためのクラスです。
  /// </summary>
  public class DataSend
  {
    public static DataSend Instance = new DataSend();
    private static readonly object _lock = new object();

    /// <summary>
    /// 最後に送信したデータを取得します。
    /// </summary>
    public AllDataForSend LastData
    {
      get;
      private set;
    }

    private DataSend()
    {
    }

    /// <summary>
    /// データを送信します。
    /// </summary>
    public void Send(DataSender dataSender, IAwsRemoteClientForRm clientForRm)
    {
      try
      {
        var sendData = GetData(new LatestData(), clientForRm);

        // 最終送信データがない場合は最新データで初期化する
        if (this.LastData == null)
        {
          // On the very first call there is nothing to compare against, so the fetched data
          // becomes the baseline for the comparison below.
          this.LastData = sendData.DeepCopy();
        }

        AllDataForSend diffData = null;
        if (!this.TryGetDiffData(sendData, this.LastData, out diffData))
        {
          return;
        }

        if (!dataSender.Send(CommandType.DataSend, diffData))
        {
          return;
        }

        // LastData moves forward only after a successful send; a failed send keeps the old
        // baseline, so the same changes are found again next time.
        LastData = sendData.DeepCopy();

        // 送信に成功したので、CUCステータス結果送信を終了する
        CukStatusResultSend.Instance.StopMonitorIfExecuted(sendData.GeoCukDataSection.CukStatus);
      }
      catch
      {

      }
    }

    /// <summary>
    /// 送信差分を取ります
    /// </summary>
    /// <param name="lastSendData"></param>
    /// <returns></returns>
    public bool TryGetDiffData(AllDataForSend latestData, AllDataForSend lastSendData, out AllDataForSend diffData)
    {
      diffData = null;

      try
      {
        // A change of LocationID, or no completed initial send, makes the whole latest data set
        // the diff instead of per-section differences.
        if (latestData.LocationID != lastSendData.LocationID)
        {
          diffData = latestData;
          return true;
        }

        if (!this.IsSentInitialData())
        {
          diffData = latestData;
          return true;
        }

        var ewsConfigData = EWSConfigData.GetDiffData(latestData.EWSConfigData, lastSendData.EWSConfigData);
        var deviceData = DeviceDataSection.GetDiffData(latestData.DeviceDataSection, lastSendData.DeviceDataSection);

        var monitoringTimer = new MonitoringTimer();
        // SendRequest is backed by a static flag, so this fresh MonitoringTimer reads the value
        // that the running timer's Callback sets to true on every tick; the flag is cleared once
        // the category diff has used it.
        var categoryData = CategoryDataSection.GetDiffData(latestData.CategoryDataSection, lastSendData.CategoryDataSection, monitoringTimer.SendRequest);
        if (monitoringTimer.SendRequest == true)
        {
          monitoringTimer.SendRequest = false;
        }

        var cukData = GeoCukDataSection.GetDiffData(latestData.GeoCukDataSection, lastSendData.GeoCukDataSection);
        var gwData = GWConfigData.GetDiffData(latestData.GWConfigData, lastSendData.GWConfigData);
        var schedule = IXRITECScheduleDataSection.GetDiffData(latestData.IXRITECScheduleDataSection, lastSendData.IXRITECScheduleDataSection);
        var rmia = RMIADataSection.GetDiffData(latestData.RMIADataSection, lastSendData.RMIADataSection);
        var license = LicenseDataSection.GetDiffData(latestData.LicenseDataSection, lastSendData.LicenseDataSection);
        var firmware = FirmwareUpdateSection.GetDiffData(latestData.FirmwareUpdateSection, lastSendData.FirmwareUpdateSection);
        // Returns false only when every section diff came back null; otherwise the sections are
        // packed together, with null in each slot whose diff was null.
        if (ewsConfigData == null &&
           deviceData == null &&
           categoryData == null &&
           cukData == null &&
           gwData == null &&
           schedule == null &&
           rmia == null &&
           firmware == null &&
           license == null)
        {
          return false;
        }

        diffData = new AllDataForSend(
          ewsConfigData, deviceData, categoryData, cukData, gwData, schedule, rmia, firmware, license);

        return true;
      }
      catch (Exception ex)
      {
        // The message is logged and the exception rethrown, so the catch in Send ends that send
        // without sending anything.
        EventLogger.Instance.WriteInfoTrace(ex.Message);
        // ブレークポイントしていても落ちたときにスタックトレースからデバッグできるような対応を仕込む
        throw;
      }
    }

    /// <summary>
    /// DBから最新の送信データを取得します。
    /// </summary>
    /// <returns>送信データ</returns>
    public AllDataForSend GetData(LatestData latestData, IAwsRemoteClientForRm clientForRm)
    {
      var gw = new GWConfigData(SettingsCache.GetData());
      RmLicenseClientFactory.Create().GetLicenseDataSection();
      // With no client, informationNumber is null and is passed on to GetDeviceData as null.
      ForGuiForSend informationNumber = clientForRm?.GetNumberUnreadErrorLog();
      
      EWSConfigData ewsConfigData;
      GeoCukDataSection geoCukDataSection;
      IXRITECScheduleDataSection scheduleDataSection;
      RMIADataSection rmiaDataSection;
      FirmwareUpdateSection firmwareUpdateSection;

      DeviceDataSection deviceDataSection;
      CategoryDataSection detectorCategoryDataSection;
      DatabaseData.GetEwsConfigData(out ewsConfigData);

      DatabaseData.GetDeviceData(informationNumber, out deviceDataSection, out detectorCategoryDataSection);

      DatabaseData.GetGeoCukData(out geoCukDataSection);

      DatabaseData.GetScheduleData(out scheduleDataSection);

      DatabaseData.GetRmiaData(out rmiaDataSection);

      DatabaseData.GetFirmwareUpdateResult(out firmwareUpdateSection);

      // The license slot is always null here.
      return new AllDataForSend(
        ewsConfigData, deviceDataSection, detectorCategoryDataSection,
        geoCukDataSection, gw, scheduleDataSection, rmiaDataSection, firmwareUpdateSection, null);
    }

    /// <summary>
    /// 指定したデータで最終送信データを更新します。
    /// </summary>
    /// <param name="latestData"></param>
    public void UpdateLastData(LatestData latestData, IAwsRemoteClientForRm clientForRm)
    {
      // Rereads everything from the sources rather than reusing the object that was sent, and
      // stores a DeepCopy of the result.
      UpdateLastData(GetData(latestData, clientForRm).DeepCopy());
    }

    /// <summary>
    /// 指定したデータで最終送信データを更新します。
    /// </summary>
    /// <param name="latestData"></param>
    public void UpdateLastData(AllDataForSend latestData)
    {
      LastData = latestData;
    }

    /// <summary>
    /// 最終送信データを初期化します。
    /// </summary>
    internal void InitializeLastData()
    {
      LastData = new AllDataForSend();
    }

    /// <summary>
    /// 初回の全量データが送信済みかどうか判定する
    /// </summary>
    /// <returns></returns>
    internal bool IsSentInitialData()
    {
      // Compares with a freshly built default AllDataForSend, the same value that
      // InitializeLastData stores after a failed initial send.
      return LastData != new AllDataForSend();
    }
  }
}
