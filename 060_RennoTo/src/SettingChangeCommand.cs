/*
 * Handles the STCH command, which carries one setting change as 8 characters at offset 56: a
 * 4-character target name and a 4-digit number. Execute validates the frame, splits the text,
 * hands the target to a handler and sends an S7 reply with the value field and a failure flag. The
 * handlers either call the remote client or rewrite one field of the locally stored settings. An
 * invalid frame, an unknown target or any exception yields a failure reply. A log line is written
 * in every case.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using PJAWRmConfigAccessor;
using RennoTo.AwsClientForRm;
using RennoTo.Loggers;

namespace RennoTo
{
    public sealed class SettingChangeCommand : CommandBase
    {
        /// <summary>
        /// Members are matched by their name through nameof, so renaming a member changes the text
        /// that is accepted. The numeric values are not used.
        /// </summary>
        private enum TargetName
        {
            IXRITEC = 0,   // MMCSに通知する更新周期
            KPAL,       // Rm設定->キープアライブ
            IGST,       // Rm設定->ステータス取得周期
            SDLG,       // Rm設定->通信ログ送信時刻
        }

		/// <summary>
		/// Matched against the code at offset 48 by the factory.
		/// </summary>
		public const string COMMAND_STRING = "STCH";
		private readonly IAwsRemoteClientForRm _clientForRm;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="locationId">RM端末Id</param>
		/// <param name="clientForRm">アクセス用クライアント</param>
        public SettingChangeCommand(string locationId, IAwsRemoteClientForRm clientForRm, DateTime receiveDate) : base( locationId, receiveDate )
        {
			_clientForRm = clientForRm;
        }

        /// <summary>
        /// 実行処理
        /// </summary>
        /// <param name="cmd">メッセージ</param>
        public override async Task Execute( byte[] cmd )
        {
			// データ部
            string data = Utility.ByteToString(8, 56, ENCODE_NAME, cmd);

			// Stays false on every error path, so the finally log shows NG.
			var isSuceeded = false;
			try
			{
				if ( IsInvalidCommand( cmd ) )
				{
					throw new ArgumentException();
				}
				// For example, "KPAL0030" gives target "KPAL" and number 30, because uint.Parse
				// accepts the leading zeros.
				var target = data.Substring( 0, 4 );
				var number = uint.Parse( data.Substring( 4, 4 ) );
				isSuceeded = ControlExecute( target, number );
				byte[] resCmd = CreateCommand( data, isSuceeded );
				await SendResponce( new ArraySegment< byte >( resCmd ), COMMAND_STRING );
			}
			catch (Exception e)
			{
				// 失敗応答送信
				byte[] resCmd = CreateCommand( data, false );
				await SendResponce( new ArraySegment< byte >( resCmd ), COMMAND_STRING );
				// The exception is logged only after the failure reply is sent. If that send
				// throws, this log is skipped, but the finally block still runs.
				ControlLogger.WriteException( e, GetType().Name, nameof(Execute) );
			}
			finally
			{
				ControlLogger.Write( ReceiveDate, GetLogMessage( data, isSuceeded ) );
			}
		}

		/// <summary>
		/// 不正なコマンドかを判定する。
		/// </summary>
		/// <returns>true:不正なコマンド, false:不正でないコマンド</returns>
		protected override bool IsInvalidCommand( byte[] cmd )
		{
			// Checks the bottom marker first, then the item count at offset 52, then whether the
			// last 4 characters are numeric.
			if ( base.IsInvalidCommand( cmd ) )
			{
				return true;
			}

			// 「項目数」が「1」でない
			if ( Utility.ByteToInt32( 4, 52, cmd ) != 1 )
			{
				// Exactly one item per frame is supported.
				return true;
			}

			// 「数値」が数値でない
			if ( !uint.TryParse( Utility.ByteToString( 8, 56, ENCODE_NAME, cmd ).Substring( 4, 4 ), out _ ) )
			{
				// Uses the same substring as Execute, so Execute's uint.Parse cannot fail once
				// this check passes.
				return true;
			}

			return false;
		}

		/// <summary>
		/// 変更処理
		/// </summary>
		/// <param name="targetName">変更対象名</param>
		/// <param name="valueUpdate">変更値</param>
		/// <returns>操作の結果</returns>
		private bool ControlExecute( string targetName, uint valueUpdate )
		{
			try
			{
				// An unknown target returns false, which produces a failure reply rather than an
				// exception.
				switch ( targetName )
				{
					case nameof( TargetName.IXRITEC ):
						return SaveMmmcsSetting(valueUpdate);

					case nameof( TargetName.KPAL ):
						return SaveRmKeepAlive( valueUpdate );

					case nameof( TargetName.IGST ):
						return SaveRmIntevalOfGettingStatus( valueUpdate );

					case nameof( TargetName.SDLG ):
						return SaveRmGatewayCommlogSendTime( valueUpdate );

					default:
						return false;
				}
			}
			catch ( Exception )
			{
				// Any exception from a handler, such as a failed repository save, is reported as
				// false.
				return false;
			}
		}

		/// <summary>
		/// ローカル保存（ステータス取得間隔）
		/// </summary>
		/// <param name="intervalOfGettingStatus">ステータス取得間隔</param>
		private bool SaveRmIntevalOfGettingStatus( uint intervalOfGettingStatus )
		{
			// Read-modify-write: every field keeps its stored value except the interval, and the
			// last argument is always written as "False".
			SettingRepository repoistory = new SettingRepository();
			SettingEntity data = repoistory.GetData( true );
			repoistory.Save( new SettingEntity( intervalOfGettingStatus.ToString(), data.KeepAliveInterval, 
				data.AllowControl, data.GatewayDataSendTime, data.UnlockPassword, data.InitialSendTime, "False" ) );
			return true;
		}

		/// <summary>
		/// ローカル保存（キープアライブ）
		/// </summary>
		/// <param name="keepAiveInterval">キープアライブ</param>
		private bool SaveRmKeepAlive( uint keepAiveInterval )
		{
			// Same pattern as above, replacing only the keep-alive value.
			SettingRepository repoistory = new SettingRepository();
			SettingEntity data = repoistory.GetData( true );
			repoistory.Save( new SettingEntity( data.Interval, keepAiveInterval.ToString(), 
				data.AllowControl, data.GatewayDataSendTime, data.UnlockPassword, data.InitialSendTime, "False" ) );
			return true;
		}

		private bool SaveRmGatewayCommlogSendTime( uint gatewayCommLogSendTime )
		{
			// Same pattern, replacing only the log send time.
			SettingRepository repoistory = new SettingRepository();
			SettingEntity data = repoistory.GetData( true );
			repoistory.Save( new SettingEntity( data.Interval, data.KeepAliveInterval, 
				data.AllowControl, gatewayCommLogSendTime.ToString(), data.UnlockPassword, data.InitialSendTime, "False" ) );
			return true;
		}

		/// <summary>
		/// MMCS接続コマンド（設定変更）
		/// </summary>
		/// <param name="interval">更新周期</param>
		private bool SaveMmmcsSetting( uint interval )
		{
			// The only target that goes to the remote client instead of local storage. Its result
			// is passed straight back as the outcome.
			return _clientForRm.SetGeneralSetting(interval);
		}

		/// <summary>
		/// 共通の応答コマンドを作成するメソッド
		/// </summary>
		/// <param name="dataString">変更データ</param>
		/// <param name="isSucceeded">結果</param>
		/// <returns>応答コマンド</returns>
		private byte[] CreateCommand( string dataString, bool isSucceeded )
        {
			// The layout is head 4, size 4, location 40, code 4, value 4, fail flag 4, bottom 4,
			// giving 64 when each field has its requested length. Unlike SGCK there is no success
			// flag, only the failure flag.
			int sum = 0;

			// ヘッダー（4Byte）
			byte[] header = Utility.StringToByte( 4, ENCODE_NAME, RES_CMD_HEAD );
			sum += header.Length;

			// ロケーションID（40Byte）
			byte[] gatewayId = Utility.StringToByte( 40, ENCODE_NAME, _locationId );
			sum += gatewayId.Length;

			// コマンドコード（4Byte）
			byte[] commandCode = Utility.StringToByte( 4, ENCODE_NAME, COMMAND_STRING );
			sum += commandCode.Length;

			// 値（4Byte）
			byte[] value = Utility.StringToByte( 4, ENCODE_NAME, dataString );
			sum = sum + value.Length;

			// 失敗フラグ（4Byte）
			byte[] failFlag = Utility.int32ToByte( 4, Convert.ToInt32(!isSucceeded) );
			sum += failFlag.Length;

			// ボトム（4Byte）
			byte[] bottom = Utility.StringToByte( 4, ENCODE_NAME, RES_CMD_BOTTOM );
			sum += bottom.Length;

            // データサイズ
            sum = sum + 4; // 4Byteはデータサイズ。

			byte[] dataSize = Utility.int32ToByte(4, sum);

			List< byte > cmd = new List< byte >();
			cmd.AddRange( header );
			cmd.AddRange( dataSize );
			cmd.AddRange( gatewayId );
			cmd.AddRange( commandCode );
			cmd.AddRange( value );
			cmd.AddRange( failFlag );
			cmd.AddRange( bottom );

            return cmd.ToArray();
        }

        /// <summary>
        /// ログメッセージ作成
        /// </summary>
        /// <param name="data">変更データ</param>
        /// <param name="isSucceed">結果</param>
        /// <returns>ログメッセージ</returns>
        private string GetLogMessage( string data, bool isSucceed )
        {
			// Produces "[STCH] [OK]" or "[STCH] [NG]" followed by the raw 8-character data, for
			// example "[KPAL0030]".
			return ReceiveDate.ToString( "yyyy/MM/dd HH:mm:ss" )
				+ " [STCH] [" + ( isSucceed ? "OK" : "NG" ) + "] "
				+ "[" + data + "]" + Environment.NewLine;
        }
    }
}
