/*
 * Describes one license kind. It holds the 4-character model number that appears at indexes 1 to 4
 * of a key code, the shorter model number written into stock numbers, and an ActivationLicense
 * value. ActivationInfomation treats Licensed on its own when it checks stock numbers, requires an
 * earlier activation and extends the limit date.
 */
using System;
using TALTEREL.Activation;

namespace TALTEREL.Manager.Activation
{
    /// <summary>
    /// キーコードのライセンスを取得するためのクラスです。
    /// このクラスはxmlにシリアル化できます。
    /// </summary>
    [Serializable]
    public class LicenseDefinition
    {
        /// <summary>
        /// LicenseDefinitionList.GetLicense matches this exactly against the key-code substring.
        /// </summary>
        private string _modelNumberForKeyCode;    // キーコードのライセンス判別用の機種コード
        /// <summary>
        /// KeyCodeInfo.StockNumber places this after the 6-character prefix. Its length decides
        /// where the level letter falls, and ActivationInfomation reads that letter from index 9.
        /// </summary>
        private string _modelNumberForSerialLst;  // SERIAL.LST用の機種コード
        /// <summary>
        /// Decides whether the key-code checks and the limit-date rules of ActivationInfomation
        /// treat the key as Licensed.
        /// </summary>
        private ActivationLicense _license;


        /// <summary>
        /// キーコードのライセンス判別用の機種コードを取得又は設定します。
        /// </summary>
        public string ModelNumberForKeyCode
        {
            get { return _modelNumberForKeyCode; }
            set { _modelNumberForKeyCode = value; }
        }
        /// <summary>
        /// SERIAL.LST用の機種コードを取得又は設定します。
        /// </summary>
        public string ModelNumberForSerialLst
        {
            get { return _modelNumberForSerialLst; }
            set { _modelNumberForSerialLst = value; }
        }
        /// <summary>
        /// ライセンスを取得又は設定します。
        /// </summary>
        public ActivationLicense License
        {
            get { return _license; }
            set { _license = value; }
        }


        /// <summary>
        /// コンストラクタ
        /// </summary>
        public LicenseDefinition()
        {
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="modelNumForKeyCode">キーコードのライセンス判別用の機種コード</param>
        /// <param name="modelNumForSerialLst">SERIAL.LST用の機種コード</param>
        /// <param name="license">ライセンス</param>
        public LicenseDefinition(string modelNumForKeyCode, string modelNumForSerialLst, ActivationLicense license)
        {
            _modelNumberForKeyCode = modelNumForKeyCode;
            _license = license;
            _modelNumberForSerialLst = modelNumForSerialLst;
        }
    }
}
