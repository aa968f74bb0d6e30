/*
 * Holds one schedule entry as plain settable properties and defines a three-valued status for
 * fetching schedule information; neither type carries logic, so values are stored exactly as
 * assigned.
 */
using System.Data.SqlClient;
using System.Windows.Forms ;


namespace BRIROREN {
	/// <summary>
	/// Every property except Delete is a string, so date, week, time, command and index values stay
	/// text with no parsing or range check, and each is null until set.
	/// </summary>
	public class ClsScheduleInfo {
		
		private string _ScheduleIndex;
		public string ScheduleIndex {
			get { return _ScheduleIndex; }
			set { _ScheduleIndex = value; }
		}
		private string _RepeatIndex;
		public string RepeatIndex {
			get { return _RepeatIndex; }
			set { _RepeatIndex = value; }
		}
		private string _Date;
		public string Date {
			get { return _Date; }
			set { _Date = value; }
		}
		private string _Week;
		public string Week {
			get { return _Week; }
			set { _Week = value; }
		}
		private string _Time;
		public string Time {
			get { return _Time; }
			set { _Time = value; }
		}
		private string _Command1;
		public string Command1 {
			get { return _Command1; }
			set { _Command1 = value; }
		}
		private string _Command2;
		public string Command2 {
			get { return _Command2; }
			set { _Command2 = value; }
		}
		private string _Command3;
		public string Command3 {
			get { return _Command3; }
			set { _Command3 = value; }
		}
		private string _InputIndex;
		public string InputIndex {
			get { return _InputIndex; }
			set { _InputIndex = value; }
		}
		private string _SettingIndex;
		public string SettingIndex {
			get { return _SettingIndex; }
			set { _SettingIndex = value; }
		}
		private string _InvalidIndex;
		public string InvalidIndex {
			get { return _InvalidIndex; }
			set { _InvalidIndex = value; }
		}
		/// <summary>
		/// The only boolean field, so it is false on a new instance.
		/// </summary>
		private bool _Delete;
		public bool Delete {
			get { return _Delete; }
			set { _Delete = value; }
		}

	}

    #region 列挙体
	// スケジュールステータス
	public enum EnuGetInfoStatus {
		/// <summary>
		/// The values are explicit, so NO_INFO, being 0, is the default of an unassigned field of
		/// this enum type.
		/// </summary>
		NO_INFO = 0,		// スケジュール無し
		OK = 1,				// OK
		NETWORK_ERROR = 2	// ネットワークエラー
	}

    #endregion

}
