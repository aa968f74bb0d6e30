/*
 * Connects to a projector over TCP with the PJLink text protocol, authenticates, and then sends
 * single commands and parses their single replies. ClsPJLink owns one TcpClient and NetworkStream.
 * Connect must succeed before any other call. Every request follows the same path:
 * MakePJLinkCommand builds the text, the ASCII bytes are written, GetRecvCommand collects the
 * reply up to a carriage return, and either GetProjInfo or CheckSetRecvCommand turns that reply
 * into a value or an error code. SyvaLin wraps the class behind an object handle, and
 * ClsPJLinkErrInfo, ClsPJLinkProjInfo and the lamp classes carry the results.
 */
using System;
using System.Text;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Threading;
using System.Collections.Generic;

namespace SyvaLin
{
    /// <summary>
    /// Holds one projector connection. The send and receive buffers are fields shared by every
    /// request, so an instance should carry only one request and reply at a time.
    /// </summary>
    internal class ClsPJLink
    {
        /// <summary>
        /// TCP port that Connect dials for every projector.
        /// </summary>
        const int PJLINK_PORT = 4352;

        const string COMMAND_HEADER = "%";    // コマンドヘッダー
        /*----------------------------
         * PJLink1 - Rev.1.0以降
         *----------------------------*/
        const string COMMAND_PJLINK_CLASS = "1";
        /// <summary>
        /// Class digit placed after the "%" header. Input-select commands can use "2" when the
        /// caller asks for class 2; every other command uses "1".
        /// </summary>
        const string COMMAND_PJLINK_CLASS2 = "2";
        /// <summary>
        /// A reply counts as complete only when a carriage return arrives, and GetProjInfo rejects
        /// replies that do not end with one.
        /// </summary>
        const string COMMAND_END_CR = "\r";    // コマンドフッター
        /// <summary>
        /// Replies carry their value after the first "="; parsers take everything after it.
        /// </summary>
        const string COMMAND_EQUAL = "=";

		// 電源
        const string COMMAND_POWER = "POWR";
        /// <summary>
        /// Full command bodies. MakePJLinkCommand prefixes the header and class digit and appends
        /// the terminator.
        /// </summary>
        const string COMMAND_POWER_ON = "POWR 1";
        const string COMMAND_POWER_OFF = "POWR 0";
        const string COMMAND_POWER_INFO = "POWR ?";



        // 入力
        const string COMMAND_INPUT = "INPT";
        /// <summary>
        /// MakePJLinkCommand appends the input index to these bodies. For example, "INPT 1" with
        /// index "2" becomes "INPT 12".
        /// </summary>
        const string COMMAND_INPUT_RGB = "INPT 1";
        const string COMMAND_INPUT_VIDEO = "INPT 2";
        const string COMMAND_INPUT_DIGITAL = "INPT 3";
        const string COMMAND_INPUT_STORAGE = "INPT 4";
        const string COMMAND_INPUT_NETWORK = "INPT 5";
        const string COMMAND_INPUT_INFO = "INPT ?";

        // 音画停止
        const string COMMAND_AVMUTE = "AVMT";
        /// <summary>
        /// The two digits are the mute target followed by 1 for on or 0 for off, so "AVMT 31" and
        /// "AVMT 30" form a pair.
        /// </summary>
        const string COMMAND_AVMUTE_VIDEO = "AVMT 11";
        const string COMMAND_AVMUTE_VIDEO_OFF = "AVMT 10";
        const string COMMAND_AVMUTE_AUDIO = "AVMT 21";
        const string COMMAND_AVMUTE_AUDIO_OFF = "AVMT 20";
        const string COMMAND_AVMUTE_AVBOTH = "AVMT 31";
        const string COMMAND_AVMUTE_AVBOTH_OFF = "AVMT 30";
        const string COMMAND_AVMUTE_INFO = "AVMT ?";

        // 情報
        const string COMMAND_ERROR_INFO = "ERST ?";
        /// <summary>
        /// Query bodies. Their replies are parsed by GetProjInfo, which keeps the text after "=".
        /// </summary>
        const string COMMAND_LAMP_INFO = "LAMP ?";
        const string COMMAND_INPUT_LIST_INFO = "INST ?";
        const string COMMAND_NAME_INFO = "NAME ?";
        const string COMMAND_DEVELOPER_INFO = "INF1 ?";
        const string COMMAND_MODEL_INFO = "INF2 ?";
        const string COMMAND_OTHER_INFO = "INFO ?";
        const string COMMAND_CLASS_INFO = "CLSS ?";
        /*----------------------------*/

        /*----------------------------
         * PJLink2 - Rev.2.00以降
         *----------------------------*/
        const string COMMAND_PJLINK2 = "PJLINK 2";
        /*----------------------------*/

        const string RECV_OK = "OK";      // 規定コマンドの受信（＝OK）
        /// <summary>
        /// Reply codes are matched as substrings of the upper-cased reply, not as exact tokens.
        /// </summary>
        const string RECV_UNDEFINED = "ERR1"; // 未定義コマンド
        const string RECV_OUTOFRANGE = "ERR2";// 範囲外パラメーター
        const string RECV_TIMEOUT = "ERR3";// PJタイムアウト
        const string RECV_ABNORMAL = "ERR4";// PJ故障
        /// <summary>
        /// Greeting prefixes from the device. Connect checks the upper-cased greeting for "PJLINK
        /// 1" first, then "PJLINK 2", then "PJLINK 0".
        /// </summary>
        const string RECV_PASSWORD2_ON = "PJLINK 2"; // PJLink2パスワーあり
        const string RECV_PASSWORD_ON = "PJLINK 1"; // PJLink1パスワーあり
        const string RECV_PASSWORD_OFF = "PJLINK 0";// パスワードなし
        const string RECV_PASSWORD_ERROR = "PJLINK ERRA";// PJLinkパスワードエラー


        #region private static readonly Definition
        // 入力チェック間隔
        private static readonly int INPUT_CHECK_INTERVAL = 200;
        // 入力チェック最大リトライ数
        private static readonly int INPUT_CHECK_ROOP_MAX = 50;
        // PJLink通信タイムアウト時間(ms)
        private static readonly int PJLINK_TIMEOUT = 10000;
        // PJLink通信受信待機時間(ms)
        private static readonly int PJLINK_RECV_WAIT = 200;
        /// <summary>
        /// The receive loop sleeps PJLINK_RECV_WAIT between reads and gives up with an empty reply
        /// once the accumulated sleep reaches this value, which is 20 sleeps of 200 ms. Each Read
        /// can also block for up to PJLINK_TIMEOUT on its own.
        /// </summary>
        private static readonly int PJLINK_RECV_WAIT_MAX = 4000;

        #endregion
        
        #region private variables

        /// <summary>
        /// コネクション
        /// </summary>
        TcpClient _tcp = null;

        /// <summary>
        /// ネットワークストリーム
        /// </summary>
        NetworkStream _ns = null;

        /// <summary>
        /// パスワード認証用暗号オブジェクト
        /// </summary>
        System.Security.Cryptography.MD5CryptoServiceProvider _md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
        /// <summary>
        /// Hash objects kept for the life of the instance and used only in Connect to answer the
        /// greeting's challenge.
        /// </summary>
        System.Security.Cryptography.SHA256CryptoServiceProvider _sha256 = new System.Security.Cryptography.SHA256CryptoServiceProvider();
        /// <summary>
        /// 送信用のByte配列
        /// </summary>
        byte[] _sendBytes = new byte[256];

        /// <summary>
        /// 受信用のByte配列
        /// </summary>
        byte[] _recvBytes = new byte[256];

        #endregion
        #region publick Method

        /// <summary>
        /// PJLinkの接続（切断はDisconnect）
        /// </summary>
        /// <param name="projInfo"></param>
        /// <param name="checkModel"></param>
        /// <param name="bPJLink2InputSetting"></param>
        /// <returns>ClsPJLinkErrInfoの値</returns>
        public int Connect(ClsPJLinkProjInfo projInfo, bool checkModel, bool bPJLink2InputSetting)
        {
            // Returns PJLINK_OK only when the socket is open, authentication is accepted, and the
            // optional model check passes. On every other result the connection has already been
            // closed.
            int iRet = 0;
            string strRecvCommand = null;
            string strMD5Pass = null;
            string RecvBuf = string.Empty;
            try
            {
                // A new client is created on each call, replacing any earlier one on this
                // instance.
                _tcp = new TcpClient();
                _tcp.Connect(projInfo.IPAddress, PJLINK_PORT);
                _ns = _tcp.GetStream();
                _ns.ReadTimeout = PJLINK_TIMEOUT;
                _ns.WriteTimeout = PJLINK_TIMEOUT;

                // The first line from the device is its greeting, which selects one of the
                // authentication branches below.
                strRecvCommand = this.GetRecvCommand(false);
                RecvBuf = strRecvCommand.ToUpper();// 上限化
                if (RecvBuf.IndexOf(RECV_PASSWORD_ON) != -1)// MD5認証
                {
                    strMD5Pass = strRecvCommand.TrimEnd(new char[] { '\r' });
                    // The challenge is the last space-separated token of the greeting, with the
                    // password appended. For example, "PJLINK 1 abcd1234\r" becomes "abcd1234"
                    // followed by the password.
                    strMD5Pass = strMD5Pass.Substring(strMD5Pass.LastIndexOf(" ") + 1) + projInfo.Password;
                    // The digest is sent as lowercase hex without dashes and immediately followed
                    // by the model query, so one write carries both authentication and the first
                    // command. bPJLink2InputSetting has no effect on this query, because
                    // MODEL_INFO is not an input command.
                    strMD5Pass = BitConverter.ToString(_md5.ComputeHash(Encoding.ASCII.GetBytes(strMD5Pass))).ToLower().Replace("-", "")
                        + this.MakePJLinkCommand(EnuPJLinkCommand.MODEL_INFO, null, bPJLink2InputSetting);
                }
                else if (RecvBuf.IndexOf(RECV_PASSWORD2_ON) != -1)// SHA256認証
                {
                    // Same challenge handling as the MD5 branch, but the digest is SHA-256.
                    strMD5Pass = strRecvCommand.TrimEnd(new char[] { '\r' });
                    strMD5Pass = strMD5Pass.Substring(strMD5Pass.LastIndexOf(" ") + 1) + projInfo.Password;
                    strMD5Pass = BitConverter.ToString(_sha256.ComputeHash(Encoding.ASCII.GetBytes(strMD5Pass))).ToLower().Replace("-", "")
                        + this.MakePJLinkCommand(EnuPJLinkCommand.MODEL_INFO, null, bPJLink2InputSetting);
                }
                else if (RecvBuf.IndexOf(RECV_PASSWORD_OFF) != -1)// パスワードなし認証
                {
                    // A configured password against a device that asks for none is reported as a
                    // password mismatch rather than ignored. A null Password counts as no
                    // password, the same as string.Empty.
                    if (!string.IsNullOrEmpty(projInfo.Password))
                    {
                        // パスワードを持っている状態だったら、
                        // パスワードの不一致エラーを返す。
                        this.Disconnect();
                        return ClsPJLinkErrInfo.PJLINK_ERR_PASSWORD;
                    }

                    // With no password required, only the model query "%1INF2 ?\r" is sent.
                    strMD5Pass = this.MakePJLinkCommand(EnuPJLinkCommand.MODEL_INFO, null, bPJLink2InputSetting);
                }
                else
                {
                    // A greeting that matches none of the three prefixes means the peer is not
                    // answering as PJLink.
                    this.Disconnect();
                    return ClsPJLinkErrInfo.PJLINK_ERR_NO_PJLINK;
                }
                // This byte array is written on every pass of the loop below, so a retry resends
                // the digest and the query together.
                _sendBytes = Encoding.ASCII.GetBytes(strMD5Pass);

                // 送信
                for (int iCount = 0; iCount < 3; iCount++)
                {
                    // Up to three attempts, 2 s apart. Only an ERR3 or ERR4 model reply leads to
                    // another pass; every other outcome breaks out with a result.
                    _ns.Write(_sendBytes, 0, _sendBytes.Length);
                    strRecvCommand = GetRecvCommand(false);

                    RecvBuf = strRecvCommand.ToUpper();// 上限化
                    // A rejected password ends the attempts at once, whatever checkModel says.
                    if (RecvBuf.IndexOf(RECV_PASSWORD_ERROR) != -1)
                    {
                        iRet = ClsPJLinkErrInfo.PJLINK_ERR_PASSWORD;
                        break;
                    }

                    // Without a model check, any reply that is not a password error counts as
                    // success, including an empty one.
                    if (checkModel)
                    {
                        // 機種名取得確認
                        if (strRecvCommand == string.Empty)
                        {
                            iRet = ClsPJLinkErrInfo.PJLINK_ERR_EXCEPTION;
                            break;
                        }
                        strRecvCommand = strRecvCommand.TrimEnd(new char[] { '\r' });
                        // The model name is the text after the first "=". When there is no "=",
                        // IndexOf returns -1 and the whole reply is used.
                        string ModelName = strRecvCommand.Substring(strRecvCommand.IndexOf(COMMAND_EQUAL) + 1);
                        // ERR3 or ERR4 leaves PJLINK_ERR_PJERROR as the result if all three
                        // attempts end this way.
                        if (RECV_ABNORMAL == ModelName || RECV_TIMEOUT == ModelName)
                        {
                            iRet = ClsPJLinkErrInfo.PJLINK_ERR_PJERROR;
                            /** 電源OFFで一瞬ERR4を返すPJL対策 **/
                            // OFF状態なのでリトライする
                        }
                        else
                        {
                            // ERR1 means the device does not answer the model query. That is
                            // accepted only when the caller expects no model.
                            if (RECV_UNDEFINED == ModelName)
                            {
                                if (string.IsNullOrEmpty(projInfo.ModelName))
                                {
                                    iRet = ClsPJLinkErrInfo.PJLINK_OK;
                                    break;
                                }
                                else
                                {
                                    iRet = ClsPJLinkErrInfo.PJLINK_ERR_PJERROR;
                                    break;
                                }
                            }
                            else
                            {
                                // An empty model reply is accepted. Otherwise the name must equal
                                // projInfo.ModelName exactly, with case counting.
                                if (ModelName != string.Empty && ModelName != projInfo.ModelName)
                                {
                                    //機種名不一致
                                    iRet = ClsPJLinkErrInfo.PJLINK_ERR_MODEL_DIFFERENT;
                                    break;
                                }
                                else
                                {
                                    iRet = ClsPJLinkErrInfo.PJLINK_OK;
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        iRet = ClsPJLinkErrInfo.PJLINK_OK;
                        break;
                    }
                    // Reached only after an ERR3 or ERR4 model reply.
                    Thread.Sleep(2000);
                }
            }
            catch
            {
                // Any socket, parsing or hashing exception becomes a generic exception code, and
                // the connection is closed below.
                iRet = ClsPJLinkErrInfo.PJLINK_ERR_EXCEPTION;
            }

            // Closes the connection on every failure path, so the caller never has to disconnect
            // after a failed Connect.
            if (iRet != ClsPJLinkErrInfo.PJLINK_OK)
            {
                this.Disconnect();
            }

            return iRet;
        }

		/// <summary>
		/// Queries the device in a fixed order and stores each value in projInfo, stopping at the
		/// first failure. Fields filled before that failure stay updated, and later fields keep
		/// their old values.
		/// </summary>
		public int GetInfo(ClsPJLinkProjInfo projInfo)
		{
			int iRet;
			string strRecvInfo = string.Empty;
			iRet = this.GetPowerInfo(projInfo);
			if (iRet != ClsPJLinkErrInfo.PJLINK_OK)
			{
				return iRet;
			}

			iRet = this.GetProjInfo(EnuPJLinkCommand.INPUT_INFO, ref strRecvInfo);
			if (iRet != ClsPJLinkErrInfo.PJLINK_OK)
			{
				return iRet;
			}
			// Device error replies such as "ERR3" come back from GetProjInfo as ordinary values
			// with PJLINK_OK, so they are stored here as text.
			projInfo.InputInfo = strRecvInfo;

			iRet = this.GetProjInfo(EnuPJLinkCommand.AVMUTE_INFO, ref strRecvInfo);
			if (iRet != ClsPJLinkErrInfo.PJLINK_OK)
			{
				return iRet;
			}
			projInfo.AVMuteInfo = strRecvInfo;

			iRet = this.GetProjInfo(EnuPJLinkCommand.ERROR_INFO, ref strRecvInfo);
			if (iRet != ClsPJLinkErrInfo.PJLINK_OK)
			{
				return iRet;
			}
			projInfo.ErrorInfo = strRecvInfo;

			iRet = this.GetProjInfo(EnuPJLinkCommand.LAMP_INFO, ref strRecvInfo);
			if (iRet != ClsPJLinkErrInfo.PJLINK_OK)
			{
				return iRet;
			}
			// Lamp entries replace those stored in projInfo.LampInfo by any earlier call on the
			// same object.
			this.GetLampStatus(projInfo, strRecvInfo);

			iRet = this.GetProjInfo(EnuPJLinkCommand.INPUT_LIST_INFO, ref strRecvInfo);
			if (iRet != ClsPJLinkErrInfo.PJLINK_OK)
			{
				return iRet;
			}
			projInfo.InputList = strRecvInfo;

			iRet = this.GetProjInfo(EnuPJLinkCommand.NAME_INFO, ref strRecvInfo);
			if (iRet != ClsPJLinkErrInfo.PJLINK_OK)
			{
				return iRet;
			}
			projInfo.Name = strRecvInfo;

			iRet = this.GetProjInfo(EnuPJLinkCommand.DEVELOPER_INFO, ref strRecvInfo);
			if (iRet != ClsPJLinkErrInfo.PJLINK_OK)
			{
				return iRet;
			}
			projInfo.Developer = strRecvInfo;

			iRet = this.GetProjInfo(EnuPJLinkCommand.MODEL_INFO, ref strRecvInfo);
			if (iRet != ClsPJLinkErrInfo.PJLINK_OK)
			{
				return iRet;
			}
			// Overwrites the ModelName the caller may later rely on for Connect's model check on
			// the same object.
			projInfo.ModelName = strRecvInfo;

			iRet = this.GetProjInfo(EnuPJLinkCommand.OTHER_INFO, ref strRecvInfo);
			if (iRet != ClsPJLinkErrInfo.PJLINK_OK)
			{
				return iRet;
			}
			projInfo.OtherInfo = strRecvInfo;

			iRet = this.GetProjInfo(EnuPJLinkCommand.CLASS_INFO, ref strRecvInfo);
			if (iRet != ClsPJLinkErrInfo.PJLINK_OK)
			{
				return iRet;
			}
			projInfo.ClassInfo = strRecvInfo;
			return iRet;
		}
		/// <summary>
		///	電源状態取得
		/// </summary>
		/// <param name="projInfo">取得先</param>
		/// <returns></returns>
		public int GetPowerInfo(ClsPJLinkProjInfo projInfo)
		{
			// Stores the power reply text, for example "1" from "%1POWR=1\r". On failure PowerInfo
			// is left unchanged.
			string strRecvInfo = string.Empty;
			int iRet;

			// パワー取得
			iRet = this.GetProjInfo(EnuPJLinkCommand.POWER_INFO, ref strRecvInfo);
			if (iRet != ClsPJLinkErrInfo.PJLINK_OK)
			{
				return iRet;
			}

			projInfo.PowerInfo = strRecvInfo;
			return iRet;
		}
        /// <summary>
        /// 電源ON
        /// </summary>
        /// <returns></returns>
        public int SetPowerOn()
        {
            // Thin wrappers that map a bool to the POWER_ON or POWER_OFF command.
            return SetPower(true);
        }
        /// <summary>
        /// 電源OFF
        /// </summary>
        /// <returns></returns>
        public int SetPowerOff()
        {
            return SetPower(false);
        }
        /// <summary>
        /// 電源ON/OFF
        /// </summary>
        /// <param name="onoff">true:ON false:OFF</param>
        /// <returns></returns>
        public int SetPower(bool onoff)
        {
            EnuPJLinkCommand cmd;
            if (onoff)
            {
                // ON
                cmd = EnuPJLinkCommand.POWER_ON;
            }
            else
            {
                // OFF
                cmd = EnuPJLinkCommand.POWER_OFF;
            }
            // Any command value is accepted here. Non-power values are still sent, but the reply
            // check then looks for "POWR".
            return SetPower(cmd);
        }
        /// <summary>
        /// 電源設定
        /// </summary>
        /// <param name="commandInfo"></param>
        /// <returns></returns>
        public int SetPower(EnuPJLinkCommand commandInfo)
        {
            // Unlike GetProjInfo, this method has no try block, so a write failure on the stream
            // propagates to the caller.
            string sendCommand = string.Empty;
            string recvCommand = string.Empty;

            // パラメーターのチェック
            sendCommand = this.MakePJLinkCommand(commandInfo, null, false);
            if (string.IsNullOrEmpty(sendCommand))
            {
                return ClsPJLinkErrInfo.PJLINK_ERR_ARGUMENT;
            }

            _sendBytes = Encoding.ASCII.GetBytes(sendCommand);

            // 送信
            _ns.Write(_sendBytes, 0, _sendBytes.Length);
            // Reads the reply to the command just written. An empty string means no complete reply
            // arrived.
            recvCommand = this.GetRecvCommand(false);


            // For example, "%1POWR=OK\r" gives PJLINK_OK, and "%1POWR=ERR3\r" gives
            // PJLINK_ERR_TIMEOUT.
            return this.CheckSetRecvCommand(COMMAND_POWER, recvCommand);
        }

		/// <summary>
		/// 入力設定
		/// </summary>
		/// <param name="commandInfo"></param>
		/// <param name="inputIndex"></param>
		/// <returns></returns>
		public int SetInput(EnuPJLinkCommand commandInfo, string inputIndex, string definedParameter, bool isERR3ModelName, bool bPjlink2Input)
		{
			// Sends one input-select command. When the device answers ERR3 and isERR3ModelName is
			// set, the method polls the current input to decide whether the switch actually
			// happened.
			int iRet = ClsPJLinkErrInfo.PJLINK_OK;
			string sendCommand = string.Empty;
			string recvCommand = string.Empty;

			// パラメーターのチェック
			if (string.IsNullOrEmpty(definedParameter))
			{
				// With no predefined parameter, the command is built from the enum and a
				// one-character index, which must pass isIndexInLimit.
				sendCommand = this.MakePJLinkCommand(commandInfo, inputIndex, bPjlink2Input);
			}
			else
			{
				// A predefined parameter is sent verbatim after "INPT ". Its content is not
				// checked.
				sendCommand = this.MakePJLinkInputCommand(definedParameter, bPjlink2Input);
			}

			// An empty command means the index was rejected or the enum is not a sendable command.
			if (string.IsNullOrEmpty(sendCommand))
			{
				return ClsPJLinkErrInfo.PJLINK_ERR_ARGUMENT;
			}


			_sendBytes = Encoding.ASCII.GetBytes(sendCommand);

			// 送信
			_ns.Write(_sendBytes, 0, _sendBytes.Length);
			recvCommand = this.GetRecvCommand(false);

			iRet = this.CheckSetRecvCommand(COMMAND_INPUT, recvCommand);
			// Without this flag, an ERR3 reply is returned to the caller as PJLINK_ERR_TIMEOUT.
			if (isERR3ModelName)
			{
				if (iRet == ClsPJLinkErrInfo.PJLINK_ERR_TIMEOUT)
				{
					// Retries up to 50 times with 200 ms between tries, so the polling can wait
					// about 10 s beyond the request times.
					int iROOP = 0;	// パワーON直後は、現在入力が取得できない為、リトライする
					do
					{
						// ERR3が返ってきた場合、入力切り替え成功か不明であるため機種から
						// 入力切り替え成功を確認する
						if (this.GetProjInfo(EnuPJLinkCommand.INPUT_INFO, ref recvCommand) == 0)
						{
							// GetProjInfo returns the text after "=", so an ERR3 reply to the
							// input query shows up here as the string "ERR3".
							if (recvCommand == RECV_TIMEOUT)
							{
								// 機種から入力切り替えの取得ができなかった場合
								// 取得できるまでリトライする
								Thread.Sleep(INPUT_CHECK_INTERVAL);
								iROOP++;
								continue;
							}

							// A mismatching input leaves the result at PJLINK_ERR_TIMEOUT. It does
							// not become a separate error.
							if (this.CheckRecvInputInfo(commandInfo, inputIndex, recvCommand))
							{
								//機種から入力切り替え成功と確認
								iRet = ClsPJLinkErrInfo.PJLINK_OK;
							}

						}

						// Any reply other than ERR3, including a failed query, ends the polling
						// after one check.
						break;
					} while (iROOP < INPUT_CHECK_ROOP_MAX);
				}
			}

			return iRet;
		}

		/// <summary>
		/// AVミュート設定
		/// </summary>
		/// <param name="commandInfo"></param>
		/// <param name="definedParameter"></param>
		/// <returns></returns>
		public int SetAVMute(EnuPJLinkCommand commandInfo, string definedParameter)
		{
			// Same send, receive and check path as SetPower, but for "AVMT" commands.
			string sendCommand = string.Empty;
			string recvCommand = string.Empty;

			// パラメーターのチェック
			if (string.IsNullOrEmpty(definedParameter))
			{
				sendCommand = this.MakePJLinkCommand(commandInfo, null, false);
			}
			else
			{
				// A predefined parameter is sent verbatim as the AVMT argument, always with class
				// 1. For example, "31" gives "%1AVMT 31\r".
				sendCommand = this.MakePJLinkAVMuteCommand(definedParameter);
			}

			if (string.IsNullOrEmpty(sendCommand))
			{
				return ClsPJLinkErrInfo.PJLINK_ERR_ARGUMENT;
			}


			_sendBytes = Encoding.ASCII.GetBytes(sendCommand);

			// 送信
			_ns.Write(_sendBytes, 0, _sendBytes.Length);
			recvCommand = this.GetRecvCommand(false);


			// The reply must contain "AVMT". Otherwise the result is PJLINK_ERR_COMMAND_DIFFERENT.
			return this.CheckSetRecvCommand(COMMAND_AVMUTE, recvCommand);
		}

        /// <summary>
        /// Closes the stream and then the client when present and always returns PJLINK_OK. The
        /// fields keep their references afterwards.
        /// </summary>
        public int Disconnect()
        {
            if (_ns != null)
            {
                _ns.Close();
            }
            if (_tcp != null)
            {
                _tcp.Close();
            }

            return ClsPJLinkErrInfo.PJLINK_OK;
        }

        /// <summary>
        /// 取得した入力切換情報のチェック
        /// </summary>
        /// <param name="commandInfo"></param>
        /// <param name="inputIndex"></param>
        /// <param name="recvCommand"></param>
        /// <returns></returns>
        private bool CheckRecvInputInfo(EnuPJLinkCommand commandInfo, string inputIndex, string recvCommand)
        {
            // Checks a two-character input reply against the requested input: the first character
            // is the type, which must match the command's enum, and the second must equal
            // inputIndex. For example, "31" matches INPUT_DIGITAL with index "1".
            bool bRes = false;

            try
            {
                // Replies of any other length never match.
                if (recvCommand.Length == 2)
                {
                    switch (recvCommand.Substring(0, 1))
                    {
                        case "1":
                            if (commandInfo == EnuPJLinkCommand.INPUT_RGB)
                            {
                                bRes = true;
                            }
                            break;
                        case "2":
                            if (commandInfo == EnuPJLinkCommand.INPUT_VIDEO)
                            {
                                bRes = true;
                            }
                            break;
                        case "3":
                            if (commandInfo == EnuPJLinkCommand.INPUT_DIGITAL)
                            {
                                bRes = true;
                            }
                            break;
                        case "4":
                            if (commandInfo == EnuPJLinkCommand.INPUT_STORAGE)
                            {
                                bRes = true;
                            }
                            break;
                        case "5":
                            if (commandInfo == EnuPJLinkCommand.INPUT_NETWORK)
                            {
                                bRes = true;
                            }
                            break;
                    }
                }

                // 番号チェック
                if (bRes)
                {
                    // When inputIndex is null, the comparison fails and the result is false.
                    if (inputIndex != recvCommand.Substring(1, 1))
                    {
                        bRes = false;
                    }
                }
            }
            catch
            {
                bRes = false;
            }
            return bRes;
        }

        /// <summary>
        /// Lapm情報から、情報を設定する
        /// </summary>
        /// <param name="projInfo"></param>
        /// <param name="recvInfo"></param>
        public void GetLampStatus(ClsPJLinkProjInfo projInfo, string recvInfo)
        {
            // Splits the lamp reply on whitespace into time and status pairs. For example, "1000 1
            // 500 0" gives two entries.
            try
            {
                string[] lampInfos = recvInfo.Split();
                // A fresh lamp list replaces the old one before parsing starts, so a parse failure
                // leaves whatever pairs were added before the error.
                projInfo.LampInfo = new ClsPJLinkLampInfo();

                // An odd token count throws on the missing status, and the exception is swallowed.
                // An empty reply splits into one empty token, so no lamp is added.
                for (int i = 0; i < lampInfos.Length; i += 2)
                {
                    ClsPJLinkLampStatus lampStatus = new ClsPJLinkLampStatus();
                    lampStatus.Time = lampInfos[i];
                    lampStatus.Status = lampInfos[i + 1];
                    // Pairs beyond the lamp list's limit of eight are refused by SetLampStatus,
                    // and its false return is ignored.
                    projInfo.LampInfo.SetLampStatus(lampStatus);
                }
            }
            catch 
            {}
        }

        /// <summary>
        /// コマンド送信
        /// </summary>
        /// <param name="commandInfo"></param>
        /// <param name="recvInfo"></param>
        /// <returns></returns>
        public int GetProjInfo(EnuPJLinkCommand commandInfo, ref string recvInfo)
        {
            // Sends one query and returns the text after "=" through recvInfo. Every failure
            // becomes PJLINK_ERR_EXCEPTION with recvInfo set to empty.
            int iRet = ClsPJLinkErrInfo.PJLINK_OK;
            string sendCommand = string.Empty;
            string recvCommand = string.Empty;

            try
            {
                sendCommand = this.MakePJLinkCommand(commandInfo, null, false);
                if (string.IsNullOrEmpty(sendCommand))
                {
                    return ClsPJLinkErrInfo.PJLINK_ERR_ARGUMENT;
                }

                _sendBytes = Encoding.ASCII.GetBytes(sendCommand);
                _ns.Write(_sendBytes, 0, _sendBytes.Length);

                // Only the name query is decoded as UTF-8; every other reply is decoded as ASCII.
                recvCommand = this.GetRecvCommand(commandInfo == EnuPJLinkCommand.NAME_INFO ? true : false);
                // 取得した最後の文字が'\r'で終わっていなかったら、エラー
                if((recvCommand.Length == 0)||(recvCommand[recvCommand.Length - 1] != '\r'))
                {
                    throw new Exception();
                }
                // For example, "%1LAMP=1000 1\r" leaves "1000 1" in recvInfo. Device error codes
                // such as "ERR1" pass through as values with PJLINK_OK.
                recvCommand = recvCommand.TrimEnd(new char[] { '\r' });
                recvInfo = recvCommand.Substring(recvCommand.IndexOf(COMMAND_EQUAL) + 1);
            }
            catch
            {
                iRet = ClsPJLinkErrInfo.PJLINK_ERR_EXCEPTION;
                recvInfo = string.Empty;
            }

            return iRet;
        }

        /// <summary>
        /// 情報取得系以外の受信情報のチェック
        /// </summary>
        /// <param name="commandInfo">コマンド情報</param>
        /// <param name="recvCommand">受信コマンド</param>
        /// <returns></returns>
        private int CheckSetRecvCommand(string commandInfo, string recvCommand)
        {
            // Classifies the reply to a set command. The reply must contain the command word, and
            // the text after "=" is then tested as a substring for OK, then ERR1 to ERR4, in that
            // order.
            int iRet = ClsPJLinkErrInfo.PJLINK_OK;

            try
            {
                // An empty reply from a timed-out read fails this test and is reported as
                // PJLINK_ERR_COMMAND_DIFFERENT.
                if (recvCommand.ToUpper().IndexOf(commandInfo) != -1)
                {
                    String recvInfo = recvCommand.TrimEnd(new char[] { '\r' });
                    recvInfo = recvInfo.Substring(recvInfo.IndexOf(COMMAND_EQUAL) + 1);

                    // 受信情報別処理
                    if (recvInfo.ToUpper().IndexOf(RECV_OK) != -1)
                    {
                        iRet = ClsPJLinkErrInfo.PJLINK_OK;
                    }
                    else if (recvInfo.ToUpper().IndexOf(RECV_UNDEFINED) != -1)
                    {
                        iRet = ClsPJLinkErrInfo.PJLINK_ERR_UNDEFINED;
                    }
                    else if (recvInfo.ToUpper().IndexOf(RECV_OUTOFRANGE) != -1)
                    {
                        iRet = ClsPJLinkErrInfo.PJLINK_ERR_OUTOFRANGE;
                    }
                    else if (recvInfo.ToUpper().IndexOf(RECV_TIMEOUT) != -1)
                    {
                        iRet = ClsPJLinkErrInfo.PJLINK_ERR_TIMEOUT;
                    }
                    else if (recvInfo.ToUpper().IndexOf(RECV_ABNORMAL) != -1)
                    {
                        iRet = ClsPJLinkErrInfo.PJLINK_ERR_ABNORMAL;
                    }
                    else
                    {
                        // Any value that is neither OK nor a known error code, for example a bare
                        // digit.
                        iRet = ClsPJLinkErrInfo.PJLINK_ERR_IRREGAL;
                    }
                }
                else
                {
                    // 受信コマンドが違う
                    iRet = ClsPJLinkErrInfo.PJLINK_ERR_COMMAND_DIFFERENT;
                }
            }
            catch
            {
                // Reached if recvCommand is null.
                iRet = ClsPJLinkErrInfo.PJLINK_ERR_EXCEPTION;
            }

            return iRet;
        }

        /// <summary>
        /// 入力コマンドのインデックスチェック
        /// </summary>
        /// <param name="commandInfo"></param>
        /// <param name="inputIndex"></param>
        /// <returns></returns>
        private bool CheckInputIndex(EnuPJLinkCommand commandInfo, string inputIndex)
        {
            // The command type is not used. Only the index character is validated.
            return isIndexInLimit(inputIndex);
        }

        /// <summary>
        /// 入力切換インデックスチェック
        /// </summary>
        /// <param name="inputIndex"></param>
        /// <returns></returns>
        private static bool isIndexInLimit(string inputIndex)
        {
            // Accepts an index whose first character is '1' to '9' or 'A' to 'Z'. "0", lowercase
            // letters and an empty string are rejected; the empty string throws, and that
            // exception is caught. Any characters after the first are not checked.
            bool bRes = false;

            try
            {
                // Converts the char to its UTF-16 code, so the range tests below compare character
                // codes.
                int iInput = Convert.ToInt32(inputIndex[0]);
                if (iInput >= Convert.ToInt32('1') && iInput <= Convert.ToInt32('9'))
                {
                    bRes = true;
                }
                else if (
                    iInput >= Convert.ToInt32('A') &&
                    iInput <= Convert.ToInt32('Z'))
                {
                    bRes = true;
                }
            }
            catch
            {
            }
            return bRes;
        }

        /// <summary>
        /// 送信コマンドに変換する
        /// </summary>
        /// <param name="commandInfo">コマンド情報</param>
        /// <param name="pjlinkClass2"></param>
        /// <returns></returns>
        private string MakePJLinkCommand(EnuPJLinkCommand commandInfo, string inputIndex, bool pjlinkClass2)
        {
            // Builds the wire text "%" + class digit + body + "\r". Input-select commands take the
            // class 2 digit when pjlinkClass2 is set, "PJLINK 2" is sent without a header, and an
            // enum value not handled here returns an empty string.
            string sendCommand = string.Empty;
            string pjLinkCommand = string.Empty;
            bool bClassCommand = false;
            bool bPjlink2 = false;

            // インデックス
            if (!string.IsNullOrEmpty(inputIndex))
            {
                // A non-empty index that fails validation stops here with an empty command. A null
                // or empty index skips validation, and the input commands are then built without
                // an index.
                if (!this.CheckInputIndex(commandInfo, inputIndex))
                {
                    return sendCommand;
                }
            }

            switch (commandInfo)
            {
                //電源
                case EnuPJLinkCommand.POWER_ON:
                    pjLinkCommand = COMMAND_POWER_ON;
                    break;
                case EnuPJLinkCommand.POWER_OFF:
                    pjLinkCommand = COMMAND_POWER_OFF;
                    break;
                case EnuPJLinkCommand.POWER_INFO:
                    pjLinkCommand = COMMAND_POWER_INFO;
                    break;

                // 入力
                case EnuPJLinkCommand.INPUT_RGB:
                    // For example, INPUT_RGB with index "1" and class 1 gives "%1INPT 11\r".
                    pjLinkCommand = COMMAND_INPUT_RGB + inputIndex;
                    bClassCommand = true;
                    break;
                case EnuPJLinkCommand.INPUT_VIDEO:
                    pjLinkCommand = COMMAND_INPUT_VIDEO + inputIndex;
                    bClassCommand = true;
                    break;
                case EnuPJLinkCommand.INPUT_DIGITAL:
                    pjLinkCommand = COMMAND_INPUT_DIGITAL + inputIndex;
                    bClassCommand = true;
                    break;
                case EnuPJLinkCommand.INPUT_STORAGE:
                    pjLinkCommand = COMMAND_INPUT_STORAGE + inputIndex;
                    bClassCommand = true;
                    break;
                case EnuPJLinkCommand.INPUT_NETWORK:
                    pjLinkCommand = COMMAND_INPUT_NETWORK + inputIndex;
                    bClassCommand = true;
                    break;
                case EnuPJLinkCommand.INPUT_INFO:
                    pjLinkCommand = COMMAND_INPUT_INFO;

                    break;

                // 音画停止
                case EnuPJLinkCommand.AVMUTE_VIDEO:
                    pjLinkCommand = COMMAND_AVMUTE_VIDEO;
                    break;
                case EnuPJLinkCommand.AVMUTE_VIDEO_OFF:
                    pjLinkCommand = COMMAND_AVMUTE_VIDEO_OFF;
                    break;
                case EnuPJLinkCommand.AVMUTE_AUDIO:
                    pjLinkCommand = COMMAND_AVMUTE_AUDIO;
                    break;
                case EnuPJLinkCommand.AVMUTE_AUDIO_OFF:
                    pjLinkCommand = COMMAND_AVMUTE_AUDIO_OFF;
                    break;
                case EnuPJLinkCommand.AVMUTE_AVBOTH:
                    pjLinkCommand = COMMAND_AVMUTE_AVBOTH;
                    break;
                case EnuPJLinkCommand.AVMUTE_AVBOTH_OFF:
                    pjLinkCommand = COMMAND_AVMUTE_AVBOTH_OFF;
                    break;
                case EnuPJLinkCommand.AVMUTE_INFO:
                    pjLinkCommand = COMMAND_AVMUTE_INFO;
                    break;
                // 情報
                case EnuPJLinkCommand.ERROR_INFO:
                    pjLinkCommand = COMMAND_ERROR_INFO;
                    break;
                case EnuPJLinkCommand.LAMP_INFO:
                    pjLinkCommand = COMMAND_LAMP_INFO;
                    break;
                case EnuPJLinkCommand.INPUT_LIST_INFO:
                    pjLinkCommand = COMMAND_INPUT_LIST_INFO;
                    break;
                case EnuPJLinkCommand.NAME_INFO:
                    pjLinkCommand = COMMAND_NAME_INFO;
                    break;
                case EnuPJLinkCommand.DEVELOPER_INFO:
                    pjLinkCommand = COMMAND_DEVELOPER_INFO;
                    break;
                case EnuPJLinkCommand.MODEL_INFO:
                    pjLinkCommand = COMMAND_MODEL_INFO;
                    break;
                case EnuPJLinkCommand.OTHER_INFO:
                    pjLinkCommand = COMMAND_OTHER_INFO;
                    break;
                case EnuPJLinkCommand.CLASS_INFO:
                    pjLinkCommand = COMMAND_CLASS_INFO;
                    break;

                // PJLink2
                case EnuPJLinkCommand.PJLINK_2:
                    // This body is sent as-is with only the terminator, as the bPjlink2 branch
                    // below shows.
                    pjLinkCommand = COMMAND_PJLINK2;
                    bPjlink2 = true;
                    break;
            }

            if (!string.IsNullOrEmpty(pjLinkCommand))
            {
                if (bPjlink2)
                {
                    sendCommand = pjLinkCommand + COMMAND_END_CR;
                }
                else if (!bClassCommand)
                {
                    // Queries, power and mute always use class 1. For example, POWER_INFO gives
                    // "%1POWR ?\r".
                    sendCommand = COMMAND_HEADER + COMMAND_PJLINK_CLASS + pjLinkCommand + COMMAND_END_CR;
                }
                else
                {
                    // Only the input-select commands reach this branch.
                    if(pjlinkClass2)
                    {
                        sendCommand = COMMAND_HEADER + COMMAND_PJLINK_CLASS2 + pjLinkCommand + COMMAND_END_CR;
                    }
                    else
                    {
                        sendCommand = COMMAND_HEADER + COMMAND_PJLINK_CLASS + pjLinkCommand + COMMAND_END_CR;
                    }
                }
            }

            return sendCommand;
        }
        /// <summary>
        /// Returns an empty string for a null or empty parameter, which SetAVMute reports as an
        /// argument error.
        /// </summary>
        private string MakePJLinkAVMuteCommand(string definedParameter)
        {
            string sendCommand = string.Empty;
            if(!string.IsNullOrEmpty(definedParameter))
            {
                sendCommand = COMMAND_HEADER + COMMAND_PJLINK_CLASS + COMMAND_AVMUTE + " " + definedParameter + COMMAND_END_CR;
            }
            return sendCommand;
        }
        /// <summary>
        /// The same format as the AVMT builder, except that the class digit follows bPjlink2Input.
        /// For example, "31" with class 2 gives "%2INPT 31\r".
        /// </summary>
        private string MakePJLinkInputCommand(string definedParameter, bool bPjlink2Input)
        {
            string sendCommand = string.Empty;
            if (!string.IsNullOrEmpty(definedParameter))
            {
                if (!bPjlink2Input)
                {
                    sendCommand = COMMAND_HEADER + COMMAND_PJLINK_CLASS + COMMAND_INPUT + " " + definedParameter + COMMAND_END_CR;
                }
                else
                {
                    sendCommand = COMMAND_HEADER + COMMAND_PJLINK_CLASS2 + COMMAND_INPUT + " " + definedParameter + COMMAND_END_CR;
                }
            }
            return sendCommand;
        }

        /// <summary>
        /// 受信コマンドの取得
        /// </summary>
        /// <returns></returns>
        private string GetRecvCommand(bool encUTF8)
        {
            // Reads until a chunk contains a carriage return and returns everything gathered, or
            // returns an empty string on timeout or on any read error. Chunks are at most 256
            // bytes each.
            string strRecvCommand = string.Empty;
            int recvBytesLength;
            int time = 0;
            try
            {
                while (true)
                {
                    string temp = string.Empty;
                    // Read blocks for up to PJLINK_TIMEOUT. A return of 0 adds nothing to the
                    // text, and the loop keeps waiting.
                    recvBytesLength = _ns.Read(_recvBytes, 0, _recvBytes.Length);
                    if (encUTF8)
                    {
                        // Each chunk is decoded on its own before being appended to the earlier
                        // text.
                        temp = Encoding.UTF8.GetString(_recvBytes, 0, recvBytesLength);
                    }
                    else
                    {
                        temp = Encoding.ASCII.GetString(_recvBytes, 0, recvBytesLength);
                    }
                    strRecvCommand += temp;
                    // Only the newest chunk is searched, and reading stops at the first chunk that
                    // holds a carriage return, so bytes after it in the same chunk are kept in the
                    // result.
                    if (temp.LastIndexOf('\r') != -1)
                    {
                        break;
                    }
                    else if (time >= PJLINK_RECV_WAIT_MAX)
                    {
                        // Reached on the 21st read without a terminator, after 20 sleeps of 200
                        // ms. Any partial text is thrown away.
                        strRecvCommand = string.Empty;
                        break;
                    }
                    Thread.Sleep(PJLINK_RECV_WAIT);
                    time += PJLINK_RECV_WAIT;
                }
            }
            catch
            {
                // A read timeout or closed stream throws here, and the caller sees the same empty
                // string as a receive timeout.
                strRecvCommand = string.Empty;
            }

            return strRecvCommand;
        }
        #endregion
    }

    #region

    /// <summary>
    /// PJLinkエラー情報
    /// </summary>
    public class ClsPJLinkErrInfo
    {

        /// <summary>
        /// Result codes: 0 means success and negative values are errors. The -1x codes cover local
        /// and connection errors, the -2x codes match the device replies ERR1 to ERR4 plus an
        /// unrecognised reply, and -31 is used for model-check failures in Connect.
        /// </summary>
        public const int PJLINK_OK = 0;
        public const int PJLINK_CANCEL = -1;
        public const int PJLINK_SEND_OK = -2;
        /// <summary>
        /// Used for any exception and for receive failures.
        /// </summary>
        public const int PJLINK_ERR_EXCEPTION = -11;
        public const int PJLINK_ERR_ARGUMENT = -12;
        public const int PJLINK_ERR_PASSWORD = -13;
        public const int PJLINK_ERR_NO_PJLINK = -14;
        public const int PJLINK_ERR_MODEL_DIFFERENT = -15;
        public const int PJLINK_ERR_COMMAND_DIFFERENT = -16;
        /// <summary>
        /// Set by CheckSetRecvCommand from ERR1, ERR2, ERR3 and ERR4 in that order.
        /// PJLINK_ERR_IRREGAL covers any other reply value.
        /// </summary>
        public const int PJLINK_ERR_UNDEFINED = -21;
        public const int PJLINK_ERR_OUTOFRANGE = -22;
        public const int PJLINK_ERR_TIMEOUT = -23;
        public const int PJLINK_ERR_ABNORMAL = -24;
        public const int PJLINK_ERR_IRREGAL = -25;

        /// <summary>
        /// Returned by Connect when the model reply is ERR3 or ERR4 on all three attempts, or when
        /// it is ERR1 while a model name is expected.
        /// </summary>
        public const int PJLINK_ERR_PJERROR = -31;
    }

    /// <summary>
    /// ランプステータス
    /// </summary>
    public class ClsPJLinkLampStatus
    {
        // ランプ時間
        private string _Time;
        /// <summary>
        /// Raw strings from one pair of the lamp reply. They are not parsed into numbers.
        /// </summary>
        public string Time
        {
            get { return _Time; }
            set { _Time = value; }
        }

        // 点灯状態
        private string _Status;
        public string Status
        {
            get { return _Status; }
            set { _Status = value; }
        }
    }

    /// <summary>
    /// Ordered list of lamp entries capped at eight. Entries can be added but not removed, so each
    /// parse creates a new instance.
    /// </summary>
    public class ClsPJLinkLampInfo
    {
		/// <summary>
		/// Sets both the list's initial capacity and the limit checked in SetLampStatus.
		/// </summary>
		private const int LAMP_MAX = 8;
		public int Count
		{
			get { return _LampList.Count; }
		}
	    public bool SetLampStatus(ClsPJLinkLampStatus clsLampStatus)
        {
            // Additions past the eighth entry are refused and return false. The list is left
            // unchanged.
            if(_LampList.Count >= LAMP_MAX)
            {
                return false;
            }
            _LampList.Add(clsLampStatus);
            return true;
        }

        public ClsPJLinkLampStatus GetLampStatus(int lampIndex)
        {
            // An index at or past Count returns null. A negative index reaches the list indexer
            // and throws.
            if(_LampList.Count <= lampIndex)
            {
                return null;
            }
            return _LampList[lampIndex];
        }

        private List<ClsPJLinkLampStatus> _LampList = new List<ClsPJLinkLampStatus>(LAMP_MAX);
    }

    /// <summary>
    /// プロジェクター情報
    /// </summary>
    public class ClsPJLinkProjInfo
    {
        // プロジェクター名
        private string _Name;
        // IPアドレス
        private string _IPAddress;
        // パスワード
        private string _Password;
        // メーカー名
        private string _Developer;
        // 機種名
        private string _ModelName;

        // エラー情報
        private string _ErrorInfo;
        // パワー情報
        private string _PowerInfo;
        // AVミュート情報
        private string _AVMuteInfo;
        // 入力切換情報
        private string _InputInfo;

        // 入力リスト
        private string _InputList;

        // その他情報
        private string _OtherInfo;

        //クラス情報
        private string _ClassInfo;

        /// <summary>
        /// Plain holder for one projector. IPAddress and Password are inputs to Connect, and the
        /// remaining properties are filled from device replies.
        /// </summary>
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        public string IPAddress
        {
            get { return _IPAddress; }
            set { _IPAddress = value; }
        }
        /// <summary>
        /// Appended to the device's challenge before hashing. A null or empty value counts as
        /// having no password in the no-auth branch of Connect.
        /// </summary>
        public string Password
        {
            get { return _Password; }
            set { _Password = value; }
        }
        public string Developer
        {
            get { return _Developer; }
            set { _Developer = value; }
        }
        /// <summary>
        /// Connect compares the device's model reply against this value, and GetInfo overwrites it
        /// with the device's answer.
        /// </summary>
        public string ModelName
        {
            get { return _ModelName; }
            set { _ModelName = value; }
        }
        public string ErrorInfo
        {
            get { return _ErrorInfo; }
            set { _ErrorInfo = value; }
        }
        public string PowerInfo
        {
            get { return _PowerInfo; }
            set { _PowerInfo = value; }
        }
        public string AVMuteInfo
        {
            get { return _AVMuteInfo; }
            set { _AVMuteInfo = value; }
        }
        public string InputInfo
        {
            get { return _InputInfo; }
            set { _InputInfo = value; }
        }
        public string InputList
        {
            get { return _InputList; }
            set { _InputList = value; }
        }
        public string OtherInfo
        {
            get { return _OtherInfo; }
            set { _OtherInfo = value; }
        }
        public string ClassInfo
        {
            get { return _ClassInfo; }
            set { _ClassInfo = value; }
        }

        /// <summary>
        /// Starts as an empty list and is replaced on every lamp parse.
        /// </summary>
        public ClsPJLinkLampInfo LampInfo
        {
            set { _LampInfo = value; }
            get { return _LampInfo; }
        }

        private ClsPJLinkLampInfo _LampInfo = new ClsPJLinkLampInfo();
    }
    #endregion


    /// <summary>
    /// Handle-based facade: Connect hands out a ClsPJLink as an object, and every other method
    /// casts that object back and forwards the call, turning exceptions into PJLINK_ERR_EXCEPTION.
    /// </summary>
    public class SyvaLin
    {
        /// <summary>
        /// Each call creates a new connection object. The handle is written only on success, so
        /// after a failure it keeps whatever the caller passed in.
        /// </summary>
        public int Connect(ref object hPJLink, ClsPJLinkProjInfo projInfo, bool checkModel, bool bPJLink2InputSetting)
        {
            ClsPJLink pjlink = new ClsPJLink();

            int iRet;
            try
            {
                iRet = pjlink.Connect(projInfo, checkModel, bPJLink2InputSetting);
                if (iRet == ClsPJLinkErrInfo.PJLINK_OK)
                {
                    // The caller owns this connection and must release it with Disconnect.
                    hPJLink = pjlink;
                }
            }
            catch
            {
                iRet = ClsPJLinkErrInfo.PJLINK_ERR_EXCEPTION;
            }

            return iRet;
        }

        public int GetProjInfo(object hPJLink, EnuPJLinkCommand commandInfo, ref string recvInfo)
        {
            // The cast sits outside the try, so a handle of another type throws an
            // InvalidCastException to the caller. A null handle throws inside the try and is
            // reported as an exception code.
            ClsPJLink pjlink = (ClsPJLink)hPJLink;

            try
            {
                return pjlink.GetProjInfo(commandInfo, ref recvInfo);
            }
            catch
            {
                return ClsPJLinkErrInfo.PJLINK_ERR_EXCEPTION;
            }
        }

        /// <summary>
        /// Each of these getters forwards one fixed query command to GetProjInfo with the same
        /// handle handling.
        /// </summary>
        public int GetPowerInfo(object hPJLink, ref string recvInfo)
        {
            return this.GetProjInfo(hPJLink, EnuPJLinkCommand.POWER_INFO, ref recvInfo);
        }

        public int GetInputInfo(object hPJLink, ref string recvInfo)
        {
            return this.GetProjInfo(hPJLink, EnuPJLinkCommand.INPUT_INFO, ref recvInfo);
        }

        public int GetAvMuteInfo(object hPJLink, ref string recvInfo)
        {
            return this.GetProjInfo(hPJLink, EnuPJLinkCommand.AVMUTE_INFO, ref recvInfo);
        }

        public int GetErrorInfo(object hPJLink, ref string recvInfo)
        {
            return this.GetProjInfo(hPJLink, EnuPJLinkCommand.ERROR_INFO, ref recvInfo);
        }

        public int GetLampInfo(object hPJLink, ref string recvInfo)
        {
            return this.GetProjInfo(hPJLink, EnuPJLinkCommand.LAMP_INFO, ref recvInfo);
        }

        /// <summary>
        /// There is no try block here, and the handle is only used to reach the parser. The parser
        /// itself swallows format errors.
        /// </summary>
        public void GetLampStatus(object hPJLink, ClsPJLinkProjInfo projInfo, string recvInfo)
        {
            ClsPJLink pjlink = (ClsPJLink)hPJLink;

            pjlink.GetLampStatus(projInfo, recvInfo);
        }

        public int GetInputListInfo(object hPJLink, ref string recvInfo)
        {
            return this.GetProjInfo(hPJLink, EnuPJLinkCommand.INPUT_LIST_INFO, ref recvInfo);
        }

        public int GetNameInfo(object hPJLink, ref string recvInfo)
        {
            return this.GetProjInfo(hPJLink, EnuPJLinkCommand.NAME_INFO, ref recvInfo);
        }

        public int GetDeveloperInfo(object hPJLink, ref string recvInfo)
        {
            return this.GetProjInfo(hPJLink, EnuPJLinkCommand.DEVELOPER_INFO, ref recvInfo);
        }

        public int GetModelInfo(object hPJLink, ref string recvInfo)
        {
            return this.GetProjInfo(hPJLink, EnuPJLinkCommand.MODEL_INFO, ref recvInfo);
        }

        public int GetOtherInfo(object hPJLink, ref string recvInfo)
        {
            return this.GetProjInfo(hPJLink, EnuPJLinkCommand.OTHER_INFO, ref recvInfo);
        }

        public int GetClassInfo(object hPJLink, ref string recvInfo)
        {
            return this.GetProjInfo(hPJLink, EnuPJLinkCommand.CLASS_INFO, ref recvInfo);
        }

        /// <summary>
        /// Fills projInfo through the ordered query sequence. A failure partway leaves projInfo
        /// partly updated.
        /// </summary>
        public int GetInfo(object hPJLink, ClsPJLinkProjInfo projInfo)
        {
            ClsPJLink pjlink = (ClsPJLink)hPJLink;

            try
            {
                return pjlink.GetInfo(projInfo);
            }
            catch
            {
                return ClsPJLinkErrInfo.PJLINK_ERR_EXCEPTION;
            }
        }

        public int SetPower(object hPJLink, EnuPJLinkCommand pjlinkCommand)
        {
            ClsPJLink pjlink = (ClsPJLink)hPJLink;

            try
            {
                return pjlink.SetPower(pjlinkCommand);
            }
            catch
            {
                return ClsPJLinkErrInfo.PJLINK_ERR_EXCEPTION;
            }
        }
        /// <summary>
        /// Forwards every input-select option unchanged, including the ERR3 polling flag.
        /// </summary>
        public int SetInput(object hPJLink, EnuPJLinkCommand pjlinkCommand, string inputIndex, string definedParameter, bool isERR3ModelName, bool bPjlink2Input)
        {
            ClsPJLink pjlink = (ClsPJLink)hPJLink;

            try
            {
                return pjlink.SetInput(pjlinkCommand, inputIndex, definedParameter, isERR3ModelName, bPjlink2Input);
            }
            catch
            {
                return ClsPJLinkErrInfo.PJLINK_ERR_EXCEPTION;
            }
        }

        public int SetAVMute(object hPJLink, EnuPJLinkCommand pjlinkCommand, string definedParameter)
        {
            ClsPJLink pjlink = (ClsPJLink)hPJLink;

            try
            {
                return pjlink.SetAVMute(pjlinkCommand, definedParameter);
            }
            catch
            {
                return ClsPJLinkErrInfo.PJLINK_ERR_EXCEPTION;
            }
        }


        /// <summary>
        /// There is no try block, so a null or wrong-typed handle throws to the caller. The handle
        /// itself is left unchanged.
        /// </summary>
        public int Disconnect(ref object hPJLink)
        {
            ClsPJLink pjlink = (ClsPJLink)hPJLink;
            // The result is always PJLINK_OK, whether or not the connection was open.
            pjlink.Disconnect();
            return ClsPJLinkErrInfo.PJLINK_OK;
        }
    };






}
