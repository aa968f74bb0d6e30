/*
 * Parses and checks a 25-character key code. SetKeyCode checks one position after another: the
 * first character F, a 4-character model number looked up in LicenseDefinitionList, a level letter
 * looked up in GradeDefinitionList, the check letter G and a year count from 1 to 9. Finally the
 * last 8 characters have to equal a hash of the first 17 characters and the user code. The key
 * code, main key and embedded key are stored only when every check passes; otherwise every parsed
 * field is reset. The license and grade found here also build StockNumber, which SerialLstInfo and
 * ActivationInfomation read.
 */
using System;
using System.Linq;

namespace TALTEREL.Manager.Activation
{
    /// <summary>
    /// キーコード情報を扱うクラスです。
    /// このクラスはxmlにシリアル化できます。
    /// </summary>
    [Serializable]
    public class KeyCodeInfo
    {
        /// <summary>キーコードの長さの定数</summary>
        public const int KEY_CODE_LENGTH = 25;

        /// <summary>最小有効年数の定数</summary>
        private const int MIN_LIMIT_YEAR = 1;
        /// <summary>最大有効年数の定数</summary>
        private const int MAX_LIMIT_YEAR = 9;
        /// <summary>判別用機種コードの定数</summary>
        private const string MODEL_CODE = "F";
        /// <summary>確認コードの定数</summary>
        private const string DESTINATION = "G";

        /// <summary>
        /// Each instance builds its own copies of both lookup tables.
        /// </summary>
        private LicenseDefinitionList _licenseList = new LicenseDefinitionList();       // ライセンス情報のリスト
        private GradeDefinitionList _gradeList = new GradeDefinitionList();             // ランク情報のリスト

        /// <summary>
        /// Starts as empty text, and IsRegistered is true only while it is non-empty.
        /// </summary>
        private string _keycode = string.Empty;             // キーコード
        private string _mainKey;                            // 本キー
        private string _encKey;                             // 暗号キー
        private LicenseDefinition _licenseInfo;             // ライセンス情報
        private GradeDefinition _gradeInfo;                 // ランク情報
        /// <summary>
        /// Between 1 and 9 after a successful SetKeyCode, and 0 after Clear.
        /// </summary>
        private int _limitYear;                             // 指定有効年数


        /// <summary>
        /// キーコードを取得又は設定します。
        /// </summary>
        public string KeyCode
        {
            get { return _keycode; }
            set { _keycode = value; }
        }
        /// <summary>
        /// 本キーを取得又は設定します。
        /// </summary>
        public string MainKey
        {
            get { return _mainKey; }
            set { _mainKey = value; }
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
        /// ライセンス情報を取得又は設定します。
        /// </summary>
        public LicenseDefinition LicenseInfo
        {
            get { return _licenseInfo; }
            set { _licenseInfo = value; }
        }
        /// <summary>
        /// ランク情報を取得又は設定します。
        /// </summary>
        public GradeDefinition GradeInfo
        {
            get { return _gradeInfo; }
            set { _gradeInfo = value; }
        }
        /// <summary>
        /// 指定有効年数を取得又は設定します。
        /// </summary>
        public int LimitYear
        {
            get { return _limitYear; }
            set { _limitYear = value; }
        }

        /// <summary>
        /// 在庫番号を取得します。
        /// </summary>
        public string StockNumber
        {
            get
            {
                string stockNumber = string.Empty;
                try
                {
                    // Example: model 0105 maps to 105, and with level B the result is the
                    // 6-character prefix followed by 105B, 10 characters in all. Before a key code
                    // is set, either definition is null, and the caught exception gives empty
                    // text.
                    stockNumber = string.Format("{0}{1}{2}", "ET-SWA", _licenseInfo.ModelNumberForSerialLst, _gradeInfo.LicenseLevel);
                }
                catch
                {
                    stockNumber = string.Empty;
                }
                return stockNumber;
            }
        }

        /// <summary>
        /// キーコードが設定されているかどうかを取得します。
        /// </summary>
        public bool IsRegistered
        {
            get
            {
                if (false == string.IsNullOrEmpty(_keycode))
                {
                    return true;
                }
                else
                { return false; }
            }
        }


        /// <summary>
        /// コンストラクタ
        /// </summary>
        public KeyCodeInfo()
        {
            _keycode = string.Empty;
        }

        /// <summary>
        /// キーコード、本キー、暗号キーのみクリアします。
        /// </summary>
        public void Clear()
        {
            // Also resets the license, grade and year, so StockNumber is empty afterwards.
            _keycode = string.Empty;
            _mainKey = string.Empty;
            _encKey = string.Empty;
            _licenseInfo = null;
            _gradeInfo = null;
            _limitYear = 0;
        }


        /// <summary>
        /// キーコードを設定します。
        /// </summary>
        /// <param name="keycode">キーコード</param>
        /// <param name="secretKey">暗号化用ユーザー符号</param>
        /// <returns>エラーID</returns>
        public ErrorId SetKeyCode(string keycode, string secretKey)
        {
            // Starts as UNKNOWN_ERROR, so an exception, such as one from a null key code, still
            // ends in Clear and in a code other than NO_ERROR.
            ErrorId ret = ErrorId.UNKNOWN_ERROR;
            try
            {
                ret = setKeyCode(keycode, secretKey);
            }
            catch (Exception ex)
            {
                Logger.Instance.WriteTrace("Failed to SetKeyCode.", ex);
            }
            finally
            {
                // Clears even after partial progress, for example when the check letter is wrong
                // after the license and grade have already been set.
                if (ret != ErrorId.NO_ERROR)
                {
                    Clear();
                }
            }
            return ret;
        }

        /// <summary>
        /// キーコードを設定する。
        /// </summary>
        private ErrorId setKeyCode(string keycode, string secretKey)
        {
            ErrorId ret = ErrorId.NO_ERROR;

            // Length is checked first, so none of the fixed positions used below can run past the
            // end.
            if (KEY_CODE_LENGTH != keycode.Length)
            {
                return ErrorId.INVALID_REGIST_KEYCODE_1_2;
            }

            // 機種判別のチェック
            string modelcode = keycode.First().ToString();
            if (MODEL_CODE != modelcode)
            {
                return ErrorId.INVALID_REGIST_KEYCODE_2;
            }

            // 機種コードの設定
            ret = setModelNumber(keycode);
            if (ret != ErrorId.NO_ERROR) { return ret; }

            // ライセンスランクを取得する
            ret = setLicenseLevel(keycode);
            if (ret != ErrorId.NO_ERROR) { return ret; }

            // 確認コードのチェック
            string checkcode = keycode.Substring(6, 1);
            // Index 6 must be the letter G. It is checked after the model and the level, so their
            // errors are reported first.
            if (DESTINATION != checkcode)
            {
                return ErrorId.INVALID_DESTINATION;
            }

            // 有効年数を取得する
            ret = setLimitYear(keycode);
            if (ret != ErrorId.NO_ERROR) { return ret; }

            // 暗号キーの生成
            string testEncKey = createEncryptKey(keycode, secretKey);
            // Indexes 17 to 24 hold the embedded key. It has to equal the key computed from
            // indexes 0 to 16 and the user code in an ordinal comparison, so letter case matters.
            string encKey = keycode.Substring(17, 8);

            if (testEncKey != encKey)
            {
                return ErrorId.INVALID_REGIST_KEYCODE_1_1;
            }

            // Stored only after every check has passed. MainKey is the 17 characters the embedded
            // key was computed from.
            _keycode = keycode;
            _mainKey = keycode.Substring(0, 17);
            _encKey = encKey;

            return ret;
        }

        // 機種コードの設定
        private ErrorId setModelNumber(string keycode)
        {
            ErrorId ret = ErrorId.NO_ERROR;
            string modelNumber = string.Empty;
            try
            {
                // Indexes 1 to 4. Example: a key code starting F0105 looks up 0105, which
                // LicenseDefinitionList maps to Licensed; an unknown number gives null and
                // INVALID_REGIST_KEYCODE_3.
                modelNumber = keycode.Substring(1, 4);

                _licenseInfo = _licenseList.GetLicense(modelNumber);
                if (_licenseInfo == null)
                {
                    return ErrorId.INVALID_REGIST_KEYCODE_3;
                }
            }
            catch
            {
                ret = ErrorId.INVALID_REGIST_KEYCODE_3;
            }
            return ret;
        }

        // ライセンスランクを取得する
        private ErrorId setLicenseLevel(string keycode)
        {
            ErrorId ret = ErrorId.NO_ERROR;
            string licenseLevel = string.Empty;
            try
            {
                // Index 5, one letter. For example, B gives Grade512.
                licenseLevel = keycode.Substring(5, 1);
                _gradeInfo = _gradeList.GetGrade(licenseLevel);
                if (_gradeInfo == null)
                {
                    ret = ErrorId.INVALID_REGIST_KEYCODE_4;
                }
            }
            catch
            {
                ret = ErrorId.INVALID_REGIST_KEYCODE_4;
            }

            return ret;
        }

        // 有効年数を取得する
        private ErrorId setLimitYear(string keycode)
        {
            ErrorId ret = ErrorId.NO_ERROR;
            _limitYear = 0;

            try
            {
                // Index 9, read as a single character. A digit from 1 to 9 is the year count, 0 is
                // out of range, and a non-digit makes int.Parse throw; both cases give
                // INVALID_LIMIT_YEAR.
                _limitYear = int.Parse(keycode.Substring(9, 1));

                if (MIN_LIMIT_YEAR <= _limitYear && _limitYear <= MAX_LIMIT_YEAR)
                {
                    ret = ErrorId.NO_ERROR;
                }
                else
                {
                    ret = ErrorId.INVALID_LIMIT_YEAR;
                }
            }
            catch
            {
                ret = ErrorId.INVALID_LIMIT_YEAR;
            }
            return ret;
        }

        // 暗号化キーの生成
        private string createEncryptKey(string keycode, string secretKey)
        {
            //本キーにユーザ符号を付けてMD5暗号化する
            string encryptKey = Privatra.Crypt.MD5.Encrypt(keycode.Substring(0, 17) + secretKey);

            //alert_01:「0」は先頭になってはいけない。
            string replaceNum = ActivationUtility.ConvertNumericalSymbol(encryptKey.Substring(0, 3));
            // Digits are replaced only in the first 3 hash characters, and the next 5 are copied
            // unchanged, giving 8 characters. A hash shorter than 8 characters throws, and
            // SetKeyCode catches that.
            string replaceKey = encryptKey.Substring(3, 5);

            return replaceNum + replaceKey;
        }
    }
}
