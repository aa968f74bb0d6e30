/*
 * Base for the gateway upload procedures. CreateData copies the Rm data folder into a timestamped
 * work folder and lets the data object for the chosen log type build its content there. It then
 * compresses that folder into one archive, deletes the folder, and records the archive's upload
 * path and size as JSON source data. GetHttpContent and GetJsonText read that state, so CreateData
 * must run first; each subclass decides in PostProcess what happens to the archive after the send
 * has been tried.
 */
using PJAWDataList;
using RennoTo.Data;
using RennoTo.Data.ProgramDataForSending.Gateway;
using RennoTo.Helper;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;

namespace RennoTo
{
    /// <summary>
    /// ゲートウェイデータ送信手順の基底
    /// </summary>
    public abstract class GatewayDataSendProcBase
    {
        /// <summary>
        /// ゲートウェイデータ送信手順の基底
        /// </summary>
        /// <param name="sendLogType"></param>
        /// <param name="sendTypeShortName"></param>
        public GatewayDataSendProcBase(SendLogType sendLogType,
            string sendTypeShortName)
        {
            this._sendLogType = sendLogType;
            this._sendTypeShortName = sendTypeShortName;
        }
        /// <summary>
        /// 処理後に実行される
        /// </summary>
        /// <param name="result"></param>
        public abstract void PostProcess(bool result);

        /// <summary>
        /// ゲートウェイデータ
        /// </summary>
        protected IGatewayData GatewayData;

        private readonly SendLogType _sendLogType;
        private readonly string _sendTypeShortName;
        /// <summary>
        /// Describes the archive; built by CreateData and read by GetHttpContent and GetJsonText.
        /// </summary>
        private ProgramDataForSend _jsonSouceData;
        /// <summary>
        /// 圧縮済みファイルパス
        /// </summary>
        protected string CompressedFilePath = string.Empty;

        public void CreateData()
        {
            string commonApplicationDataDirectory = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            // The setting is appended by plain string concatenation, not Path.Combine, so any
            // separator between the two parts has to come from the setting itself.
            string lorvolinDataDirectory = ConfigurationManager.AppSettings["LorvolinDataDirctory"];
            string commonDataDirectory = commonApplicationDataDirectory + lorvolinDataDirectory;

            DateTime now = DateTime.Now;
            DirectoryInfo workSourceDir = new DirectoryInfo(Path.Combine(commonDataDirectory, "Rm"));
            DirectoryInfo workDistDir = new DirectoryInfo(Path.Combine(commonDataDirectory, @"Rm\work\gwdat"));
            ResidualData residualData = new ResidualData(this._sendTypeShortName, workDistDir);
            residualData.Remove();

            string workDirPath = Path.Combine(workSourceDir.FullName, @"work\gwdat", string.Format("{0:yyyyMMddHHmmssfff}_RmWork", now));
            this.GatewayData = GatewayDataFactory.Create(workDirPath, this._sendLogType);
            // The factory's result must also implement IGatewayDataRootDirectory; otherwise the
            // as-cast gives null and the copy below throws.
            IGatewayDataRootDirectory gwDataRootDirectory = this.GatewayData as IGatewayDataRootDirectory;
            // Only the directories the data object lists are copied from Rm, and Create then
            // builds its content inside that copy.
            DirectoryInfoHelper.Copy(workSourceDir, workDirPath, true, gwDataRootDirectory.SendTargetDirectoryList);
            this.GatewayData.Create();

            // The archive uses the same timestamp cut to seconds and is written beside the work
            // folder, not inside it, so deleting the folder afterwards leaves the archive in place
            // for the upload.
            this.CompressedFilePath = this.GetCompressedFilePath(workDirPath, string.Format("{0:yyyyMMddHHmmss}", now));
            if (Directory.Exists(workDirPath))
            {
                Directory.Delete(workDirPath, true);
            }
            FileInfo gwDataFileInfo =  new FileInfo(this.CompressedFilePath);
            // The upload path groups archives by day as RMPFGatewayLog\<yyyyMMdd>\<archive name>,
            // and the length is taken from the finished archive.
            this._jsonSouceData = new ProgramDataForSend(
                new RennoTo.Data.GatewayData($@"RMPFGatewayLog\{now:yyyyMMdd}\{gwDataFileInfo.Name}",
                gwDataFileInfo.Length
                ));
        }

        /// <summary>
        /// httpリクエスト用コンテントの取得
        /// </summary>
        /// <returns></returns>
        public MultipartFormDataContent GetHttpContent()
        {
            MultipartFormDataContent content = new MultipartFormDataContent("xxxx");
            StringContent jsonTxtContent = new StringContent(this.GetJsonText(), Encoding.UTF8, "application/json");
            jsonTxtContent.Headers.ContentDisposition = new System.Net.Http.Headers.ContentDispositionHeaderValue("form-data")
            {
                Name = "json",
            };
            content.Add(jsonTxtContent);
            // The file stays open until the returned content is disposed, since the content owns
            // this stream.
            StreamContent gwDataStreamContent = new StreamContent(System.IO.File.OpenRead(this.CompressedFilePath));
            gwDataStreamContent.Headers.ContentType =
                new System.Net.Http.Headers.MediaTypeHeaderValue("application/octet-stream");
            gwDataStreamContent.Headers.ContentDisposition = new System.Net.Http.Headers.ContentDispositionHeaderValue("form-data")
            {
                Name = "gatewaydata",
                FileName = this._jsonSouceData.GatewayData.FilePath
            };
            content.Add(gwDataStreamContent);
            return content;
        }

        public string GetJsonText()
        {
            return this._jsonSouceData.ToJson();
        }

        /// <summary>
        /// 圧縮済みファイルパスを取得
        /// </summary>
        /// <param name="workDirPath"></param>
        /// <param name="prefix"></param>
        /// <returns></returns>
        private string GetCompressedFilePath(string workDirPath, string prefix)
        {
            CompressionHelper compressionHelper = new CompressionHelper();
            string parentDir = new DirectoryInfo(workDirPath).Parent.FullName;
            // For APPLY the name becomes "<yyyyMMddHHmmss>_GatewayData_APPLY". The path actually
            // used is the one CompressSingleDirectory returns, not saveFilePath.
            string compressedFileName = prefix + "_GatewayData_" + this._sendTypeShortName;
            string saveFilePath = System.IO.Path.Combine(parentDir, compressedFileName);
            return compressionHelper.CompressSingleDirectory(workDirPath, saveFilePath);
        }
    }
}
