/*
 * Holds brightness-sensor log records and per-device lists of them. A BrightnessHistory is filled
 * either through its properties or from a list of ProjectorInternalData, where each valid item's
 * Id picks the field it fills. The LY maximum only ever rises, whether through the setters, the
 * constructor, Merge or UpdateYMax. BrightnessHistoryList keeps records for one DeviceId in
 * insertion order and appends through Add and AddRange. It finds the newest record by
 * SaveDateTime, prunes records by age or by a cutoff time, and copies itself through
 * Utility.DeepCopy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using TALTEREL.ModelInformation;
using TALTEREL.ProjectorInformation;

namespace TALTEREL.BrightnessLog
{
    /// <summary>
    /// 輝度ログを扱うクラス
    /// </summary>
    [System.Serializable]
    public class BrightnessHistory : IComparable
    {
        /// <summary>輝度ログの保存日時</summary>
        private DateTime _saveDateTime;
        /// <summary>拡張待受け輝度輝度センサーR値</summary>
        private int _sensor_r;
        /// <summary>拡張待受け輝度輝度センサーG値</summary>
        private int _sensor_g;
        /// <summary>拡張待受け輝度輝度センサーB値</summary>
        private int _sensor_b;
        /// <summary>拡張待受け輝度輝度センサーIR値</summary>
        private int _sensor_ir;
        /// <summary>拡張待受け輝度放射照度x座標</summary>
        private double _sensor_sx;
        /// <summary>拡張待受け輝度放射照度y座標</summary>
        private double _sensor_sy;
        /// <summary>拡張待受け輝度輝度センサー輝度値</summary>
        private int _sensor_ly;
        /// <summary>拡張待受け輝度輝度センサー最大値</summary>
        private int _maxium_sensor_ly;

        #region プロパティ
        /// <summary>
        /// 輝度ログの保存日時
        /// </summary>
        public DateTime SaveDateTime
        {
            get { return _saveDateTime; }
            set { _saveDateTime = value; }
        }

        /// <summary>
        /// 拡張待受け輝度輝度センサーR値
        /// </summary>
        public int SensorR
        {
            get { return _sensor_r; }
            set { _sensor_r = value; }
        }

        /// <summary>
        /// 拡張待受け輝度輝度センサーG値
        /// </summary>
        public int SensorG
        {
            get { return _sensor_g; }
            set { _sensor_g = value; }
        }

        /// <summary>
        /// 拡張待受け輝度輝度センサーB値
        /// </summary>
        public int SensorB
        {
            get { return _sensor_b; }
            set { _sensor_b = value; }
        }

        /// <summary>
        /// 拡張待受け輝度輝度センサーIR値
        /// </summary>
        public int SensorIR
        {
            get { return _sensor_ir; }
            set { _sensor_ir = value; }
        }

        /// <summary>
        /// 拡張待受け輝度放射照度x座標
        /// </summary>
        public double SensorSX
        {
            get { return _sensor_sx; }
            set { _sensor_sx = value; }
        }

        /// <summary>
        /// 拡張待受け輝度放射照度y座標
        /// </summary>
        public double SensorSY
        {
            get { return _sensor_sy; }
            set { _sensor_sy = value; }
        }

        /// <summary>
        /// 拡張待受け輝度輝度センサー輝度値
        /// </summary>
        public int SensorLY
        {
            get { return _sensor_ly; }
            set
            {
                _sensor_ly = value;
                // Raising the maximum here keeps SenserLY_MAX at least as large as any luminance
                // value ever assigned; e.g. setting 120 then 80 leaves SensorLY at 80 and the
                // maximum at 120.
                _maxium_sensor_ly = Math.Max(_maxium_sensor_ly, value);
            }
        }

        /// <summary>
        /// 拡張待受け輝度輝度センサー最大値
        /// </summary>
        public int SenserLY_MAX
        {
            get { return _maxium_sensor_ly; }
            // The setter cannot lower the stored maximum: assigning 50 while it holds 120 keeps
            // 120. So setting SensorLY and SenserLY_MAX in either order gives the larger of the
            // two.
            set { _maxium_sensor_ly = Math.Max(_maxium_sensor_ly, value); }
        }

        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public BrightnessHistory() { }

        /// <summary>
        /// 内部データから輝度ログを生成するコンストラクタ
        /// </summary>
        /// <param name="saveDateTime">輝度ログの保存日時</param>
        /// <param name="brightnessData">輝度センサーの内部データ</param>
        public BrightnessHistory(DateTime saveDateTime, List<ProjectorInternalData> brightnessData)
        {
            // brightnessData must not be null. Fields whose Id does not appear keep their default
            // of 0, and a later item with the same Id overwrites an earlier one, except for the
            // maximum, which keeps the larger value.
            _saveDateTime = saveDateTime;
            brightnessData.ForEach(item =>
            {
                // Items flagged invalid are skipped before the switch, so they never reach the
                // default branch, whatever their Id.
                if (!item.IsValueValid) { return; }

                switch (item.Id)
                {
                    case InternalDataId.BrightnessSensor_R:
                        _sensor_r = (int)item.Value;
                        break;
                    case InternalDataId.BrightnessSensor_G:
                        _sensor_g = (int)item.Value;
                        break;
                    case InternalDataId.BrightnessSensor_B:
                        _sensor_b = (int)item.Value;
                        break;
                    case InternalDataId.BrightnessSensor_IR:
                        _sensor_ir = (int)item.Value;
                        break;
                    case InternalDataId.BrightnessSensor_SX:
                        // The raw value is cast to int and then divided as a double, e.g. 3127
                        // becomes 0.3127; SY below works the same way.
                        _sensor_sx = (int)item.Value / 10000d;
                        break;
                    case InternalDataId.BrightnessSensor_SY:
                        _sensor_sy = (int)item.Value / 10000d;
                        break;
                    case InternalDataId.BrightnessSensor_LY:
                        _sensor_ly = (int)item.Value;
                        // LY also raises the maximum, so the record ends up with the larger of the
                        // LY and LY_MAX items regardless of their order in the list.
                        _maxium_sensor_ly = Math.Max(_maxium_sensor_ly, (int)item.Value);
                        break;
                    case InternalDataId.BrightnessSensor_LY_MAX:
                        _maxium_sensor_ly = Math.Max(_maxium_sensor_ly, (int)item.Value);
                        break;
                    default:
                        // Any valid item whose Id is not one of the eight brightness IDs aborts
                        // construction with InvalidOperationException, so callers must pass only
                        // brightness-sensor data.
                        throw new InvalidOperationException();
                }
            });
        }
        #endregion プロパティ

        #region 関数
        /// <summary>
        /// 輝度データの履歴1件分（1回分）を別の履歴１件分で更新するメソッド（最大値以外）
        /// </summary>
        /// <param name="history">更新したい履歴</param>
        public void Merge(BrightnessHistory history)
        {
            // Every value except the maximum is replaced by the other record's, SaveDateTime
            // included. The maximum becomes the larger of the two, e.g. 120 here and 90 in history
            // stays 120.
            if (history == null)
            {
                throw new ArgumentNullException();
            }

            _saveDateTime = history.SaveDateTime;
            _sensor_r = history.SensorR;
            _sensor_g = history.SensorG;
            _sensor_b = history.SensorB;
            _sensor_ir = history.SensorIR;
            _sensor_sx = history.SensorSX;
            _sensor_sy = history.SensorSY;
            _sensor_ly = history.SensorLY;
            _maxium_sensor_ly = Math.Max(_maxium_sensor_ly, history.SenserLY_MAX);
        }

        /// <summary>
        /// 輝度ログの最大値のみを更新する
        /// </summary>
        /// <param name="history">更新に使用する履歴</param>
        public void UpdateYMax(BrightnessHistory history)
        {
            // Unlike Merge, the readings and SaveDateTime stay as they are, and only the maximum
            // may rise.
            if (history == null)
            {
                throw new ArgumentNullException();
            }

            // 最大値のみを取り込む
            _maxium_sensor_ly = Math.Max(_maxium_sensor_ly, history.SenserLY_MAX);
        }

        /// <summary>輝度ログの保存日時でソートを行うメソッド</summary>
        public int CompareTo(object obj)
        {
            // obj must be a non-null BrightnessHistory; anything else fails in the cast or the
            // member access. Ordering is by SaveDateTime alone, so two records with equal times
            // compare as 0.
            BrightnessHistory target = (BrightnessHistory)obj;
            return (this.SaveDateTime.CompareTo(target.SaveDateTime));
        }
        #endregion 関数
    }

    /// <summary>
    /// 輝度ログのリストを扱うクラス
    /// </summary>
    [System.Serializable]
    public class BrightnessHistoryList : ICloneable
    {
        /// <summary>対象デバイスのデバイスID</summary>
        private Guid _deviceId;
        /// <summary>輝度ログのデータを保持する</summary>
        private List<BrightnessHistory> _brightnessList = new List<BrightnessHistory>();
        /// <summary>現在保持している更新日</summary>
        private DateTime _dateAllHistory = DateTime.MinValue;

        #region プロパティ
        /// <summary>
        /// 対象デバイスのデバイスID
        /// </summary>
        public Guid DeviceId
        {
            get { return _deviceId; }
            set { _deviceId = value; }
        }

        /// <summary>
        /// 輝度ログのリスト
        /// </summary>
        public List<BrightnessHistory> BrightnessList
        {
            // When the field is null, a new empty list is returned without being stored, so items
            // added to it are not kept. The setter turns null into an empty list, so the field
            // normally stays non-null.
            get { return _brightnessList ?? new List<BrightnessHistory>(); }
            set { _brightnessList = value ?? new List<BrightnessHistory>(); }
        }

        /// <summary>
        /// 現在保持する履歴が存在するか
        /// </summary>
        [XmlIgnore]
        public bool IsExistsHistory
        {
            // True only when the list holds at least one item.
            get { return (0 >= BrightnessList.Count) ? false : true; }
        }

        /// <summary>
        /// 現在保持する履歴の更新日
        /// </summary>
        [XmlIgnore]
        public DateTime DateAllHistory
        {
            // XmlIgnore keeps this value out of XML output.
            get { return _dateAllHistory; }
            set { _dateAllHistory = value; }
        }
        #endregion プロパティ

        #region コンストラクタ
        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public BrightnessHistoryList() { }

        /// <summary>
        /// 引数付きデフォルトコンストラクタ
        /// </summary>
        /// <param name="deviceId">対象デバイスのデバイスID</param>
        public BrightnessHistoryList(Guid deviceId)
        {
            _deviceId = deviceId;
        }

        /// <summary>
        /// 引数付きデフォルトコンストラクタ
        /// </summary>
        /// <param name="deviceId">対象デバイスのデバイスID</param>
        /// <param name="history">要素として追加する輝度ログ</param>
        public BrightnessHistoryList(Guid deviceId, BrightnessHistory history)
        {
            _deviceId = deviceId;
            // history is added as given, null included.
            _brightnessList.Add(history);
        }
        #endregion コンストラクタ

        #region メソッド
        /// <summary>
        /// 輝度ログ一覧を結合する
        /// </summary>
        /// <param name="history">結合先の輝度ログ一覧</param>
        public void Add(BrightnessHistoryList history)
        {
            // A null list, or one for a different DeviceId, is ignored silently rather than
            // reported.
            if (history == null) { return; }

            if (this.DeviceId != history.DeviceId) { return; }

            // Items are appended after the current ones without sorting or removing duplicates,
            // and the same BrightnessHistory objects are then referenced from both lists.
            AddRange(history.BrightnessList);
        }

        /// <summary>
        /// 輝度ログを１件追加する
        /// </summary>
        /// <param name="history">追加する輝度ログ</param>
        public void Add(BrightnessHistory history)
        {
            // Wrapping the record in a one-item list routes it through AddRange. A null history
            // passes the Count check and is stored as a null element.
            AddRange(new List<BrightnessHistory>() { history });
        }

        /// <summary>
        /// 輝度ログの配列を結合する
        /// </summary>
        /// <param name="historyList">結合する輝度ログの配列</param>
        public void AddRange(List<BrightnessHistory> historyList)
        {
            // Null or empty input leaves the list unchanged.
            if (historyList == null || historyList.Count <= 0) { return; }

            _brightnessList.AddRange(historyList);
        }

        /// <summary>
        /// 最も新しい輝度ログを取得するメソッド
        /// </summary>
        /// <returns>最も新しい輝度ログ</returns>
        public BrightnessHistory GetLastHistory()
        {
            // An empty list raises a plain Exception instead of returning null.
            if (!this.IsExistsHistory)
            {
                throw new Exception(@"BrightnessHistoryList GetLastHistory History is Nothing.");
            }

            // Max is recomputed for each item that Find examines. When several items share the
            // newest time, the first in list order is returned.
            return _brightnessList.Find(
                item1 => item1.SaveDateTime == _brightnessList.Max(
                    item2 => item2.SaveDateTime));
        }

        /// <summary>
        /// 指定した経過日数の履歴をリストから削除する
        /// </summary>
        /// <param name="retention">指定した経過期間</param>
        /// <returns>処理結果</returns>
        public bool DeleteOldDate(TimeSpan retention)
        {
            // An empty list returns true at once. Otherwise every item for which
            // Utility.IsOverSpan(SaveDateTime, retention) holds is removed, and the result is true
            // in both cases.
            if (!this.IsExistsHistory) { return true; }

            this._brightnessList.RemoveAll(item => Utility.IsOverSpan(item.SaveDateTime, retention));
            return true;
        }

        /// <summary>
        /// 指定した日時より古い履歴をリストから削除する
        /// </summary>
        /// <param name="deleteDateTime">指定した日時</param>
        /// <returns>処理結果</returns>
        public bool DeleteOldDateTime(DateTime deleteDateTime)
        {
            if (!this.IsExistsHistory) { return true; }

            // The comparison is strict, so an item saved exactly at deleteDateTime is kept. The
            // method returns true whether or not anything was removed.
            this._brightnessList.RemoveAll(item => item.SaveDateTime < deleteDateTime);
            return true;
        }

        /// <summary>
        /// オブジェクトの複製を行うメソッド
        /// </summary>
        /// <returns>複製したオブジェクト</returns>
        object ICloneable.Clone()
        {
            // The interface method forwards to the typed Clone, so both return the same kind of
            // copy.
            return Clone();
        }

        /// <summary>
        /// オブジェクトの複製を行うメソッド
        /// </summary>
        /// <returns>複製したオブジェクト</returns>
        public BrightnessHistoryList Clone()
        {
            // The copy is produced by Utility.DeepCopy applied to this object.
            return Utility.DeepCopy<BrightnessHistoryList>(this);
        }
        #endregion メソッド
    }
}
