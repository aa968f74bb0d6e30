/*
 * Handles device-control codes carried in S8 frames. Execute reads the request ID and a list of
 * device IDs, then sorts them into OK and NG lists against the local device list. It drops devices
 * that are in a running firmware update, asks the remote adapter to run the control on the rest,
 * and polls until that finishes. The per-device results are folded back into the lists, an S8
 * reply gives every device a result code, and one log line is written per NG device. The OK, NG,
 * reason and result lists are mutable and passed between these steps. ngDeviceList and
 * ngReasonList must stay index-aligned, because GetLogMessage pairs them by index.
 */
using System;
using System.Threading;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TALTEREL;
using TALTEREL.AppCommunicator;
using TALTEREL.RemoteInterface.Data;
using RennoTo.AwsClientForRm;
using RennoTo.Helper;

namespace RennoTo
{
    public class DeviceControlCommand : CommandBase
    {

        /// <summary>
        /// The 4-byte code from offset 56. It selects the control and is echoed in the reply and
        /// the log.
        /// </summary>
        private readonly string _command = string.Empty;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="command">コマンド文字列</param>
        /// <param name="locationId">RM端末Id</param>
        public DeviceControlCommand(string command, string locationId, DateTime receiveDate) : base( locationId, receiveDate )
        {
            _command = command;
        }

        /// <summary>
        /// 実行処理
        /// </summary>
        /// <param name="cmd">メッセージ</param>
        public override async Task Execute( byte[] cmd )
        {
			// リクエストID
			byte[] requestid = new byte[8];
			// Bytes 4 to 11 of the frame, copied unchanged into the reply so the answer can be
			// matched to the request.
			Buffer.BlockCopy(cmd, 4, requestid, 0, 8);

			//機器数
			int deviceNum = Utility.ByteToInt32(4, 60, cmd);
			// Holds only the devices that will actually be controlled, mapped to their names.
			// okDeviceList tracks the same IDs for the reply.
			Dictionary<Guid, string> requestDeviceIdDictionary = new Dictionary<Guid, string>();

            //機器ID
            List<string> deviceIdList = new List<string>(); 

            // okDeviceList holds GUIDs, while ngDeviceList holds strings, so IDs that failed to
            // parse can still be reported as received.
            List<Guid> okDeviceList = new List<Guid>();
            List<string> ngDeviceList = new List<string>();
            List<string> ngReasonList = new List<string>();

			//Byte[]→機器ID変換 ※40byte = 36byte(デバイス名) + 4byte(エラーコード)
			int pointer = 64;
			// Entries are 40 bytes each from offset 64, and the count must fit in the remaining
			// bytes. A 148-byte frame with two entries and the bottom marker allows (148-64)/40 =
			// 2. A count of 3 throws, and that exception leaves Execute without any reply.
			if ( deviceNum < 0 || deviceNum > ( cmd.Length - pointer ) / 40 )
			{
				throw new ArgumentException();
			}
			for ( int i = 0; i < deviceNum; i++ )
			{
				deviceIdList.Add( Utility.ByteToString( 40, pointer, ENCODE_NAME, cmd));
				pointer += 40;
			}

			//プロジェクターリストを取得
			Dictionary<Guid, PJAWDataList.DeviceInfo> projectList = GetDeviceList();
			// A null or empty device list throws before anything is sent.
			if ( projectList == null || projectList.Count == 0 )
			{
				throw new Exceptions.FailedToGetDeviceInformationsException();
			}

			string commandBottom = Utility.ByteToString( 4, (cmd.Length - 4), ENCODE_NAME, cmd );

			//存在チェック
			for ( int i = 0; i < deviceIdList.Count; i++ )
			{
				Guid parseId;
				//Byte[]→機器ハードウェアID変換を試み、成功したら機器情報テーブルの存在チェックを行う。失敗したらその時点でNG機器リストに追加する。
				if ( Guid.TryParse( deviceIdList[i], out parseId ) )
				{
					//プロジェクター一覧テーブルを検索し、確認する
					if ( projectList.ContainsKey( parseId ) )
					{
						okDeviceList.Add( parseId );
						requestDeviceIdDictionary.Add( parseId, projectList[parseId].Common.Name );
					}
					else
					{
						ngDeviceList.Add( GuidHelper.ToRequestResponseString( parseId ) );
						ngReasonList.Add( "Not Exist in Projector List" );
					}
				}
				else
				{
					ngDeviceList.Add( deviceIdList[i] );
					ngReasonList.Add( "Failed to GUID Try Parse" );
				}
			}

            var result = new List<ControlResponse>();
            // AlreadyInProgress means a firmware update is running. Devices in its ProcessingList
            // are moved from OK to NG, and each gets a result entry carrying that ErrorId, which
            // the reply reports as AlreadyInProgress (4).
            var getFirmwareUpdateResult = PJAWServiceSender.GetFirmwareUpdateStatus( out var firmwareUpdateStatus );
            if( getFirmwareUpdateResult == TALTEREL.ErrorId.AlreadyInProgress )
            {
                if (firmwareUpdateStatus?.ProcessingList != null)
                {
                    var firmInfoDictionary = firmwareUpdateStatus.ProcessingList;

                    // ToList copies the intersection before the loop removes keys, because
                    // removing while still enumerating the dictionary's Keys would throw.
                    var deevicesToRemove = requestDeviceIdDictionary.Keys.Intersect(firmInfoDictionary.Keys).ToList();

                    foreach( var devId in deevicesToRemove )
                    {
                        requestDeviceIdDictionary.Remove( devId );
                        okDeviceList.Remove( devId );

                        ngDeviceList.Add( GuidHelper.ToRequestResponseString( devId ) );
                        ngReasonList.Add( "FirmwareUpdate in progress." );

                        var control = new ControlResponse()
                        {
                            TargetId = devId,
                            ControlResult = new ControlCommandResponse()
                            {
                                Control = string.Empty,
                                Result = getFirmwareUpdateResult
                            }
                        };
                        result.Add( control );
                    }
                }
            }

			//制御対象機器がある場合のみ制御を行う。
			if ( requestDeviceIdDictionary.Count > 0 )
			{
				//mmcsに対して、機器制御を要求する。
				ControlDeviceExecute(requestDeviceIdDictionary);
                
				//mmcsから制御結果リストを取得する。
				List< ControlResponse > controlResult = ResultDeviceControl();

                // Firmware entries come first in result. GetResultCodeForDevice takes the first
                // entry for an ID, so those entries take precedence.
                result.AddRange(controlResult);

                // Moves devices whose control result is not None from OK to NG, keeping the reason
                // list aligned.
                ReflectControlResults( okDeviceList, ngDeviceList, ngReasonList, result );

            }
			//応答コマンドをRMに送信する。
			await SendResponce( okDeviceList, ngDeviceList, result, requestid );

            //ログの出力
            Loggers.ControlLogger.Write(ReceiveDate, GetLogMessage(okDeviceList, ngDeviceList, ngReasonList));
        }

		/// <summary>
		/// プロジェクター制御
		/// </summary>
		/// <param name="requestDeviceIdDictionary">制御対象機器(機器ID, 機器名)</param>
		private void ControlDeviceExecute( Dictionary<Guid, string> requestDeviceIdDictionary)
		{
			// A new adapter is created on each call, and ResultDeviceControl creates its own as
			// well.
			AwsRemoteClientAdapter clientAdapter = new AwsRemoteClientAdapter();
			var control = string.Empty;

			// A code not listed here leaves control as an empty string, and the request is still
			// sent with it.
			switch ( _command )
			{
				case CommandFromServer.PowerOn:
					control = "PowerOn";
					break;
				case CommandFromServer.PowerOff:
					control = "PowerOff";
					break;
				case CommandFromServer.AvMuteOn:
					control = "AvMuteOn";
					break;
				case CommandFromServer.AvMuteOff:
					control = "AvMuteOff";
					break;
				case CommandFromServer.ResetPower:
					control = "ResetPower";
					break;
			}

			var request = new List< ControlRequest >();

			//制御要求リストを作成する
			foreach (var id in requestDeviceIdDictionary)
			{
				var info = new ControlRequest {
					TargetId = id.Key,
					DeviceName = id.Value,
					Control = control
				};

				request.Add( info );
			}

			//mmcsに対して、機器制御を行う。
			clientAdapter.RequestDeviceControl( request );
		}

		/// <summary>
		/// Holds the codes the switch above maps to control names.
		/// </summary>
		private struct CommandFromServer
		{
			public const string PowerOn = "PWR1";
			public const string PowerOff = "PWR0";
			public const string AvMuteOn = "AMT1";
			public const string AvMuteOff = "AMT0";
			public const string ResetPower = "REPO";
		}

		/// <summary>
		/// 応答コマンドを送信
		/// </summary>
		/// <param name="okDeviceList">制御OK機器リスト</param>
		/// <param name="ngDeviceList">制御NG機器リスト</param>
		/// <param name="result">制御結果リスト</param>
		/// <param name="requestid"> 受信パケットから抜き取ったリクエストID</param>
		private async Task SendResponce( List< Guid > okDeviceList, List< string > ngDeviceList, List< ControlResponse > result, byte[] requestid )
		{
			try
			{
				//応答コマンドを作成する
				byte[] resCmd = createGeneralCmd( okDeviceList, ngDeviceList, result, requestid );
				await SendResponce( new ArraySegment< byte >( resCmd ), _command );
            }
			catch ( Exception )
			{
				// Only rethrows, so a build or send failure leaves Execute before the log line is
				// written.
				throw;
			}
		}

		/// <summary>
		/// テレビ、RM共通の応答コマンドを作成するメソッド。
		/// </summary>
		/// <returns>応答コマンド</returns>
		/// <param name="okDeviceList">制御成功機器リスト</param> 
		/// <param name="ngDeviceList">制御失敗機器リスト</param>
		/// <param name="result">制御結果リスト</param>
		/// <param name="requestid">リクエストID</param> 
		private byte[] createGeneralCmd( IList< Guid > okDeviceList, IList< string > ngDeviceList, List<ControlResponse> result, byte[] requestid )
        {
            List< byte > cmd;
			int sum = 0;

			// The reply is head 4, request ID 8, size 4, location 40, code 4, OK count 4, NG count
			// 4, then 40 bytes per device, then bottom 4. With one OK and one NG device:
			// 4+8+40+4+4+4+80+4+4 = 152.
			byte[] responce = Utility.StringToByte( 4, ENCODE_NAME, RES_CMD2_HEAD );
			sum = sum + responce.Length;

			byte[] rid = new byte[8];
			// Exactly 8 bytes are copied, matching the array Execute extracts.
			Buffer.BlockCopy( requestid, 0, rid, 0, 8 );
			sum = sum + rid.Length;

			byte[] gwid = Utility.StringToByte( 40, ENCODE_NAME, _locationId );
			sum = sum + gwid.Length;

			byte[] cmdCode = Utility.StringToByte( 4, ENCODE_NAME, _command );
			sum = sum + cmdCode.Length;

			byte[] successNum = Utility.int32ToByte( 4, okDeviceList.Count );
			sum = sum + successNum.Length;

			byte[] failNum = Utility.int32ToByte( 4, ngDeviceList.Count );
			sum = sum + failNum.Length;

			List< byte[] > successIdList = new List<byte[]>();

			// OK devices come first in GuidHelper format, then NG strings in list order, which
			// matches the two counts written before them.
			foreach ( var deviceId in okDeviceList.Select(id => GuidHelper.ToRequestResponseString(id))
													.Concat(ngDeviceList) )
			{
				// Each device is written as "id:code". For example, a device blocked by a firmware
				// update becomes its ID followed by ":4".
				var deviceIdWithResult = AddResultCodeToDeviceId(deviceId, result);
				byte[] data = Utility.StringToByte( 40, ENCODE_NAME, deviceIdWithResult );
				successIdList.Add( data );
				sum = sum + data.Length;
			}

			//bottomの送信
			byte[] bottom = Utility.StringToByte( 4, ENCODE_NAME, RES_CMD2_BOTTOM );
			sum = sum + bottom.Length;

            //Date領域
            sum = sum + 4;

			byte[] dataSize = Utility.int32ToByte( 4, sum );

			cmd = new List<byte>();
			cmd.AddRange( responce );
			cmd.AddRange( rid );
			cmd.AddRange( dataSize );
			cmd.AddRange( gwid );
			cmd.AddRange( cmdCode );
			cmd.AddRange( successNum );
			cmd.AddRange( failNum );

			foreach ( byte[] temp in successIdList )
			{
				cmd.AddRange( temp );
			}
			cmd.AddRange( bottom );

            return cmd.ToArray();
        }

		private string AddResultCodeToDeviceId(string deviceId, List<ControlResponse> results)
		{
            int resultCode = GetResultCodeForDevice( deviceId, results );
            return $"{deviceId}{RESPONSE_CMD_DEVICEID_SEPARATOR}{resultCode}";
		}

        private int GetResultCodeForDevice( string deviceId, List< ControlResponse > results )
        {
            // NG entries that do not parse as a GUID, or devices with no result entry, get
            // NotCommunicate (1). That includes devices missing from the device list.
            if ( results?.Count > 0 && Guid.TryParse( deviceId, out var deviceGuid ) )
            {
                var result = results.FirstOrDefault(r => r.TargetId == deviceGuid);
                if ( result != null )
                {
                    return ConvertErrorIdToResultCode( result.ControlResult.Result );
                }
            }
            return (int)ResultCodes.NotCommunicate;
        }

        /// <summary>
        /// ログメッセージ作成
        /// </summary>
        /// <param name="okDeviceList">制御OKデバイスリスト</param>
        /// <param name="ngDeviceList">制御NGデバイスリスト</param>
        /// <param name="ngReasonList">制御NG理由リスト</param>
        /// <returns></returns>
        private string GetLogMessage( IList< Guid > okDeviceList, IList< string > ngDeviceList, IList< string > ngReasonList )
        {
            // Each NG device gets its own line, and every line repeats both counts. This relies on
            // ngReasonList being at least as long as ngDeviceList.
            if ( ngDeviceList.Count > 0 )
            {
                string errMsg = string.Empty;
                for ( int i = 0; i < ngDeviceList.Count; i++ )
                {
                    errMsg = errMsg
                            + ReceiveDate.ToString( "yyyy/MM/dd HH:mm:ss" )
                            + " "
                            + string.Format( "[{0}:1 Error] [OK:{1}] ", _command, okDeviceList.Count )
                            + string.Format( "[NG:{0}] [{1}: {2}]", ngDeviceList.Count, ngDeviceList[i], ngReasonList[i] )
                            + Environment.NewLine;
                }
                return errMsg;
            }
            else
            {
                return ReceiveDate.ToString( "yyyy/MM/dd HH:mm:ss" )
                        + " "
                        + "[" + _command + ":0 Success]" + Environment.NewLine;
            }
        }

		/// <summary>
		/// 制御結果取得
		/// </summary>
		/// <returns>制御結果リスト</returns>
		private List< ControlResponse > ResultDeviceControl()
		{
			// Polls every 500 ms while the state is null, Started or Requested. The loop has no
			// time limit, and Thread.Sleep blocks the calling thread while it waits.
			AwsRemoteClientAdapter clientAdapter = new AwsRemoteClientAdapter();
			QueryStateInfo queryInfo = new QueryStateInfo();
			var result = new List< ControlResponse >();
			do
			{
				clientAdapter.QueryState( QueryStateRequestType.DeviceControl, out queryInfo );
				if ( ( queryInfo == null ) || ( queryInfo.State == InvokeState.Started ) || ( queryInfo.State == InvokeState.Requested ) )
				{
					Thread.Sleep(500);
				}
			} while ( ( queryInfo == null ) || ( queryInfo.State == InvokeState.Started )|| ( queryInfo.State == InvokeState.Requested ) );

			// Fetched once polling stops, whatever final state was reached.
			clientAdapter.GetDeviceControlResult( out result);
			return result;
		}

        private void ReflectControlResults( List< Guid > okList, List< string > ngList, List< string > ngReasonList, List< ControlResponse > resultList )
        {
            // A null result list leaves the OK and NG lists unchanged.
            if ( resultList == null )
            {
                return;
            }

            foreach ( var controlResult in resultList )
            {
				var deviceId = controlResult.TargetId;
				var result = controlResult.ControlResult.Result;

                //制御に失敗している場合
                if ( okList.Contains( deviceId ) && ( result != TALTEREL.ErrorId.None ) )
                {
                    okList.Remove( deviceId );
                    // Written with GuidHelper, the same format as the ID written elsewhere.
                    ngList.Add( GuidHelper.ToRequestResponseString( deviceId ) );
                    // The reason is the ErrorId's name, through string interpolation.
                    ngReasonList.Add( $"{result}" );
                }
            }
        }


        /// <summary>
        /// プロジェクター一覧取得
        /// </summary>
        /// <returns>プロジェクター一覧</returns>
        private Dictionary< Guid, PJAWDataList.DeviceInfo > GetDeviceList()
        {
            Dictionary< Guid, PJAWDataList.DeviceInfo > deviceList;
            // May yield null or an empty list, and Execute treats both as a failure.
            PJAWDatabaseSender.GetDeviceList( out deviceList );

            return deviceList;
        }
    }
}
