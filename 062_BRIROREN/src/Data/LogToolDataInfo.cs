/*
 * Holds raw log tool data in two nested classes: LogToolDataHeader keeps byte arrays that its own
 * comments describe as start addresses and sizes for system info, system log, light log and
 * brightness log, plus a log ID field and a header size, and LogToolData keeps copies of each
 * region's bytes. Values stay as raw bytes; nothing here converts them to numbers or checks byte
 * order. Each LogToolData setter copies the first size bytes of a buffer into a fresh array, and
 * each getter returns that stored array until the setter is called again.
 */
using System;

namespace BRIROREN.Data
{
	public class LogToolDataInfo
	{
        /// <summary>
        /// Only the header class is marked serializable; LogToolData is not.
        /// </summary>
        [Serializable]
        public class LogToolDataHeader
        {
            /// <summary>
            /// The default arrays are 4 bytes long, but the setters accept an array of any length,
            /// so that length is not enforced.
            /// </summary>
            private byte[] _systemInfoStartAddr = new byte[4];
            /// <summary>
            /// システム共通情報記録開始アドレス
            /// </summary>
            public byte[] SystemInfoStartAddr
            {
                get { return _systemInfoStartAddr; }
                set { _systemInfoStartAddr = value; }
            }

            private byte[] _systemInfoSize = new byte[4];
            /// <summary>
            /// システム共通情報記録サイズ
            /// </summary>
            public byte[] SystemInfoSize
            {
                get { return _systemInfoSize; }
                set { _systemInfoSize = value; }
            }

            private byte[] _headerSize = new byte[4];
            /// <summary>
            /// ヘッダーサイズ
            /// </summary>
            public byte[] HeaderSize
            {
                get { return _headerSize; }
                set { _headerSize = value; }
            }

            /// <summary>
            /// Defaults to 8 bytes, unlike the 4-byte address and size fields.
            /// </summary>
            private byte[] _logIDInfo = new byte[8];
            /// <summary>
            /// log id情報
            /// </summary>
            public byte[] LogIDInfo
            {
                get { return _logIDInfo; }
                set { _logIDInfo = value; }
            }

            private byte[] _systemLogStartAddr = new byte[4];
            /// <summary>
            /// システムログ記録開始アドレス
            /// </summary>
            public byte[] SystemLogStartAddr
            {
                get { return _systemLogStartAddr; }
                set { _systemLogStartAddr = value; }
            }

            private byte[] _systemLogSize = new byte[4];
            /// <summary>
            /// システムログ記録サイズ
            /// </summary>
            public byte[] SystemLogSize
            {
                get { return _systemLogSize; }
                set { _systemLogSize = value; }
            }

            private byte[] _lightLogStartAddr = new byte[4];
            /// <summary>
            /// 光ログ記録開始アドレス
            /// </summary>
            public byte[] LightLogStartAddr
            {
                get { return _lightLogStartAddr; }
                set { _lightLogStartAddr = value; }
            }

            private byte[] _lightLogSize = new byte[4];
            /// <summary>
            /// 光ログ記録サイズ
            /// </summary>
            public byte[] LightLogSize
            {
                get { return _lightLogSize; }
                set { _lightLogSize = value; }
            }

            private byte[] _brightnessLogStartAddr = new byte[4];
            /// <summary>
            /// 輝度ログ記録開始アドレス
            /// </summary>
            public byte[] BrightnessLogStartAddr
            {
                get { return _brightnessLogStartAddr; }
                set { _brightnessLogStartAddr = value; }
            }

            private byte[] _brightnessLogSize = new byte[4];
            /// <summary>
            /// 輝度ログ記録サイズ
            /// </summary>
            public byte[] BrightnesstLogSize
            {
                get { return _brightnessLogSize; }
                set { _brightnessLogSize = value; }
            }
        }

        public class LogToolData
        {
            /// <summary>
            /// Stays null until SetSystemInfoBaseData is called, and the getter returns null before
            /// that.
            /// </summary>
            byte[] _systemInfoBaseData;     //変更できない基本情報固定領域

            public byte[] GetSystemInfoBaseData()
            {
                // Returns the stored array itself, so writing into it changes the kept data.
                return _systemInfoBaseData;
            }

            public void SetSystemInfoBaseData(int size,byte[] data)
            {
                // Size 0 gives an empty array and a negative size throws; data must hold at least
                // size bytes, or the copy throws. For example, size 3 with a 10-byte buffer keeps
                // data[0] through data[2].
                _systemInfoBaseData = new byte[size];

                for (int i=0; i < size; i++)
                {
                    _systemInfoBaseData[i] = data[i];
                }
            }

            byte[] _systemInfoData;     //製品情報データ

            public byte[] GetSystemInfoData()
            {
                return _systemInfoData;
            }

            public void SetSystemInfoData(int size, byte[] data)
            {
                // Same rule as SetSystemInfoBaseData: a new array of size bytes filled from the
                // start of data, replacing any earlier one.
                _systemInfoData = new byte[size];

                for (int i = 0; i < size; i++)
                {
                    _systemInfoData[i] = data[i];
                }
            }

            byte[] _systemLogData;      //システムログデータ

            public byte[] GetSystemLogData()
            {
                return _systemLogData ;
            }

            public void SetSystemLogData(int size, byte[] data)
            {
                // Copies rather than keeps data, so later changes to the caller's buffer do not
                // reach the stored log.
                _systemLogData = new byte[size];

                for (int i = 0; i < size; i++)
                {
                    _systemLogData[i] = data[i];
                }
            }

            byte[] _lightLogData;      //投写使用時間ログデータ

            public byte[] GetLightLogData()
            {
                return _lightLogData;
            }

            public void SetLightLogData(int size, byte[] data)
            {
                // Same copy rule; a size larger than data's length throws part way through, after
                // the new, partly filled array has already replaced the old one.
                _lightLogData = new byte[size];

                for (int i = 0; i < size; i++)
                {
                    _lightLogData[i] = data[i];
                }
            }

            byte[] _brightnessLogData;      //ランプ輝度ログデータ

            public byte[] GetBrightnessLogData()
            {
                return _brightnessLogData;
            }

            public void SetBrightnessLogData(int size, byte[] data)
            {
                // Same copy rule as the other setters; the getter returns null until this has run
                // once.
                _brightnessLogData = new byte[size];

                for (int i = 0; i < size; i++)
                {
                    _brightnessLogData[i] = data[i];
                }
            }
        }
    }
}
