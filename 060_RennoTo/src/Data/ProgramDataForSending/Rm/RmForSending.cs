/*
 * Acts as the root node for send preparation: it owns the top send directory and a list of child
 * data sets, each kept in a subfolder named by its DirectoryName. Create removes every subfolder
 * not claimed by a child and every loose file at the top level. It then calls each child's Create
 * in list order. The directory list and the resend list are recomputed from the children on every
 * read.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;
using RennoTo.Data.ProgramDataForSending.Gateway;

namespace RennoTo.Data.ProgramDataForSending.Rm
{
    /// <summary>
    /// 送信用Rmデータ（それぞれのデータをフォルダーに分けて保持している)
    /// </summary>
    internal sealed class RmForSending : IGatewayData, IGatewayDataRootDirectory
    {
        #region IGatewayDataRootDirectory

        /// <summary>
        /// 送信対象リスト
        /// </summary>
        public List<string> SendTargetDirectoryList
        {
            get
            {
                return _gatewayDataList.Select(gw => gw.DirectoryName).ToList();
            }
        }

        #endregion

        #region IGatewayData

        /// <summary>
        /// Gateway側のフォルダ名
        /// </summary>
        public string DirectoryName { get; } = "Rm";

        /// <summary>
        /// 再送するファイルリスト
        /// </summary>
        public List<string> ResendFiles => _gatewayDataList.SelectMany(gw => gw.ResendFiles).ToList();

        #endregion

        /// <summary>
        /// TargetDirectory
        /// </summary>
        private readonly string _targetDirPath;

        /// <summary>
        /// ゲートウェイデータ リスト
        /// </summary>
        private readonly IEnumerable<IGatewayData> _gatewayDataList;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="targetDirPath">作成先フォルダパス</param>
        /// <param name="gatewayDataList">ゲートウェイデータ リスト</param>
        public RmForSending(string targetDirPath, IEnumerable<IGatewayData> gatewayDataList)
        {
            _targetDirPath = targetDirPath;
            // The sequence is enumerated anew by each property read and by each step of Create, so
            // the results rely on it giving the same items every time.
            _gatewayDataList = gatewayDataList;
        }

        /// <summary>
        /// 送信用Rmデータ作成
        /// </summary>
        public void Create()
        {
            DeleteUnnecessaryDirectories();
            DeleteUnnecessaryFiles();
            foreach (var gw in _gatewayDataList)
            {
                // Children run after the pruning, so their own folders are still in place. Child
                // resend lists, such as the log one, are filled only during this call.
                gw.Create();
            }
         }

        /// <summary>
        /// 不要なディレクトリを削除
        /// </summary>
        private void DeleteUnnecessaryDirectories()
        {
            if (!Directory.Exists(_targetDirPath))
            {
                return;
            }
            //不要なフォルダを削除
            var directoryInfo = new DirectoryInfo(_targetDirPath);
            foreach (var d in directoryInfo.GetDirectories()
                .Where(d => !_gatewayDataList.Any(s => s.DirectoryName == d.Name)).ToList())
            {
                d.Delete(true);
            }
        }

        /// <summary>
        /// 不要なファイルを削除
        /// </summary>
        private void DeleteUnnecessaryFiles()
        {
            if (!Directory.Exists(_targetDirPath))
            {
                return;
            }
            //不要なファイルを削除
            var directoryInfo = new DirectoryInfo(_targetDirPath);
            // Only top-level files are removed; child folders are left for the children's own
            // Create.
            foreach (var f in directoryInfo.GetFiles().ToList())
            {
                f.Delete();
            }
        }
    }
}
