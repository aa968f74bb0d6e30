/*
 * Defines plain data holders for results fetched from a projector: integer result codes, a
 * Celsius/Fahrenheit pair of strings, and one large per-projector record. ClsHttpProjInfo holds
 * many ClsHttpTemperatureInfo objects alongside string fields for lamp hours, diagnostics and
 * identity, plus four eight-slot string arrays reached only through Get/Set method pairs. Nearly
 * every value is stored as text exactly as assigned; nothing is parsed, validated or
 * cross-checked, and EcoLevel is the only numeric property. The Get methods substitute "---" for
 * an unset array slot, while plain properties hand back null until something assigns them.
 */
namespace SydaLin
{
	/// <summary>
	/// Result codes as int constants: success is zero and every failure code is negative, so a
	/// caller can separate success from any failure by checking for a value below zero.
	/// </summary>
	public class	ClsHttpErrInfo
	{
        public const int HTTP_OK				        =0;
        /// <summary>
        /// The failure values run from -11 down to -16, one per named failure kind; a new code must
        /// not reuse an existing value or become zero or positive, or sign checks would treat it as
        /// success.
        /// </summary>
        public const int HTTP_ERR_EXCEPTION	            =(-11);
        public const int HTTP_FORMAT_ERR	            =(-12);
        public const int HTTP_PARAM_ERR                 =(-13);
        public const int HTTP_ERR_UNAUTHORIZED          =(-14);
        public const int HTTP_ERR_FORBIDDEN             =(-15);
        public const int HTTP_ERR_NOTFOUND              =(-16);
	}

    /// <summary>
    /// Stores one temperature as two independent strings; setting DegC does not convert or update
    /// DegF, so the two stay consistent only if the caller fills both.
    /// </summary>
    public class ClsHttpTemperatureInfo
    {
        /// <summary>
        /// Both fields default to null, so a freshly created instance reports null for each unit
        /// until it is assigned.
        /// </summary>
        private string		_DegC;
		private string		_DegF;

        public string DegC
        {
            get { return this._DegC; }
            set { this._DegC = value; }
        }
        public string DegF
        {
            get { return this._DegF; }
            set { this._DegF = value; }
        }
    }

  	/// <summary>
  	/// Per-projector state record: address and login values, lamp and light-source readings,
  	/// temperature readings with warning and error levels, and device details, all held through
  	/// simple accessors with no logic besides the indexed array methods.
  	/// </summary>
  	public class ClsHttpProjInfo
	{
		/// <summary>
		/// The connection values are kept as plain strings in whatever form the caller supplies;
		/// this class never reads or checks them.
		/// </summary>
		private string		_IPAddress;
        private string      _User;
        private string      _Password;
		private string		_LampSelect;
		private string		_LampOutput;
		/// <summary>
		/// Every temperature field is created at construction, so a chain such as IntakeTemp.DegC
		/// on a new instance yields null instead of throwing NullReferenceException; that holds
		/// only until a setter assigns null.
		/// </summary>
		private ClsHttpTemperatureInfo		_IntakeTemp = new ClsHttpTemperatureInfo();
		private ClsHttpTemperatureInfo		_IntakeWarningTemp = new ClsHttpTemperatureInfo();
		private ClsHttpTemperatureInfo		_IntakeErrorTemp = new ClsHttpTemperatureInfo();
		private ClsHttpTemperatureInfo		_ExhaustTemp = new ClsHttpTemperatureInfo();
		private ClsHttpTemperatureInfo		_ExhaustWarningTemp	= new ClsHttpTemperatureInfo();
		private ClsHttpTemperatureInfo		_ExhaustErrorTemp = new ClsHttpTemperatureInfo();
		/// <summary>
		/// Each reading comes in a triple (current, warning, error) for the intake, exhaust and
		/// optical-element areas.
		/// </summary>
		private ClsHttpTemperatureInfo		_OptTemp = new ClsHttpTemperatureInfo();
		private ClsHttpTemperatureInfo		_OptWarningTemp = new ClsHttpTemperatureInfo();
		private ClsHttpTemperatureInfo		_OptErrorTemp = new ClsHttpTemperatureInfo();
		/// <summary>
		/// The light-source LD1 to LD4 temperatures follow the same triple layout, split into
		/// separate current, warning and error fields for each unit.
		/// </summary>
		private ClsHttpTemperatureInfo		_ExhaustLD1Temp = new ClsHttpTemperatureInfo();
		private ClsHttpTemperatureInfo		_ExhaustLD2Temp = new ClsHttpTemperatureInfo();
		private ClsHttpTemperatureInfo		_ExhaustWarningLD1Temp = new ClsHttpTemperatureInfo();
		private ClsHttpTemperatureInfo		_ExhaustWarningLD2Temp = new ClsHttpTemperatureInfo();
		private ClsHttpTemperatureInfo		_ExhaustErrorLD1Temp = new ClsHttpTemperatureInfo();
		private ClsHttpTemperatureInfo		_ExhaustErrorLD2Temp = new ClsHttpTemperatureInfo();
		private ClsHttpTemperatureInfo		_ExhaustLD3Temp	= new ClsHttpTemperatureInfo();
		private ClsHttpTemperatureInfo		_ExhaustLD4Temp = new ClsHttpTemperatureInfo();
		private ClsHttpTemperatureInfo		_ExhaustWarningLD3Temp = new ClsHttpTemperatureInfo();
		private ClsHttpTemperatureInfo		_ExhaustWarningLD4Temp = new ClsHttpTemperatureInfo();
		private ClsHttpTemperatureInfo		_ExhaustErrorLD3Temp = new ClsHttpTemperatureInfo();
		private ClsHttpTemperatureInfo		_ExhaustErrorLD4Temp = new ClsHttpTemperatureInfo();
		/// <summary>
		/// Each lamp unit has four strings: hours, warning hours, error hours and life value. No
		/// ordering between hours and the thresholds is enforced, because all of them are opaque
		/// text.
		/// </summary>
		private string		_Lamp1Hour;
		private string		_Lamp1WarningHour;
		private string		_Lamp1ErrorHour;
		private string		_Lamp1LifeTime;
		private string		_Lamp2Hour;
		private string		_Lamp2WarningHour;
		private string		_Lamp2ErrorHour;
		private string		_Lamp2LifeTime;
		private string		_Lamp3Hour;
		private string		_Lamp3WarningHour;
		private string		_Lamp3ErrorHour;
		private string		_Lamp3LifeTime;
		private string		_Lamp4Hour;
		private string		_Lamp4WarningHour;
		private string		_Lamp4ErrorHour;
		private string		_Lamp4LifeTime;
		private string		_ProjectorHour;
		private string		_SelfDiagnoses;
		/// <summary>
		/// Kept apart from _SelfDiagnoses and never computed from it, so the two can disagree; it
		/// is exposed under the name SelfDiagnosesLen.
		/// </summary>
		private string		_SelfDiagnosesLength;
		private string		_SerialNumber;
		private string		_InputSignal;
		private string		_InputSignalSub;
		private string		_Lamp1Remain;
		private string		_Lamp2Remain;
		private string		_Lamp3Remain;
		private string		_Lamp4Remain;
		private string		_SubMicomVersion;
		private string		_ClosedCaption;
		private string		_TargetGain;
		/// <summary>
		/// Backing field for the ErrorCode property; the different capitalisation matters only
		/// inside this class.
		/// </summary>
		private string		_Errorcode;
		private string		_AdjustmentMode;
		/// <summary>
		/// The only int field, so it starts at 0 where the string fields start at null; code that
		/// treats 0 as "not read yet" cannot tell that apart from a real level of 0.
		/// </summary>
		private int			_EcoLevel;
		private string		_LD1Usedtime;
		private string		_LD2Usedtime;
		/// <summary>
		/// Each of the four arrays is allocated once with exactly 8 slots, valid indices 0 to 7,
		/// and is never reassigned. Every slot starts as null, and the Get methods show that as
		/// "---".
		/// </summary>
		private string[]	_LD1BankUsedtime = new string[8];
		private string[]	_LD2BankUsedtime = new string[8];
		private string[]	_LD1PowerOnCount = new string[8];
		private string[]	_LD2PowerOnCount = new string[8];
		private string		_OSDSetting;
		private string		_ACVoltage;

		/// <summary>IPアドレス</summary>
  		public string		IPAddress
		{
			get { return this._IPAddress; }
			set { this._IPAddress = value; }
		}
        /// <summary>ユーザー名</summary>
        public string		User
        {
            get { return this._User; }
            set { this._User = value; }
        }
        /// <summary>パスワード</summary>
        public string		Password
        {
            get { return this._Password; }
            set { this._Password = value; }
        }
		/// <summary>P-LVDSランプ使用選択</summary>
  		public string		LampSelect
		{
			get { return this._LampSelect; }
			set { this._LampSelect = value; }
		}
		/// <summary>ライト出力選択情報</summary>
  		public string		LampOutput
		{
			get { return this._LampOutput; }
			set { this._LampOutput = value; }
		}
		/// <summary>インテイク周辺温度取得状態(摂氏)</summary>
  		public ClsHttpTemperatureInfo	IntakeTemp
		{
			get { return this._IntakeTemp; }
			set { this._IntakeTemp = value; }
		}
		/// <summary>インテイク温度警告状態(摂氏)</summary>
  		public ClsHttpTemperatureInfo	IntakeWarningTemp
		{
			get { return this._IntakeWarningTemp; }
			set { this._IntakeWarningTemp = value; }
		}
		/// <summary>インテイク温度異常状態(摂氏)</summary>
  		public ClsHttpTemperatureInfo	IntakeErrorTemp
		{
			get { return this._IntakeErrorTemp; }
			set { this._IntakeErrorTemp = value; }
		}
		/// <summary>エキゾースト周辺温度取得状態(摂氏)</summary>
  		public ClsHttpTemperatureInfo	ExhaustTemp
		{
			get { return this._ExhaustTemp; }
			set { this._ExhaustTemp = value; }
		}
		/// <summary>エキゾースト温度警告状態(摂氏)</summary>
  		public ClsHttpTemperatureInfo	ExhaustWarningTemp
		{
			get { return this._ExhaustWarningTemp; }
			set { this._ExhaustWarningTemp = value; }
		}
		/// <summary>エキゾースト温度異常状態(摂氏)</summary>
  		public ClsHttpTemperatureInfo	ExhaustErrorTemp
		{
			get { return this._ExhaustErrorTemp;}
			set { this._ExhaustErrorTemp = value; }
		}
		/// <summary>光学素子周辺温度取得状態(摂氏)</summary>
  		public ClsHttpTemperatureInfo	OptTemp
		{
			get { return this._OptTemp; }
			set { this._OptTemp = value; }
		}
		/// <summary>光学素子温度警告状態(摂氏)</summary>
  		public ClsHttpTemperatureInfo	OptWarningTemp
		{
			get { return this._OptWarningTemp; }
			set { this._OptWarningTemp = value; }
		}
		/// <summary>光学素子温度異常状態(摂氏)</summary>
  		public ClsHttpTemperatureInfo	OptErrorTemp
		{
			get { return this._OptErrorTemp;}
			set { this._OptErrorTemp = value; }
		}
		/// <summary>光源部LD１周辺温度取得状態(摂氏)</summary>
  		public ClsHttpTemperatureInfo	ExhaustLD1Temp
		{
			get { return this._ExhaustLD1Temp; }
			set { this._ExhaustLD1Temp = value; }
		}
		/// <summary>光源部LD２周辺温度取得状態(摂氏)</summary>
  		public ClsHttpTemperatureInfo	ExhaustLD2Temp
		{
			get { return this._ExhaustLD2Temp; }
			set { this._ExhaustLD2Temp = value; }
		}
		/// <summary>光源部LD１温度警告状態(摂氏)</summary>
  		public ClsHttpTemperatureInfo	ExhaustWarningLD1Temp
		{
			get { return this._ExhaustWarningLD1Temp; }
			set { this._ExhaustWarningLD1Temp = value; }
		}
		/// <summary>光源部LD２温度警告状態(摂氏)</summary>
  		public ClsHttpTemperatureInfo	ExhaustWarningLD2Temp
		{
			get { return this._ExhaustWarningLD2Temp; }
			set { this._ExhaustWarningLD2Temp = value; }
		}
		/// <summary>光源部LD１温度異常状態(摂氏)</summary>
  		public ClsHttpTemperatureInfo	ExhaustErrorLD1Temp
		{
			get { return this._ExhaustErrorLD1Temp; }
			set { this._ExhaustErrorLD1Temp = value; }
		}
		/// <summary>光源部LD２温度異常状態(摂氏)</summary>
  		public ClsHttpTemperatureInfo	ExhaustErrorLD2Temp
		{
			get { return this._ExhaustErrorLD2Temp; }
			set { this._ExhaustErrorLD2Temp = value; }
		}
		/// <summary>光源部LD３周辺温度状態(摂氏)</summary>
  		public ClsHttpTemperatureInfo	ExhaustLD3Temp
		{
			get { return this._ExhaustLD3Temp; }
			set { this._ExhaustLD3Temp = value; }
		}
		/// <summary>光源部LD４周辺温度状態(摂氏)</summary>
  		public ClsHttpTemperatureInfo	ExhaustLD4Temp
		{
			get { return this._ExhaustLD4Temp; }
			set { this._ExhaustLD4Temp = value; }
		}
		/// <summary>光源部LD３温度警告状態(摂氏)</summary>
  		public ClsHttpTemperatureInfo	ExhaustWarningLD3Temp
		{
			get { return this._ExhaustWarningLD3Temp; }
			set { this._ExhaustWarningLD3Temp = value; }
		}
		/// <summary>光源部LD４温度警告状態(摂氏)</summary>
  		public ClsHttpTemperatureInfo	ExhaustWarningLD4Temp
		{
			get { return this._ExhaustWarningLD4Temp; }
			set { this._ExhaustWarningLD4Temp = value; }
		}
		/// <summary>光源部LD３温度異常状態(摂氏)</summary>
  		public ClsHttpTemperatureInfo	ExhaustErrorLD3Temp
		{
			get { return this._ExhaustErrorLD3Temp; }
			set { this._ExhaustErrorLD3Temp = value; }
		}
		/// <summary>光源部LD４温度異常状態(摂氏)</summary>
  		public ClsHttpTemperatureInfo	ExhaustErrorLD4Temp
		{
			get { return this._ExhaustErrorLD4Temp; }
			set { this._ExhaustErrorLD4Temp = value; }
		}

		/// <summary>光源ユニット１累計使用時間（時間）</summary>
  		public string		Lamp1Hour
		{
			get { return this._Lamp1Hour; }
			set { this._Lamp1Hour = value; }
		}
		/// <summary>光源ユニット１累計使用時間警告エラー（時間）</summary>
  		public string		Lamp1WarningHour
		{
			get { return this._Lamp1WarningHour; }
			set { this._Lamp1WarningHour = value; }
		}
		/// <summary>光源ユニット１累計使用時間異常エラー（時間）</summary>
  		public string		Lamp1ErrorHour
		{
			get { return this._Lamp1ErrorHour; }
			set { this._Lamp1ErrorHour = value; }
		}
		/// <summary>光源ユニット１寿命％</summary>
  		public string		Lamp1LifeTime
		{
			get { return this._Lamp1LifeTime; }
			set { this._Lamp1LifeTime = value; }
		}
		/// <summary>光源ユニット２累計使用時間（時間）</summary>
  		public string		Lamp2Hour
		{
			get { return this._Lamp2Hour; }
			set { this._Lamp2Hour = value; }
		}
		/// <summary>光源ユニット２累計使用時間警告エラー（時間）</summary>
  		public string		Lamp2WarningHour
		{
			get { return this._Lamp2WarningHour; }
			set { this._Lamp2WarningHour = value; }
		}
		/// <summary>光源ユニット２累計使用時間異常エラー（時間）</summary>
  		public string		Lamp2ErrorHour
		{
			get { return this._Lamp2ErrorHour; }
			set { this._Lamp2ErrorHour = value; }
		}
		/// <summary>光源ユニット２寿命％</summary>
  		public string		Lamp2LifeTime
		{
			get { return this._Lamp2LifeTime; }
			set { this._Lamp2LifeTime = value; }
		}
		/// <summary>光源ユニット３累計使用時間（時間）</summary>
  		public string		Lamp3Hour
		{
			get { return this._Lamp3Hour; }
			set { this._Lamp3Hour = value; }
		}
		/// <summary>光源ユニット３累計使用時間警告エラー（時間）</summary>
  		public string		Lamp3WarningHour
		{
			get { return this._Lamp3WarningHour; }
			set { this._Lamp3WarningHour = value; }
		}
		/// <summary>光源ユニット３累計使用時間異常エラー（時間）</summary>
  		public string		Lamp3ErrorHour
		{
			get { return this._Lamp3ErrorHour; }
			set { this._Lamp3ErrorHour = value; }
		}
		/// <summary>光源ユニット３寿命％</summary>
  		public string		Lamp3LifeTime
		{
			get { return this._Lamp3LifeTime; }
			set { this._Lamp3LifeTime = value; }
		}
		/// <summary>光源ユニット４累計使用時間（時間）</summary>
  		public string		Lamp4Hour
		{
			get { return this._Lamp4Hour; }
			set { this._Lamp4Hour = value; }
		}
		/// <summary>光源ユニット４累計使用時間警告エラー（時間）</summary>
  		public string		Lamp4WarningHour
		{
			get { return this._Lamp4WarningHour; }
			set { this._Lamp4WarningHour = value; }
		}
		/// <summary>光源ユニット４累計使用時間異常エラー（時間）</summary>
  		public string		Lamp4ErrorHour
		{
			get { return this._Lamp4ErrorHour; }
			set { this._Lamp4ErrorHour = value; }
		}
		/// <summary>光源ユニット４寿命％</summary>
  		public string		Lamp4LifeTime
		{
			get { return this._Lamp4LifeTime; }
			set { this._Lamp4LifeTime = value; }
		}
		/// <summary>プロジャクタ累計使用時間</summary>
  		public string		ProjectorHour
		{
			get { return this._ProjectorHour; }
			set { this._ProjectorHour = value; }
		}
		/// <summary>自己診断記号</summary>
  		public string		SelfDiagnoses
		{
			get { return this._SelfDiagnoses; }
			set { this._SelfDiagnoses = value; }
		}
		/// <summary>自己診断記号文字数</summary>
  		public string		SelfDiagnosesLen
		{
			get { return this._SelfDiagnosesLength; }
			set { this._SelfDiagnosesLength = value; }
		}
		/// <summary>シリアルナンバー</summary>
  		public string		SerialNumber
		{
			get { return this._SerialNumber; }
			set { this._SerialNumber = value; }
		}
		/// <summary>入力信号</summary>
  		public string		InputSignal
		{
			get { return this._InputSignal; }
			set { this._InputSignal = value; }
		}
		/// <summary>サブ入力信号(3D)</summary>
  		public string		InputSignalSub
		{
			get { return this._InputSignalSub; }
			set { this._InputSignalSub = value; }
		}
		/// <summary>光源ユニット１寿命の大きい値の％</summary>
  		public string		Lamp1Remain
		{
			get { return this._Lamp1Remain; }
			set { this._Lamp1Remain = value; }
		}
		/// <summary>光源ユニット２寿命の大きい値の％</summary>
  		public string		Lamp2Remain
		{
			get { return this._Lamp2Remain; }
			set { this._Lamp2Remain = value; }
		}
		/// <summary>光源ユニット３寿命の大きい値の％</summary>
  		public string		Lamp3Remain
		{
			get { return this._Lamp3Remain; }
			set { this._Lamp3Remain = value; }
		}
		/// <summary>光源ユニット４寿命の大きい値の％</summary>
  		public string		Lamp4Remain
		{
			get { return this._Lamp4Remain; }
			set { this._Lamp4Remain = value; }
		}
		/// <summary>サブマイコンバージョンレヴェル</summary>
  		public string		SubMicomVersion
		{
			get { return this._SubMicomVersion; }
			set { this._SubMicomVersion = value; }
		}
		/// <summary>クローズドキャプションスイッチ</summary>
  		public string		ClosedCaption
		{
			get { return this._ClosedCaption; }
			set { this._ClosedCaption = value; }
		}
		/// <summary>ゲイン値</summary>
  		public string		TargetGain
		{
			get { return this._TargetGain; }
			set { this._TargetGain = value; }
		}
		/// <summary>エラーコード</summary>
  		public string		ErrorCode
		{
			get { return this._Errorcode; }
			set { this._Errorcode = value; }
		}
		/// <summary>調整モード</summary>
  		public string		AdjustmentMode
		{
			get { return this._AdjustmentMode; }
			set { this._AdjustmentMode = value; }
		}
		/// <summary>Ecoモードレベル</summary>
  		public int			EcoLevel
		{
			get { return this._EcoLevel; }
			set { this._EcoLevel = value; }
		}
		/// <summary>各LD1ユニット累計使用時間</summary>
  		public string		LD1UsedtimeInfo
		{
			get { return this._LD1Usedtime; }
			set { this._LD1Usedtime = value; }
		}
		/// <summary>各LD2ユニット累計使用時間</summary>
  		public string		LD2UsedtimeInfo
		{
			get { return this._LD2Usedtime; }
			set { this._LD2Usedtime = value; }
		}
		/// <summary>
		/// Returns the slot's text, or "---" when the slot is null. An empty string is returned
		/// unchanged, not replaced. Example: on a new instance, index 3 gives "---"; after
		/// SetLD1BankUsedtimeInfo(3, "120") it gives "120". An index outside 0 to 7 throws
		/// IndexOutOfRangeException.
		/// </summary>
		public string		GetLD1BankUsedtimeInfo( int index )
		{
			string		ret_str = "---";
			if( this._LD1BankUsedtime[index] != null ) {
				ret_str = this._LD1BankUsedtime[index];
			}
			return ret_str;
		}
		/// <summary>
		/// String != compares by value, so the assignment is skipped when the text is equal, and
		/// the resulting state is the same either way. Passing null clears the slot, so the getter
		/// returns "---" again. An index outside 0 to 7 throws on the comparison before anything is
		/// written.
		/// </summary>
		public void			SetLD1BankUsedtimeInfo( int index, string value )
		{
			if( this._LD1BankUsedtime[index] != value ) {
				this._LD1BankUsedtime[index] = value;
			}
		}
		/// <summary>
		/// Works like GetLD1BankUsedtimeInfo but reads _LD2BankUsedtime: null gives "---", and an
		/// index outside 0 to 7 throws.
		/// </summary>
		public string		GetLD2BankUsedtimeInfo( int index )
		{
			string		ret_str = "---";
			if( this._LD2BankUsedtime[index] != null ) {
				ret_str = this._LD2BankUsedtime[index];
			}
			return ret_str;
		}
		/// <summary>
		/// Writes _LD2BankUsedtime only when the value differs by content; null resets the slot so
		/// the getter shows "---".
		/// </summary>
		public void			SetLD2BankUsedtimeInfo( int index, string value )
		{
			if( this._LD2BankUsedtime[index] != value ) {
				this._LD2BankUsedtime[index] = value;
			}
		}
		/// <summary>
		/// Reads _LD1PowerOnCount with the same "---" fallback for an unset slot; the count stays
		/// text and is not parsed as a number.
		/// </summary>
		public string		GetLD1PowerOnCountInfo( int index )
		{
			string		ret_str = "---";
			if( this._LD1PowerOnCount[index] != null ) {
				ret_str = this._LD1PowerOnCount[index];
			}
			return ret_str;
		}
		/// <summary>
		/// Writes _LD1PowerOnCount only when the value differs by content; an index outside 0 to 7
		/// throws.
		/// </summary>
		public void			SetLD1PowerOnCountInfo( int index, string value )
		{
			if( this._LD1PowerOnCount[index] != value ) {
				this._LD1PowerOnCount[index] = value;
			}
		}
		/// <summary>
		/// Reads _LD2PowerOnCount and returns "---" when the slot is null.
		/// </summary>
		public string		GetLD2PowerOnCountInfo( int index )
		{
			string		ret_str = "---";
			if( this._LD2PowerOnCount[index] != null ) {
				ret_str = this._LD2PowerOnCount[index];
			}
			return ret_str;
		}
		/// <summary>
		/// Writes _LD2PowerOnCount only when the value differs by content; null clears the slot
		/// back to the "---" display.
		/// </summary>
		public void			SetLD2PowerOnCountInfo( int index, string value )
		{
			if( this._LD2PowerOnCount[index] != value ) {
				this._LD2PowerOnCount[index] = value;
			}
		}
		/// <summary>電源(OSD設定)</summary>
  		public string		OSDSetting
		{
			get { return this._OSDSetting; }
			set { this._OSDSetting = value; }
		}
		/// <summary>ランプ電圧値</summary>
  		public string		ACVoltage
		{
			get { return this._ACVoltage; }
			set { this._ACVoltage = value; }
		}
	}

}
