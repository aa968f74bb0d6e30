using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using BRIROREN.Window;

namespace BRIROREN
{
    /// <summary>
    /// Application settings: the monitoring interval and start, the error-log and log storage
    /// periods, the lamp-remaining-time thresholds, the projector connection and maintenance-data
    /// settings (ClsAppConfig), and which items the projector list shows. OK stores them and
    /// tells the main window through its delegates; the error-projector record can be cleared.
    /// </summary>
    public class FrmBRIRORENSetting : Form
    {
        public delegate void SetGetInfoTimerInvoke();
        public delegate void ClearErrorProjInfoInvoke();
        public delegate void UpdateErrorProjInfoInvoke(string storedDayStr);
        public delegate void UpdateLogDataInfoInvoke(string storedDayStr);

        /// <summary>The ClsAppConfig settings this screen edits.</summary>
        private static readonly string[] SETTING_NAMES = new string[]
        {
            "CheckProjInfoInterval", "CheckProjInfoIntervalTime", "CheckProjInfoStartUp", "ProjectorControlThreadCount",
            "TimeStoredErrorLog", "LimitStoredErrorLog", "SettingLampRemainTime", "LampRemainTimeWarning", "LampRemainTimeError",
            "SettingProjectorConnection", "UntilWarningTimes", "SettingAutomaticAcquirementMaintenance",
            "PassCreatePeriod", "PassCreateTime", "PassCreateDay", "PassCreateWeek", "PassSavePlace",
            "EWSServerSetting", "CommandPortNo", "StatusNotificationPortNo", "UseStatusNotification",
        };

        private readonly DataGridView _settingGrid = new DataGridView();
        private readonly CheckedListBox _monitorList = new CheckedListBox();
        private readonly Button _clearErrorButton = new Button();
        private List<ClsProjInfoDisplay> _projMonitorDispList = new List<ClsProjInfoDisplay>();
        private EWSRegistInfo _ewsRegistInfo;
        private bool _isEWSProcExecuting;

        public SetGetInfoTimerInvoke SetGetInfoTimer;
        public ClearErrorProjInfoInvoke ClearErrorProjInfo;
        public UpdateErrorProjInfoInvoke UpdateErrorProjInfo;
        public UpdateLogDataInfoInvoke UpdateLogDataInfo;

        /// <summary>Raised after OK when the shown items of the projector list changed.</summary>
        public event EventHandler ProjMonitorSettingChanged;

        public FrmBRIRORENSetting()
        {
            Text = ClsZendaRa.GetString("FrmBRIRORENMain.SubMenuItem_Setting");
            ClientSize = new Size(640, 480);
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;

            _settingGrid.Dock = DockStyle.Fill;
            _settingGrid.AllowUserToAddRows = false;
            _settingGrid.AllowUserToDeleteRows = false;
            _settingGrid.RowHeadersVisible = false;
            _settingGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            _settingGrid.Columns.Add("Name", "Name");
            _settingGrid.Columns.Add("Value", "Value");
            _settingGrid.Columns[0].ReadOnly = true;
            foreach (string name in SETTING_NAMES)
            {
                PropertyInfo property = typeof(ClsAppConfig).GetProperty(name, BindingFlags.Public | BindingFlags.Static);
                if (property != null && property.CanWrite)
                {
                    _settingGrid.Rows.Add(name, Convert.ToString(property.GetValue(null, null)));
                }
            }

            _monitorList.Dock = DockStyle.Right;
            _monitorList.Width = 200;
            _monitorList.CheckOnClick = true;

            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.Dock = DockStyle.Bottom;
            buttons.Height = 36;
            buttons.FlowDirection = FlowDirection.RightToLeft;
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            Button ok = new Button { Text = "OK" };
            ok.Click += ok_Click;
            _clearErrorButton.Text = ClsZendaRa.GetString("FrmBRIRORENMain.SubMenuItem_SaveErrorProjectorInformation");
            _clearErrorButton.AutoSize = true;
            _clearErrorButton.Click += (o, e) =>
            {
                if (ClearErrorProjInfo != null)
                {
                    ClearErrorProjInfo();
                }
            };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            buttons.Controls.Add(_clearErrorButton);
            AcceptButton = ok;
            CancelButton = cancel;

            Controls.Add(_settingGrid);
            Controls.Add(_monitorList);
            Controls.Add(buttons);
        }

        /// <summary>
        /// The monitored items of the projector list; checked ones are shown.
        /// </summary>
        public List<ClsProjInfoDisplay> ProjMonitorDispList
        {
            get { return _projMonitorDispList; }
            set
            {
                _projMonitorDispList = value ?? new List<ClsProjInfoDisplay>();
                _monitorList.Items.Clear();
                foreach (ClsProjInfoDisplay disp in _projMonitorDispList)
                {
                    _monitorList.Items.Add(disp.DisplayString ?? disp.ResourceString, 0 <= disp.DisplayIndex);
                }
            }
        }

        public EWSRegistInfo SetEWSRegistInfo
        {
            get { return _ewsRegistInfo; }
            set { _ewsRegistInfo = value; }
        }

        /// <summary>
        /// While the EWS registration runs, its setting cannot be changed.
        /// </summary>
        public void UpdateStatusInfo(bool isEWSProcExecuting)
        {
            _isEWSProcExecuting = isEWSProcExecuting;
            foreach (DataGridViewRow row in _settingGrid.Rows)
            {
                if ((string)row.Cells[0].Value == "EWSServerSetting")
                {
                    row.ReadOnly = isEWSProcExecuting;
                }
            }
        }

        private void ok_Click(object sender, EventArgs e)
        {
            _settingGrid.EndEdit();
            string oldStoredErrorLog = ClsAppConfig.TimeStoredErrorLog;
            string oldLimitStoredErrorLog = ClsAppConfig.LimitStoredErrorLog;
            foreach (DataGridViewRow row in _settingGrid.Rows)
            {
                string name = (string)row.Cells[0].Value;
                if (name == "EWSServerSetting" && _isEWSProcExecuting)
                {
                    continue;
                }
                PropertyInfo property = typeof(ClsAppConfig).GetProperty(name, BindingFlags.Public | BindingFlags.Static);
                string text = Convert.ToString(row.Cells[1].Value) ?? string.Empty;
                try
                {
                    property.SetValue(null, Convert.ChangeType(text, property.PropertyType), null);
                }
                catch (Exception)
                {
                    IxritecMessageBox.Show(name + ": " + text, ClsZendaRa.GetString("Msg.Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    row.Cells[1].Selected = true;
                    return;
                }
            }

            bool monitorChanged = false;
            for (int i = 0; i < _projMonitorDispList.Count && i < _monitorList.Items.Count; i++)
            {
                ClsProjInfoDisplay disp = _projMonitorDispList[i];
                bool shown = _monitorList.GetItemChecked(i);
                if (shown != (0 <= disp.DisplayIndex))
                {
                    monitorChanged = true;
                    disp.DisplayIndex = shown ? i : -1;
                    ClsAppConfig.SetProjInfoDisplayIndex("ProjInfo_" + disp.ResourceString + "_DisplayIndex", disp.DisplayIndex);
                }
            }
            ClsAppConfig.SaveConfig();
            // The interval, the error-log limit and the ports are the service's general setting, which the main
            // window reads back every minute: the service gets the new values.
            ClsBRIRORENDataControl.GetInstance().SetConfigData(EnuConfigSettingType.IXRITECToPJAW);

            if (SetGetInfoTimer != null)
            {
                SetGetInfoTimer();
            }
            if (oldStoredErrorLog != ClsAppConfig.TimeStoredErrorLog && UpdateErrorProjInfo != null)
            {
                UpdateErrorProjInfo(ClsAppConfig.TimeStoredErrorLog);
            }
            if (oldLimitStoredErrorLog != ClsAppConfig.LimitStoredErrorLog && UpdateLogDataInfo != null)
            {
                UpdateLogDataInfo(ClsAppConfig.LimitStoredErrorLog);
            }
            if (monitorChanged && ProjMonitorSettingChanged != null)
            {
                ProjMonitorSettingChanged(this, EventArgs.Empty);
            }
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
