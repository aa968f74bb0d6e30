/*
 * Keeps one device's brightness-sensor light-drive history together with the labels needed to read
 * it: lit-colour names, colour-wheel states and colour-wheel segment names. SetLightColorName and
 * SetColorSegmentName fill the label lists from a DeviceInfoBase. Each asks the device for the
 * data associated with an anchor InternalDataId and then sorts the returned items by their own Id.
 * History entries are appended through Add and AddRange, trimmed by the two delete methods and
 * read by GetLastHistory, all of which check IsExistsHistory. Merging another list object for the
 * same device replaces the three label lists before appending its entries.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TALTEREL.BrightnessLog
{
    /// <summary>
    /// 顔料点灯履歴リストクラス
    /// </summary>
    [Serializable]
    public class BrightnessSensorLightDriveHistoryList : ICloneable
    {
        #region 定義

        /// <summary>
        /// 点灯色名称
        /// </summary>
        [Serializable]
        public class LightColorName
        {
            /// <summary>パラメータ名称プロパティ格納変数</summary>
            private string _colorName;
            /// <summary>パラメータ名称</summary>
            public string ColorName
            {
                // Each of the three nested classes wraps a single string with no checks, so any
                // value, including an empty one, can be assigned directly, even though the Set
                // methods below skip empty strings.
                get { return _colorName; }
                set { _colorName = value; }
            }
        }

        /// <summary>
        /// カラーホイールステート
        /// </summary>
        [Serializable]
        public class ColorSegmentWheelState
        {
            /// <summary>カラーホイールステートプロパティ格納変数</summary>
            private string _wheelState;
            /// <summary>カラーホイールステート</summary>
            public string WheelState
            {
                get { return _wheelState; }
                set { _wheelState = value; }
            }
        }

        /// <summary>
        /// カラーホイール名称
        /// </summary>
        [Serializable]
        public class ColorSegmentName
        {
            /// <summary>カラーホイール名称プロパティ格納変数</summary>
            private string _segmentName;
            /// <summary>カラーホイール名称</summary>
            public string SegmentName
            {
                get { return _segmentName; }
                set { _segmentName = value; }
            }
        }

        #endregion

        #region メンバ

        /// <summary>
        /// 装置ID
        /// </summary>
        private Guid _deviceId;
        /// <summary>
        /// 装置ID
        /// </summary>
        public Guid DeviceId
        {
            get { return _deviceId; }
            set { _deviceId = value; }
        }

        /// <summary>点灯色名称リスト</summary>
        private List<LightColorName> _lightColorNameList = new List<LightColorName>();
        /// <summary>
        /// Unlike BrightnessSensorLightDriveList, the three label-list properties do no null
        /// substitution; the field is stored and returned exactly as given.
        /// </summary>
        public List<LightColorName> LightColorNameList
        {
            get { return _lightColorNameList; }
            set { _lightColorNameList = value; }
        }

        /// <summary>カラーホイールステートリスト</summary>
        private List<ColorSegmentWheelState> _colorSegmentWheelStateList = new List<ColorSegmentWheelState>();
        public List<ColorSegmentWheelState> ColorSegmentWheelStateList
        {
            get { return _colorSegmentWheelStateList; }
            set { _colorSegmentWheelStateList = value; }
        }

        /// <summary>カラーホイール名称リスト</summary>
        private List<ColorSegmentName> _colorSegmentNameList = new List<ColorSegmentName>();
        public List<ColorSegmentName> ColorSegmentNameList
        {
            get { return _colorSegmentNameList; }
            set { _colorSegmentNameList = value; }
        }

        /// <summary>
        /// 顔料点灯履歴
        /// </summary>
        private List<BrightnessSensorLightDriveHistory> _brightnessList = new List<BrightnessSensorLightDriveHistory>();
        public List<BrightnessSensorLightDriveHistory> BrightnessSensorLightDriveList
        {
            // The setter turns null into an empty list, so the field stays non-null when it is
            // assigned through the property. The getter's fallback returns a new list that is not
            // attached to this object.
            get { return _brightnessList ?? new List<BrightnessSensorLightDriveHistory>(); }
            set { _brightnessList = value ?? new List<BrightnessSensorLightDriveHistory>(); }
        }

        /// <summary>
        /// 顔料点灯履歴が存在するか
        /// プロパティをシリアライズ対象にしない
        /// </summary>
        [XmlIgnore]
        public bool IsExistsHistory
        {
            get
            {
                // Reads through the property, so a null field counts as empty instead of throwing.
                if (0 >= BrightnessSensorLightDriveList.Count)
                {
                    return false;
                }

                return true;
            }
        }

        #endregion

        #region コンストラクタ
        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public BrightnessSensorLightDriveHistoryList()
        {
        }

        /// <summary>
        /// 装置指定コンストラクタ
        /// </summary>
        /// <param name="deviceId">装置ID</param>
        public BrightnessSensorLightDriveHistoryList(Guid deviceId)
        {
            _deviceId = deviceId;
        }

        /// <summary>
        /// 指定コンストラクタ
        /// </summary>
        /// <param name="history">顔料点灯履歴</param>
        public BrightnessSensorLightDriveHistoryList(Guid deviceId, BrightnessSensorLightDriveHistory history)
        {
            _deviceId = deviceId;
            // Appends directly to the field and bypasses AddRange.
            _brightnessList.Add(history);
        }
        #endregion

        #region メソッド
        /// <summary>
        /// 顔料点灯履歴リストをマージする。
        /// </summary>
        /// <param name="history">顔料点灯履歴リスト</param>
        public void Add(BrightnessSensorLightDriveHistoryList history)
        {
            //もしnullだったらなにもしない
            if (history == null) return;

            //装置IDが異なっていたらなにもしない
            if (DeviceId != history.DeviceId) return;

            //点灯色名称
            LightColorNameList = history.LightColorNameList;

            //カラーホイールステート
            ColorSegmentWheelStateList = history.ColorSegmentWheelStateList;

            //カラーホイール名称リスト
            ColorSegmentNameList = history.ColorSegmentNameList;

            // By this point the three label lists have been replaced by the other object's list
            // instances rather than merged. Both objects now share those lists, and the incoming
            // labels win even when they are empty. The history entries are then appended by
            // reference after the current ones.
            AddRange(history.BrightnessSensorLightDriveList);
        }

        /// <summary>
        /// 顔料点灯履歴をマージする。
        /// </summary>
        /// <param name="history">顔料点灯履歴</param>
        public void Add(BrightnessSensorLightDriveHistory history)
        {
            // Wraps the single entry in a one-element list so that it goes through the same path
            // as AddRange.
            AddRange(new List<BrightnessSensorLightDriveHistory> { history });
        }

        /// <summary>
        /// 顔料点灯履歴リストを除外してマージする。
        /// </summary>
        /// <param name="historyList">顔料点灯履歴リスト</param>
        public void AddRange(List<BrightnessSensorLightDriveHistory> historyList)
        {
            //もしnullだったらなにもしない
            if (historyList == null || historyList.Count <= 0) return;

            // An empty list also returns early, not only null. No sorting or duplicate check is
            // done, so entries stay in arrival order.
            _brightnessList.AddRange(historyList);
        }

        /// <summary>
        /// 点灯色名称設定
        /// </summary>
        /// <param name="deviceInfo">装置情報</param>
        public bool SetLightColorName(ProjectorInformation.DeviceInfoBase deviceInfo)
        {
            // Stays false unless at least one name is collected, whether from the first source or
            // from the fallback below.
            bool wState = false;
            // First source: the items GetAssociatedData returns for the brightness-sensor
            // real-time Color1Name Id.
            List<ProjectorInformation.ProjectorInternalData> nameList = deviceInfo.GetAssociatedData(
                ModelInformation.InternalDataId.BrightnessSensorRealTime_Color1Name
            );

            // When the first source returns items, earlier names are discarded. When it returns
            // none, the list keeps its earlier contents, and the fallback runs only if those are
            // empty too.
            if (0 < nameList.Count())
            {
                _lightColorNameList = new List<LightColorName>();

                //各色名称を取得
                nameList.ForEach(item =>
                {
                    // Items not flagged valid are skipped, as are items whose Id is not one of the
                    // six colour-name Ids. Kept names follow the order in which the device
                    // returned them.
                    if (item.IsValueValid)
                    switch (item.Id)
                    {
                        case ModelInformation.InternalDataId.BrightnessSensorRealTime_Color1Name:
                        case ModelInformation.InternalDataId.BrightnessSensorRealTime_Color2Name:
                        case ModelInformation.InternalDataId.BrightnessSensorRealTime_Color3Name:
                        case ModelInformation.InternalDataId.BrightnessSensorRealTime_Color4Name:
                        case ModelInformation.InternalDataId.BrightnessSensorRealTime_Color5Name:
                        case ModelInformation.InternalDataId.BrightnessSensorRealTime_Color6Name:

                            //空の場合は登録しない
                            if ((string)item.Value != string.Empty)
                            {
                                LightColorName tmp = new LightColorName();
                                tmp.ColorName = (string)item.Value;
                                // Each accepted name is wrapped in a new LightColorName. Six
                                // colour-name Ids allow at most six names per item list, plus any
                                // repeats the device returns under the same Ids.
                                _lightColorNameList.Add(tmp);
                            }
                            break;
                    }
                });
            }

            //上記の場合以外は、以下を取得
            if (_lightColorNameList.Count() == 0)
            {
                // Fallback source, reached when no usable name is in the list. For example, if the
                // first source returned three items that were all invalid or empty, the list was
                // reset above and is still empty here. This source reads the drive-rate real-time
                // colour names in the same way.
                List<ProjectorInformation.ProjectorInternalData> namedList = deviceInfo.GetAssociatedData(
                    ModelInformation.InternalDataId.BrightnessDriveRateRealTime_Color1Name
                );

                if (0 < namedList.Count())
                {
                    // This reset happens only when the fallback source has items; otherwise the
                    // list stays as it was.
                    _lightColorNameList = new List<LightColorName>();

                    //各色名称を取得
                    namedList.ForEach(item =>
                    {
                        // The filter is the same as in the first source, but it matches the six
                        // drive-rate colour-name Ids instead.
                        if (item.IsValueValid)
                        switch (item.Id)
                        {
                            case ModelInformation.InternalDataId.BrightnessDriveRateRealTime_Color1Name:
                            case ModelInformation.InternalDataId.BrightnessDriveRateRealTime_Color2Name:
                            case ModelInformation.InternalDataId.BrightnessDriveRateRealTime_Color3Name:
                            case ModelInformation.InternalDataId.BrightnessDriveRateRealTime_Color4Name:
                            case ModelInformation.InternalDataId.BrightnessDriveRateRealTime_Color5Name:
                            case ModelInformation.InternalDataId.BrightnessDriveRateRealTime_Color6Name:

                                //空の場合は登録しない
                                if ((string)item.Value != string.Empty)
                                {
                                    LightColorName tmp = new LightColorName();
                                    tmp.ColorName = (string)item.Value;
                                    _lightColorNameList.Add(tmp);
                                }
                                break;
                        }
                    });
                }
            }

            // True whenever the list ends up non-empty. That includes names kept from an earlier
            // call when the first source returned nothing.
            if (0 < _lightColorNameList.Count())
            {
                wState = true;
            }

            return wState;
        }

        /// <summary>
        /// カラーホイール名称設定
        /// </summary>
        /// <param name="deviceInfo">装置情報</param>
        public bool SetColorSegmentName(ProjectorInformation.DeviceInfoBase deviceInfo)
        {
            // Stays false unless at least one segment name is stored.
            bool wState = false;
            // One query, made with the colour-wheel Id, supplies both the wheel-state list and the
            // segment-name list.
            List<ProjectorInformation.ProjectorInternalData> segmentNameList = deviceInfo.GetAssociatedData(
                ModelInformation.InternalDataId.ColorBrightnessSensor_Wheel
            );

            // Both lists are reset only when the query returns items; an empty result leaves
            // earlier wheel states and segment names in place.
            if (0 < segmentNameList.Count)
            {
                _colorSegmentWheelStateList = new List<ColorSegmentWheelState>();
                _colorSegmentNameList = new List<ColorSegmentName>();

                //各色名称を取得
                segmentNameList.ForEach(item =>
                {
                    // Valid items are split by Id. The wheel Id goes to the wheel-state list and
                    // segment names 1 to 21 go to the segment-name list, each skipping empty
                    // strings. Any other Id is ignored.
                    if (item.IsValueValid)
                    switch (item.Id)
                    {
                        case ModelInformation.InternalDataId.ColorBrightnessSensor_Wheel:

                            //空の場合は登録しない
                            if ((string)item.Value != string.Empty)
                            {
                                ColorSegmentWheelState tmp1 = new ColorSegmentWheelState();
                                tmp1.WheelState = (string)item.Value;
                                _colorSegmentWheelStateList.Add(tmp1);
                            }
                            break;
                        case ModelInformation.InternalDataId.ColorBrightnessSensor_SegmentName1:
                        case ModelInformation.InternalDataId.ColorBrightnessSensor_SegmentName2:
                        case ModelInformation.InternalDataId.ColorBrightnessSensor_SegmentName3:
                        case ModelInformation.InternalDataId.ColorBrightnessSensor_SegmentName4:
                        case ModelInformation.InternalDataId.ColorBrightnessSensor_SegmentName5:
                        case ModelInformation.InternalDataId.ColorBrightnessSensor_SegmentName6:
                        case ModelInformation.InternalDataId.ColorBrightnessSensor_SegmentName7:
                        case ModelInformation.InternalDataId.ColorBrightnessSensor_SegmentName8:
                        case ModelInformation.InternalDataId.ColorBrightnessSensor_SegmentName9:
                        case ModelInformation.InternalDataId.ColorBrightnessSensor_SegmentName10:
                        case ModelInformation.InternalDataId.ColorBrightnessSensor_SegmentName11:
                        case ModelInformation.InternalDataId.ColorBrightnessSensor_SegmentName12:
                        case ModelInformation.InternalDataId.ColorBrightnessSensor_SegmentName13:
                        case ModelInformation.InternalDataId.ColorBrightnessSensor_SegmentName14:
                        case ModelInformation.InternalDataId.ColorBrightnessSensor_SegmentName15:
                        case ModelInformation.InternalDataId.ColorBrightnessSensor_SegmentName16:
                        case ModelInformation.InternalDataId.ColorBrightnessSensor_SegmentName17:
                        case ModelInformation.InternalDataId.ColorBrightnessSensor_SegmentName18:
                        case ModelInformation.InternalDataId.ColorBrightnessSensor_SegmentName19:
                        case ModelInformation.InternalDataId.ColorBrightnessSensor_SegmentName20:
                        case ModelInformation.InternalDataId.ColorBrightnessSensor_SegmentName21:

                            //空の場合は登録しない
                            if ((string)item.Value != string.Empty)
                            {
                                // Segment names keep the order the device returned them in,
                                // whatever their numbered Id.
                                ColorSegmentName tmp2 = new ColorSegmentName();
                                tmp2.SegmentName = (string)item.Value;
                                _colorSegmentNameList.Add(tmp2);
                            }
                            break;
                    }
                });
            }

            // The result depends only on segment names. A query that yields wheel states but no
            // segment name returns false, although the wheel states are still stored.
            if (0 < _colorSegmentNameList.Count())
            {
                wState = true;
            }

            return wState;
        }

        /// <summary>
        /// 最新の顔料点灯履歴を取得する
        /// </summary>
        /// <returns>顔料点灯履歴</returns>
        public BrightnessSensorLightDriveHistory GetLastHistory()
        {
            // An empty history throws a plain Exception, so callers test IsExistsHistory first.
            if (!IsExistsHistory)
            {
                throw new Exception("BrightnessSensorLightDriveHistory GetLastHistory History is Nothing.");
            }

            // Finds the largest SaveDateTime and returns the first entry in list order that has
            // it. Example: with entries at 10:00, 09:00 and a later-added 10:00, the first 10:00
            // entry is returned.
            return _brightnessList.Find(item1 => item1.SaveDateTime == _brightnessList.Max(item2 => item2.SaveDateTime));
        }

        /// <summary>
        /// 古い顔料点灯履歴を削除する。
        /// </summary>
        /// <param name="retention">保持する時間幅</param>
        /// <returns>
        /// true：正常完了
        /// </returns>
        public bool DeleteOldDate(TimeSpan retention)
        {
            // An empty list returns true without calling Utility.IsOverSpan. The result is true on
            // every path.
            if (!IsExistsHistory)
            {
                return true;
            }

            // Removes every entry for which Utility.IsOverSpan returns true, given that entry's
            // save time and the retention span. The label lists are not touched.
            _brightnessList.RemoveAll(item => Utility.IsOverSpan(item.SaveDateTime, retention));
            return true;
        }

        /// <summary>
        /// 指定した日時より古い顔料点灯履歴を削除する。
        /// </summary>
        /// <param name="deleteDateTime">削除する基準の日時</param>
        /// <returns>
        /// true：正常完了
        /// </returns>
        public bool DeleteOldDateTime(DateTime deleteDateTime)
        {
            if (!IsExistsHistory)
            {
                return true;
            }

            // The comparison is strict. With deleteDateTime at 12:00, an entry saved at 12:00
            // stays and one saved at 11:59 is removed.
            _brightnessList.RemoveAll(item => item.SaveDateTime < deleteDateTime);
            return true;
        }

        #endregion

        #region ICloneable メンバ

        /// <summary>
        /// The explicit interface member forwards to the typed Clone, so both return the same copy.
        /// </summary>
        object ICloneable.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// オブジェクトのディープコピーを作成します。
        /// </summary>
        /// <returns>
        /// ディープコピーで作成されたオブジェクト
        /// </returns>
        public BrightnessSensorLightDriveHistoryList Clone()
        {
            // Copying of the history and of all three label lists is left to Utility.DeepCopy,
            // with this object as the source.
            return Utility.DeepCopy<BrightnessSensorLightDriveHistoryList>(this);
        }


        #endregion
    }
}
