/*
 * Carries what is needed to write one output file: its path, the converters whose values make up
 * its content, and the encryption settings. Each constructor fills only its own subset, and the
 * fields it skips keep their defaults. Both string-based constructors leave encryption off and
 * every key null. The first constructor sets a key passphrase, and the last sets a raw key and IV
 * plus an export menu instead.
 */
using BRIROREN.Data.Convert;

namespace BRIROREN.Data
{
    public class OutputFileInfo
    {
        private string _saveFilePath;
        public string SaveFilePath
        {
            get
            {
                return _saveFilePath;
            }
        }

        private IStringConverter[] _convertList;
        public IStringConverter[] ConvertList
        {
            get
            {
                return _convertList;
            }
        }

        /// <summary>
        /// Stays false unless one of the two constructors that take an encryption flag sets it.
        /// </summary>
        private bool _encrypt;
        public bool Encrypt
        {
            get
            {
                return _encrypt;
            }
        }

        /// <summary>
        /// Set only by the first constructor; the last constructor fills AseKey and AseIV instead
        /// and leaves this null.
        /// </summary>
        private string _keyPass;
        public string KeyPass
        {
            get
            {
                return _keyPass;
            }
        }

        private byte[] _aseKey;
        public byte[] AseKey
        {
            get
            {
                return _aseKey;
            }
        }

        private byte[] _aseIV;
        public byte[] AseIV
        {
            get
            {
                return _aseIV;
            }
        }

        /// <summary>
        /// エクスポートメニュー
        /// </summary>
        private string _exportMenu;
        public string ExportMenu
        {
            get
            {
                return _exportMenu;
            }
        }

        public OutputFileInfo(string saveFilePath, IStringConverter[] convertList, bool encryptFlag, string keyPass)
        {
            this._saveFilePath = saveFilePath;
            this._convertList = convertList;
            this._encrypt = encryptFlag;
            this._keyPass = keyPass;
        }

        public OutputFileInfo(string saveFilePath, string str)
        {
            this._saveFilePath = saveFilePath;
            // A single converter is made from the string and wrapped in a one-element array, so
            // ConvertList has the same shape as in the other constructors.
            IStringConverter conv = StringConverterCreator.Create(str);
            this._convertList = new IStringConverter[1] { conv };
        }

        public OutputFileInfo(string saveFilePath, string[] strList)
        {
            this._saveFilePath = saveFilePath;
            // Here the factory builds the whole converter array from the string list.
            this._convertList = StringConverterCreator.Create(strList);
        }

        public OutputFileInfo(string saveFilePath, IStringConverter[] convertList, string exportMenu, bool encryptFlag, byte[] encryptKey, byte[] encryptIV)
        {
            this._saveFilePath = saveFilePath;
            this._convertList = convertList;
            this._encrypt = encryptFlag;
            this._aseKey = encryptKey;
            this._aseIV = encryptIV;
            this._exportMenu = exportMenu;
        }
    }
}
