/*
 * Polls the CUC status while monitoring is switched on and sends only its changes. Send is called
 * from the timer and does nothing until StartMonitoring has set the flag and DataSend has finished
 * its initial send. It then diffs the database status against the one held in
 * DataSend.Instance.LastData, sends that diff and writes the new status back into LastData.
 * Monitoring switches itself off once a sent status is no longer the executing value, and DataSend
 * also calls StopMonitorIfExecuted after its own successful sends.
 */
using RennoTo.Data;
using RennoTo.Data.PJAWDatabase;
using RennoTo.Loggers;

namespace RennoTo
{
  /// <summary>
  /// CUCステータス結果の送信を行うクラス
  /// </summary>
  public class CukStatusResultSend
  {
    public static CukStatusResultSend Instance = new CukStatusResultSend();
    /// <summary>
    /// Set only by StartMonitoring and cleared only by StopMonitoring; while it is false, Send
    /// returns at once.
    /// </summary>
    private bool _isExecuting = false;

    private const int SUCCESS_STATUS = 0;
    private const int FAILURE_STATUS = 1;
    /// <summary>
    /// Status value for a CUC run still in progress; while StopMonitorIfExecuted sees it,
    /// monitoring stays on.
    /// </summary>
    private const int EXECUTING_STATUS = 2;

    private CukStatusResultSend()
    {
    }

    public void Send(DataSender dataSender, IAwsRemoteClientForRm clientForRm)
    {
      // 監視モードONでない場合は終了する
      if (!_isExecuting)
      {
        return;
      }

      // 初期送信完了していない場合は終了する
      if (!DataSend.Instance.IsSentInitialData())
      {
        return;
      }

      var latestCukStatus = DatabaseData.GetGeoCukStatus();
      var lastCukStatus = DataSend.Instance.LastData.GeoCukDataSection.CukStatus;

      AllDataForSend diffData = null;
      if (!this.TryGetDiffData(latestCukStatus, lastCukStatus, out diffData))
      {
        return;
      }

      if (!dataSender.Send(Data.CommandType.CukStatusResultSend, diffData))
      {
        return;
      }

      // Runs only after a successful send, so a failed send leaves LastData unchanged and the same
      // diff is found and retried on the next call.
      SaveLatestData(latestCukStatus);

      StopMonitorIfExecuted(latestCukStatus);
    }

    private bool TryGetDiffData(CukStatus latestData, CukStatus lastData, out AllDataForSend diffData)
    {
      diffData = null;

      if (latestData == lastData)
      {
        return false;
      }

      var cukStatus = CukStatus.GetDiffData(latestData, lastData);
      if (cukStatus is null)
      {
        return false;
      }

      // Every section except GeoCukDataSection is null, and inside it only the status is set, so
      // the message carries just the CUC status change.
      diffData = new AllDataForSend(null, null, null, new GeoCukDataSection(null, cukStatus, null), null, null, null, null, null);

      return true;
    }

    /// <summary>
    /// 送信に成功したCUCステータスを保存する
    /// </summary>
    /// <param name="latestCukStatus"></param>
    private void SaveLatestData(CukStatus latestCukStatus)
    {
      var lastData = DataSend.Instance.LastData;
      // Keeps the other sections of the last sent data and replaces only the CUC status; the last
      // four sections are passed as null.
      var sendedData = new AllDataForSend(lastData.EWSConfigData, lastData.DeviceDataSection, lastData.CategoryDataSection,
        new GeoCukDataSection(lastData.GeoCukDataSection.ProjectList, latestCukStatus, lastData.GeoCukDataSection.AdjustmentHistory),
        lastData.GWConfigData, null, null, null, null);

      DataSend.Instance.UpdateLastData(sendedData);
    }

    /// <summary>
    /// CUCステータスの送信を開始する
    /// </summary>
    public void StartMonitoring()
    {
      _isExecuting = true;
    }

    private void StopMonitoring()
    {
      _isExecuting = false;
    }

    /// <summary>
    /// 実行中だったら送信を止める
    /// </summary>
    /// <param name="cukStatus"></param>
    public void StopMonitorIfExecuted(CukStatus cukStatus)
    {
      if (!_isExecuting)
      {
        return;
      }

      if (cukStatus is null)
      {
        return;
      }

      if (cukStatus.Status == EXECUTING_STATUS)
      {
        return;
      }

      StopMonitoring();
    }
  }
}
