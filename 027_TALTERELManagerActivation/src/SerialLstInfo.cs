/*
 * Builds the SERIAL.LST text for a checked key code and this machine's volume serial. The
 * constructor stamps the current local time and interleaves its digits with the first eight
 * characters of the volume serial. The result is a 23-character key of four hyphen-joined groups,
 * prefixed with the key code's stock number and a colon. If building fails the object clears
 * itself, and IsCreated reports that.
 */
using System;

namespace TALTEREL.Manager.Activation
{
    /// <summary>
    /// SERIAL.LST情報を扱うクラスです。
    /// このクラスはxmlにシリアル化できます。
    /// </summary>
    [Serializable]
    public class SerialLstInfo
    {
        /// <summary>SERIAL.LSTのデフォルトのファイル名の定数</summary>
        public const string SERIAL_LST_DEFAULT_FILE_NAME = "SERIAL.LST";
        /// <summary>SERIAL.LSTのヘッダーの定数</summary>
        public const string SERIAL_LST_HEADER = "ET-SWA";

        /// <summary>
        /// There is only a getter, so the two-argument constructor sets this and Clear resets it.
        /// </summary>
        private KeyCodeInfo _keyCodeInfo;           // キーコード情報
        private string _serialLst;                  // SERIAL.LST情報
        private string _encKey;                     // 暗号キー
        private string _serialVolume;               // シリアルボリューム
        private DateTime _makeDateTime;             // SERIAL.LSTの生成日時

        #region プロパティ

        /// <summary>
        /// キーコード情報を取得します。
        /// </summary>
        public KeyCodeInfo KeyCodeInfo
        {
            get { return _keyCodeInfo; }
        }
        /// <summary>
        /// SERIAL.LST情報を取得又は設定します。
        /// </summary>
        public string SerialLst
        {
            get { return _serialLst; }
            set { _serialLst = value; }
        }
        /// <summary>
        /// 暗号キーを取得又は設定します。
        /// </summary>
        public string EncryptKey
        {
            get { return _encKey; }
            set { _encKey = value; }
        }
        /// <summary>
        /// シリアルボリュームを取得又は設定します。
        /// </summary>
        public string SerialVolume
        {
            get { return _serialVolume; }
            set { _serialVolume = value; }
        }
        /// <summary>
        /// SERIAL.LSTの生成日時を取得又は設定します。
        /// </summary>
        public DateTime MakeDateTime
        {
            get { return _makeDateTime; }
            set { _makeDateTime = value; }
        }

        /// <summary>
        /// SERIAL.LSTが生成されているかどうかを取得します。
        /// </summary>
        public bool IsCreated
        {
            get
            {
                // Checks only for non-empty text, so a key code with no stock number still gives a
                // created object whose text starts with a colon.
                if (false == string.IsNullOrEmpty(_serialLst))
                {
                    return true;
                }
                else
                { return false; }
            }
        }

        #endregion
                
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SerialLstInfo()
        {
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="keyCodeInfo">キーコード情報</param>
        /// <param name="serialVolume">シリアルボリューム</param>
        public SerialLstInfo(KeyCodeInfo keyCodeInfo, string serialVolume)
        {
            _keyCodeInfo = keyCodeInfo;
            _serialVolume = serialVolume;

            createSerialLst();
        }


        /// <summary>
        /// キーコード情報、シリアルボリューム、SERIAL.LSTをクリアします。
        /// </summary>
        public void Clear()
        {
            _keyCodeInfo = null;
            _serialLst = string.Empty;
            _encKey = string.Empty;
            _serialVolume = string.Empty;
            _makeDateTime = DateTime.MinValue;
        }

        // SERIAL.LSTを生成する。
        private void createSerialLst()
        {
            try
            {
                // yyMMddHHmmss gives 12 digits: the year at 0-1, the month at 2-3, the day at 4-5,
                // the hour at 6-7, the minute at 8-9 and the second at 10-11. Each group reads
                // time, volume, time, volume, time. The first group holds the year's tens digit,
                // volume[0], the seconds' tens digit, volume[1] and the month's tens digit. Across
                // the four groups every time digit and volume characters 0 to 7 are each used
                // once.
                _makeDateTime = DateTime.Now;
                string timeStr = _makeDateTime.ToString("yyMMddHHmmss");
                _encKey = string.Format("{0}-{1}-{2}-{3}",
                    new string(new char[]{timeStr[0], _serialVolume[0], timeStr[10], _serialVolume[1], timeStr[2]}),
                    new string(new char[]{timeStr[8], _serialVolume[2], timeStr[4], _serialVolume[3], timeStr[6]}),
                    new string(new char[]{timeStr[5], _serialVolume[4], timeStr[7], _serialVolume[5], timeStr[3]}),
                    new string(new char[]{timeStr[9], _serialVolume[6], timeStr[1], _serialVolume[7], timeStr[11]}));
                // A volume serial shorter than 8 characters throws above, and a null KeyCodeInfo
                // throws here; both land in Clear.
                _serialLst = string.Format("{0}:{1}", _keyCodeInfo.StockNumber, _encKey);
            }
            catch
            {
                Clear();
            }
        }
    }
}
