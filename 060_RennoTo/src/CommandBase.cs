/*
 * Base class for commands that take a received binary frame and send back a binary reply over the
 * shared WebSocket client. Subclasses implement Execute. A typical Execute checks the frame with
 * IsInvalidCommand, builds a reply and passes it to SendResponce, which writes debug output, sends
 * the bytes and reports connection status whether the send worked or not. The static
 * GetCommandString methods read the 4-byte command code at one of two offsets, and the factory
 * uses them to pick a subclass. ConvertErrorIdToResultCode turns an ErrorId into the integer
 * result code written into replies.
 */
using System;
using System.Collections.Generic;
using System.Net.WebSockets;
using System.Threading.Tasks;
using RennoTo.Debug;

namespace RennoTo
{
    /// <summary>
    /// 通信コマンドを処理する基底クラス
    /// </summary>
    public abstract class CommandBase
    {
        #region "Definitions"

        /// <summary>
        /// Integer values written into replies. Success is 0 and the others count up from 1 in
        /// declaration order, so reordering members changes what goes on the wire.
        /// </summary>
        protected enum ResultCodes
        {
            Success = 0,
            NotCommunicate,
            NotExecute,
            UnSupported,
            AlreadyInProgress,
            ToolDownloadFailed
        }

        /// <summary>
        /// Put between a device ID and its result code in device-control replies.
        /// </summary>
        protected const string RESPONSE_CMD_DEVICEID_SEPARATOR = ":";

        protected const string ENCODE_NAME = "utf-8";

        /// <summary>
        /// S7 frames carry the command code at offset 48. S8 frames add an 8-byte request ID after
        /// the head, which moves the code to offset 56. Replies use the RS/RE markers and requests
        /// use CS/CE.
        /// </summary>
        protected const string RES_CMD_HEAD = "S7RS";
        protected const string RES_CMD2_HEAD = "S8RS";
        protected const string RES_CMD_BOTTOM = "S7RE";
        protected const string RES_CMD2_BOTTOM = "S8RE";

        protected const string REQ_CMD_HEAD = "S7CS";
        protected const string REQ_CMD2_HEAD = "S8CS";
        protected const string REQ_CMD_BOTTOM = "S7CE";
        protected const string REQ_CMD2_BOTTOM = "S8CE";

        protected const string REQ_CMD_LGON = "LGON";
        protected const string REQ_CMD_LGOF = "LGOF";
        protected const string REQ_RES_CMD_LGOK = "LGOK";
        protected const string REQ_RES_CMD_LGNG = "LGNG";

        /// <summary>Byte length of a command code and of the size field in a frame.</summary>
        protected const int REQ_CMD_CODE_LENGTH = 4;
        /// <summary>Byte length of the bottom code that ends a frame.</summary>
        protected const int BOTTOM_CODE_LENGTH = 4;

        #endregion

        /// <summary>
        /// Written into the 40-byte location field of every reply the subclasses build.
        /// </summary>
        protected string _locationId;

        /// <summary>
        /// DateTime.MinValue marks a send that does not answer a received frame, and
        /// GetSendReceiveType tags such debug output as SendOnly.
        /// </summary>
        protected DateTime ReceiveDate { get; }

        /// <summary>
        /// Any ErrorId not listed here falls back to NotCommunicate in ConvertErrorIdToResultCode.
        /// </summary>
        protected readonly Dictionary<TALTEREL.ErrorId, ResultCodes> ControlCommandResultCodes = new Dictionary<TALTEREL.ErrorId, ResultCodes>()
        {
            { TALTEREL.ErrorId.None,                          ResultCodes.Success },
            { TALTEREL.ErrorId.NotCommunicate,                ResultCodes.NotCommunicate },
            { TALTEREL.ErrorId.UnableToPowerControlOperation, ResultCodes.NotExecute },
            { TALTEREL.ErrorId.NotImplemented,                ResultCodes.UnSupported },
            { TALTEREL.ErrorId.AlreadyInProgress,             ResultCodes.AlreadyInProgress },
            { TALTEREL.ErrorId.ToolDownloadFailed,            ResultCodes.ToolDownloadFailed }
        };

        public CommandBase( string locationId, DateTime receiveDate )
        {
            _locationId = locationId;
            ReceiveDate = receiveDate;
        }

        /// <summary>
        /// 実行処理
        /// </summary>
        /// <param name="cmd">メッセージ</param>
        public abstract Task Execute( byte[] cmd );

        /// <summary>
        /// 応答送信
        /// </summary>
        /// <param name="segment">応答データ</param>
        /// <param name="commandString">送信するコマンド(オブジェクトから内容物を取る場合はnull指定)</param>
        protected async Task SendResponce( ArraySegment<byte> segment, string commandString )
        {
            // [Send]
            SendDataOutputIfDebugMode(segment.Array, ReceiveDate);

           // Starts false so that if Send throws, the finally block reports a failed connection.
           var isSucceeded = false;
           try
           {
                // A false return is turned into an exception so that the catch logs it like any
                // other send failure.
                isSucceeded = await ClsWebSocketClient.Instance.Send(WebSocketMessageType.Binary, segment);
                if (!isSucceeded)
                {
                    throw new Exceptions.FailedToSendControlException( commandString );
                }
            }
            catch (Exception e)
            {
                // Rethrows after logging, so the calling Execute still sees the failure, for
                // example to send its failure reply.
                Loggers.ControlLogger.WriteException(e, GetType().Name, nameof(SendResponce)); throw e;
            }
           finally
           {
                // Runs on both success and failure, so the status sent to the app and the upload
                // log always match the outcome of this send.
                PJAWRmAppCommunicator.AppCommSender.Instance.SendConnectStatus(isSucceeded, ServerInfoCache.GetData().DestinationType);
                Loggers.DataUploadLogger.WriteConnectionStatus(isSucceeded, "CommBase");
           }
        }

        /// <summary>
        /// 不正なコマンドかを判定する。
        /// </summary>
        /// <returns>true:不正なコマンド, false:不正でないコマンド</returns>
        protected virtual bool IsInvalidCommand( byte[] cmd )
        {
            // コマンドが送信で固定の「S7CE」or「S8CE」でない
            string commandBottom = Utility.ByteToString(4, cmd.Length - 4, ENCODE_NAME, cmd);
            // Only the last 4 bytes are checked, and either bottom marker is accepted whichever
            // head the frame starts with.
            if ((commandBottom != REQ_CMD_BOTTOM) && (commandBottom != REQ_CMD2_BOTTOM))
            {
                return true;
            }

            return false;
        }

        public static string GetCommandString(byte[] data)
        {
            // Offset 48 is the 4-byte head plus the 4-byte size plus the 40-byte location ID.
            return Utility.ByteToString(4, 48, ENCODE_NAME, data);
        }

        public static string GetCommandString2(byte[] data)
        {
            // Offset 56 is the S8 layout: 4-byte head, 8-byte request ID, 4-byte size and 40-byte
            // location ID.
            return Utility.ByteToString(4, 56, ENCODE_NAME, data);
        }

        private void SendDataOutputIfDebugMode( byte[] data, DateTime receiveDate)
        {
            // Errors while writing debug output are swallowed, so they never stop the reply from
            // being sent.
            try
            {
                var logger = new Debug.ControlDataLogger();
                logger.OutputSendDataFile(data, receiveDate, GetSendReceiveType(receiveDate));
            }
            catch (Exception)
            {
            }
        }

        private SendReceiveType GetSendReceiveType(DateTime receiveDate)
        {
            // MinValue is the marker for a frame that was not received, so the output is tagged
            // SendOnly.
            if (receiveDate == DateTime.MinValue)
                return SendReceiveType.SendOnly;
            else
                return SendReceiveType.Send;
        }

        protected int ConvertErrorIdToResultCode( TALTEREL.ErrorId errorId )
        {
            // Unmapped ErrorIds are reported as NotCommunicate (1).
            if ( !ControlCommandResultCodes.TryGetValue( errorId, out var resultCode ) )
            {
                return (int)ResultCodes.NotCommunicate;
            }
            return (int)resultCode;
        }
    }
}
