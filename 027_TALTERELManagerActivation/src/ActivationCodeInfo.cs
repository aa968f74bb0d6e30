/*
 * Builds and holds the 30-character activation code for one key code. The two-argument constructor
 * takes a parsed KeyCodeInfo, a SerialLstInfo and the user code. It hashes the first 17 key-code
 * characters together with the user code and the SERIAL.LST text, turns the digits of 13 hash
 * characters into letters, appends them to the 17-character main key, and then inserts a hyphen
 * after every fifth character. A hashing failure, a wrong length or a failed hyphen step calls
 * Clear, so callers check IsCreated rather than catch exceptions.
 */
using System;

namespace TALTEREL.Manager.Activation
{
    /// <summary>
    /// 起動コード情報を扱うクラスです。
    /// </summary>
    [Serializable]
    public class ActivationCodeInfo
    {
        /// <summary>
        /// SEPARATOR_INSERT_LENGTH is the group size. Thirty characters split into six groups of
        /// five need five hyphens, which gives the public 35-character length.
        /// </summary>
        private const string ACTIVATION_CODE_SEPARATOR = "-";
        private const int SEPARATOR_INSERT_LENGTH = 5;
        private const int ACTIVATION_CODE_LENGTH = 30;
        /// <summary>起動コード・ハイフン付きの長さの定数</summary>
        public const int ACTIVATION_CODE_WITH_HYPHEN_LENGTH = 35;


        /// <summary>
        /// These two fields are filled together by createActivationCode, and IsCreated needs both
        /// to be non-empty.
        /// </summary>
        private string _activationCode;                     // 起動コード
        private string _activationCodeWithHyphen;           // ハイフン付き起動コード
        /// <summary>
        /// _encKey holds the 13 converted hash characters that make up the tail of the activation
        /// code.
        /// </summary>
        private string _encKey;                             // 暗号化キー
        private KeyCodeInfo _keyCodeInfo;
        private SerialLstInfo _serialLstInfo;


        /// <summary>
        /// 起動コードを取得又は設定します。
        /// </summary>
        public string ActivationCode
        {
            get { return _activationCode; }
            set { _activationCode = value; }
        }

        /// <summary>
        /// ハイフンが付いている起動コードを取得又は設定します。
        /// </summary>
        public string ActivationCodeWithHyphen
        {
            get { return _activationCodeWithHyphen; }
            set { _activationCodeWithHyphen = value; }
        }

        /// <summary>
        /// 暗号化キーを取得又は設定します。
        /// </summary>
        public string EncryptKey
        {
            get { return _encKey; }
            set { _encKey = value; }
        }

        /// <summary>
        /// キーコード情報を取得又は設定します。
        /// </summary>
        public KeyCodeInfo KeyCodeInfo
        {
            get { return _keyCodeInfo; }
            set { _keyCodeInfo = value; }
        }
        /// <summary>
        /// SERIAL.LST情報を取得又は設定します。
        /// </summary>
        public SerialLstInfo SerialLstInfo
        {
            get { return _serialLstInfo; }
            set { _serialLstInfo = value; }
        }

        /// <summary>
        /// 起動コードが生成されているかどうかを取得します。
        /// </summary>
        public bool IsCreated
        {
            get
            {
                if (string.IsNullOrEmpty(_activationCode) == false && string.IsNullOrEmpty(_activationCodeWithHyphen) == false)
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
        public ActivationCodeInfo()
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="keyCodeInfo"></param>
        /// <param name="serialLstInfo"></param>
        /// <param name="key"></param>
        public ActivationCodeInfo(KeyCodeInfo keyCodeInfo, SerialLstInfo serialLstInfo, string key)
        {
            _keyCodeInfo = keyCodeInfo;
            _serialLstInfo = serialLstInfo;

            // Runs at once, so a constructed object is either complete or cleared. MainKey is read
            // before any null check, so keyCodeInfo has to be non-null here.
            createActivationCode(key);
        }

        /// <summary>
        /// 起動コード、キーコードの情報をクリアします。
        /// </summary>
        public void Clear()
        {
            // The strings are reset to empty rather than null, so IsCreated reports false and the
            // code properties read back as empty text.
            _activationCode = string.Empty;
            _activationCodeWithHyphen = string.Empty;
            _encKey = string.Empty;
            _keyCodeInfo = null;
            _serialLstInfo = null;
        }


        /// <summary>
        /// 起動コードを生成する。
        /// </summary>
        private void createActivationCode(string key)
        {
            string mainKey = _keyCodeInfo.MainKey;
            _encKey = string.Empty;

            // 暗号化キーの生成
            try
            {
                // Missing inputs give an empty string rather than an exception; the length check
                // below rejects that case, because 17 characters alone are not 30.
                _encKey = createEncryptKey(_keyCodeInfo, _serialLstInfo, key);
            }
            catch
            {
                Clear();
                return;
            }

            // 起動コードの生成
            _activationCode = mainKey + _encKey;
            // A 17-character main key plus a 13-character key gives 30. Any other total, such as
            // the main key with an empty key, clears the object.
            if (ACTIVATION_CODE_LENGTH != _activationCode.Length)
            {
                Clear();
                return;
            }

            // 起動コードにハイフンを付加
            try
            {
                System.Text.StringBuilder codeBld = new System.Text.StringBuilder();
                // Example: with 30 characters, (i + 1) % 5 is zero at indexes 4, 9, 14, 19, 24 and
                // 29. The break skips index 29, so five hyphens join six groups of five, and no
                // hyphen trails the code.
                for (int i = 0; i < _activationCode.Length; i++)
                {
                    codeBld.Append(_activationCode[i]);
                    if (i == _activationCode.Length - 1)
                    { break; }
                    if ((i + 1) % SEPARATOR_INSERT_LENGTH == 0)
                    {
                        codeBld.Append(ACTIVATION_CODE_SEPARATOR);
                    }
                }
                _activationCodeWithHyphen = codeBld.ToString();

                // With exactly 30 input characters the loop always yields 35, so this rejects only
                // an input that differs from that shape.
                if (ACTIVATION_CODE_WITH_HYPHEN_LENGTH != _activationCodeWithHyphen.Length)
                {
                    Clear();
                }
            }
            catch
            {
                Clear();
            }
        }

        // 暗号化キーの生成
        private string createEncryptKey(KeyCodeInfo keyCodeInfo, SerialLstInfo serialLstInfo, string srcKey)
        {
            // Both guards return empty text instead of throwing, and the caller's 30-character
            // check then rejects the result.
            if (keyCodeInfo == null)
            {
                return string.Empty;
            }

            if (serialLstInfo == null || serialLstInfo.IsCreated == false)
            {
                return string.Empty;
            }

            string serialLstEncKey = serialLstInfo.SerialLst;
            // KEY_CODE_LENGTH - 8 = 17, the same leading span that KeyCodeInfo stores as MainKey.
            // A shorter or null key code throws here, and the caller catches it and clears the
            // object.
            string headKeyCode = keyCodeInfo.KeyCode.Substring(0, KeyCodeInfo.KEY_CODE_LENGTH - 8);
            //キーコード（先頭から17桁） ＋ ユーザ符号 ＋ SERIAL.LST
            string plainKey = headKeyCode + srcKey + serialLstEncKey;
            string encryptKey = string.Empty;
            // Only the first 13 hash characters are kept, and the digit-to-letter mapping keeps
            // their length at 13. A hash shorter than 13 characters makes Substring throw; the
            // empty return then fails the 30-character check.
            try
            {
                //MD5暗号化した文字列の前13文字を取る
                encryptKey = ActivationUtility.ConvertNumericalSymbol(Privatra.Crypt.MD5.Encrypt(plainKey).Substring(0, 13));
            }
            catch
            {
                return string.Empty;
            }

            return encryptKey;
        }
    }
}
