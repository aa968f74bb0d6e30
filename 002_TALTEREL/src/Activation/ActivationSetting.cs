/*
 * Holds the persisted activation record: licence limit date, grade, registerable device count,
 * stock number, the date activation ran, serial and version. It has a public parameterless
 * constructor and public read/write properties, which the XML serializer needs. The version is
 * written and read as the string VersionStr, while the Version-typed VersionInfo is excluded from
 * XML. Both properties share one field. The parameterized constructor fills every field and stamps
 * RunDate itself.
 */
namespace TALTEREL.Activation
{
    using System;
    using System.Xml.Serialization;

    /// <summary>
    /// アクティベーションXMLファイル格納クラス
    /// </summary>
    [Serializable]
    public class ActivationSetting
    {
        #region メンバ変数
        /// <summary>
        /// ライセンスの制限日を格納
        /// </summary>
        private DateTime _limitDate;
        /// <summary>
        /// ライセンスの制限日を取得・セットする
        /// </summary>
        public DateTime LimitDate
        {
            get { return _limitDate; }
            set { _limitDate = value; }
        }

        /// <summary>
        /// ライセンスのグレードを格納
        /// </summary>
        private ActivationGrade _grade;
        /// <summary>
        ///  ライセンスのグレードを取得・セットする
        /// </summary>
        public ActivationGrade Grade
        {
            get { return _grade; }
            set { _grade = value; }
        }

        /// <summary>
        /// Ewsに登録可能な台数を格納
        /// </summary>
        private int _registerableDeviceNum;
        /// <summary>
        ///  Ewsに登録可能な台数を取得・セットする
        /// </summary>
        public int RegisterableDeviceNum
        {
            get { return _registerableDeviceNum; }
            set { _registerableDeviceNum = value; }
        }

        /// <summary>
        /// ストックナンバーを格納
        /// </summary>
        private string _stockNumber;
        /// <summary>
        ///  ストックナンバーを取得・セットする
        /// </summary>
        public string StockNumber
        {
            get { return _stockNumber; }
            set { _stockNumber = value; }
        }

        /// <summary>
        /// アクティベーションが実行された日付を格納
        /// </summary>
        private DateTime _runDate;
        /// <summary>
        /// アクティベーションが実行された日付を取得・セットする
        /// </summary>
        public DateTime RunDate
        {
            get { return _runDate; }
            set { _runDate = value; }
        }

        /// <summary>
        /// シリアル番号を格納
        /// </summary>
        private string _serialVolume;

        /// <summary>
        /// シリアル番号を取得・セットする
        /// </summary>
        public string SerialVolume
        {
            get { return _serialVolume; }
            set { _serialVolume = value; }
        }


        /// <summary>
        /// バージョン情報をシリアライズするために文字列に変換して格納するための変数
        /// </summary>
        public string VersionStr
        {
            get { return _version.ToString(); }
            // Writing goes through the Version constructor, which throws on null or on a malformed
            // string such as "1.x". A bad value in the file therefore makes deserialization fail.
            set { _version = new Version(value); }
        }
        /// <summary>
        /// バージョン情報が入った変数を格納するための変数
        /// </summary>
        private Version _version = new Version(1, 0, 0, 0);
        /// <summary>
        /// バージョン情報が入った変数を格納するための変数を取得・セットする
        /// </summary>
        [XmlIgnore]
        public Version VersionInfo
        {
            // Shares _version with VersionStr, so setting either one changes what the other
            // returns.
            get { return _version; }
            set { _version = value; }
        }

        #endregion

        #region コンストラクタ
        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public ActivationSetting()
        { }

        /// <summary>
        /// 指定コンストラクタ
        /// </summary>
        /// <param name="limitDate">制限日時</param>
        /// <param name="registerableDeviceNum">Ewsへの登録台数</param>
        /// <param name="stockNumber">ストックナンバー</param>
        /// <param name="serialVolume">シリアル番号</param>
        /// <param name="version">バージョン情報</param>
        public ActivationSetting(DateTime limitDate, ActivationGrade grade, int registerableDeviceNum, string stockNumber,
            string serialVolume, Version version)
        {
            _limitDate = limitDate;
            _grade = grade;
            _registerableDeviceNum = registerableDeviceNum;
            _stockNumber = stockNumber;
            // RunDate comes from DateTime.Today (midnight of the current local date), not from an
            // argument. An object built with the default constructor keeps DateTime.MinValue here
            // until deserialization sets it.
            _runDate = DateTime.Today;
            _serialVolume = serialVolume;
            _version = version;
        }
        #endregion
    }
}
