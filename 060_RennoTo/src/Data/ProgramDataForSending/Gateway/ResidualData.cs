/*
 * Clears leftovers of earlier gateway sends from one gwdat directory: work folders whose names
 * contain "_RmWork", and zip files whose names contain "_GatewayData_" plus the send type short
 * name plus ".zip". Only entries last written more than one hour before now are removed, so recent
 * work is left in place. Remove runs the folder pass first and then the zip pass. Each pass
 * catches its own exceptions, so a failure in one still lets the other run.
 */
using System;
using System.IO;
using System.Linq;

namespace RennoTo.Data.ProgramDataForSending.Gateway
{
    /// <summary>
    /// 作成ファイルの削除処理を行うクラス
    /// </summary>
    internal sealed class ResidualData
    {
        private readonly string _sendTypeShortName;
        private readonly DirectoryInfo _gwdatDirectoryInfo;

        public ResidualData(string sendTypeShortName, DirectoryInfo gwdatDirectoryInfo)
        {
            _sendTypeShortName = sendTypeShortName;
            _gwdatDirectoryInfo = gwdatDirectoryInfo;
        }

        /// <summary>
        /// ゲートウェイ送信用リソースファイルの削除
        /// </summary>
        public void Remove()
        {
            RemoveResidualWorkDirectory();
            RemoveResidualZipFile();
        }

        /// <summary>
        /// 作成Zipファイルの削除
        /// </summary>
        private void RemoveResidualZipFile()
        {
            try
            {
                if (!_gwdatDirectoryInfo.Exists)
                {
                    return;
                }

                // Matching uses Contains rather than an exact name, so any prefix before
                // "_GatewayData_" is accepted. A file that vanished after listing is skipped by
                // the Exists check.
                foreach (var f in _gwdatDirectoryInfo.GetFiles().Where(f => f.Name.Contains($"_GatewayData_{_sendTypeShortName}.zip")).Where(f => f.LastWriteTime < System.DateTime.Now.AddHours(-1)))
                {
                    if (File.Exists(f.FullName))
                    {
                        f.Delete();
                    }
                }
            }
            catch (Exception)
            {
                //ログ出力や例外はスローしないように
            }
        }

        /// <summary>
        /// データダウンロード用のフォルダの削除
        /// </summary>
        private void RemoveResidualWorkDirectory()
        {
            try
            {
                if (!_gwdatDirectoryInfo.Exists)
                {
                    return;
                }

                foreach (var d in _gwdatDirectoryInfo.GetDirectories().Where(d => d.Name.Contains("_RmWork")).Where(d => d.LastWriteTime < DateTime.Now.AddHours(-1)))
                {
                    if (Directory.Exists(d.FullName))
                    {
                        // Deletes recursively, so the work folder goes with all of its contents.
                        d.Delete(true);
                    }
                }
            }
            catch (Exception)
            {
                //ログ出力や例外はスローしないように
            }
        }
    }
}
