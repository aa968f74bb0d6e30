/*
 * Processes a firmware update ("UPFM") request. It reads the request ID, the target device IDs and
 * one or more tool download URLs from the message, then matches the IDs against the device list
 * obtained over a named pipe. Matches pass through a busy check, tool download and signature
 * verification before AwsRemoteClientAdapter is asked to run the update. At each stage devices
 * move between an OK list and parallel NG ID and reason lists, and the final
 * FirmwareUpdateRequestResult decides each device's result code. CreateCommand builds the reply,
 * which echoes the request ID; it is sent, then a control log entry is written.
 */
using Ionic.Zip;
using NamedPipe.Client;
using TALTEREL;
using TALTEREL.AppCommunicator;
using TALTEREL.FirmwareUpdate;
using PJAWDataList;
using RennoTo.AwsClientForRm;
using RennoTo.Config;
using RennoTo.Exceptions;
using RennoTo.Helper;
using RennoTo.Loggers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace RennoTo
{
    public class FirmwareUpdateCommand : CommandBase
    {
        public const string COMMAND_STRING = "UPFM";

        /// <summary>
        /// Tools are downloaded, extracted and verified in this folder under the common application
        /// data directory; the ?? only guards a null path.
        /// </summary>
        private string _downloadFolder = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) ?? "", @"Lorvolin\Advance Warning\FirmwareUpdate");        

        /// <summary>
        /// Static, so it is created on first use and shared by every instance.
        /// </summary>
        private static PipeClient _clientDb = null;

        public FirmwareUpdateCommand(string locationId, DateTime receiveDate)
            : base(locationId, receiveDate)
        {
        }


        public override async Task Execute(byte[] cmd)
        {
            byte[] requestId = new byte[8];
            // The 8-byte request ID at offset 4 is echoed unchanged as the reply's second field.
            Buffer.BlockCopy(cmd, 4, requestId, 0, 8);

            // The device count is read at offset 60, and fixed 40-byte device ID strings follow
            // from offset 64; e.g. a count of 2 puts the IDs at 64 and 104 and starts the URLs at
            // 144.
            int deviceCount = Utility.ByteToInt32(4, 60, cmd);

            Dictionary<Guid, FirmwareUpdateInfo> firmwareUpdateTargetList = new Dictionary<Guid, FirmwareUpdateInfo>();

            List<string> deviceIds = new List<string>();
            List<string> firmwareUpdateUrls = new List<string>();
            List<Guid> okDeviceList = new List<Guid>();
            List<string> ngDeviceList = new List<string>();
            List<string> ngReasonList = new List<string>();
            int pos = 64;
            for (int i = 0; i < deviceCount; i++)
            {
                deviceIds.Add(Utility.ByteToString(40, pos, ENCODE_NAME, cmd));
                pos = pos + 40;
            }

            // URLs follow the IDs up to the last four bytes. A string ends at the last zero of a
            // run of zeros that is followed by a non-zero byte, and its length includes those
            // zeros. E.g. bytes "ab\0cd\0" before the bottom give two URLs of 3 bytes each. The
            // final URL is emitted only if the byte after its last zero, the first bottom byte, is
            // non-zero.
            int length = 0;
            for (int i = pos; i < cmd.Length - 4; i++)
            {
                length++;
                if (cmd[i] == '\0' && cmd[i + 1] != '\0')
                {
                    string url = Utility.ByteToString(length, pos, ENCODE_NAME, cmd);
                    firmwareUpdateUrls.Add(url);
                    length = 0;
                    pos = i + 1;
                }
            }

            

            Dictionary<Guid, FirmwareUpdateInfo> deviceList = GetDeviceList();

            // An empty or failed device lookup throws before any reply is sent, whatever the
            // request contained.
            if (deviceList == null || deviceList.Count == 0)
            {
                throw new FailedToGetDeviceInformationsException();
            }

            // Each requested ID lands in one place: OK plus target when it parses and is known,
            // otherwise NG with a reason. NG IDs and reasons are always added in pairs so
            // GetLogMessage can index them together. A known ID listed twice makes Dictionary.Add
            // throw, which ends Execute without a reply.
            for (int i = 0; i < deviceIds.Count; i++)
            {
                if (Guid.TryParse(deviceIds[i], out var deviceId))
                {
                    if (deviceList.ContainsKey(deviceId))
                    {
                        okDeviceList.Add(deviceId);
                        firmwareUpdateTargetList.Add(deviceId, deviceList[deviceId]);
                    }
                    else
                    {
                        ngDeviceList.Add(GuidHelper.ToRequestResponseString(deviceId));
                        ngReasonList.Add("Not Exist in Projector List");
                    }
                }
                else
                {
                    ngDeviceList.Add(deviceIds[i]);
                    ngReasonList.Add("Failed to GUID Try Parse");
                }
            }

            // This default is used when nothing replaces it: if the ID check leaves no target,
            // every device's reply entry carries the InnerFailured code through
            // AddResultCodeToDeviceId.
            FirmwareUpdateRequestResult result = new FirmwareUpdateRequestResult()
            {
                RequestResult = ErrorId.FirmwareUpdateRequestInnerFailured
            };

            // PJAWService으로 획득하기.

            if (firmwareUpdateTargetList.Count > 0) // 비어있지 않을때는 PJAW에 물어본다
            {
                // The service's status call overwrites result. When it reports busy with a
                // non-null processing list, every target becomes NG with the busy code; otherwise
                // the targets continue.
                ErrorId resultCode = TALTEREL.AppCommunicator.PJAWServiceSender.GetFirmwareUpdateStatus(out result);
                if (resultCode == ErrorId.FirmwareUpdateRequestBusy)
                {
                    if (result?.ProcessingList != null)
                    {
                        foreach (var id in firmwareUpdateTargetList.Keys.ToList())
                        {
                            okDeviceList.Remove(id);
                            ngDeviceList.Add(id.ToString());
                            ngReasonList.Add(resultCode.ToString());
                        }
                        firmwareUpdateTargetList.Clear();
                    }
                }
            }
            if (firmwareUpdateTargetList.Count > 0)
            {
                // Each URL is downloaded in turn, and its path overwrites ToolPath on every
                // target, so with several URLs the last one processed wins. The first failure
                // stores an empty path and stops the loop.
                foreach (var url in firmwareUpdateUrls)
                {
                    var firmwareUpdateToolPath = DownloadFirmwareUpdateTool(url);
                    foreach (var id in firmwareUpdateTargetList.Keys)
                    {
                        firmwareUpdateTargetList[id].ToolPath = firmwareUpdateToolPath;
                    }
                    if (string.IsNullOrEmpty(firmwareUpdateToolPath))
                    {
                        break;
                    }
                }
                //ダウンロードに失敗したものがあれば全部NG
                if (firmwareUpdateTargetList.Values.Any(x => string.IsNullOrEmpty(x.ToolPath)))
                {
                    // An empty ToolPath moves all targets to NG with the download failure code.
                    // This includes a request with no URLs, where the empty value set by
                    // GetDeviceList remains.
                    result.RequestResult = ErrorId.FirmwareUpdateToolDownloadFailure;
                    foreach (var id in firmwareUpdateTargetList.Keys.ToList())
                    {
                        okDeviceList.Remove(id);
                        ngDeviceList.Add(id.ToString());
                        ngReasonList.Add(result.RequestResult.ToString());
                    }
                    firmwareUpdateTargetList.Clear();
                }
            }

            if (firmwareUpdateTargetList.Count > 0)
            {
                // Only targets that passed the busy check and have a verified tool reach the
                // adapter, which replaces result with its own outcome before the lists are
                // reconciled.
                var adpter = new AwsRemoteClientAdapter();
                adpter.RequestFirmwareUpdate(firmwareUpdateTargetList, out result); //펌웨어 업데이트! 구동

                //펌웨어 업데이트 결과 집계
                ReflectionFirmwareUpdateResults(okDeviceList, ngDeviceList, ngReasonList, result);

                // When no device remains OK, the downloaded tool files are deleted; errors while
                // deleting are ignored so the reply is still sent.
                if (okDeviceList.Count == 0)
                {
                    //펌웨어 업데이트 실행되지 않았다면 펌웨어 업데이트 툴을 삭제한다.
                    foreach (var kv in firmwareUpdateTargetList)
                    {
                        var info = kv.Value;
                        try
                        {
                            if (System.IO.File.Exists(info.ToolPath))
                            {
                                System.IO.File.Delete(info.ToolPath);
                            }
                        }
                        catch
                        {
                            ;
                        }
                    }
                }
            }

            // The reply is sent before the log entry is written, so an exception from the send
            // skips logging.
            byte[] response = CreateCommand(okDeviceList, ngDeviceList, result, requestId);        

            await SendResponce(new ArraySegment<byte>(response), COMMAND_STRING);

            ControlLogger.Write(ReceiveDate, GetLogMessage(okDeviceList, ngDeviceList, ngReasonList));
        }


        private Dictionary<Guid, FirmwareUpdateInfo> GetDeviceList()
        {
            Dictionary<Guid, FirmwareUpdateInfo> devicelist = new Dictionary<Guid, FirmwareUpdateInfo>();
            try
            {
                #region PJAWService로 기기목록을 획득한다
                // The device list comes from the service as object[0], cast to a Dictionary<Guid,
                // DeviceInfo>. Entries without base data are skipped, and each kept device starts
                // with an empty ToolPath.
                if (_clientDb == null)
                {
                    _clientDb = new PipeClient(PipeClient.Name.PJAWService);
                }
                _clientDb.SendData("GetDeviceList", out object[] resultObject);
                #endregion
                foreach (var kv in resultObject[0] as Dictionary<Guid, DeviceInfo>)
                {
                    if (kv.Value != null && kv.Value.DeviceBaseData != null)
                    {
                        FirmwareUpdateInfo info = new FirmwareUpdateInfo();
                        info.ModelName = kv.Value.DeviceBaseData.ModelName;
                        info.ToolPath = string.Empty;
                        info.IpAddressStr = kv.Value.DeviceBaseData.IpAddress.ToString();
                        devicelist.Add(kv.Key, info);
                    }
                }
            }
            catch
            {
                // Any failure, including a null or wrongly typed result, clears partial entries so
                // the caller sees an empty list and throws.
                devicelist.Clear();
            }
            return devicelist;
        }

        /// <summary>
        /// 커멘드 만들기
        /// </summary>
        /// <param name="okDeviceList">OK기기 리스트</param>
        /// <param name="ngDeviceList">NG기기 리스트</param>
        /// <param name="result">펌웨어 업데이트 결과</param>
        /// <returns></returns>
        private byte[] CreateCommand(IList<Guid> okDeviceList, IList<string> ngDeviceList, FirmwareUpdateRequestResult result, byte[] requestid)
        {
            // Reply layout: response header, 8-byte request ID, size, 40-byte location ID,
            // command, OK count, NG count, one 40-byte "id:code" entry per device with OK devices
            // first, then the bottom.
            int responseSize = 0;

            // 공통 헤더
            byte[] reqHead = Utility.StringToByte(4, ENCODE_NAME, RES_CMD2_HEAD);
            responseSize += reqHead.Length;

            // 요청ID
            byte[] request_id = new byte[8];
            Buffer.BlockCopy(requestid, 0, request_id, 0, 8);
            responseSize += request_id.Length;

            // 로케이션ID
            byte[] locationId = Utility.StringToByte(40, ENCODE_NAME, this._locationId);
            responseSize += locationId.Length;

            // 커멘드명 (전송)
            byte[] command = Utility.StringToByte(REQ_CMD_CODE_LENGTH, ENCODE_NAME, COMMAND_STRING);
            responseSize += command.Length;

            //OK기기 수
            byte[] ok_num = Utility.int32ToByte(REQ_CMD_CODE_LENGTH, okDeviceList.Count);
            responseSize += ok_num.Length;

            //NG기기 수
            byte[] ng_num = Utility.int32ToByte(REQ_CMD_CODE_LENGTH, ngDeviceList.Count);
            responseSize += ng_num.Length;

            List<byte[]> deviceList = new List<byte[]>();
            // OK IDs are formatted with GuidHelper.ToRequestResponseString, while NG entries are
            // sent as stored, which may be unparsed text from the request.
            foreach (var deviceId in okDeviceList.Select(id => GuidHelper.ToRequestResponseString(id)).Concat(ngDeviceList))
            {
                var keyString = AddResultCodeToDeviceId(deviceId, result);
                var byteArray = Utility.StringToByte(40, ENCODE_NAME, keyString);  //GUID는 40바이트를 확보 규격                
                deviceList.Add(byteArray);
                responseSize += byteArray.Length;
            }

            // ボトム
            byte[] bottom = Utility.StringToByte(BOTTOM_CODE_LENGTH, ENCODE_NAME, RES_CMD2_BOTTOM);
            responseSize += bottom.Length;
            // The extra 4 covers the size field, whose bytes are created only after the total is
            // known. E.g. one OK and one NG device with four-byte codes gives 4+8+40+4+4+4+80+4+4
            // = 152.
            responseSize += 4;
            byte[] responseSizeByte = Utility.int32ToByte(REQ_CMD_CODE_LENGTH, responseSize);

            List<byte> cmd = new List<byte>();
            cmd.AddRange(reqHead);
            cmd.AddRange(request_id);
            cmd.AddRange(responseSizeByte);
            cmd.AddRange(locationId);
            cmd.AddRange(command);
            cmd.AddRange(ok_num);
            cmd.AddRange(ng_num);

            foreach (var d in deviceList)
            {
                cmd.AddRange(d);
            }
            cmd.AddRange(bottom);

            return cmd.ToArray();
        }

        private string AddResultCodeToDeviceId(string deviceId ,FirmwareUpdateRequestResult result)
        {
            string BuildResult(ErrorId errorId)
            { 
                int code = ConvertErrorIdToResultCode(errorId);
                return (deviceId + ":" + code.ToString() );
            }

            // On overall success, the device's own code comes from OkList, then NgList; an
            // unparsable ID or one in neither list gets InnerFailured. Any other overall result is
            // given to every device alike.
            if (result.RequestResult == ErrorId.Success)
            {
                if (Guid.TryParse(deviceId, out Guid id))
                {
                    if (result.OkList.TryGetValue(id, out ErrorId errorId_ok))
                    {
                        return BuildResult(errorId_ok);
                    }

                    if (result.NgList.TryGetValue(id, out ErrorId errorId_ng))
                    {
                        return BuildResult(errorId_ng);
                    }
                }
                
                return BuildResult(ErrorId.FirmwareUpdateRequestInnerFailured);
            }
            else
            {
                return BuildResult(result.RequestResult);
            }
        }

        /// <summary>
        /// 로그 메세지 만들기
        /// </summary>
        /// <param name="okDeviceList">OK기기 리스트</param>
        /// <param name="ngDeviceList">NG기기 리스트</param>
        /// <param name="ngReasonList">NG원인 리스트</param>
        /// <returns></returns>
        private string GetLogMessage(IList<Guid> okDeviceList, IList<string> ngDeviceList, IList<string> ngReasonList)
        {
            // With NG devices there is one line per NG device, each repeating the OK and NG
            // totals; otherwise there is a single success line.
            if (ngDeviceList.Count > 0)
            {
                string resultMessage = string.Empty;

                for (int i = 0; i < ngDeviceList.Count; i++)
                {
                    resultMessage += ReceiveDate.ToString("yyyy/MM/dd HH:mm:ss") + " " +
                                     string.Format("[{0}:1 Error] [OK:{1}] ", COMMAND_STRING, okDeviceList.Count) +
                                     string.Format("[NG:{0}] [{1}: {2}]", ngDeviceList.Count, ngDeviceList[i], ngReasonList[i]) + Environment.NewLine;
                }
                return resultMessage;
            }
            else
            {
                return ReceiveDate.ToString("yyyy/MM/dd HH:mm:ss") + " " + $"[{COMMAND_STRING}:0 Success]" + Environment.NewLine;
            }
        }

        #region URI로부터 툴을 다운로드 및 압축해제, 서명 체크, 성공시 경로 리턴 아닐시 빈 문자열 리턴
        private string DownloadFirmwareUpdateTool(string url)
        {
            try
            {
                if (System.IO.Directory.Exists(_downloadFolder) == false)
                {
                    System.IO.Directory.CreateDirectory(_downloadFolder);
                }
                // The file name is the first slash-preceded segment ending in .zip, and anything
                // up to an "=" is dropped; e.g. a segment "get?f=tool.zip" gives "tool.zip". With
                // several "=" everything after the first is kept, and a segment with no "=" is
                // used whole because IndexOf returns -1.
                var filename = Regex.Match(url, @"(?<=/)[^/]+\.zip", RegexOptions.IgnoreCase).Value;
                var filename_array = filename.Split(new[] { '=' });
                string zipName = filename;
                if (filename_array.Length == 2)
                {
                    zipName = filename_array[1];
                }
                else
                {
                    int index = filename.IndexOf("=");
                    zipName = filename.Substring(index + 1, filename.Length - index - 1);
                }
                string zipFileFullPath = System.IO.Path.Combine(_downloadFolder, zipName);
                // The archive must contain an exe named like the zip; this path is what gets
                // verified and returned.
                string exeFileFullPath = zipFileFullPath.Replace(".zip", ".exe");
                var serverInfo = ServerInfoCache.GetData();

                HttpClientHandler handler = new HttpClientHandler()
                {
                    Credentials = new System.Net.NetworkCredential(serverInfo.UserName, serverInfo.Password),
                };

                using (var client = new HttpClient(handler))
                {
                    // The HTTP calls run synchronously; a non-success status throws and, like any
                    // other error here, makes the method return an empty path.
                    var response = client.GetAsync(url, HttpCompletionOption.ResponseHeadersRead).GetAwaiter().GetResult();
                    response.EnsureSuccessStatusCode();
                    using (var stream = response.Content.ReadAsStreamAsync().GetAwaiter().GetResult())
                    using (var fs = new System.IO.FileStream(zipFileFullPath, System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.None))
                    {
                        stream.CopyTo(fs);
                    }
                }

                using (ZipFile zip = ZipFile.Read(zipFileFullPath))
                {
                    // An exe left from an earlier download is removed before extraction, so the
                    // file verified below comes from this archive.
                    if (System.IO.File.Exists(exeFileFullPath))
                    {
                        System.IO.File.Delete(exeFileFullPath);
                    }
                    zip.ExtractAll(_downloadFolder);                    
                }

                System.IO.File.Delete(zipFileFullPath);

                // Success requires a passing signature check and an existing exe; the zip has
                // already been deleted at this point.
                if (VerifyDigitalSignature(exeFileFullPath))
                {
                    if (System.IO.File.Exists(exeFileFullPath) == false)
                    {
                        return string.Empty;
                    }

                    return exeFileFullPath;
                }
                else
                {
                    return string.Empty;
                }
            }
            catch (Exception ex)
            {
                EventLogger.Instance.WriteErrorTrace("An exception occurred while retrieving the Firmware Update tool.", ex);
                return string.Empty;
            }
        }

        /// <summary>
        /// 디지털 사인 검사
        /// </summary>
        /// <param name="filepath"></param>
        /// <returns></returns>
        private bool VerifyDigitalSignature(string filepath)
        {
            // Both checks must pass: the embedded signer certificate must have an issuer, and
            // WinVerifyTrust must accept the file. Any exception, such as a file without a
            // readable certificate, gives false.
            bool ret = true;
            try
            {
                var cert = new System.Security.Cryptography.X509Certificates.X509Certificate2(filepath);
                if (cert.Issuer == String.Empty)
                {
                    ret = false;
                }
                if (!IsAuthenticodeTrusted(filepath))
                {
                    ret = false;
                }
            }
            catch
            {
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// Well-known action ID that selects the generic Authenticode verification policy of
        /// WinVerifyTrust.
        /// </summary>
        private static readonly Guid WINTRUST_ACTION_GENERIC_VERIFY_V2 = new Guid("00AAC56B-CD44-11d0-8CC2-00C04FC295EE");

        /// <summary>
        /// Field order and types mirror the native structure, so members must not be reordered.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct WINTRUST_FILE_INFO
        {
            public uint cbStruct;
            [MarshalAs(UnmanagedType.LPWStr)] public string pcwszFilePath;
            public IntPtr hFile;
            public IntPtr pgKnownSubject;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct WINTRUST_DATA
        {
            public uint cbStruct;
            public IntPtr pPolicyCallbackData;
            public IntPtr pSIPClientData;
            public uint dwUIChoice;
            public uint fdwRevocationChecks;
            public uint dwUnionChoice;
            public IntPtr pFile;
            public uint dwStateAction;
            public IntPtr hWVTStateData;
            public IntPtr pwszURLReference;
            public uint dwProvFlags;
            public uint dwUIContext;
            public IntPtr pSignatureSettings;
        }

        [DllImport("wintrust.dll", ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int WinVerifyTrust(IntPtr hwnd, [MarshalAs(UnmanagedType.LPStruct)] Guid pgActionID, ref WINTRUST_DATA pWVTData);

        private static bool IsAuthenticodeTrusted(string filepath)
        {
            // The file info is marshaled into unmanaged memory because WINTRUST_DATA holds only a
            // pointer to it. DestroyStructure frees the marshaled path string before FreeHGlobal
            // releases the block.
            var fileInfo = new WINTRUST_FILE_INFO { cbStruct = (uint)Marshal.SizeOf(typeof(WINTRUST_FILE_INFO)), pcwszFilePath = filepath };
            IntPtr pFile = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(WINTRUST_FILE_INFO)));
            try
            {
                Marshal.StructureToPtr(fileInfo, pFile, false);
                // No UI is shown and a file is verified; the unset fields stay zero.
                // WinVerifyTrust returns 0 only when the file is trusted.
                var data = new WINTRUST_DATA
                {
                    cbStruct = (uint)Marshal.SizeOf(typeof(WINTRUST_DATA)),
                    dwUIChoice = 2,    // WTD_UI_NONE
                    dwUnionChoice = 1, // WTD_CHOICE_FILE
                    pFile = pFile
                };
                try
                {
                    return WinVerifyTrust(IntPtr.Zero, WINTRUST_ACTION_GENERIC_VERIFY_V2, ref data) == 0;
                }
                finally
                {
                    Marshal.DestroyStructure(pFile, typeof(WINTRUST_FILE_INFO));
                }
            }
            finally
            {
                Marshal.FreeHGlobal(pFile);
            }
        }
        #endregion


        /// <summary>
        /// 펌웨어 업데이트 결과 집계 (Aws Client)
        /// </summary>
        /// <param name="okDeviceList"></param>
        /// <param name="ngDeviceList"></param>
        /// <param name="ngReasonList"></param>
        /// <param name="result"></param>
        private void ReflectionFirmwareUpdateResults(List<Guid> okDeviceList, List<string> ngDeviceList, List<string> ngReasonList, FirmwareUpdateRequestResult result)
        {
            // A non-success result moves every OK device to NG with the overall code. On success,
            // every NgList entry is added to the NG lists with its own code, and those devices are
            // removed from the OK list.
            if (result.RequestResult != ErrorId.Success)
            {
                foreach (var deviceId in okDeviceList)
                {
                    ngDeviceList.Add(deviceId.ToString());
                    ngReasonList.Add(result.RequestResult.ToString());
                }
                okDeviceList.Clear();
            }
            else
            {
                if (result.NgList.Count > 0)
                {
                    foreach (var kv in result.NgList)
                    {
                        ngDeviceList.Add(kv.Key.ToString());
                        ngReasonList.Add(kv.Value.ToString());
                    }

                    var ngGuids = new HashSet<Guid>(result.NgList.Keys);

                    okDeviceList.RemoveAll(deviceId => ngGuids.Contains(deviceId));
                }
            }
        }
    }
}
