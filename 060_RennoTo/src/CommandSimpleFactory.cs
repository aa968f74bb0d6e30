/*
 * Chooses the command object for a received frame. Create first matches the code at offset 48
 * against the fixed set of S7 commands. Only when none of them match does it look at the code at
 * offset 56: firmware update gets its own class, and every other code becomes a device-control
 * command. CreateConnectionCommand tests the frame against the handshake and close commands in a
 * fixed order and returns null when none of them claim it. CreateCloseRequestFromClient builds the
 * close request the client sends on its own.
 */
using System;
using System.Timers;

namespace RennoTo
{
	/// <summary>
	/// コマンドクラスの生成を行う静的クラス
	/// </summary>
	public static class CommandSimpleFactory
	{
		/// <summary>
		/// コマンドオブジェクトを生成
		/// </summary>
		/// <param name="recData">受信データ</param>
		/// <param name="locationId">RM端末Id</param>
		/// <param name="clientForRm">Rm用クライアント</param>
		/// <param name="commandString">コマンド文字列</param>
		/// <returns>生成オブジェクト</returns>
		public static CommandBase Create( byte[] recData, string locationId, IAwsRemoteClientForRm clientForRm, DateTime receiveDate, out string commandString)
		{
			string cmdType = CommandBase.GetCommandString(recData);
			string cmdType2 = CommandBase.GetCommandString2( recData );

			// commandString is an out parameter, so each branch assigns it before returning.
			switch ( cmdType )
			{
				case CukControlCommand.COMMAND_STRING:
					commandString = cmdType;
					return new CukControlCommand( locationId, clientForRm, receiveDate );

				case SettingChangeCommand.COMMAND_STRING:
					commandString = cmdType;
					return new SettingChangeCommand( locationId, clientForRm , receiveDate);

				case UpdateIxritecScheduleCommand.COMMAND_STRING:
					commandString = cmdType;
					return new UpdateIxritecScheduleCommand( locationId, clientForRm, receiveDate );

				case RequestDataCommand.COMMAND_STRING:
					commandString = cmdType;
					return new RequestDataCommand( locationId, receiveDate );

                case RequestLogCommand.COMMAND_STRING:
                    commandString = cmdType;
                    return new RequestLogCommand(locationId, receiveDate);

				case RequestRemotePreviewCommand.COMMAND_STRING:
					commandString = cmdType;
					return new RequestRemotePreviewCommand( locationId, receiveDate );

                case UpdateLicenseCommand.COMMAND_STRING:
                    commandString = cmdType;
                    return new UpdateLicenseCommand(locationId, receiveDate);

				// Any offset-48 code not listed above ends up here. The offset-56 code is then
				// used as is, so an unknown code such as "XXXX" still yields a
				// DeviceControlCommand with "XXXX" as its command. That value is echoed in its
				// reply and log.
				default:
				{
					if ( cmdType2 == FirmwareUpdateCommand.COMMAND_STRING )
					{
						commandString = cmdType2;
						return new FirmwareUpdateCommand( locationId, receiveDate );
					}
					else
					{
						// This code is also passed to the DeviceControlCommand constructor, which
						// stores it to choose the control and to echo it in the reply.
						commandString = cmdType2;
						return new DeviceControlCommand( commandString, locationId, receiveDate );
					}
				}
			}
		}

		public static CommandBase CreateConnectionCommand( byte[] recData, string locationId, string username, string password, DateTime receiveDate, Timer connTimer, Timer clTimer, Func<System.Threading.Tasks.Task> callClose )
		{
			// The first matching test wins, so changing the order changes which command handles a
			// frame that several tests would accept.
			if ( AuthRequest.IsCorrespondCommand( recData ) )
			{
				return new AuthRequest( locationId, username, password, receiveDate, connTimer, callClose );
			}
			else if ( AuthResponse.IsCorrespondCommand( recData, CommandBase.GetCommandString( recData ) ) )
			{
				// AuthResponse and CloseResponse also receive the offset-48 code, because their
				// tests take it as a second argument.
				return new AuthResponse( locationId, connTimer, receiveDate );
			}
			else if ( CloseRequestFromServer.IsCorrespondCommand( recData ) )
			{
				return new CloseRequestFromServer( locationId, receiveDate );
			}
			else if ( CloseResponse.IsCorrespondCommand( recData, CommandBase.GetCommandString( recData ) ) )
			{
				return new CloseResponse( locationId, clTimer, callClose, receiveDate );
			}
			// Null means the frame is not a connection command, and callers must check for it.
			return null;
		}

		public static CloseRequestFromClient CreateCloseRequestFromClient( string locationId, Timer clTimer )
		{
			return new CloseRequestFromClient( locationId, clTimer );
		}
	}
}
