/*
 * Handles the SGCK command. It reads a control type at offset 52 and a "project:items" text from
 * offset 56, asks the remote client to run one of two operations, and sends an S7 reply with
 * success and failure flags. Execute computes the data-part length into _dataPartSize first, and
 * IsInvalidCommand and CreateCommand then reuse that field, so they depend on Execute having set
 * it. An invalid frame, a parse error or a failed success reply all lead to a failure reply. The
 * log line is written in every case, and status monitoring starts only on success.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using RennoTo.Loggers;

namespace RennoTo
{
    public class CukControlCommand : CommandBase
    {
		/// <summary>
		/// Matched against the code at offset 48 by the factory.
		/// </summary>
		public const string COMMAND_STRING = "SGCK";
        private readonly IAwsRemoteClientForRm _clientForRm;
		/// <summary>
		/// Length of the text between offset 56 and the 4-byte bottom marker, set at the start of
		/// Execute.
		/// </summary>
		private int _dataPartSize;

		/// <summary>
		/// The text before the first ':' is the project name and the second part is parsed as an
		/// int. Parts after the second are ignored, and with no ':' AdjustmentItems stays 0. For
		/// example, "ProjA:3" gives "ProjA" and 3. A non-numeric second part makes Convert.ToInt32
		/// throw, which Execute turns into a failure reply.
		/// </summary>
		private sealed class Parameters
		{
			public string ProjectName { get; }
			public int AdjustmentItems { get; }

			public Parameters( string dataPart )
			{
				string[] dataParts = dataPart.Split( ':' );
				ProjectName = dataParts[0];
				if ( dataParts.Length > 1 )
				{
					AdjustmentItems = Convert.ToInt32( dataParts[1] );
				}
			}
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="locationId">RM端末Id</param>
		/// <param name="clientForRm">アクセス用クライアント</param>
        public CukControlCommand(string locationId, IAwsRemoteClientForRm clientForRm, DateTime receiveDate) : base( locationId, receiveDate )
        {
			_clientForRm = clientForRm;
        }

        /// <summary>
        /// 実行処理
        /// </summary>
        /// <param name="cmd">メッセージ</param>
        public override async Task Execute(byte[] cmd)
        {
			// プロジェクト名:輝度調整項目のサイズ
			_dataPartSize = (cmd.Length - 56) - 4; // 「ヘッダー4」「バイトサイズ4」「ロケーションID40」を除いた残り

			// プロジェクト名:輝度調整項目
            string dataPart = Utility.ByteToString(_dataPartSize, 56, ENCODE_NAME, cmd);

			// Stays false unless ControlCukExecute succeeds, so the log and monitoring decisions
			// in finally see false on every error path.
			var isSuceeded = false;
			try
			{
				// 制御項目(1=輝度調整 2=Misalignment補正)
				int controlType = Utility.ByteToInt32(4, 52, cmd);

				// IsInvalidCommand rereads the data part using _dataPartSize; for a 70-byte frame
				// that is 70 - 56 - 4 = 10 bytes. An invalid frame throws into the catch below, so
				// it still gets a failure reply.
				if ( IsInvalidCommand( cmd ) )
				{
					throw new ArgumentException();
				}
				// ControlCukExecute catches its own exceptions, so a failed operation arrives here
				// as false and goes out through the normal reply path.
				isSuceeded = ControlCukExecute( controlType, new Parameters( dataPart ) );
				byte[] resCmd = CreateCommand( dataPart, isSuceeded );
				await SendResponce( new ArraySegment< byte >( resCmd ), COMMAND_STRING );
			}
			catch (Exception)
			{
				// 失敗応答送信
				byte[] resCmd = CreateCommand( dataPart, false );
				// If this failure reply also fails to send, the exception leaves Execute after the
				// finally block has run.
				await SendResponce( new ArraySegment< byte >( resCmd ), COMMAND_STRING );
			}
			finally
			{
				// Logging happens whatever the outcome. Monitoring starts only when the operation
				// reported success.
				ControlLogger.Write( ReceiveDate, GetLogMessage( dataPart, isSuceeded ) );

                // 成功した場合はステータス結果の監視を開始する。
                if (isSuceeded)
                {
                   CukStatusResultSend.Instance.StartMonitoring();

                }

            }
		}

		/// <summary>
		/// 不正なコマンドかを判定する。
		/// </summary>
		/// <returns>true:不正なコマンド, false:不正でないコマンド</returns>
		protected override bool IsInvalidCommand( byte[] cmd )
		{
			if ( base.IsInvalidCommand( cmd ) )
			{
				return true;
			}

			// 「プロジェクト名」が204バイトを超えている
			string[] keys = Utility.ByteToString(_dataPartSize, 56, ENCODE_NAME, cmd).Split( ':' );
			// The 204 limit is compared with string.Length of the decoded text, which counts
			// characters rather than bytes.
			if ( keys[0].Length > 204 )
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// MMCSに輝度調整実行要求する。
		/// </summary>
		/// <param name="controlType">操作項目</param>
		/// <param name="parameters">プロジェクト名と輝度調整項目</param>
		/// <returns>輝度調整操作の結果</returns>
		private bool ControlCukExecute(int controlType, Parameters parameters)
		{
			try
			{
				// Only 1 and 2 are accepted, and any other value is reported as failure.
				if (controlType == 1)
				{
					// Hエンジン制御
					return _clientForRm.SetGeoCukRecalibration(parameters.ProjectName, parameters.AdjustmentItems);
				}
				else if (controlType == 2)
				{
					// Hエンジンからの補正値読み出し
					return _clientForRm.SetGeoCukMisalignmentRequest(parameters.ProjectName, parameters.AdjustmentItems);
				}
				else
				{
					// 操作項目が不正な場合は、変更に失敗とする。
					return false;
				}
			}
			catch (Exception e)
			{
				// Exceptions from the client are logged and reported as a plain failure.
				ControlLogger.WriteException(e, GetType().Name, nameof(ControlCukExecute));
				return false;
			}
		}

		/// <summary>
		/// Cuk操作コマンド
		/// </summary>
		/// <param name="dataPart">CUK制御情報</param>
		/// <param name="isSucceeded">結果</param>
		/// <returns>応答コマンド</returns>
		private byte[] CreateCommand( string dataPart, bool isSucceeded )
        {
            // sum adds the actual length of each field plus 4 for the size field, which is placed
            // second but counted last. On success: 4+40+4+4+4+40+4+4 = 104. On failure with a
            // 10-byte data part: 4+40+4+4+4+10+4+4 = 74.
            int sum = 0;

			// ヘッダー（4Byte）
			byte[] header = Utility.StringToByte( 4, ENCODE_NAME, RES_CMD_HEAD );
			sum = sum + header.Length;

			// ロケーションID（40Byte）
			byte[] gatewayId = Utility.StringToByte( 40, ENCODE_NAME, _locationId );
			sum = sum + gatewayId.Length;

			// コマンドコード（4Byte）
			byte[] commandCode = Utility.StringToByte( 4, ENCODE_NAME, COMMAND_STRING );
			sum = sum + commandCode.Length;

			// 成功フラグ（4Byte）
			byte[] successFlag = Utility.int32ToByte( 4, Convert.ToInt32( isSucceeded ) );
			// Exactly one of the two flags is 1, because Convert.ToInt32(bool) gives 1 for true
			// and 0 for false.
			sum = sum + successFlag.Length;

			// 失敗フラグ（4Byte）
			byte[] failFlag = Utility.int32ToByte( 4, Convert.ToInt32( !isSucceeded ) );
			sum = sum + failFlag.Length;

			// 失敗情報（プロジェクト名+調整項目）
			byte[] failInfo = Utility.StringToByte( 40, ENCODE_NAME, string.Empty );
			// On success the field is a 40-byte blank. On failure the received data part is echoed
			// with its original length.
			if (!isSucceeded)
			{
				failInfo = Utility.StringToByte( _dataPartSize, ENCODE_NAME, dataPart );
			}
			sum = sum + failInfo.Length;

			// ボトム（4Byte）
			byte[] bottom = Utility.StringToByte( 4, ENCODE_NAME, RES_CMD_BOTTOM );
			sum = sum + bottom.Length;

			// データサイズ
			sum = sum + 4; // 4Byteはデータサイズ。

			byte[] dataSize = Utility.int32ToByte( 4, sum );

			// Wire order is head, size, location ID, code, flags, info, bottom, which differs from
			// the order the lengths were summed.
			List< byte > cmd = new List< byte >();
			cmd.AddRange( header );
			cmd.AddRange( dataSize );
			cmd.AddRange( gatewayId );
			cmd.AddRange( commandCode );
			cmd.AddRange( successFlag );
			cmd.AddRange( failFlag );
			cmd.AddRange( failInfo );
			cmd.AddRange( bottom );

            return cmd.ToArray();
        }

        /// <summary>
        /// ログメッセージ作成
        /// </summary>
        /// <param name="dataPart">CUK制御情報</param>
        /// <param name="isSucceed">結果</param>
        /// <returns>ログメッセージ</returns>
        private string GetLogMessage( string dataPart, bool isSucceed )
        {
            // Success writes "[SGCK:0 Success]", and failure writes "[SGCK:1 Error]" followed by
            // the data part.
            if ( isSucceed )
            {
                return ReceiveDate.ToString( "yyyy/MM/dd HH:mm:ss" )
                    + " "
                    + "[" + COMMAND_STRING + ":0 Success]" + Environment.NewLine;
            }
            else
            {
                return ReceiveDate.ToString( "yyyy/MM/dd HH:mm:ss" )
                    + " "
                    + "[" + COMMAND_STRING + ":1 Error] [" + dataPart + "]" + Environment.NewLine;
            }
        }
    }
}
