/*
 * Handles the "PRV1" command, which asks for a remote preview of listed devices. Execute loads the
 * known device IDs through a named-pipe call to the database accessor and splits the 40-byte IDs
 * in the command into accepted and rejected entries with reasons. It replies with both counts and
 * the rejected IDs, logs the outcome, and then passes the accepted devices to
 * AwsRemoteClientAdapter.RequestRemotePreview. If the device list comes back empty, an exception
 * is thrown and no reply is sent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Serialization;
using RennoTo.Exceptions;
using RennoTo.Helper;
using RennoTo.AwsClientForRm;

using RennoTo.Loggers;
using NamedPipe.Client;
using PJAWDataList;

namespace RennoTo    
{
    /// <summary>
    /// リモートプレビュー要求コマンド
    /// </summary>
    public class RequestRemotePreviewCommand : CommandBase
    {
        /// <summary>
        /// コマンド文字列
        /// </summary>
        public const string COMMAND_STRING = "PRV1";

        /// <summary>
        /// Static, so every command of this class reuses the same pipe client once it has been
        /// created.
        /// </summary>
        private static PipeClient _clientDb;

        /// <summary>
        /// 生成
        /// </summary>
        /// <param name="locationId"></param>
        /// <param name="receiveDate"></param>
        public RequestRemotePreviewCommand(string locationId, DateTime receiveDate) : base(locationId, receiveDate)
        {
        }

        /// <summary>
        /// 実行
        /// </summary>
        /// <param name="cmd"></param>
        public override async Task Execute(byte[] cmd)
        {
            Utility.ByteToInt32(4, 52, cmd);
            List<System.Guid> okDeviceList = new List<System.Guid>();
            List<string> ngDeviceList = new List<string>();
            List<string> ngReasonList = new List<string>();

            // デバイスリストを取得する
            List<System.Guid> deviceList = this.GetDeviceList();
            if (deviceList == null || deviceList.Count == 0)
            {
                // Reached both when no devices are registered and when the pipe call failed.
                throw new FailedToGetDeviceInformationsException();
            }

            // Entries are read from offset 56 in 40-byte steps up to the last 4 bytes. A 180-byte
            // command yields entries at 56, 96 and 136, and the loop stops at 176.
            for (int i = 56; i < (cmd.Length - 4); i += 40)
            {
                string deviceId = Utility.ByteToString(40, i, ENCODE_NAME, cmd);
                System.Guid devId;
                // A parsed GUID missing from the device list is reported in GuidHelper's response
                // form; unparsable text is reported as received.
                if (Guid.TryParse(deviceId, out devId))
                {
                    if (deviceList.Contains(devId))
                    {
                        okDeviceList.Add(devId);
                    }
                    else
                    {
                        ngDeviceList.Add((GuidHelper.ToRequestResponseString(devId)));
                        ngReasonList.Add("Not Exist in Projector List");
                    }
                }
                else
                {
                    ngDeviceList.Add(deviceId);
                    // Every rejected ID gets its reason at the same index, which GetLogMessage
                    // relies on when pairing them.
                    ngReasonList.Add("Failed to GUID Try Parse");
                }
            }

            Utility.ByteToString(4, (cmd.Length - 4), ENCODE_NAME, cmd);

            byte[] resCmd = this.CreateCommand(okDeviceList, ngDeviceList);
            // The reply is sent before logging and before the AWS call.
            await this.SendResponce(new ArraySegment<byte>(resCmd), RequestRemotePreviewCommand.COMMAND_STRING);

            ControlLogger.Write(this.ReceiveDate, this.GetLogMessage(okDeviceList, ngDeviceList, ngReasonList));

            // リモートプレビュー要求をAWSへ通知
            AwsRemoteClientAdapter awsClient = new AwsRemoteClientAdapter();
            // The accepted list is passed on even when it is empty.
            awsClient.RequestRemotePreview(okDeviceList);
        }

        private List<System.Guid> GetDeviceList()
        {
            List<System.Guid> deviceList = new List<System.Guid>();
            try
            {
                if (RequestRemotePreviewCommand._clientDb == null)
                {
                    RequestRemotePreviewCommand._clientDb = new PipeClient(PipeClient.Name.DatabaseAccessor);
                }

                object[] dAry;
                RequestRemotePreviewCommand._clientDb.SendData("GetDeviceList", out dAry);

                // Device IDs come from the keys of the dictionary in the first reply element. Any
                // exception, such as a missing or differently typed element, leaves an empty list.
                deviceList = new List<System.Guid>((dAry[0] as Dictionary<System.Guid, DeviceInfo>).Keys);
            }
            catch
            {
                deviceList.Clear();
            }
            return deviceList;
        }

        /// <summary>
        /// コマンド作成
        /// </summary>
        /// <param name="okDeviceList"></param>
        /// <param name="ngDeviceList"></param>
        /// <returns></returns>
        private byte[] CreateCommand(IList<System.Guid> okDeviceList, IList<string> ngDeviceList)
        {
            List<byte> result;
            int totalLength = 0;

            byte[] resHead = Utility.StringToByte(4, ENCODE_NAME, RequestRemotePreviewCommand.RES_CMD_HEAD);
            totalLength += resHead.Length;

            /*拠点情報*/
            byte[] locId = Utility.StringToByte(40, ENCODE_NAME, this._locationId);
            totalLength += locId.Length;

            /*コマンド情報*/
            byte[] reqCmd = Utility.StringToByte(4, ENCODE_NAME, RequestRemotePreviewCommand.COMMAND_STRING);
            totalLength += reqCmd.Length;

            /*機器台数*/
            byte[] okCnt = Utility.int32ToByte(4, Convert.ToInt32(okDeviceList.Count));
            totalLength += okCnt.Length;

            /*機器台数*/
            byte[] ngCnt = Utility.int32ToByte(4, Convert.ToInt32(ngDeviceList.Count));
            totalLength += ngCnt.Length;

            /*機器一覧*/
            List<byte[]> deviceList = new List<byte[]>();
            // Only rejected IDs are listed; accepted devices appear only as a count.
            foreach (string device in ngDeviceList)
            {
                // プロジェクターのデバイスIDを文字列に変換する
                byte[] deviceId = Utility.StringToByte(40, ENCODE_NAME, device);
                deviceList.Add(deviceId);
                totalLength += deviceId.Length;
            }

            byte[] resBottom = Utility.StringToByte(4, ENCODE_NAME, RequestRemotePreviewCommand.RES_CMD_BOTTOM);
            totalLength += resBottom.Length;

            // Adds the length field's own 4 bytes. With each field at its requested width the
            // total is 64 + 40 per rejected ID, so one rejected ID gives 104.
            totalLength += 4;
            byte[] length = Utility.int32ToByte(4, totalLength);

            result = new List<byte>();
            result.AddRange(resHead);
            result.AddRange(length);

            result.AddRange(locId);
            result.AddRange(reqCmd);
            result.AddRange(okCnt);
            result.AddRange(ngCnt);

            foreach (byte[] deviceId in deviceList)
            {
                result.AddRange(deviceId);
            }

            result.AddRange(resBottom);

            return result.ToArray();
        }

        /// <summary>
        /// ログメッセージ取得
        /// </summary>
        /// <param name="okDeviceList"></param>
        /// <param name="ngDeviceList"></param>
        /// <param name="ngReasonList"></param>
        /// <returns></returns>
        private string GetLogMessage(IList<System.Guid> okDeviceList, IList<string> ngDeviceList, IList<string> ngReasonList)
        {
            if (ngDeviceList.Count > 0)
            {
                string result = string.Empty;
                // Writes a line for each rejected ID, repeating the totals in every line. With
                // none rejected, one success line is returned instead.
                for (int i = 0; i < ngDeviceList.Count; i++)
                {
                    result += this.ReceiveDate.ToString("yyyy/MM/dd HH:mm:ss") + " "
                              + string.Format("[{0}:1 Error] [OK:{1}] ", COMMAND_STRING, okDeviceList.Count)
                              + string.Format("[NG:{0}] [{1}: {2}]", ngDeviceList.Count, ngDeviceList[i], ngReasonList[i]) + Environment.NewLine;
                }
                return result;
            }
            return this.ReceiveDate.ToString("yyyy/MM/dd HH:mm:ss") + " [PRV1:0 Success]" + Environment.NewLine;
           
        }

    }
}
