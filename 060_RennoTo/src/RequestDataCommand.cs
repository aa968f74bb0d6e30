/*
 * Handles the "RDAT" command, which asks for an immediate gateway upload. Execute checks the
 * command and answers Executing if an on-demand upload is still pending. Otherwise it queues a new
 * OndemandSendProcedure through GatewayDataSend and answers Success; any exception, including a
 * rejected command, is answered with Failure. Every path ends by writing a control log line, and
 * only the queued case logs success.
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

namespace RennoTo
{
    /// <summary>
    /// 即時集信要求コマンド
    /// </summary>
    internal sealed class RequestDataCommand : CommandBase
    {
        /// <summary>
        /// コマンド文字列
        /// </summary>
        public const string COMMAND_STRING = "RDAT";

        /// <summary>
        /// 生成
        /// </summary>
        /// <param name="locationId"></param>
        /// <param name="receiveDate"></param>
        public RequestDataCommand(string locationId, DateTime receiveDate) : base(locationId, receiveDate)
        {
        }

        /// <summary>
        /// 実行
        /// </summary>
        /// <param name="cmd"></param>
        public override async Task Execute(byte[] cmd)
        {
            bool isSuceeded = false;
            try
            {
                if (IsInvalidCommand(cmd))
                {
                    // Thrown only to reach the catch below, which answers Failure.
                    throw new ArgumentException();
                }
                if (OndemandSendProcedure.IsExecuting)
                {
                    // Result code 2 tells the sender a request is already pending. isSuceeded
                    // stays false, so the finally block logs this case as a failure.
                    ArraySegment<byte> reqContent = new ArraySegment<byte>(this.CreateCommand(RequestResult.Executing));
                    await this.SendResponce(reqContent, RequestDataCommand.COMMAND_STRING);
                    isSuceeded = false;
                    return;
                }

                // Success is answered once the procedure has been handed to RequestSend. Building
                // the archive and the upload happen afterwards on other threads, and RequestSend
                // drops the procedure when the server address is not HTTPS.
                GatewayDataSend.Instance.RequestSend(GatewayDataSendProcFactory.CreateOndemandSendProcedure());

                ArraySegment<byte> reqContent2 = new ArraySegment<byte>(this.CreateCommand(RequestResult.Success));
                await this.SendResponce(reqContent2, RequestDataCommand.COMMAND_STRING);
                isSuceeded = true;
                return;
            }
            catch (Exception ex)
            {
                isSuceeded = false;
                ArraySegment<byte> reqContent2 = new ArraySegment<byte>(this.CreateCommand(RequestResult.Failure));
                await this.SendResponce(reqContent2, RequestDataCommand.COMMAND_STRING);

            }
            finally
            {
                ControlLogger.Write(this.ReceiveDate, this.GetLogMessage(isSuceeded));
            }
        }


        /// <summary>
        /// 不正なコマンド
        /// </summary>
        /// <param name="cmd"></param>
        /// <returns></returns>
        protected override bool IsInvalidCommand(byte[] cmd)
        {
            // Adds no checks of its own; validity is whatever the base class decides.
            if(base.IsInvalidCommand(cmd))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Response layout is head, total length, location ID (40), command string (4), result code
        /// (4), two unused fields of 4 and 40 bytes, then bottom. The length is computed first but
        /// written second.
        /// </summary>
        private byte[] CreateCommand(int requestResult)
        {
            byte[] resHead = Utility.StringToByte(4, ENCODE_NAME, RequestDataCommand.RES_CMD_HEAD);
            int cmdLength = resHead.Length;

            /*拠点情報*/
            byte[] locId = Utility.StringToByte(40, ENCODE_NAME, this._locationId);
            cmdLength += locId.Length;

            /*コマンド情報*/
            byte[] reqCmd = Utility.StringToByte(4, ENCODE_NAME, RequestDataCommand.COMMAND_STRING);
            cmdLength += reqCmd.Length;

            /*処理結果*/
            byte[] resultCode = Utility.int32ToByte(4, Convert.ToInt32(requestResult));
            cmdLength += resultCode.Length;

            /*未使用データ*/
            byte[] downURL = Utility.StringToByte(4, ENCODE_NAME, string.Empty);
            cmdLength += downURL.Length;

            /*未使用データ*/            
            byte[] putURL = Utility.StringToByte(40, ENCODE_NAME, string.Empty);
            cmdLength += putURL.Length;

            byte[] resBottom = Utility.StringToByte(4, ENCODE_NAME, RequestDataCommand.RES_CMD_BOTTOM);
            cmdLength += resBottom.Length;

            // The extra 4 counts the length field itself. If every field comes back at its
            // requested width, the total is 4+40+4+4+4+40+4+4 = 104.
            cmdLength += 4;

            byte[] length = Utility.int32ToByte(4, cmdLength);

            List<byte> res = new List<byte>();
            res.AddRange(resHead);
            res.AddRange(length);
            res.AddRange(locId);
            res.AddRange(reqCmd);
            res.AddRange(resultCode);
            res.AddRange(downURL);
            res.AddRange(putURL);            
            res.AddRange(resBottom);

            return res.ToArray();
        }

        /// <summary>
        /// ログメッセージ取得
        /// </summary>
        /// <param name="isSucceed"></param>
        /// <returns></returns>
        private string GetLogMessage(bool isSucceed)
        {
            if (!isSucceed)
            {
                // The log shows the numeric RequestResult value, so failures read "[RDAT:1 Error]"
                // and successes "[RDAT:0 Success]".
                return this.ReceiveDate.ToString("yyyy/MM/dd HH:mm:ss") + " [RDAT:" + RequestResult.Failure + " Error]" + Environment.NewLine;
            }
            return this.ReceiveDate.ToString("yyyy/MM/dd HH:mm:ss") + " [RDAT:" + RequestResult.Success + " Success]" + Environment.NewLine;

        }

        /// <summary>
        /// Result codes written into both the response and the log. They are static fields, so
        /// callers read them as plain ints.
        /// </summary>
        private struct RequestResult
        {
            public static int Success = 0;
            public static int Failure = 1;
            public static int Executing = 2;
        }

    }
}
