/*
 * Holds schedule data in two shared holders: one for the full schedule list and one for a schedule
 * update with an action code. Each holder has a validity flag and starts invalid and empty, and
 * its reset method returns it to that state by clearing the list in place. IxritecScheduleInfo
 * describes one schedule entry with a device ID, a repeat setting, date, week and time text, and a
 * list of commands. CommandListInfo pairs a command with a time, both as text.
 */
using System;
using System.Collections.Generic;

namespace TALTEREL.ProjectorInformation
{
	[Serializable]
	public class IxritecScheduleInformation
	{
		/// <summary>
		/// Instance is created eagerly, but the constructor is public, so other instances can
		/// exist; only code that goes through Instance shares the same data.
		/// </summary>
		private static IxritecScheduleInformation _instance = new IxritecScheduleInformation();
		public static IxritecScheduleInformation Instance
		{
			get
			{
				return _instance;
			}
		}

		public IxritecScheduleInformation()
		{
			_isValid = false;
			_scheduleInfoList = new List<IxritecScheduleInfo>();
		}
		public void ResetIxritecScheduleInformation()
		{
			_isValid = false;
			// Clear empties the existing list, so references held elsewhere see it emptied. A list
			// that was set to null through the property makes this call throw.
			_scheduleInfoList.Clear();
		}

		
		/// <summary>JsonОјжэRESTфЙдИЯIXиМѕЗЙsГТGЛУsгf</summary>
		private bool _isValid;
		/// <summary>JsonОјжэRESTфЙдИЯIXиМѕЗЙsГТGЛУsгf</summary>
		public bool IsValid
		{
			get
			{
				// False at construction and after a reset. Nothing here sets it to true, so
				// callers set it once the data is filled in.
				return _isValid;
			}
			set
			{
				_isValid = value;
			}
		}

		/// <summary>MMCSXPWiX[h</summary>
		private List<IxritecScheduleInfo> _scheduleInfoList;
		/// <summary>MMCSXPWiX[h</summary>
		public List<IxritecScheduleInfo> ScheduleInfoList
		{
			get
			{
				return _scheduleInfoList;
			}
			set
			{
				_scheduleInfoList = value;
			}
		}
	}

	[Serializable]
	public class IxritecScheduleUpdateInformation
	{
		private static IxritecScheduleUpdateInformation _instance = new IxritecScheduleUpdateInformation();
		public static IxritecScheduleUpdateInformation Instance
		{
			get
			{
				return _instance;
			}
		}
		
		public IxritecScheduleUpdateInformation()
		{
			_isValid = false;
			// -1 is both the starting value and the value the reset restores.
			_action = -1;
			_scheduleUpdateInfoList = new List<IxritecScheduleInfo>();
		}
		public void ResetIxritecScheduleUpdateInformation()
		{
			_isValid = false;
			_action = -1;
			// The update list is cleared in place, the same way as the full schedule list.
			_scheduleUpdateInfoList.Clear();
		}
		
		
		/// <summary>JsonОјжэRESTфЙдИЯIXиМѕЗЙsГТGЛУsгf</summary>
		private bool _isValid;
		/// <summary>JsonОјжэRESTфЙдИЯIXиМѕЗЙsГТGЛУsгf</summary>
		public bool IsValid
		{
			get
			{
				return _isValid;
			}
			set
			{
				_isValid = value;
			}
		}
		
		/// <summary>*h</summary>
		private int _action = -1;
		/// <summary>*h</summary>
		public int Action
		{
			get
			{
				return _action;
			}
			set
			{
				_action = value;
			}
		}
		
		/// <summary>MMCSXPWiX[h</summary>
		private List<IxritecScheduleInfo> _scheduleUpdateInfoList;
		/// <summary>MMCSXPWiX[h</summary>
		public List<IxritecScheduleInfo> ScheduleUpdateInfoList
		{
			get
			{
				return _scheduleUpdateInfoList;
			}
			set
			{
				_scheduleUpdateInfoList = value;
			}
		}
	}

	[Serializable]
	public class IxritecScheduleInfo
	{
		private int _scheduleIndex;
        /// <summary>ScheduleIndex</summary>
        public int ScheduleIndex
        {
            get { return this._scheduleIndex; }
            set { this._scheduleIndex = value; }
        }
		
		private System.Guid _deviceId;
		/// <summary>ScheduleDeviceId</summary>
		public System.Guid DeviceID
        {
            // Guid.Empty until it is set.
            get { return this._deviceId; }
            set { _deviceId = value;}
        }
		
		private int _repeatSetting;
		/// <summary>ScheduleRepeatSetting</summary>
		public int RepeatSetting
        {
            get { return this._repeatSetting; }
            set { _repeatSetting = value;}
        }
		
		private string _actionDate;
		/// <summary>Schedule</summary>
		public string ActionDate
        {
            // Date, week and time are kept as text exactly as given; nothing here parses or
            // validates them.
            get { return this._actionDate; }
            set { _actionDate = value;}
        }
		
		private string _actionWeek;
		/// <summary>Schedule</summary>
		public string ActionWeek
        {
            get { return this._actionWeek; }
            set { _actionWeek = value;}
        }
		
		private string _actionTime;
		/// <summary>Schedule</summary>
		public string ActionTime
        {
            get { return this._actionTime; }
            set { _actionTime = value;}
        }
		
		private List<CommandListInfo> _commandList;
		/// <summary>Schedule</summary>
		public List<CommandListInfo> CommandList
        {
            get { return this._commandList; }
            set { _commandList = value;}
        }
		
		/// <summary>Constructor</summary>
		public IxritecScheduleInfo()
		{
			// Each entry starts with its own empty command list, so commands can be added without
			// a null check.
			_commandList = new List<CommandListInfo>();
		}
		/// <summary>Destructor</summary>
		~IxritecScheduleInfo()
		{
			if (_commandList != null)
			{
				_commandList = null;
			}
		}
	}

	[Serializable]
	public class CommandListInfo
	{
		private string _command;
        /// <summary>RfoCXg</summary>
        public string Command
        {
            // Command and time are plain strings with no parsing, and both are null until set.
            get { return _command; }
            set
            {
                _command = value;
            }
        }

		private string _time;
        /// <summary>s</summary>
        public string Time
        {
            get { return _time; }
            set
            {
                _time = value;
            }
        }
	}
}
