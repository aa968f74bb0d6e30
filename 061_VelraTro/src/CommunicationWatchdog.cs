using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace VelraTro
{
    /// <summary>
    /// DestinationType が 0（Lorvolin クラウド）または 1（ユーザークラウド）の場合に、
    /// 30分ごとに UploadLog ファイルを確認し、最終ログ出力から1時間以上更新が無い場合に
    /// RennoTo の再起動を要求するウォッチドッグ。
    /// DestinationType が 2（ローカル保存）の場合はクラウドへの通信を行わないため何もしない。
    /// </summary>
    public class CommunicationWatchdog : SingleThreadTimerWorkerBase
    {
        /// <summary>
        /// 監視実行周期 （ここだけ変更すると、1時間の監視が 3間隔になる恐れがある）
        /// </summary>
        private static readonly TimeSpan WatchdogInterval = TimeSpan.FromMinutes(30);

        /// <summary>
        /// ゲートウェイ設定・ログが配置される Rm フォルダ
        /// </summary>
        private const string GatewayBasePath = @"Lorvolin\IXRITEC IoT Software Gateway\Rm";

        /// <summary>
        /// 設定ファイル（XML）への相対パス
        /// </summary>
        private const string GatewayConfigFilePath = @"Config\RennoToConfig.xml";

        /// <summary>
        /// UploadLog ファイルが配置されるディレクトリへの相対パス
        /// </summary>
        private const string GatewayUploadLogPath = @"Log\dataUploadLog";

        /// <summary>
        /// UploadLog 1 行の先頭に記録されている日時の書式
        /// </summary>
        private const string LogDateTimeFormat = "yyyy/MM/dd HH:mm:ss";

        /// <summary>
        /// 異常と判定するアップロード停止時間のしきい値
        /// </summary>
        private static readonly TimeSpan AbnormalThreshold = TimeSpan.FromHours(1);

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CommunicationWatchdog() : base((int)WatchdogInterval.TotalMilliseconds)
        {
            // The 30-minute interval is fixed in the constructor and cannot be changed per
            // instance.
            return;
        }

        /// <summary>
        /// RennoTo 異常判定イベント
        /// </summary>
        public event EventHandler RmServiceAbnormalDetected = null;

        private string ConfigFilePath
        {
            get
            {
                return Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                    GatewayBasePath,
                    GatewayConfigFilePath);
            }
        }

        /// <summary>
        /// The file name is recomputed on every read from the local date. Right after midnight it
        /// points to the new day's file, which may not exist yet, so the latest existing file is checked instead.
        /// </summary>
        private string UploadLogFilePath
        {
            get
            {
                string dataUploadLogDir =
                    Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                                  GatewayBasePath,
                                  GatewayUploadLogPath);

                // For example, on 1 July 2026 this gives UploadLog_20260701.log.
                string UploadLogFileName = $"UploadLog_{DateTime.Now:yyyyMMdd}.log";
                
                return Path.Combine(dataUploadLogDir, UploadLogFileName);
            }
        }

        /// <summary>
        /// 異常を検出する処理
        /// </summary>
        protected override void Execute()
        {
            //クラウド送信有効かを確認する
            if (!this.ShouldCheckAbnormal())
            {
                return;
            }

            // The path is captured once here, so the read and the append below both use the same
            // day's file.
            string dataFilePath = this.UploadLogFilePath;
            // With no log file for today, the latest existing UploadLog file is judged instead.
            // If none exists, the check passes without a restart request.
            if (!File.Exists(dataFilePath))
            {
                string dataUploadLogDir = Path.GetDirectoryName(dataFilePath);
                dataFilePath = Directory.Exists(dataUploadLogDir)
                    ? Directory.GetFiles(dataUploadLogDir, "UploadLog_*.log")
                               .OrderBy(p => p, StringComparer.OrdinalIgnoreCase)
                               .LastOrDefault()
                    : null;
                if (dataFilePath == null)
                {
                    return;
                }
            }

            try
            {
                //記載最終時刻を取得する
                //UploadLogには当日の記載以外も含まれているが、
                //1時間以上更新がない状態が発生した場合は過去日付になるため、
                //記載最終時刻で判定する。
                string lastLine = File.ReadLines(dataFilePath).LastOrDefault();
                // An empty file, or a final empty line, skips the check.
                if (string.IsNullOrEmpty(lastLine))
                {
                    return;
                }

                // UploadLog 形式:  "2026/07/01 14:55:14 [テキスト名] メッセージ"
                if (!DateTime.TryParseExact(lastLine.Substring(0, LogDateTimeFormat.Length),
                                            LogDateTimeFormat,
                                            null,
                                            DateTimeStyles.None,
                                            out DateTime lastUploadTime))
                {
                    // A last line shorter than 19 characters makes Substring throw. That error is
                    // caught by the outer handler and logged as an error. A malformed timestamp is
                    // skipped without logging.
                    return;
                }

                //最終記録日時から1時間以上経過している場合は、RennoTo停止要求イベントを発行する
                if (DateTime.Now - lastUploadTime > AbnormalThreshold)
                {
                    //ログへの記録内容を生成する
                    StringBuilder stringBuilder = new StringBuilder();
                    // With the one-hour threshold this reads "not updated for 1h".
                    stringBuilder.AppendFormat("{0} not updated for {1}h (last update: {2}). Restarting RennoTo.",
                                           Path.GetFileNameWithoutExtension(dataFilePath),
                                           AbnormalThreshold.TotalHours,
                                           lastUploadTime.ToString(LogDateTimeFormat));

                    //イベントビューアへの記録
                    string warningMessage = stringBuilder.ToString();
                    EventLogger.Instance.WriteWarningTrace(warningMessage);

                    //Log/dataUploadLog へ記録
                    try
                    {
                        
                        // The appended line starts with a current timestamp, so the next run sees
                        // a fresh last entry. That holds off a repeat request for another hour
                        // even if uploads stay stopped.
                        File.AppendAllText(dataFilePath,
                            DateTime.Now.ToString(LogDateTimeFormat) + " [VelraTro] " + warningMessage + Environment.NewLine,
                            Encoding.UTF8);
                    }
                    catch (Exception outputEx)
                    {
                        // This re-reads the path property, so near midnight the file name in the
                        // message can differ from the file actually written.
                        EventLogger.Instance.WriteErrorTrace("Failed to append Anomaly detection log to " + Path.GetFileName(UploadLogFilePath), outputEx);
                    }

                    //RennoTo停止イベントを発行
                    RmServiceAbnormalDetected?.Invoke(this, EventArgs.Empty);
                }
            }
            catch (Exception ex)
            {
                EventLogger.Instance.WriteErrorTrace("CommunicationWatchdog Execute error.", ex);
            }
        }

        /// <summary>
        /// クラウド送信を行う設定かを確認する
        /// </summary>
        private bool ShouldCheckAbnormal()
        {
            // A missing config file disables the check entirely.
            if (!File.Exists(ConfigFilePath))
            {
                return false;
            }

            // The cache is reloaded from disk on every run, so config edits take effect on the
            // next check.
            RennoTo.ServerInfoCache.Update(ConfigFilePath);
            var serverInfo = RennoTo.ServerInfoCache.GetData();

            // 0: Cloud（Lorvolin）／1: Cloud（Any）は通信を行うため監視対象。
            // 2: Local はクラウドへの通信を行わないため、監視対象外。
            if (serverInfo.DestinationType == "2")
            {
                // Only "2" switches the check off. Any other value, including an empty one, keeps
                // it on.
                return false;
            }

            return true;
        }
    }
}
