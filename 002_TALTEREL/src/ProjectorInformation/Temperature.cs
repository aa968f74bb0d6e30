/*
 * Models temperatures in both Celsius and Fahrenheit, plus a temperature-sensor part that holds
 * the current, warning and shutdown readings. Temperature stores the two scales as independent
 * values with no conversion, so a caller must set both. TemperaturePartsData keeps one Temperature
 * object per reading and never hands out null. Its ChangeData updates those objects in place by
 * copying each scale from another instance.
 */
namespace TALTEREL.ProjectorInformation
{
    using System.IO.Ports;
    using System.Xml.Serialization;
    using System;
    using TALTEREL.ModelInformation;

    /// <summary>
    /// 温度クラスです。
    /// </summary>
    [Serializable]
    public class Temperature
    {
        #region メンバー変数
        /// <summary>
        /// 温度（摂氏）
        /// </summary>
        private double _degC = 0.0;

        /// <summary>
        /// 温度（華氏）
        /// </summary>
        private double _degF = 0.0;
        #endregion

        #region プロパティ定義

        /// <summary>
        /// 温度（摂氏）を取得または設定します。（単位：℃）
        /// </summary>
        /// <value>単位：℃。</value>
        public double DegC
        {
            // Setting DegC leaves DegF untouched; for example, setting 100 here does not make DegF
            // 212.
            get { return _degC; }
            set { _degC = value; }
        }

        /// <summary>
        /// 温度（華氏）を取得または設定します。（単位：°F）
        /// </summary>
        /// <value>単位：°F。</value>
        public double DegF
        {
            get { return _degF; }
            set { _degF = value; }
        }
        #endregion

        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public Temperature()
        {
        }

        /// <summary>
        /// データを変更する。
        /// </summary>
        /// <param name="data">変更するデータ</param>
        public void ChangeData(Temperature data)
        {
            // A null source is ignored and the current values are kept.
            if (data == null)
            {
                return;
            }
            this._degC = data.DegC;
            this._degF = data.DegF;
        }
    }

    /// <summary>
    /// 温度センサー部品情報クラスです。
    /// </summary>
    [Serializable]
    public class TemperaturePartsData : UpperLimitPartsData
    {
        #region メンバー変数
        /// <summary>
        /// Each reading gets its own instance, so the three never share state; ChangeData later
        /// copies into these objects instead of replacing them.
        /// </summary>
        private Temperature _currentTemperature = new Temperature();
        private Temperature _warningTemperature = new Temperature();
        private Temperature _shutdownTemperature = new Temperature();
        #endregion

        #region プロパティ定義

        /// <summary>
        /// 現在の温度を取得または設定します。（単位：℃,°F）
        /// </summary>
        /// <value>単位：℃,°F。</value>
        public Temperature CurrentTemperature
        {
            // If the field were null, the getter returns a fresh instance that is not stored, so
            // changes made through it would be lost. The setter swaps null for a new zeroed
            // instance and otherwise keeps the caller's object by reference.
            get { return _currentTemperature ?? new Temperature(); }
            set { _currentTemperature = value ?? new Temperature(); }
        }

        /// <summary>
        /// 警告温度を取得または設定します。（単位：℃,°F）
        /// </summary>
        /// <value>単位：℃,°F。</value>
        public Temperature WarningTemperature
        {
            get { return _warningTemperature ?? new Temperature(); }
            set { _warningTemperature = value ?? new Temperature(); }
        }

        /// <summary>
        /// 電源切断温度を取得または設定します。 （単位：℃,°F）
        /// </summary>
        /// <value>単位：℃,°F。</value>
        public Temperature ShutdownTemperature
        {
            get { return _shutdownTemperature ?? new Temperature(); }
            set { _shutdownTemperature = value ?? new Temperature(); }
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// デフォルトコンストラクタの使用を禁止する。
        /// </summary>
        private TemperaturePartsData()
        {
        }

        /// <summary>
        /// 初期化付きコンストラクタ
        /// </summary>
        /// <param name="id">内部情報ID</param>
        /// <param name="partsId">部品ID（プロジェクター上でのデバイスのID）</param>
        /// <param name="type">部品の種類</param>
        /// <param name="threshold">しきい値</param>
        public TemperaturePartsData(InternalDataId id, string partsId, PartsType type, double threshold)
            : base(id, partsId, type, threshold)
        {
        }
        #endregion

        #region メソッド定義
        /// <summary>
        /// データを変更する。
        /// </summary>
        /// <param name="data">変更するデータ</param>
        public void ChangeData(TemperaturePartsData data)
        {
            if (data == null)
            {
                return;
            }
            // Values are copied into the existing objects, so references taken earlier from the
            // getters keep pointing at live data. The getters of data never return null, so each
            // inner copy always runs. Only the three temperatures change here; none of the
            // inherited part data is touched.
            _currentTemperature.ChangeData(data.CurrentTemperature);
            _warningTemperature.ChangeData(data.WarningTemperature);
            _shutdownTemperature.ChangeData(data.ShutdownTemperature);
        }
        #endregion
    }
}
