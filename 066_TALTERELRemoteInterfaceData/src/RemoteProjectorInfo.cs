/*
 * Builds a serializable snapshot of one projector or flat-panel device from a DeviceInfoBase, for
 * the remote interface. The copying constructor fills each field in turn and puts "---" or an
 * empty string where the device has no value. Private helpers work out the signal-frequency text
 * and status, the AC-voltage status and a bitmask of supported parts. A static helper copies the
 * first network camera and the first switcher into RemoteAroundDeviceInfo. In Standard application
 * mode the copied error string is then rewritten by GetErrorInfoConverted. Clear resets the
 * device-reported fields to the same kind of placeholders, and createInstance must run before the
 * nested part objects are filled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using TALTEREL.ProjectorInformation;
using System.Xml.Serialization;


namespace TALTEREL.RemoteInterface.Data
{
    /// <summary>
    /// DataContractSerializer writes only members marked DataMember, so the constants and
    /// MAX_DAY_USE_TIME never go over the wire. A new field must carry DataMember to reach a remote
    /// client.
    /// </summary>
    [DataContract]
   public class RemoteProjectorInfo : RemoteTreeNode
    {
        #region 列挙型

        /// <summary>
        /// デバイスタイプ</summary>
        public enum DeviceType :int
        {
            /// <summary>プロジェクタ</summary>
            Projector = 0,
            /// <summary>フラットパネル</summary>
            FlatPanel = 1
        }

        /// <summary>
        /// サポート部品タイプ</summary>
        public enum SupportPartsTypes : int
        {
            /// <summary>(未定義)</summary>
            None = 0,
            /// <summary>温度計測</summary>
            Temperature = 1,
            /// <summary>FAN動作状態</summary>
            Fan = 2,
            /// <summary>AC入力監視</summary>
            AcIn = 4,
            /// <summary>入力信号監視</summary>
            InSignal = 8,
        }
        #endregion

        #region 定数
        /// <summary>1日の最大使用時間</summary>
        public const int _MAX_DAY_USE_TIME = 30;

        /// <summary>温度初期値</summary>
        public const double _DEFAULT_TEMPERATURE_THRESHOLD = 100.0;
        #endregion;

        #region 公開プロパティ

        /// <summary>1日の最大使用時間</summary>
        public int MAX_DAY_USE_TIME
        {
            // Exposes the constant 30 as an instance property so it can be read through an object.
            // It has no DataMember, so it is not serialized.
            get { return _MAX_DAY_USE_TIME; }
        }

        /// <summary>デバイスタイプ</summary>
        [DataMember]
        public DeviceType Type { set; get; }

        /// <summary>グループ名</summary>
        [DataMember]
        public string GroupName 
        {
            get
            {
                // GroupName keeps no value of its own. Reads and writes go to the inherited
                // ParentName, so both names always hold the same text.
                return ParentName;
            }
            set
            {
                // Setting GroupName overwrites ParentName. For a deserialized object, whichever of
                // the two members is applied last sets the value.
                ParentName = value;
            }
        }
        /// <summary>シリアル番号</summary>
        [DataMember]
        public string SerialNumber { set; get; }
        /// <summary>IpAddress</summary>
        [DataMember]
        public string IpAddress { set; get; }
        /// <summary>ユーザ名</summary>
        [DataMember]
        public string UserName { set; get; }
        /// <summary>パスワード</summary>
        [DataMember]
        public string Password { set; get; }
        /// <summary>PJLink パスワード</summary>
        [DataMember]
        public string PJLinkPassword { set; get; }
        /// <summary>プロジェクタ電源状態</summary>
        [DataMember]
        public ProjectorPowerStatus PowerStatus { set; get; }
        /// <summary>プロジェクタ電源状態文字列</summary>
        [DataMember]
        public string PowerStatusString { get; set; }
        /// <summary>プロジェクタ接続状態</summary>
        [DataMember]
        public ProjectorConnectStatus ConnectStatus { set; get; }
        /// <summary>接続待機時間</summary>
        [DataMember]
        public string ConnectStatusWaitTime { set; get; }
        /// <summary>電源ON回数</summary>
        [DataMember]
        public string PowerOnCount { get; set; }
        /// <summary>ランプ選択状態</summary>
        [DataMember]
        public string LampSelect { set; get; }
        /// <summary>本体消費電力状態</summary>
        [DataMember]
        public string LampPower { set; get; }
        /// <summary>運転モードの有無</summary>
        [DataMember]
        public bool IsOperatingMode { set; get; }
        /// <summary>運転モード</summary>
        [DataMember]
        public string OperatingMode { set; get; }
        /// <summary>消費電力低減設定の有無</summary>
        [DataMember]
        public bool IsPowerReductionSetting { set; get; }
        /// <summary>消費電力低減設定</summary>
        [DataMember]
        public string PowerReductionSetting { set; get; }
        /// <summary>省エネ動作設定の有無</summary>
        [DataMember]
        public bool IsLongLifeSetting { set; get; }
        /// <summary>省エネ動作設定</summary>
        [DataMember]
        public string LongLifeSetting { set; get; }
        /// <summary>AVミュート状態</summary>
        [DataMember]
        public ProjectorAvMuteStatus AvMuteStatus { set; get; }
        /// <summary>シャッター状態</summary>
        [DataMember]
        public string Shutter { set; get; }
        /// <summary>映像選択</summary>
        [DataMember]
        public string InputSelect { set; get; }
        /// <summary>入力信号</summary>
        [DataMember]
        public string InputSignal { set; get; }
        /// <summary>信号周波数</summary>
        [DataMember]
        public SignalFreqParts SignalFreq { set; get; }
        /// <summary>メインファームバージョン</summary>
        [DataMember]
        public string MainVersion { set; get; }
        /// <summary>ネットワークファームバージョン</summary>
        [DataMember]
        public string NetworkVersion { set; get; }
        /// <summary>AC電源電圧</summary>
        [DataMember]
        public InputVoltageParts InputVoltage { set; get; }
        /// <summary>ランプ１</summary>
        [DataMember]
        public LampStatus Lamp1 { set; get; }
        /// <summary>ランプ２</summary>
        [DataMember]
        public LampStatus Lamp2 { set; get; }
        /// <summary>ランプ３</summary>
        [DataMember]
        public LampStatus Lamp3 { set; get; }
        /// <summary>ランプ４</summary>
        [DataMember]
        public LampStatus Lamp4 { set; get; }
        /// <summary>エアフィルタ</summary>
        [DataMember]
        public FilterStatus Filter { set; get; }
        /// <summary>温度</summary>
        [DataMember]
        public List<TemperatureParts> Temperature { set; get; }
        /// <summary>総使用時間</summary>
        [DataMember]
        public string TotalUsedTime { set; get; }
        /// <summary>一日の最大使用時間</summary>
        [DataMember]
        public List<DayUsedTime> DayUsed { set; get; }
        /// <summary>ファン回転状態</summary>
        [DataMember]
        public List<FanParts> FanParts { set; get; }
        /// <summary>設置場所</summary>
        [DataMember]
        public string Memo1 { set; get; }
        /// <summary>備考</summary>
        [DataMember]
        public string Memo2 { set; get; }
        /// <summary>
        /// EWS対応有無
        /// ユニットIDが、Ewsであればtrue
        /// </summary>
        [DataMember]
        public bool SupportEws { set; get; }
        /// <summary>信号制御機能の有無</summary>
        [DataMember]
        public bool IsSignalControl { get; set; }
        /// <summary>無信号時の電源OFFタイマ</summary>
        [DataMember]
        public SignalControlMode NoSignalControl { get; set; }
        /// <summary>周辺機器の情報</summary>
        [DataMember]
        public RemoteAroundDeviceInfo AroundDeviceInfo { get; set; }

        /// <summary>D/Aコンバータのセルフテスト結果</summary>
        [DataMember]
        public string SelfDiag { get; set; }

        /// <summary>エラー情報</summary>
        [DataMember]
        public string ErrorInfo { set; get; }

        /// <summary>ワイヤレスモジュール設定</summary>
        [DataMember]
        public string WirelessSetting { set; get; }

        /// <summary>OSDメニュー</summary>
        [DataMember]
        public string OsdMenuSetting { set; get; }

        /// <summary>クローズドキャプション</summary>
        [DataMember]
        public string ClosedCaption { set; get; }

        /// <summary>ソブミコンバージョン</summary>
        [DataMember]
        public string SubVersion { set; get; }

        /// <summary>Ecoモード設定レベル</summary>
        [DataMember]
        public int EcoSettingLevel { set; get; }

        /// <summary>コンテンツ</summary>
        [DataMember]
        public string Contents { get; set; }

        /// <summary> USB-profile ：総容量</summary>
        [DataMember]
        public string UsbCapacity { get; set; }

        /// <summary> USB-profile ：使用量</summary>
        [DataMember]
        public string UsbUsedArea { get; set; }

        /// <summary> USB-profile ：空容量</summary>
        [DataMember]
        public string UsbVacantArea { get; set; }

        /// <summary> USB-profile ：USBメモリ動作状態</summary>
        [DataMember]
        public string UsbCondition { get; set; }

        /// <summary> 最終更新日</summary>
        [DataMember]
        public DateTime LastUpdateDate { get; set; }

        /// <summary>製造メーカー</summary>
        [DataMember]
        public string Manufacturer { get; set; }

        /// <summary>ライトデバイス１点灯時間</summary>
        [DataMember]
        public string LightDevice1Runtime { get; set; }

        /// <summary>ライトデバイス２点灯時間</summary>
        [DataMember]
        public string LightDevice2Runtime { get; set; }

        /// <summary>サポートパーツ種類</summary>
        [DataMember]
        public int SupportPartsType { get; set; }

        /// <summary>ダイナミックコントラスト</summary>
        [DataMember]
        public string DynamicContrast { get; set; }

        /// <summary>画質モード</summary>
        [DataMember]
        public string PictureMode { get; set; }

        /// <summary>信号表示(CH1)</summary>
        [DataMember]
        public string Ch1InputSignal { get; set; }

        /// <summary>ライト出力表示</summary>
        [DataMember]
        public string LightOutput { get; set; }

        /// <summary>明るさ制御</summary>
        [DataMember]
        public string BrightnessControl { get; set; }

        /// <summary>最大ライト出力表示</summary>
        [DataMember]
        public string MaxLightOutput { get; set; }

        /// <summary>ライトデバイス１点灯時間(m秒)</summary>
        [DataMember]
        public string LightDevice1MRuntime { get; set; }

        /// <summary>ライトデバイス２点灯時間(m秒)</summary>
        [DataMember]
        public string LightDevice2MRuntime { get; set; }
        #endregion

        #region 公開メソッド

        /// <summary>
        /// RemoteProjectorInfo対象のエラー情報を取得する。</summary>
        /// <param name="device">プロジェクター情報</param>
        /// <returns>RemoteProjectorInfoのエラー情報</returns>
        public string GetErrorInfoConverted(DeviceInfoBase device)
        {
            // Starts from the ErrorInfo already stored on this object, so the constructor must
            // assign ErrorInfo before it calls this method. When no rewrite applies, that string
            // is returned unchanged.
            string convertedError = ErrorInfo;
            // Both Exists tests match flag combinations by masking the item's Type. The first test
            // is true when some item carries InputVoltage together with FanStatus1Day or
            // FanStatus1Night. The second is true when some item carries InputVoltage together
            // with FanStatus1Night. The block is skipped only when an item pairs InputVoltage with
            // FanStatus1Day and no item pairs InputVoltage with FanStatus1Night.
            if (!device.Status.List.Exists(item => (((ErrorStatus.EnumErrorType.InputVoltage | ErrorStatus.EnumErrorType.FanStatus1Day) == (item.Type & (ErrorStatus.EnumErrorType.InputVoltage | ErrorStatus.EnumErrorType.FanStatus1Day))) ||
                                                     ((ErrorStatus.EnumErrorType.InputVoltage | ErrorStatus.EnumErrorType.FanStatus1Night) == (item.Type & (ErrorStatus.EnumErrorType.InputVoltage | ErrorStatus.EnumErrorType.FanStatus1Night))))) ||
                device.Status.List.Exists(item => ((ErrorStatus.EnumErrorType.InputVoltage | ErrorStatus.EnumErrorType.FanStatus1Night) == (item.Type & (ErrorStatus.EnumErrorType.InputVoltage | ErrorStatus.EnumErrorType.FanStatus1Night))))
                )
            {
                // A null or empty error string is returned as it is, so the character lookup below
                // never runs on it.
                if ((null != convertedError) && ("" != convertedError))
                {
                    // Only the sixth character (index 5) is examined. The string needs at least
                    // six characters here, because a shorter one makes Substring throw
                    // ArgumentOutOfRangeException.
                    string str = convertedError.Substring(5, 1);
                    // Only the value "2" at that position is rewritten. Any other character is
                    // returned untouched.
                    if ("2" == str)
                    {
                        // If any status item carries the FanStatus1Day flag, the "2" is kept.
                        if (!device.Status.List.Exists(item => (ErrorStatus.EnumErrorType.FanStatus1Day == (item.Type & ErrorStatus.EnumErrorType.FanStatus1Day))))
                        {
                            // The digit now depends only on the night flag. For example, "000002"
                            // with one item flagged only FanStatus1Night passes the outer test and
                            // becomes "000001".
                            if (device.Status.List.Exists(item => (ErrorStatus.EnumErrorType.FanStatus1Night == (item.Type & ErrorStatus.EnumErrorType.FanStatus1Night))))
                            {
                                // Remove then Insert replaces exactly one character, so the string
                                // keeps its length.
                                convertedError = convertedError.Remove(5, 1).Insert(5, "1");
                            }
                            else
                            {
                                // With neither fan flag present on any item, the "2" becomes "0",
                                // so "000002" becomes "000000".
                                convertedError = convertedError.Remove(5, 1).Insert(5, "0");
                            }
                        }
                    }
                }
            }
            // Returns either the rewritten string or the original ErrorInfo reference.
            return convertedError;
        }
        #endregion

        #region "プロジェクターT2_5対応"

        /// <summary>プロジェクター総使用時間を保持する</summary>
        [DataMember]
        public double BackupTotalUsedTime { set; get; }

        /// <summary>ファームアップ情報を保持する</summary>
        [DataMember]
        public string BackupMainVersion { set; get; }
        #endregion

        #region 構築/消滅

        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public RemoteProjectorInfo()
        {
        }

        /// <summary>
        /// デバイス情報のコピー' 
        /// </summary>
        public RemoteProjectorInfo(DeviceInfoBase device) : base(device)
        {
            // The as casts yield null when the device is not of that type. Each later read through
            // pj or flat is guarded by a null check.
            ProjectorInfo pj = device as ProjectorInfo;
            FlatPanelInfo flat = device as FlatPanelInfo;

            // Must run before the SignalFreq and InputVoltage members are assigned below. Without
            // it those nested objects would be null and the assignments would throw
            // NullReferenceException.
            createInstance();

            // Any FlatPanelInfo is reported as FlatPanel, and every other subtype as Projector.
            Type = getDeviceType(device);
            // A missing serial becomes "---". The Manufacturer assignment further down tests for
            // this exact placeholder to decide between an empty string and a fixed manufacturer
            // name, so it depends on this line running first.
            SerialNumber = !string.IsNullOrEmpty(device.SerialNumber) ? device.SerialNumber : "---";
            IpAddress = device.IpAddress;
            UserName = device.UserName;
            Password = device.Password;
            PJLinkPassword = device.PJLinkPassword;
            PowerStatus = device.PowerStatus;
            PowerOnCount = device.PowerOnCountString;
            ConnectStatus = device.ConnectStatus;
            ConnectStatusWaitTime = device.ConnectStatusWaitTime;
            // LampPower, IsOperatingMode and OperatingMode come only from a ProjectorInfo. Any
            // other device gets "---" or false.
            LampPower = ((device is ProjectorInfo) ? ((ProjectorInfo)device).LampPower : "---");
            IsOperatingMode = ((device is ProjectorInfo) ? ((ProjectorInfo)device).IsExistOperatingMode : false);
            OperatingMode = ((device is ProjectorInfo) ? ((ProjectorInfo)device).OperatingMode : "---");
            // The power-reduction and long-life settings come only from a FlatPanelInfo. A
            // projector gets false and "---", so the flag tells whether the text holds a real
            // value.
            IsPowerReductionSetting = ((device is FlatPanelInfo) ? ((FlatPanelInfo)device).ExistPowerSaveMode : false);
            PowerReductionSetting = ((device is FlatPanelInfo) ? ((FlatPanelInfo)device).PowerSaveMode : "---");
            IsLongLifeSetting = ((device is FlatPanelInfo) ? ((FlatPanelInfo)device).ExistLongLifeMode : false);
            LongLifeSetting = ((device is FlatPanelInfo) ? ((FlatPanelInfo)device).LongLifeMode : "---");
            AvMuteStatus = device.AvMuteStatus;
            // Only an exact empty string is swapped for "---". A null InputChannel is copied as
            // null. The same holds for InputSignal on the next line.
            InputSelect = ("" != device.InputChannel) ? device.InputChannel : "---";
            InputSignal = ("" != device.RegisterSignalName) ? device.RegisterSignalName : "---";
            // The combined "H/V" text comes from getSignalFreq. The two parts are copied
            // separately below with their own placeholders.
            SignalFreq.SignalFreq = getSignalFreq(device);
            SignalFreq.HorizontalClockNumber = !string.IsNullOrEmpty(device.HorizontalClockNumber) ? device.HorizontalClockNumber : "---";
            SignalFreq.VerticalClockNumber = !string.IsNullOrEmpty(device.VerticalClockNumber) ? device.VerticalClockNumber : "---";
            // The status is derived from the internal data entries, not from the text copied
            // above, so text and status can disagree.
            SignalFreq.Status = getSignalFreqStatus(device);
            // 17.06の互換性の為定義場所を変更しない
            MainVersion =  !string.IsNullOrEmpty(device.MainMiconVersion) ? device.MainMiconVersion : "---" ;
            // BackupMainVersion is written only when the device reports a version. A missing
            // version leaves it at its default instead of storing "---".
            if (!string.IsNullOrEmpty(device.MainMiconVersion))
            {
                BackupMainVersion = device.MainMiconVersion;
            }
            SubVersion = !string.IsNullOrEmpty(device.SubMiconVersion) ? device.SubMiconVersion : "---";
            NetworkVersion = !string.IsNullOrEmpty(device.NetworkMiconVersion) ? device.NetworkMiconVersion : "---";
            // The AC voltage text exists only for ProjectorInfo. getInputVoltageStatus still
            // queries any device type.
            InputVoltage.InputVoltage = ((device is ProjectorInfo) ? ((ProjectorInfo)device).InputVoltageString : "---");
            InputVoltage.Status = getInputVoltageStatus(device);
            // "---" is shown when there is no run-time data, or when the total is 0.0 and marked
            // invalid. A valid zero prints "0".
            if ((null == device.SetRunTimeData) || ((0.0 == device.SetRunTimeData.TotalUseHour) && (!device.SetRunTimeData.IsValueValid)))
            {
                TotalUsedTime = "---";
            }
            else
            {
                // Format "0" rounds to whole hours, so 1234.6 becomes "1235". The unrounded value
                // goes into BackupTotalUsedTime.
                TotalUsedTime = device.SetRunTimeData.TotalUseHour.ToString("0");
                // BackupTotalUsedTime is set only in this branch. In the "---" case it stays 0.0
                // on a new object.
                BackupTotalUsedTime = device.SetRunTimeData.TotalUseHour;
            }
            Memo1 = device.Memo;
            Memo2 = device.Memo2;
            // Uses the static converter, which returns a filled object even for a null or empty
            // list.
            AroundDeviceInfo = ConvertRemoteAroundDeviceInfo(device.AroundDeviceInfos);
            // An empty self-diagnosis string stays empty rather than being passed to
            // Utility.GetBinString.
            if (!string.IsNullOrEmpty(device.SelfDiagDataString))
            {
                SelfDiag = Utility.GetBinString(device.SelfDiagDataString);
            }
            else
            {
                SelfDiag = string.Empty;
            }
            // エラー情報
            if (!string.IsNullOrEmpty(device.ErrorInfo))
            {
                // Non-empty device error text is copied as is. GetErrorInfoConverted may rewrite
                // it just below.
                ErrorInfo = device.ErrorInfo;

            }
            else
            {
                // Null becomes string.Empty, which GetErrorInfoConverted returns without change.
                ErrorInfo = string.Empty;
            }
            // Only in Standard application mode is the error string rewritten. Other modes keep
            // the device text.
            if (ApplicationMode.Standard == ApplicationInfo.Mode)
            {
                //周辺機器機能同時使用かつスタンダードの場合エラー情報加工
                ErrorInfo = this.GetErrorInfoConverted(device);
            }
            // ワイヤレスモジュール設定
            WirelessSetting = ((pj != null) && !string.IsNullOrEmpty(pj.WirelessSetting) ? pj.WirelessSetting : string.Empty);

			// Missing projector-only settings become string.Empty here, not "---", unlike the
			// fields above.
			OsdMenuSetting = (pj != null) && !string.IsNullOrEmpty(pj.OsdMenuSetting) ? pj.OsdMenuSetting : string.Empty;

            // Same pattern as the previous line: a flat panel or an empty value gives
            // string.Empty.
            ClosedCaption = (pj != null) && !string.IsNullOrEmpty(pj.ClosedCaption) ? pj.ClosedCaption : string.Empty;

            // -1 marks "no level", both for flat panels and for a projector whose level is null.
            // Clear uses the same value.
            EcoSettingLevel = (pj != null) && (pj.EcoSettingLevel != null) ? (int)pj.EcoSettingLevel : -1;
            // コンテンツ
            Contents = !string.IsNullOrEmpty(device.Contents) ? device.Contents : string.Empty;
            // USB-profile ：総容量
            UsbCapacity = device.UsbCapacity != null ? device.UsbCapacity.ToString() : string.Empty;
            // USB-profile ：使用量
            UsbUsedArea = null != device.UsbUsedArea ? device.UsbUsedArea.ToString() : string.Empty;
            // USB-profile ：空容量
            UsbVacantArea = null != device.UsbVacantArea ? device.UsbVacantArea.ToString() : string.Empty;
            // USB-profile ：USBメモリ動作状態
            UsbCondition = null != device.UsbCondition ? device.UsbCondition : string.Empty;
            // 最終更新日
            LastUpdateDate = device.LastUpdateDate;
            // EWS対応有無
            SupportEws = (ProjectorInfo.ClientTypeFlags.Ews == (device.ClientType & ProjectorInfo.ClientTypeFlags.Ews));
            // 製造メーカ
            Manufacturer = !string.IsNullOrEmpty(device.Manufacturer) ? device.Manufacturer : (SerialNumber == "---") ? string.Empty : "Lorvolin";
            // ライトデバイス１点灯時間
            LightDevice1Runtime = ((pj != null) && (pj.LD1OpeTime != null)) ? Convert.ToString(pj.LD1OpeTime) : string.Empty;
            // ライトデバイス２点灯時間
            LightDevice2Runtime = ((pj != null) && (pj.LD2OpeTime != null)) ? Convert.ToString(pj.LD2OpeTime) : string.Empty;

            // 信号制御対象機種かどうか
            IsSignalControl = (true == (device.ModelInformation?.SupportsHotPlugControl)) ? true : false;
            // 無信号時の電源OFFタイマ
            NoSignalControl = device.Setting.NoSignalControl;

            // サポート部品一覧の作成
            SupportPartsType = getSupportPartsType(device);
            // Each of these fields has three states. It is string.Empty when the device is not a
            // projector or does not support the data id, "---" when the id is supported but has no
            // value, and otherwise the device value.
            DynamicContrast = string.Empty;
            if ((null != pj) && pj.IsExistsData(ModelInformation.InternalDataId.DynamicContrast))
            {
                DynamicContrast = (null != pj.DynamicContrast) ? Convert.ToString(pj.DynamicContrast) : "---";
            }
            PictureMode = string.Empty;
            // PictureMode is the only field in this group also read from a flat panel. The
            // projector branch is tried first.
            if ((null != pj) && pj.IsExistsData(ModelInformation.InternalDataId.PictureMode))
            {
                PictureMode = !string.IsNullOrEmpty(pj.PictureMode) ? pj.PictureMode : "---";
            }
            else if ((null != flat) && flat.IsExistsData(ModelInformation.InternalDataId.PictureMode))
            {
                // Reached only when the device is a FlatPanelInfo that supports PictureMode. In
                // every other case the empty string set above remains.
                PictureMode = !string.IsNullOrEmpty(flat.PictureMode) ? flat.PictureMode : "---";
            }
            // Ch1InputSignal and the light-output fields below follow the projector-only
            // three-state pattern.
            Ch1InputSignal = string.Empty;
            if ((null != pj) && pj.IsExistsData(ModelInformation.InternalDataId.Ch1InputSignal))
            {
                Ch1InputSignal = !string.IsNullOrEmpty(pj.Ch1InputSignal) ? pj.Ch1InputSignal : "---";
            }
            LightOutput = string.Empty;
            if ((null != pj) && pj.IsExistsData(ModelInformation.InternalDataId.LightOutput))
            {
                LightOutput = !string.IsNullOrEmpty(pj.LightOutput) ? pj.LightOutput : "---";
            }
            BrightnessControl = string.Empty;
            if ((null != pj) && pj.IsExistsData(ModelInformation.InternalDataId.BrightnessControl))
            {
                BrightnessControl = !string.IsNullOrEmpty(pj.BrightnessControl) ? pj.BrightnessControl : "---";
            }
            MaxLightOutput = string.Empty;
            if ((null != pj) && pj.IsExistsData(ModelInformation.InternalDataId.MaxLightOutput))
            {
                MaxLightOutput = !string.IsNullOrEmpty(pj.MaxLightOutput) ? pj.MaxLightOutput : "---";
            }
            LightDevice1MRuntime = string.Empty;
            if ((null != pj) && pj.IsExistsData(ModelInformation.InternalDataId.LightDevice1MRuntime))
            {
                LightDevice1MRuntime = !string.IsNullOrEmpty(pj.LightDevice1MRuntime) ? pj.LightDevice1MRuntime : "---";
            }
            LightDevice2MRuntime = string.Empty;
            if ((null != pj) && pj.IsExistsData(ModelInformation.InternalDataId.LightDevice2MRuntime))
            {
                LightDevice2MRuntime = !string.IsNullOrEmpty(pj.LightDevice2MRuntime) ? pj.LightDevice2MRuntime : "---";
            }
        }

        /// <summary>
        /// プロジェクタ情報クリア処理
        /// </summary>
        public void Clear()
        {
            // New nested part objects replace the old ones, so any reference held elsewhere keeps
            // its old contents. Identity and connection data such as IpAddress, credentials, Type,
            // Memo1, Memo2, ConnectStatus, the Is* flags, AroundDeviceInfo, SupportPartsType and
            // the Backup fields are left as they were.
            createInstance();
            // "---" matches the constructor's placeholder for a missing serial.
            SerialNumber = "---";
            // The power and AV-mute states are set to their Error values, not to a neutral state.
            PowerStatus = ProjectorPowerStatus.Error;
            // The status strings from here to NetworkVersion are set to null, while the
            // constructor fills the same fields with "---" or device text.
            PowerStatusString = null;
            PowerOnCount = null;
            LampSelect = null;
            LampPower = null;
            OperatingMode = null;
            PowerReductionSetting = null;
            LongLifeSetting = null;
            AvMuteStatus = ProjectorAvMuteStatus.Error;
            Shutter = null;
            InputSelect = null;
            InputSignal = null;
            MainVersion = null;
            NetworkVersion = null;
            // TotalUsedTime goes back to "---" as in the constructor, but BackupTotalUsedTime
            // keeps its value.
            TotalUsedTime = "---";
            // The remaining fields return to string.Empty, the constructor's own "not available"
            // value for them.
            SelfDiag = string.Empty;
            ErrorInfo = string.Empty;
            WirelessSetting = string.Empty;
            OsdMenuSetting = string.Empty;
            ClosedCaption = string.Empty;
            SubVersion = string.Empty;
            // -1 is the same "no level" marker the constructor uses.
            EcoSettingLevel = -1;
            Contents = string.Empty;
            UsbCapacity = string.Empty;
            UsbUsedArea = string.Empty;
            UsbVacantArea = string.Empty;
            UsbCondition = string.Empty;
            Manufacturer = string.Empty;
            LightDevice1Runtime = string.Empty;
            LightDevice2Runtime = string.Empty;
            DynamicContrast = string.Empty;
            PictureMode = string.Empty;
            Ch1InputSignal = string.Empty;
            LightOutput = string.Empty;
            BrightnessControl = string.Empty;
            MaxLightOutput = string.Empty;
            LightDevice1MRuntime = string.Empty;
            LightDevice2MRuntime = string.Empty;
        }
        #endregion

        #region 非公開メソッド
        /// <summary>
        /// Replaces every nested part object and list with a fresh empty one. The constructor and
        /// Clear rely on this before writing into SignalFreq or InputVoltage, and Lamp1 to Lamp4,
        /// Filter and the three lists are left empty by both.
        /// </summary>
        private void createInstance()
        {
            SignalFreq = new SignalFreqParts();
            InputVoltage = new InputVoltageParts();
            Lamp1 = new LampStatus();
            Lamp2 = new LampStatus();
            Lamp3 = new LampStatus();
            Lamp4 = new LampStatus();
            Filter = new FilterStatus();
            Temperature = new List<TemperatureParts>();
            DayUsed = new List<DayUsedTime>();
            FanParts = new List<FanParts>();
        }

        /// <summary>
        /// 周辺機器用ClassからRemote用ClassへConvertする。
        /// </summary>
        /// <param name="aroundDeviceInfoList">一周辺機器用Class</param>
        /// <returns>Remote用Class</returns>
        public static RemoteAroundDeviceInfo ConvertRemoteAroundDeviceInfo(AroundDeviceInfoList aroundDeviceInfoList)
        {
            // The result object is created before any checks, so the caller never receives null.
            var remoteAroundDeviceInfo = new RemoteAroundDeviceInfo();
            // A null or empty list returns the object without touching its camera or switcher
            // members.
            if (null == aroundDeviceInfoList
            || aroundDeviceInfoList.Count <= 0)
            {
                return remoteAroundDeviceInfo;
            }

            // Network camera
            var networkCameraInfo =
                aroundDeviceInfoList.GetDeviceList(AroundDeviceType.Camera);
            // The camera branch runs only when at least one camera is listed. Otherwise a
            // placeholder marked false is stored.
            if (null != networkCameraInfo && 0 < networkCameraInfo.Count)
            {
                // Each item is cast to NetworkCameraInfo. An item of another type would throw
                // InvalidCastException.
                var cameraList = networkCameraInfo.ConvertAll(item => (NetworkCameraInfo)item);
                foreach (var networkCamera in cameraList)
                {
                    RemoteDioSetting dioSetting;
                    // The device DIO settings are copied field by field into a RemoteDioSetting.
                    // Without settings, null is passed on.
                    if (networkCamera.DioSetting != null)
                    {
                        dioSetting = new RemoteDioSetting(networkCamera.DioSetting.Level,
                           networkCamera.DioSetting.CutoutList,
                           networkCamera.DioSetting.Interval,
                           networkCamera.DioSetting.PersonDetMask,
                           networkCamera.DioSetting.PopupDet);
                    }
                    else
                    {
                        dioSetting = null;
                    }

                    // The leading true marks a real camera. The else branch passes false with
                    // Guid.Empty and empty strings.
                    remoteAroundDeviceInfo.NetworkCameraInfo =
                    new RemoteNetworkCameraInfo(true,
                                                networkCamera.Id,
                                                networkCamera.IpAddress,
                                                networkCamera.UserName,
                                                networkCamera.Password,
                                                dioSetting);
                    // The break keeps only the first camera in the list. Later cameras are
                    // ignored.
                    break;
                }

            }
            else
            {
                // The placeholder lets clients test the flag instead of checking for null.
                remoteAroundDeviceInfo.NetworkCameraInfo =
                    new RemoteNetworkCameraInfo(false,
                                                Guid.Empty,
                                                string.Empty,
                                                string.Empty,
                                                string.Empty,
                                                null);
            }
            // Digital link switcher
            var digitalLinkSwitcherInfo =
                aroundDeviceInfoList.GetDeviceList(AroundDeviceType.Switcher);
            // The switcher is handled like the camera: the first entry if any exist, else a
            // placeholder marked false.
            if (null != digitalLinkSwitcherInfo
            && 0 < digitalLinkSwitcherInfo.Count)
            {
                var switcherList = digitalLinkSwitcherInfo.ConvertAll(item => (DigitalLinkSwitcherInfo)item);
                foreach (var switcher
                    in switcherList)
                {
                    // Unlike the camera, the last argument is always null for a switcher.
                    remoteAroundDeviceInfo.DigitalLinkSwitcherInfo =
                        new RemoteDigitalLinkSwitcherInfo(true,
                                                          switcher.Id,
                                                          switcher.IpAddress,
                                                          switcher.UserName,
                                                          switcher.Password,
                                                          null);
                    // Only the first switcher is copied.
                    break;
                }
            }
            else
            {
                remoteAroundDeviceInfo.DigitalLinkSwitcherInfo =
                    new RemoteDigitalLinkSwitcherInfo(false,
                                                      Guid.Empty,
                                                      string.Empty,
                                                      string.Empty,
                                                      string.Empty,
                                                      null);
            }
            // Both members have been set by the time this is reached. The early return is the only
            // path that can leave them at the type's defaults.
            return remoteAroundDeviceInfo;
        }

        /// <summary>デバイスタイプの取得</summary>
        /// <param name="device">デバイス</param>
        /// <returns>デバイスタイプ</returns>
        private DeviceType getDeviceType(DeviceInfoBase device)
        {
            // Only FlatPanelInfo is told apart. Any other subtype counts as a projector.
            if (device is FlatPanelInfo)
                return DeviceType.FlatPanel;
            else
                return DeviceType.Projector;
        }

        /// <summary>
        /// 温度閾値の取得
        /// </summary>
        /// <param name="temp">温度</param>
        private double getTempThreshold(double temp)
        {
            // An exact 0.0 is treated as "not set" and becomes 100.0, while 85.5 comes back as
            // 85.5.
            if (0.0 == temp)
                return _DEFAULT_TEMPERATURE_THRESHOLD;

            return temp;
        }

        /// <summary>
        /// Joins the horizontal and vertical clock texts as "H/V", so "31.5" and "60.0" give
        /// "31.5/60.0". Only an empty part gives "---". A null part is concatenated as empty text,
        /// so a null H with V "60.0" gives "/60.0".
        /// </summary>
        private string getSignalFreq(DeviceInfoBase pj)
        {
            // 周波数の組み合わせ
            if ((pj.HorizontalClockNumber == "") || (pj.VerticalClockNumber == ""))
            {
                return "---";

            }
            else
            {
                return pj.HorizontalClockNumber + "/" + pj.VerticalClockNumber;
            }
        }


        /// <summary>
        /// 信号周波数ステータスの取得
        /// </summary>
        /// <param name="pj">デバイス</param>
        /// <returns>信号周波数ステータス</returns>
        private SignalFreqParts.SignalFreqStatus getSignalFreqStatus(DeviceInfoBase pj)
        {
            // Both entries are looked up by data id. A null result means there is no entry for
            // that id.
            ProjectorInternalData hData = pj.GetData(ModelInformation.InternalDataId.HorizontalClockNumber);
            ProjectorInternalData vData = pj.GetData(ModelInformation.InternalDataId.VerticalClockNumber);

            // A model lacking either entry is reported as Normal, not as Abnormal.
            if ((hData == null) || (vData == null))
            {
                return SignalFreqParts.SignalFreqStatus.Normal;
            }

            // Abnormal is returned when either part has a status other than Normal.
            if ((hData.Status == ProjectorInternalData.ErrorStatus.Normal) && (vData.Status == ProjectorInternalData.ErrorStatus.Normal))
            {
                return SignalFreqParts.SignalFreqStatus.Normal;
            }
            else
            {
                return SignalFreqParts.SignalFreqStatus.Abnormal;
            }
        }

        /// <summary>
        /// AC電圧ステータスの取得
        /// </summary>
        /// <param name="pj">デバイス</param>
        /// <returns>AC電圧ステータス</returns>
        private InputVoltageParts.InputVoltageStatus getInputVoltageStatus(DeviceInfoBase pj)
        {
            // Follows the same lookup rule as getSignalFreqStatus, but for the single AC-in
            // voltage entry.
            ProjectorInternalData data = pj.GetData(ModelInformation.InternalDataId.AcInVolt);

            // No entry for AcInVolt is reported as Normal.
            if (data == null)
            {
                return InputVoltageParts.InputVoltageStatus.Normal;
            }

            // Any status other than Normal counts as Abnormal.
            if (data.Status != ProjectorInternalData.ErrorStatus.Normal)
            {
                return InputVoltageParts.InputVoltageStatus.Abnormal;
            }
            else
            {
                return InputVoltageParts.InputVoltageStatus.Normal;
            }

        }

        /// <summary>サポートパーツ種類を作成する</summary>
        /// <param name="device">デバイス</param>
        /// <returns>サポートパーツのビットリスト</returns>
        private int getSupportPartsType(DeviceInfoBase device)
        {
            // Bits from SupportPartsTypes are ORed together, so 0 means no supported parts.
            int partsList = 0;

            bool isProjector = (device is ProjectorInfo);

            // Without model information, internal data or any command, 0 is returned before any
            // part is tested.
            if ((device.ModelInformation == null) || (device.ModelInformation.InternalDataList == null) || (device.ModelInformation.Commands.List.Count == 0))
            {
                return 0;
            }

            // Projectors can report all four bits. Flat panels are never given AcIn.
            if (isProjector == true)
            {
                // Temperature support is inferred from a non-empty temperature parts list.
                if ((device.TemperaturePartsList.Count) != 0)
                {
                    partsList |= (int)SupportPartsTypes.Temperature;
                }

                // Fan support comes from GetFanPartsData returning at least one entry.
                if ((device.GetFanPartsData().Count) != 0)
                {
                    partsList |= (int)SupportPartsTypes.Fan;
                }
                // CIRMパラメータが、AC電源電圧がサポートされているかどうか
                if (device.ModelInformation.InternalDataList.List.Find(
                    cmd => (cmd.InternalDataId == ModelInformation.InternalDataId.PJ_Memo_AC_IN)) != null)
                {
                    // Set when the internal data list contains a PJ_Memo_AC_IN entry. For example,
                    // a projector with temperature parts and that entry gives 1 | 4 = 5.
                    partsList |= (int)SupportPartsTypes.AcIn;
                }

                // CIRMパラメータが、映像信号がサポートされているかどうか
                if (device.ModelInformation.InternalDataList.List.Find(
                    cmd => (cmd.InternalDataId == ModelInformation.InternalDataId.PJ_Memo_INPUTSIGNAL_CH1
                            || cmd.InternalDataId == ModelInformation.InternalDataId.PJ_Memo_INPUTSIGNAL_CH2
                            || cmd.InternalDataId == ModelInformation.InternalDataId.PJ_Memo_INPUTSIGNAL_CH3)) != null)
                {
                    // Any one of the CH1, CH2 or CH3 input-signal entries is enough for the
                    // InSignal bit.
                    partsList |= (int)SupportPartsTypes.InSignal;
                }
            }
            else
            {
                // The flat-panel branch repeats the temperature and fan tests unchanged.
                if ((device.TemperaturePartsList.Count) != 0)
                {
                    partsList |= (int)SupportPartsTypes.Temperature;
                }

                if ((device.GetFanPartsData().Count) != 0)
                {
                    partsList |= (int)SupportPartsTypes.Fan;
                }
                // CIRMパラメータが、映像信号がサポートされているかどうか
                // FlatPanelはD-Sub RGB2で監視
                if (device.ModelInformation.InternalDataList.List.Find(
                    cmd => (cmd.InternalDataId == ModelInformation.InternalDataId.PJ_Memo_INPUTSIGNAL_CH2|| cmd.InternalDataId == ModelInformation.InternalDataId.PJ_Memo_INPUTSIGNAL_CH3)) != null)
                {
                    // For flat panels only CH2 and CH3 count, so a model whose only signal entry
                    // is CH1 gets no InSignal bit.
                    partsList |= (int)SupportPartsTypes.InSignal;
                }
            }
            // The mask is stored as an int in SupportPartsType. A flat panel with fans and a CH2
            // entry gives 2 | 8 = 10.
            return partsList;
        }
        #endregion
    }
}
