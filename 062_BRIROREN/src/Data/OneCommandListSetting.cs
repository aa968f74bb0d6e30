/*
 * Holds one projector command set: the commands the user typed plus two send-ready forms derived
 * from them. One form is sent directly to a projector and the other is routed through NTControl.
 * The list constructor runs both conversions over the same input and keeps each entry's Interval
 * and position, so the three lists stay index-aligned. Each input is judged after half-width and
 * full-width spaces are removed: text starting with "02" is treated as already binary, and any
 * other text is turned into a framed command. WaitTime is stored through WaitTimeXml so that it
 * survives XML serialization.
 */
using System;
using System.Collections.Generic;
using System.Text;

using System.Xml.Serialization;

namespace BRIROREN.Data
{
    [Serializable]
    public class OneCommandListSetting
    {
        public const int MAX_LENGTH_INPUT_COMMAND = 64;
        /// <summary>
        /// Prefix that marks input as binary; it is also the start marker placed before hex-encoded
        /// text commands.
        /// </summary>
        const string BIN_COMMAND_HEADER = "02";

        private List<ClsCommandListInfo> _inputCommand;
        private List<ClsCommandListInfo> _sendCommand;
        private List<ClsCommandListInfo> _ntcontrolSendCommand;
        private bool _isValid;
        /// <summary>
        /// Exposed read-only; it is set only by the list constructor or through WaitTimeXml.
        /// </summary>
        private TimeSpan _waitTime;
        private bool _binType;

        /// <summary>
        /// ユーザーが入力した一連のコマンド
        /// </summary>
        public List<ClsCommandListInfo> InputCommand
        {
            get { return _inputCommand; }
            set { _inputCommand = value; }
        }

        /// <summary>
        /// 直接プロジェクターに送信する一連のコマンド
        /// </summary>
        public List<ClsCommandListInfo> SendCommand
        {
            get { return _sendCommand; }
            set { _sendCommand = value; }
        }

        /// <summary>
        /// NTControlを経由するように変換した一連のコマンド
        /// </summary>
        public List<ClsCommandListInfo> NTControlSendCommand
        {
            get { return _ntcontrolSendCommand; }
            set { _ntcontrolSendCommand = value; }
        }

        /// <summary>
        /// 1コマンド以上の有効なコマンドを持つかどうか
        /// </summary>
        public bool IsValid
        {
            get { return _isValid; }
            set { _isValid = value; }
        }

        /// <summary>
        /// プロジェクターコマンド設定間の待ち時間
        /// </summary>
        [XmlIgnore()]
        public TimeSpan WaitTime
        {
            // XmlIgnore keeps the serializer away from this get-only property; WaitTimeXml carries
            // the value instead.
            get { return _waitTime; }
        }

        /// <summary>
        /// プロジェクターコマンド設定間の待ち時間の保存を正しく行うため
        /// </summary>
        public string WaitTimeXml
        {
            // XmlConvert writes an ISO 8601 duration, so TimeSpan.Zero becomes "PT0S", and parsing
            // it back restores the TimeSpan. A malformed string makes the setter throw
            // FormatException.
            get { return System.Xml.XmlConvert.ToString(_waitTime); }
            set { _waitTime = System.Xml.XmlConvert.ToTimeSpan(value); }
        }

        /// <summary>
        /// バイナリかどうか
        /// </summary>
        public bool BinType
        {
            get { return _binType; }
            set { _binType = value; }
        }

        /// <summary>
        /// プロジェクターコマンド設定（基本コンストラクタ）
        /// </summary>
        public OneCommandListSetting()
        {
        }

        /// <summary>
        /// プロジェクターコマンド設定
        /// </summary>
        /// <param name="inputCommand">５コマンド入力分のクラス一連</param>
        public OneCommandListSetting(List<ClsCommandListInfo> inputCommand) 
        { 
            // 基本情報
            _inputCommand = inputCommand;

            // 送信コマンドのフォーマットを完成させる
            _binType = false;
            // inputCommand must not be null, because both conversions iterate over it.
            // InputCommand keeps the same list object the caller passed.
            _sendCommand = convertSendCommand(inputCommand);
            _ntcontrolSendCommand = convertNTControlSendCommand(inputCommand);
            // IsValid and BinType are fixed here; no method of this class changes them afterwards.
            _isValid = true;

            // 待ち時間
            _waitTime = TimeSpan.Zero;
        }

        public static bool CheckInputCommand(string command)
        {
            var trimmedCommand = trimInputCommand(command);
            if (!string.IsNullOrEmpty(trimmedCommand))
                return true;
            else
                return false;
        }

        private static string trimInputCommand(string command)
        {
            string result = string.Empty;
            // Null and empty input both map to string.Empty, so callers can test the result with
            // IsNullOrEmpty alone.
            if (string.IsNullOrEmpty(command))
            {
                result = string.Empty;
            }
            else
            {
                // 半角・全角の空白をすべて除く
                result = command.Replace(" ", string.Empty).Replace("　", string.Empty);
            }

            return result;
        }

        /// <summary>
        /// プロジェクタ送信情報を生成する
        /// </summary>
        /// <param name="listCommand"></param>
        /// <returns></returns>
        private static List<ClsCommandListInfo> convertSendCommand(List<ClsCommandListInfo> listCommand)
        {
            List<ClsCommandListInfo> convertedCommands = new List<ClsCommandListInfo>();

            foreach (ClsCommandListInfo oneInputCommand in listCommand)
            {
                ClsCommandListInfo oneSendCommand = new ClsCommandListInfo();
                oneSendCommand.Interval = oneInputCommand.Interval;

                // Entries that are empty after trimming stay in the output as empty commands,
                // which keeps positions aligned with the input.
                var trimmedCommand = trimInputCommand(oneInputCommand.Command);
                if (string.IsNullOrEmpty(trimmedCommand))
                {
                    oneSendCommand.Command = string.Empty;
                }
                else if (oneInputCommand.Command.StartsWith(BIN_COMMAND_HEADER))
                {
                    // The binary check looks at the untrimmed text, so " 02..." with a leading
                    // space falls through to the text branch. A binary entry is sent with its
                    // spaces removed: "02 41 03" becomes "024103".
                    oneSendCommand.Command = trimmedCommand;
                }
                else
                {
                    // ストリングは空白をすべて除いて判断し、バイトにコンバートした分をストリングに付くように変まった物を送信情報とする。
                    byte[] cmd = Encoding.GetEncoding("Shift_JIS").GetBytes(trimmedCommand);

                    // バイナリ入出力専用コマンド
                    string cmdToSend = BIN_COMMAND_HEADER;
                    for (int i = 0; i < cmd.Length; i++)
                    {
                        // Each Shift_JIS byte becomes two uppercase hex digits placed between "02"
                        // and "03": "ABC" gives the bytes 41 42 43 and the command "0241424303".
                        cmdToSend += cmd[i].ToString("X2");
                    }
                    cmdToSend += "03";

                    oneSendCommand.Command = cmdToSend;
                }

                convertedCommands.Add(oneSendCommand);
            }

            return convertedCommands;
        }

        /// <summary>
        /// NTControl送信情報を生成する
        /// </summary>
        /// <param name="listCommand"></param>
        /// <returns></returns>
        private static List<ClsCommandListInfo> convertNTControlSendCommand(List<ClsCommandListInfo> listCommand)
        {
            List<ClsCommandListInfo> convertedCommands = new List<ClsCommandListInfo>();

            foreach (ClsCommandListInfo oneInputCommand in listCommand)
            {
                ClsCommandListInfo oneSendCommand = new ClsCommandListInfo();
                oneSendCommand.Interval = oneInputCommand.Interval;

                var trimmedCommand = trimInputCommand(oneInputCommand.Command);
                if (string.IsNullOrEmpty(trimmedCommand))
                {
                    oneSendCommand.Command = string.Empty;
                }
                else if (oneInputCommand.Command.StartsWith(BIN_COMMAND_HEADER))
                {
                    const string BIN_COMMAND_HEADER_NT = "01";
                    // Binary entries get an "01" prefix and a trailing carriage return: "02 41 03"
                    // becomes "01024103\r".
                    oneSendCommand.Command = BIN_COMMAND_HEADER_NT + trimmedCommand + "\r";
                }
                else
                {
                    const string ASCII_COMMAND_HEADER = "00";
                    string cmdToSend = ASCII_COMMAND_HEADER;
                    // Unlike the direct form, the text is appended as typed, spaces included,
                    // between "00" and a carriage return: "ABC" becomes "00ABC\r".
                    cmdToSend += oneInputCommand.Command;
                    cmdToSend += "\r";

                    oneSendCommand.Command = cmdToSend;
                }

                convertedCommands.Add(oneSendCommand);
            }

            return convertedCommands;
        }
    }
}
