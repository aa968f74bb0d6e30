/*
 * Defines one log record of six string fields, and a list holder that keeps such records in an
 * array with a separate size. ClsLogDataListInfo allocates an array of 1000 slots when
 * constructed, but every slot stays null until a record is stored in it.
 */
using System;

namespace BRIROREN
{
    // ログデータ情報
    public class ClsLogDataInfo
    {
        private string _number;      // 番号
        private string _checkedTime; // チェックされた時刻
        private string _deviceName;  // 機器名
        private string _command;     // コマンド
        private string _message;     // メッセージ
        private string _result;      // 結果

        /// <summary>
        ///  ログデータNO
        /// </summary>
        public string Number 
        {
	        get { return _number;}
	        set { _number = value;}
        }

        /// <summary>
        ///  日～秒
        /// </summary>
        public string CheckedTime 
        {
	        get { return _checkedTime;}
	        set { _checkedTime = value;}
        }

        /// <summary>
        ///  対象機器名
        /// </summary>
        public string DeviceName 
        {
	        get { return _deviceName;}
	        set { _deviceName = value;}
        }

        /// <summary>
        ///  送信したコマンド
        /// </summary>
        public string Command 
        {
	        get { return _command;}
	        set { _command = value;}
        }

        /// <summary>
        ///  メッセージ
        /// </summary>
        public string Message 
        {
	        get { return _message;}
	        set { _message = value;}
        }

        /// <summary>
        ///  結果
        /// </summary>
        public string Result 
        {
	        get { return _result;}
	        set { _result = value;}
        }

    }

    // ログデータリスト情報
    public class ClsLogDataListInfo
    {
        private ClsLogDataInfo[] _logData;
        /// <summary>
        /// Set on its own; nothing ties it to the array length or to how many slots are filled, so
        /// callers must keep the two in step.
        /// </summary>
        private Int32 _size;   // ログのサイズ
        
        public ClsLogDataInfo[] LogData
        {
            get { return _logData; }
            // Assigning replaces the whole array, which may then have any length or be null.
            set { _logData = value; }
        }

        /// <summary>
        /// ログのサイズ
        /// </summary>
        public Int32 Size
        {
            get { return _size; }
            set { _size = value; }
        }

        public ClsLogDataListInfo()
        {
            // Allocates the slots only; each stays null, so readers check a slot before using it.
            _logData = new ClsLogDataInfo[1000];
        }
    }
}
