/*
 * Sends the complete data set to the RM center with the InitialSend command and records the
 * outcome in DataSend's shared LastData. GetData gathers the same sections in the same way as
 * DataSend.GetData, with the license slot left null.
 */
using RennoTo.Data;
using RennoTo.Data.PJAWDatabase;

namespace RennoTo
{
  /// <summary>
  /// 初回送信を行うクラスです。
  /// </summary>
  public class InitialSend
  {
    public static InitialSend Instance = new InitialSend();

    /// <summary>
    /// インスタンスを生成します。
    /// </summary>
    private InitialSend()
    {
    }

    /// <summary>
    /// 初回送信データをRMセンターに送信します。
    /// </summary>
    public bool Send(DataSender dataSender, IAwsRemoteClientForRm clientForRm)
    {
      var latestData = new LatestData();
      var result = dataSender.Send(CommandType.InitialSend, this.GetData(latestData, clientForRm));

      if (!result)
      {
        // A failed initial send resets LastData to a default AllDataForSend, the value
        // IsSentInitialData compares against.
        DataSend.Instance.InitializeLastData();
        return result;
      }

      // On success, LastData is rebuilt by fetching the sources again through DataSend.GetData,
      // not taken from the object sent above.
      DataSend.Instance.UpdateLastData(latestData, clientForRm);

      return result;
    }

    /// <summary>
    /// DBから最新の送信データを取得します。
    /// </summary>
    /// <returns>送信データ</returns>
    public AllDataForSend GetData(LatestData latestData, IAwsRemoteClientForRm clientForRm)
    {
      var gw = new GWConfigData(SettingsCache.GetData());
      RmLicenseClientFactory.Create().GetLicenseDataSection();
      // Null when no client is given.
      ForGuiForSend informationNumber = clientForRm?.GetNumberUnreadErrorLog();

      DeviceDataSection deviceDataSection;
      CategoryDataSection detectorCategoryDataSection;
      GeoCukDataSection geoCukDataSection;
      IXRITECScheduleDataSection scheduleDataSection;
      RMIADataSection rmiaDataSection;
      FirmwareUpdateSection firmwareUpdateSection;
      EWSConfigData ewsConfigData;

      DatabaseData.GetEwsConfigData(out ewsConfigData);

      DatabaseData.GetDeviceData(informationNumber, out deviceDataSection, out detectorCategoryDataSection);

      DatabaseData.GetGeoCukData(out geoCukDataSection);

      DatabaseData.GetScheduleData(out scheduleDataSection);

      DatabaseData.GetRmiaData(out rmiaDataSection);

      DatabaseData.GetFirmwareUpdateResult(out firmwareUpdateSection);

      return new AllDataForSend(
        ewsConfigData, deviceDataSection, detectorCategoryDataSection,
        geoCukDataSection, gw, scheduleDataSection, rmiaDataSection, firmwareUpdateSection, null);
    }
  }
}
