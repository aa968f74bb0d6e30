using System;

namespace TALTEREL.Controller
{
    /// <summary>
    /// Class of application configuration.
    /// </summary>
    [Serializable]
    public class AppConfig
    {
		/// <summary>
		/// Maximum number of loaded mail logs.
		/// </summary>
		public int MailLogLoadMaxCount
		{
			get { return _mailLogLoadMaxCount; }
			set
			{
				// Values above 100 are stored as 100 and values below 1 as 1, so the stored count
				// is always in the range 1 to 100.
				if (100 < value)
				{
					_mailLogLoadMaxCount = 100;
				}
				else if (value < 1)
				{
					_mailLogLoadMaxCount = 1;
				}
				else
				{
					_mailLogLoadMaxCount = value;
				}
			}
		}

		private int _mailLogLoadMaxCount = 100;

		/// <summary>
		///  Least protection calculation cycle.
		/// </summary>
		public int LeastCalculationProtCount
		{
			get { return _leastCalculationProtCount; }
			set
			{
				// Clamped to 7..30, the same range as MaxCalculationProtCount. The two setters do
				// not check each other, so the least value can end up greater than the max value.
				if (30 < value)
				{
					_leastCalculationProtCount = 30;
				}
				else if (value < 7)
				{
					_leastCalculationProtCount = 7;
				}
				else
				{
					_leastCalculationProtCount = value;
				}
			}
		}

		/// <summary>
		/// The default of 7 is the bottom of the allowed range.
		/// </summary>
		private int _leastCalculationProtCount = 7;

		/// <summary>
		/// Maximum protection calculation cycle.
		/// </summary>
		public int MaxCalculationProtCount
		{
			get { return _maxCalculationProtCount; }
			set
			{
				if (30 < value)
				{
					_maxCalculationProtCount = 30;
				}
				else if (value < 7)
				{
					_maxCalculationProtCount = 7;
				}
				else
				{
					_maxCalculationProtCount = value;
				}
			}
		}

		private int _maxCalculationProtCount = 30;

		/// <summary>
		/// Protection calculation past data periods.
		/// </summary>
		public int MaxCalculationProtDays
		{
			get { return _maxCalculationProtDays; }
			set
			{
				// Clamped to 1..90 days. Zero is raised to 1, so at least one day of past data is
				// always used.
				if (90 < value)
				{
					_maxCalculationProtDays = 90;
				}
				else if (value < 1)
				{
					_maxCalculationProtDays = 1;
				}
				else
				{
					_maxCalculationProtDays = value;
				}
			}
		}

		private int _maxCalculationProtDays = 90;

        /// <summary>
        /// Load history on start of service.
        /// </summary>
        public bool InitialLoadHistory
        {
            get { return _initailLoadHistory; }
            set { _initailLoadHistory = value; }
        }

        private bool _initailLoadHistory = true;

        /// <summary>
        /// Interval of service monitoring.
        /// </summary>
        public int AwsServiceMonitorInterval
        {
            get { return _awsServiceMonitorInterval; }
            set
            {
                // Clamped to 1000..60000. The names and bounds suggest milliseconds, which would
                // mean between 1 second and 1 minute.
                if (60000 < value)
                {
                    _awsServiceMonitorInterval = 60000;
                }
                else if (value < 1000)
                {
                    _awsServiceMonitorInterval = 1000;
                }
                else
                {
                    _awsServiceMonitorInterval = value;
                }
            }
        }

        private int _awsServiceMonitorInterval = 60000;

        /// <summary>
        /// Reboot count on start error AvsService.
        /// </summary>
        public int AwsServiceStoppedCount
        {
            get { return _awsServiceStoppedCount; }
            set
            {
                // Clamped to 1..5, so at least one attempt is always counted.
                if (5 < value)
                {
                    _awsServiceStoppedCount = 5;
                }
                else if (value < 1)
                {
                    _awsServiceStoppedCount = 1;
                }
                else
                {
                    _awsServiceStoppedCount = value;
                }
            }
        }

        private int _awsServiceStoppedCount = 5;

        /// <summary>
        /// Load temperature sensor history on start of service.
        /// </summary>
        public bool InitialLoadTemperatureHistory
        {
            get { return _initailLoadTemperatureHistory; }
            set { _initailLoadTemperatureHistory = value; }
        }

        private bool _initailLoadTemperatureHistory = true;

        /// <summary>
        /// Temperature sensor history preservation day.
        /// </summary>
        public int TemperatureHistoryMaxSaveDays
        {
            get { return _temperatureHistoryMaxSaveDays; }
            set
            {
                // The lower bound here is 0, not 1, so zero days is a valid stored value. Negative
                // input becomes 0.
                if (30 < value)
                {
                    _temperatureHistoryMaxSaveDays = 30;
                }
                else if (value < 0)
                {
                    _temperatureHistoryMaxSaveDays = 0;
                }
                else
                {
                    _temperatureHistoryMaxSaveDays = value;
                }
            }
        }

        private int _temperatureHistoryMaxSaveDays = 30;

        /// <summary>
        /// Save interval of temperature sensor history.
        /// </summary>
        public int TemperatureHistorySaveIntervalSeconds
        {
            get { return _temperatureHistorySaveIntervalSeconds; }
            set
            {
                // Clamped to 1..1800 seconds (30 minutes).
                if (1800 < value)
                {
                    _temperatureHistorySaveIntervalSeconds = 1800;
                }
                else if (value < 1)
                {
                    _temperatureHistorySaveIntervalSeconds = 1;
                }
                else
                {
                    _temperatureHistorySaveIntervalSeconds = value;
                }
            }
        }

        private int _temperatureHistorySaveIntervalSeconds = 1800;

        /// <summary>
        /// Save interval of temperature sensor.
        /// </summary>
        public int TemperatureMonitorSaveIntervalSeconds
        {
            get { return _temperatureMonitorSaveIntervalSeconds; }
            set
            {
                if (60 < value)
                {
                    _temperatureMonitorSaveIntervalSeconds = 60;
                }
                else if (value < 1)
                {
                    _temperatureMonitorSaveIntervalSeconds = 1;
                }
                else
                {
                    _temperatureMonitorSaveIntervalSeconds = value;
                }
            }
        }

        private int _temperatureMonitorSaveIntervalSeconds = 1 * 60;

        /// <summary>
        /// Medical critical temperature alarm monitoring time.
        /// (
        /// The time it took to sample the temperature and reach the average temperature.
        /// <see cref="SetRuntimeLampUpdatePeriodMinutes"/> must be set to less than this value.
        /// )
        /// </summary>
        public int TemperatureMonitorSaveSpanSeconds
        {
            get { return _temperatureMonitorSaveSpanSeconds; }
            set
            {
                // Clamped to 1..3960 seconds, which is 66 minutes. That is 6 minutes more than the
                // 60-minute top of SetRuntimeLampUpdatePeriodMinutes.
                if (3960 < value)
                {
                    _temperatureMonitorSaveSpanSeconds = 3960;
                }
                else if (value < 1)
                {
                    _temperatureMonitorSaveSpanSeconds = 1;
                }
                else
                {
                    _temperatureMonitorSaveSpanSeconds = value;
                }
            }
        }

        private int _temperatureMonitorSaveSpanSeconds = 3960;

        /// <summary>
        /// Runtime data log update cycle.
        /// </summary>
        public int SetRuntimeLampUpdatePeriodMinutes
        {
            get { return _setRunTimeUpdateLeastMinutes; }
            set
            {
                // Clamped to 1..60 minutes. The setters do not compare this value against
                // TemperatureMonitorSaveSpanSeconds or AcvoltageMonitorSaveSpanSeconds, so the
                // ordering described in their comments is left to whoever sets the values.
                if (60 < value)
                {
                    _setRunTimeUpdateLeastMinutes = 60;
                }
                else if (value < 1)
                {
                    _setRunTimeUpdateLeastMinutes = 1;
                }
                else
                {
                    _setRunTimeUpdateLeastMinutes = value;
                }
            }
        }
        /// <summary>
        /// The field name says "Least" but it backs the update period property. The default is 60
        /// minutes.
        /// </summary>
        private int _setRunTimeUpdateLeastMinutes = 1 * 60;

        /// <summary>
        /// Save interval-light attenuation log.
        /// </summary>
        public int BrightDeteriorationLogSaveIntervalHours
        {
            get { return _brightDeteriorationLogSaveIntervalHours; }
            set
            {
                if (24 < value)
                {
                    _brightDeteriorationLogSaveIntervalHours = 24;
                }
                else if (value < 1)
                {
                    _brightDeteriorationLogSaveIntervalHours = 1;
                }
                else
                {
                    _brightDeteriorationLogSaveIntervalHours = value;
                }
            }
        }

        private int _brightDeteriorationLogSaveIntervalHours = 24;

        /// <summary>
        /// Load AC voltage history on start of service.
        /// </summary>
        public bool InitailLoadACVoltageHistory
        {
            get { return _initailLoadACVoltageHistory; }
            set { _initailLoadACVoltageHistory = value; }
        }

        private bool _initailLoadACVoltageHistory = true;

        /// <summary>
        /// AC power supply voltage history preservation day.
        /// </summary>
        public int AcvoltageHistoryMaxSaveDays
        {
            get { return _acvoltageHistoryMaxSaveDays; }
            set
            {
                // Zero days is allowed, as with the other history preservation days.
                if (30 < value)
                {
                    _acvoltageHistoryMaxSaveDays = 30;
                }
                else if (value < 0)
                {
                    _acvoltageHistoryMaxSaveDays = 0;
                }
				else
				{
					_acvoltageHistoryMaxSaveDays = value;
				}
			}
		}

		private int _acvoltageHistoryMaxSaveDays = 30;

		/// <summary>
		/// Save interval of AC power supply voltage history.
		/// </summary>
		public int AcvoltageHistorySaveIntervalSeconds
		{
			get { return _acvoltageHistorySaveIntervalSeconds; }
			set
			{
				// Clamped to 1..300 seconds (5 minutes).
				if (5 * 60 < value)
				{
					_acvoltageHistorySaveIntervalSeconds = 5 * 60;
				}
				else if (value < 1)
				{
					_acvoltageHistorySaveIntervalSeconds = 1;
				}
				else
				{
					_acvoltageHistorySaveIntervalSeconds = value;
				}
			}
		}

		private int _acvoltageHistorySaveIntervalSeconds = 5 * 60;

		/// <summary>
		/// Save interval of AC power supply voltage.
		/// </summary>
		public int AcvoltageMonitorSaveIntervalSeconds
		{
			get { return _acvoltageMonitorSaveIntervalSeconds; }
			set
			{
				if (60 < value)
				{
					_acvoltageMonitorSaveIntervalSeconds = 60;
				}
				else if (value < 1)
				{
					_acvoltageMonitorSaveIntervalSeconds = 1;
				}
				else
				{
					_acvoltageMonitorSaveIntervalSeconds = value;
				}
			}
		}

		private int _acvoltageMonitorSaveIntervalSeconds = 1 * 60;

		/// <summary>
		/// AC high voltage alarm monitoring time.
		/// (
		/// The time it took to sample the voltage and reach the average voltage value.
		/// <see cref="SetRuntimeLampUpdatePeriodMinutes"/> must be set to less than this value.
		/// )
		/// </summary>
		public int AcvoltageMonitorSaveSpanSeconds
		{
			get { return _acvoltageMonitorSaveSpanSeconds; }
			set
			{
				// Clamped to 1..3960 seconds (66 minutes), the same range as the temperature
				// monitoring span.
				if (3960 < value)
				{
					_acvoltageMonitorSaveSpanSeconds = 3960;
				}
				else if (value < 1)
				{
					_acvoltageMonitorSaveSpanSeconds = 1;
				}
				else
				{
					_acvoltageMonitorSaveSpanSeconds = value;
				}
			}
		}

		private int _acvoltageMonitorSaveSpanSeconds = 3960;

		/// <summary>
		/// Load AC current history on start of service.
		/// </summary>
		public bool InitailLoadACCurrentHistory
		{
			get { return _initailLoadACCurrentHistory; }
			set { _initailLoadACCurrentHistory = value; }
		}

		private bool _initailLoadACCurrentHistory = true;

		/// <summary>
		/// AC power supply current history preservation day.
		/// </summary>
		public int AcCurrentHistoryMaxSaveDays
		{
			get { return _acCurrentHistoryMaxSaveDays; }
			set
			{
				if (30 < value)
				{
					_acCurrentHistoryMaxSaveDays = 30;
				}
				else if (value < 0)
				{
					_acCurrentHistoryMaxSaveDays = 0;
				}
				else
				{
					_acCurrentHistoryMaxSaveDays = value;
				}
			}
		}

		private int _acCurrentHistoryMaxSaveDays = 30;

		/// <summary>
		/// Save interval of AC power supply current history.
		/// </summary>
		public int AcCurrentHistorySaveIntervalSeconds
		{
			get { return _acCurrentHistorySaveIntervalSeconds; }
			set 
			{
				if (5 * 60 < value)
				{
					_acCurrentHistorySaveIntervalSeconds = 5 * 60;
				}
				else if (value < 1)
				{
					_acCurrentHistorySaveIntervalSeconds = 1;
				}
				else
				{
					_acCurrentHistorySaveIntervalSeconds = value;
				}
			}
		}

		private int _acCurrentHistorySaveIntervalSeconds = 5 * 60;


		/// <summary>
		/// Load brightness sensor history on start of service.
		/// </summary>
		public bool InitailLoadBrightnessHistory
		{
			get { return _initailLoadBrightnessHistory; }
			set { _initailLoadBrightnessHistory = value; }
		}

		private bool _initailLoadBrightnessHistory = true;

		/// <summary>
		/// Brightness sensor history preservation day.
		/// </summary>
		public int BrightnessHistoryMaxSaveDays
		{
			get { return _brightnessHistoryMaxSaveDays; }
			set
			{
				if (30 < value)
				{
					_brightnessHistoryMaxSaveDays = 30;
				}
				else if (value < 0)
				{
					_brightnessHistoryMaxSaveDays = 0;
				}
				else
				{
					_brightnessHistoryMaxSaveDays = value;
				}
			}
		}

		private int _brightnessHistoryMaxSaveDays = 30;

		/// <summary>
		/// Save interval of brightness sensor history.
		/// </summary>
		public int BrightnessHistorySaveIntervalSeconds
		{
			get { return _brightnessHistorySaveIntervalSeconds; }
			set
			{
				if (5 * 60 < value)
				{
					_brightnessHistorySaveIntervalSeconds = 5 * 60;
				}
				else if (value < 1)
				{
					_brightnessHistorySaveIntervalSeconds = 1;
				}
				else
				{
					_brightnessHistorySaveIntervalSeconds = value;
				}
			}
		}

		private int _brightnessHistorySaveIntervalSeconds = 5 * 60;


		/// <summary>
		/// Load brightness sensor LD(Light Dive) history on start of service.
		/// </summary>
		public bool InitailLoadBrightnessSensorLightDriveHistory
		{
			get { return _initailLoadBrightnessSensorLightDriveHistory; }
			set { _initailLoadBrightnessSensorLightDriveHistory = value; }
		}

		private bool _initailLoadBrightnessSensorLightDriveHistory = true;

		/// <summary>
		/// Brightness sensor LD(Light Dive) History preservation day.
		/// </summary>
		public int BrightnessSensorLightDriveHistoryMaxSaveDays
		{
			get { return _brightnessSensorLightDriveHistoryMaxSaveDays; }
			set
			{
				if (30 < value)
				{
					_brightnessSensorLightDriveHistoryMaxSaveDays = 30;
				}
				else if (value < 0)
				{
					_brightnessSensorLightDriveHistoryMaxSaveDays = 0;
				}
				else
				{
					_brightnessSensorLightDriveHistoryMaxSaveDays = value;
				}
			}
		}

		private int _brightnessSensorLightDriveHistoryMaxSaveDays = 30;

		/// <summary>
		/// Save interval of brightness sensor LD(Light Dive) history.
		/// </summary>
		public int BrightnessSensorLightDriveHistorySaveIntervalSeconds
		{
			get { return _brightnessSensorLightDriveHistorySaveIntervalSeconds; }
			set
			{
				// Clamped to 1..1800 seconds (30 minutes).
				if (30 * 60 < value)
				{
					_brightnessSensorLightDriveHistorySaveIntervalSeconds = 30 * 60;
				}
				else if (value < 1)
				{
					_brightnessSensorLightDriveHistorySaveIntervalSeconds = 1;
				}
				else
				{
					_brightnessSensorLightDriveHistorySaveIntervalSeconds = value;
				}
			}
		}

		private int _brightnessSensorLightDriveHistorySaveIntervalSeconds = 30 * 60;

		/// <summary>
		/// Load FAN information history on start of service.
		/// </summary>
		public bool InitailLoadFanInfoHistory
		{
			get { return _initailLoadFanInfoHistory; }
			set { _initailLoadFanInfoHistory = value; }
		}

		private bool _initailLoadFanInfoHistory = true;

		/// <summary>
		/// FAN information history preservation day.
		/// </summary>
		public int FanInfoHistoryMaxSaveDays
		{
			get { return _fanInfoHistoryMaxSaveDays; }
			set
			{
				if (30 < value)
				{
					_fanInfoHistoryMaxSaveDays = 30;
				}
				else if (value < 0)
				{
					_fanInfoHistoryMaxSaveDays = 0;
				}
				else
				{
					_fanInfoHistoryMaxSaveDays = value;
				}
			}
		}

		private int _fanInfoHistoryMaxSaveDays = 30;

		/// <summary>
		/// Save interval of FAN information history.
		/// </summary>
		public int FanInfoHistorySaveIntervalSeconds
		{
			get { return _fanInfoHistorySaveIntervalSeconds; }
			set
			{
				if (30 * 60 < value)
				{
					_fanInfoHistorySaveIntervalSeconds = 30 * 60;
				}
				else if (value < 1)
				{
					_fanInfoHistorySaveIntervalSeconds = 1;
				}
				else
				{
					_fanInfoHistorySaveIntervalSeconds = value;
				}
			}
		}

		private int _fanInfoHistorySaveIntervalSeconds = 30 * 60;

        /// <summary>
        /// Interval of backup log monitoring.
        /// </summary>
        public int BckupDeviceLogMonitorIntervalMinutes
        {
            get { return _backupDeviceLogMonitorIntervalMinutes; }
            set
            {
                // Clamped to 0..60. Zero is allowed here.
                if (60 < value)
                {
                    _backupDeviceLogMonitorIntervalMinutes = 60;
                }
                else if (value < 0)
                {
                    _backupDeviceLogMonitorIntervalMinutes = 0;
                }
                else
                {
                    _backupDeviceLogMonitorIntervalMinutes = value;
                }
            }
        }
        /// <summary>
        /// There is no initializer, so the default is 0, which is the bottom of the range.
        /// </summary>
        private int _backupDeviceLogMonitorIntervalMinutes;

        /// <summary>
        /// Interval of backup log monitoring.
        /// </summary>
        public int BckupDeviceLogMonitorIntervalHours
        {
            get { return _backupDeviceLogMonitorIntervalHours; }
            set
            {
                // Clamped to 1..240 hours (10 days). The default of 240 is the top of the range.
                if (240 < value)
                {
                    _backupDeviceLogMonitorIntervalHours = 240;
                }
                else if (value < 1)
                {
                    _backupDeviceLogMonitorIntervalHours = 1;
                }
                else
                {
                    _backupDeviceLogMonitorIntervalHours = value;
                }
            }
        }
        private int _backupDeviceLogMonitorIntervalHours = 240;

        /// <summary>
        /// Maximum count of backup log folders to create per device.
        /// </summary>
        public int BckupDeviceLogFolderCount
        {
            get { return _backupDeviceLogFolderCount; }
            set
            {
                // Clamped to 0..30, and zero is allowed.
                if (30 < value)
                {
                    _backupDeviceLogFolderCount = 30;
                }
                else if (value < 0)
                {
                    _backupDeviceLogFolderCount = 0;
                }
                else
                {
                    _backupDeviceLogFolderCount = value;
                }
            }
        }
        private int _backupDeviceLogFolderCount = 30;

        /// <summary>
        /// When the amount of data stored in the LS calculation prediction table exceeds this value,
        /// the data stored in the LS calculation prediction table is divided and stored.
        /// </summary>
        public int LsDownloadDataSplitSize
        {
            get
            {
                return _lsDownloadDataSplitSize;
            }
            set
            {
                // Clamped to 1..500, so a split size of zero is never stored.
                if (value > 500)
                {
                    _lsDownloadDataSplitSize = 500;
                }
                else if (value < 1)
                {
                    _lsDownloadDataSplitSize = 1;
                }
                else
                {
                    _lsDownloadDataSplitSize = value;
                }
            }
        }
        private int _lsDownloadDataSplitSize = 500;

        /// <summary>
        /// Interval to send results to server when LS calculate execute.
        /// </summary>
        public int LsDownloadIntervalMilliseconds
        {
            get
            {
                return _lsDownloadIntervalMilliseconds;
            }
            set
            {
                // Clamped to 100..300. Values outside the range are pulled to the nearest bound
                // rather than reset to the default of 200.
                if (value > 300)
                {
                    _lsDownloadIntervalMilliseconds = 300;
                }
                else if (value < 100)
                {
                    _lsDownloadIntervalMilliseconds = 100;
                }
                else
                {
                    _lsDownloadIntervalMilliseconds = value;
                }
            }
        }
        private int _lsDownloadIntervalMilliseconds = 200;

        /// <summary>
        /// Compress and save history data.(download and message box limit include server)
        /// </summary>
        public bool SaveHistoryCompress
        {
            get
            {
                return _saveHistoryCompress;
            }
            set
            {
                _saveHistoryCompress = value;
            }
        }
        private bool _saveHistoryCompress = true;

		/// <summary>
		/// The number of past histories can be downloaded in one operation.
		/// </summary>
		public int PastHistoryMaxCount
		{
			get { return _pastHistoryMaxCount; }
			set
			{
				// Clamped to 0..100. The default with no initializer is 0.
				if (100 < value)
				{
					_pastHistoryMaxCount = 100;
				}
				else if (value < 0)
				{
					_pastHistoryMaxCount = 0;
				}
				else
				{
					_pastHistoryMaxCount = value;
				}
			}
		}

        private int _pastHistoryMaxCount;

		/// <summary>
		/// Load menu settings history sensor history on start of service.
		/// </summary>
		public bool InitailLoadMenuSettingsHistory
		{
			get { return _initailLoadMenuSettingsHistory; }
			set { _initailLoadMenuSettingsHistory = value; }
		}

		private bool _initailLoadMenuSettingsHistory = true;

		/// <summary>
		/// Menu settings history preservation day.
		/// </summary>
		public int MenuSettingsHistoryMaxSaveDays
		{
			get { return _menuSettingsHistoryMaxSaveDays; }
			set
			{
				if (30 < value)
				{
					_menuSettingsHistoryMaxSaveDays = 30;
				}
				else if (value < 0)
				{
					_menuSettingsHistoryMaxSaveDays = 0;
				}
				else
				{
					_menuSettingsHistoryMaxSaveDays = value;
				}
			}
		}

		private int _menuSettingsHistoryMaxSaveDays = 30;

		/// <summary>
		/// Save interval of menu settings history.
		/// </summary>
		public int MenuSettingsHistorySaveIntervalSeconds
		{
			get { return _menuSettingsHistorySaveIntervalSeconds; }
			set
			{
				if (30 * 60 < value)
				{
					_menuSettingsHistorySaveIntervalSeconds = 30 * 60;
				}
				else if (value < 1)
				{
					_menuSettingsHistorySaveIntervalSeconds = 1;
				}
				else
				{
					_menuSettingsHistorySaveIntervalSeconds = value;
				}
			}
		}

		private int _menuSettingsHistorySaveIntervalSeconds = 30 * 60;

        /// <summary>
        /// is maintenance CSV log high voltage limit mode.
        /// default mode is medical mode
        /// true : medical mode
        /// false : project mode
        /// </summary>
        public bool MaintenanceCSVLogMode
        {
            get { return _maintenanceCSVLogMode; }
            set { _maintenanceCSVLogMode = value; }
        }
        private bool _maintenanceCSVLogMode = true;

		/// <summary>
		/// Maximum number of registerable projectors.
		/// </summary>
		public int MaxRegisterableProjectors
		{
			get { return _maxRegisterableProjectors; }
			set
			{
				// Clamped to 128..2048. Any value below 128 is raised to 128, so 128 is always the
				// minimum.
				if (2048 < value)
				{
					_maxRegisterableProjectors = 2048;
				}
				else if (value < 128)
				{
					_maxRegisterableProjectors = 128;
				}
				else
				{
					_maxRegisterableProjectors = value;
				}
			}
		}

		private int _maxRegisterableProjectors = 2048;
		
		/// <summary>
		/// Get the days for which a maintenance information file should be created.
		/// If the set value is outside the range of 1 to 10 days, the value will be corrected.
		/// </summary>
		public int MaintenanceInfoFileDays
        {
            get { return _maintenanceInfoFileDays; }
            set
            {
                // Clamped to 1..10 days. A lower bound of 1 also keeps the division below from
                // ever dividing by zero.
                if (10 < value)
                {
                    _maintenanceInfoFileDays = 10;
                }
                else if (value < 1)
                {
                    _maintenanceInfoFileDays = 1;
                }
                else
                {
                    _maintenanceInfoFileDays = value;
                }

				// The retention count is derived from the file days by integer division over 30.
				// For example, 1 gives 30, 7 gives 4 and 10 gives 3. The count is only updated
				// here, so it changes whenever the file days are set.
				_maintenanceInfoRetentionCount = 30 / _maintenanceInfoFileDays;
			}
        }

        private int _maintenanceInfoFileDays = 1;

		/// <summary>
		/// This default of 30 matches 30 / 1 for the default of one file day.
		/// </summary>
		private int _maintenanceInfoRetentionCount = 30;

		/// <summary>
		/// Get the retention count of maintenance information files.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public int MaintenanceInfoRetentionCount { get => _maintenanceInfoRetentionCount; set => _maintenanceInfoRetentionCount = value; }

		private int _maintenanceInfoFileHistoryDataOutputPastPeriod = 1;

        /// <summary>
        /// Past data period for which past history should be output
        /// when the maintenance information file is created.
        /// If it is smaller than the value specified in <see cref="MaintenanceInfoFileDays"/>,
        /// <see cref="MaintenanceInfoFileDays"/> is used.
        /// </summary>
		public int MaintenanceInfoFileHistoryDataOutputPastPeriod
		{
			get
			{
				// The getter writes back to the field. If the file days were raised after this
				// value was set, the period is lifted to match the file days the next time it is
				// read.
				if (_maintenanceInfoFileHistoryDataOutputPastPeriod < _maintenanceInfoFileDays)
				{
					_maintenanceInfoFileHistoryDataOutputPastPeriod = _maintenanceInfoFileDays;
				}
				return _maintenanceInfoFileHistoryDataOutputPastPeriod;
			}
			set
			{
				// The range is file days up to 30. The lower bound depends on the current file
				// days, so it matters that MaintenanceInfoFileDays is set before this property.
				if (30 < value)
				{
					_maintenanceInfoFileHistoryDataOutputPastPeriod = 30;
				}
				else if (value < _maintenanceInfoFileDays)
				{
					_maintenanceInfoFileHistoryDataOutputPastPeriod = _maintenanceInfoFileDays;
				}
				else
				{
					_maintenanceInfoFileHistoryDataOutputPastPeriod = value;
				}
			}
		}

		/// <summary>
		/// Accessible Camera Web Server Port.
		/// If the set value is outside the valid port range,
		/// it will be corrected.
		/// </summary>
		public int CameraAccessPort
		{
			get { return _cameraAccessPort; }
			set
			{
				// A port above 65535 or below 1 is replaced by 80, not clamped to the nearest
				// bound.
				if (UInt16.MaxValue < value)
				{
					_cameraAccessPort = 80; //HTTP
				}
				else if (value < 1)
				{
					_cameraAccessPort = 80; //HTTP
				}
				else
				{
					_cameraAccessPort = value;
				}
			}
		}

		private int _cameraAccessPort = 80;// HTTP
	}
}
