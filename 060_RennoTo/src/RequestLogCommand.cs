/*
 * Handles the "RLOG" command, which asks for device logs. Execute fetches the known device IDs
 * from the database accessor over a named pipe, then reads 40-byte device IDs from the command and
 * sorts each into accepted or rejected with a reason. It answers with both counts and the rejected
 * IDs, writes a control log entry, and finally asks AwsRemoteClientAdapter for the logs of the
 * accepted devices. When no device list can be obtained it throws before any response is sent.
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
    /// ログ要求コマンド
    /// </summary>
    public class RequestLogCommand : CommandBase
    {
        /// <summary>
        /// コマンド文字列
        /// </summary>
        public const string COMMAND_STRING = "RLOG";

        /// <summary>
        /// One pipe client shared by all instances of this class, created on first use and kept
        /// afterwards.
        /// </summary>
        private static PipeClient _clientDb;
        
        /// <summary>
        /// 生成
        /// </summary>
        /// <param name="locationId"></param>
        /// <param name="receiveDate"></param>
        public RequestLogCommand(string locationId, DateTime receiveDate) : base(locationId, receiveDate) 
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
            if(deviceList == null || deviceList.Count == 0)
            {
                // An empty list also covers a pipe failure, since GetDeviceList returns an empty
                // list instead of throwing.
                throw new FailedToGetDeviceInformationsException();
            }

            // IDs start at offset 56 and take 40 bytes each, stopping before the 4-byte trailer. A
            // 140-byte command gives entries at 56 and 96, and stops because 136 is not below 136.
            for (int i = 56; i < (cmd.Length - 4); i += 40)
            {
                string deviceId = Utility.ByteToString(40, i, ENCODE_NAME, cmd);
                System.Guid devId;
                // A valid GUID not in the device list is reported in GuidHelper's response form;
                // text that is not a GUID is reported as received.
                if (Guid.TryParse(deviceId, out devId))
                {
                    if (deviceList.Contains(devId))
                    {
                        okDeviceList.Add(devId);
                    }
                    else
                    {
                        ngDeviceList.Add((GuidHelper.ToRequestResponseString(devId)));
                        // ngReasonList grows in step with ngDeviceList, so index i of one matches
                        // index i of the other in GetLogMessage.
                        ngReasonList.Add("Not Exist in Projector List");
                    }
                }
                else
                {
                    ngDeviceList.Add(deviceId);
                    ngReasonList.Add("Failed to GUID Try Parse");
                }
            }

            Utility.ByteToString(4, (cmd.Length - 4), ENCODE_NAME, cmd);

            // The response goes out before logging and before the AWS request, so a failure in
            // either of those does not hold back the reply.
            byte[] resCmd = this.CreateCommand(okDeviceList, ngDeviceList);
            await this.SendResponce(new ArraySegment<byte>(resCmd), RequestLogCommand.COMMAND_STRING);
            
            ControlLogger.Write(this.ReceiveDate, this.GetLogMessage(okDeviceList, ngDeviceList, ngReasonList));
            
            // ログ情報をAWSへ通知
            AwsRemoteClientAdapter awsClient = new AwsRemoteClientAdapter();
            // Called with the accepted devices even when that list is empty.
            awsClient.RequestDeviceLog(okDeviceList);
        }

        private List<System.Guid> GetDeviceList()
        {
            List<System.Guid> deviceList = new List<System.Guid>();
            try
            {
                if (RequestLogCommand._clientDb == null)
                {
                    RequestLogCommand._clientDb = new PipeClient(PipeClient.Name.DatabaseAccessor);
                }

                object[] dAry;
                RequestLogCommand._clientDb.SendData("GetDeviceList", out dAry);

                // The device IDs are the keys of the dictionary in the first reply element. Any
                // failure, including a reply of another shape, is caught and yields an empty list.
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
            byte[] resHead = Utility.StringToByte(4, ENCODE_NAME, RequestLogCommand.RES_CMD_HEAD);
            totalLength += resHead.Length;

            /*拠点情報*/
            byte[] locId = Utility.StringToByte(40, ENCODE_NAME, this._locationId);
            totalLength += locId.Length;

            /*コマンド情報*/
            byte[] reqCmd = Utility.StringToByte(4, ENCODE_NAME, RequestLogCommand.COMMAND_STRING);
            totalLength += reqCmd.Length;

            /*機器台数*/
            byte[] okCnt = Utility.int32ToByte(4, Convert.ToInt32(okDeviceList.Count));
            totalLength += okCnt.Length;

            /*機器台数*/
            byte[] ngCnt = Utility.int32ToByte(4, Convert.ToInt32(ngDeviceList.Count));
            totalLength += ngCnt.Length;

            /*機器一覧*/
            List<byte[]> deviceList = new List<byte[]>();
            foreach (string device in ngDeviceList)
            {
                // プロジェクターのデバイスIDを文字列に変換する
                byte[] deviceId = Utility.StringToByte(40, ENCODE_NAME, device);
                deviceList.Add(deviceId);
                totalLength += deviceId.Length;
            }

            byte[] resBottom = Utility.StringToByte(4, ENCODE_NAME, RequestLogCommand.RES_CMD_BOTTOM);
            totalLength += resBottom.Length;
            
            // The extra 4 is the length field itself. With fields at their requested widths the
            // total is 64 + 40 × rejected count, e.g. 144 for two rejected IDs.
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
                // One line per rejected device, each repeating the OK and NG totals. With no
                // rejections a single success line is written.
                for (int i = 0; i < ngDeviceList.Count; i++)
                {
                    result += this.ReceiveDate.ToString("yyyy/MM/dd HH:mm:ss") + " "
                              + string.Format("[{0}:1 Error] [OK:{1}] ", COMMAND_STRING, okDeviceList.Count)
                              + string.Format("[NG:{0}] [{1}: {2}]", ngDeviceList.Count, ngDeviceList[i], ngReasonList[i]) + Environment.NewLine;
                }
                return result;
            }
            return this.ReceiveDate.ToString("yyyy/MM/dd HH:mm:ss") + " [RLOG:0 Success]" + Environment.NewLine;
        }
    }
}
