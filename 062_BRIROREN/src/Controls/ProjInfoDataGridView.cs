using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using BRIROREN.Data.Convert;

namespace BRIROREN.Controls
{
    /// <summary>
    /// The main window's projector list: a status-image column and the projector name, then the
    /// monitored items in the order and widths kept in the settings (an item whose display index
    /// is negative is not shown). Each row's Tag is its projector; the values are re-read from
    /// the projectors once a second, so the list follows what the monitoring threads write.
    /// </summary>
    public class ProjInfoDataGridView : LastMemoryDataGridView
    {
        private const string COLUMN_STATUS = "Status";
        private const string COLUMN_NAME = "ProjectorName";
        private const int REFRESH_INTERVAL = 1000;
        private const int DEFAULT_WIDTH = 100;

        /// <summary>Monitored items in their default order.</summary>
        private static readonly string[] MONITOR_ITEMS = new string[]
        {
            "IPAddress", "ModelName", "Input", "SourceSignal", "Lamp1Runtime", "ClosedCaption", "SerialNumber",
            "EcoLevel", "ImageDist", "WirelessSetting", "SignageSetting", "FanTargetRotation", "FanRegularRotation",
            "BoardTemperature", "ExhaustTemperature", "IntakeTemperature", "PanelTemperature", "IntakeAirTemperature",
            "OpticsModuleTemperature", "AroundAirTemperature", "OSDSetting", "ACVoltage", "CameraSupport",
            "PreviewSupport", "Geometory",
        };

        private readonly List<ClsProjectorInfo> _projList = new List<ClsProjectorInfo>();
        private readonly List<ClsProjInfoDisplay> _monitorDispList = new List<ClsProjInfoDisplay>();
        private readonly Timer _refreshTimer = new Timer();

        public ProjInfoDataGridView()
        {
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            AllowUserToResizeRows = false;
            ReadOnly = true;
            RowHeadersVisible = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            _refreshTimer.Interval = REFRESH_INTERVAL;
            _refreshTimer.Tick += (o, e) => refreshRows();
        }

        public ImageList EcoLevelImageList { get; set; }

        public ImageList ImgDistImageList { get; set; }

        /// <summary>While the main window closes the list is no longer refreshed.</summary>
        public bool IsMainFormClosing
        {
            get { return _isMainFormClosing; }
            set
            {
                _isMainFormClosing = value;
                if (value)
                {
                    _refreshTimer.Stop();
                }
            }
        }
        private bool _isMainFormClosing;

        /// <summary>
        /// Every monitored item with its column, display index and width.
        /// </summary>
        public List<ClsProjInfoDisplay> GetMonitorDispList()
        {
            if (_monitorDispList.Count == 0)
            {
                loadMonitorDispList();
            }
            return new List<ClsProjInfoDisplay>(_monitorDispList);
        }

        /// <summary>
        /// The monitored items that are shown, in display order.
        /// </summary>
        public List<ClsProjInfoDisplay> GetValidMonitorDispList()
        {
            List<ClsProjInfoDisplay> result = GetMonitorDispList().FindAll(d => 0 <= d.DisplayIndex);
            result.Sort((a, b) => a.DisplayIndex.CompareTo(b.DisplayIndex));
            return result;
        }

        /// <summary>
        /// Rebuilds the columns from the monitored items (read from the settings the first time;
        /// the setting screen changes the items' display indexes in place). Without reload (after a column's width
        /// changed) the columns stay and only the rows are drawn again, the status image at its column's width.
        /// </summary>
        public void RestructProjMonitorInfoGrid(bool reload)
        {
            if (!reload && Columns.Count != 0)
            {
                refreshRows();
                return;
            }
            if (_monitorDispList.Count == 0)
            {
                loadMonitorDispList();
            }
            Init();
            DataGridViewImageColumn statusColumn = new DataGridViewImageColumn();
            statusColumn.Name = COLUMN_STATUS;
            statusColumn.HeaderText = string.Empty;
            statusColumn.Width = 40;
            statusColumn.ImageLayout = DataGridViewImageCellLayout.Normal;
            Columns.Add(statusColumn);
            DataGridViewTextBoxColumn nameColumn = new DataGridViewTextBoxColumn();
            nameColumn.Name = COLUMN_NAME;
            nameColumn.HeaderText = ClsZendaRa.GetString("FrmBRIRORENMain.Column_ProjectorName");
            nameColumn.Width = 120;
            Columns.Add(nameColumn);
            foreach (ClsProjInfoDisplay disp in GetValidMonitorDispList())
            {
                Columns.Add(disp.DataGridViewColumn);
            }
            SetProjectorList(new List<ClsProjectorInfo>(_projList));
        }

        /// <summary>
        /// Keeps the widths of the monitored columns in the settings.
        /// </summary>
        public void SaveProjInfoColumnWidth()
        {
            foreach (ClsProjInfoDisplay disp in _monitorDispList)
            {
                if (disp.DataGridViewColumn.DataGridView == this)
                {
                    ClsAppConfig.SetProjInfoColumnWidth(widthKey(disp.ResourceString), disp.DataGridViewColumn.Width);
                    ClsAppConfig.SetProjInfoDisplayIndex(indexKey(disp.ResourceString), disp.DataGridViewColumn.DisplayIndex);
                }
            }
        }

        /// <summary>
        /// Shows the projectors, one row each.
        /// </summary>
        public void SetProjectorList(List<ClsProjectorInfo> projList)
        {
            if (Columns.Count == 0)
            {
                RestructProjMonitorInfoGrid(true);
            }
            _projList.Clear();
            if (projList != null)
            {
                _projList.AddRange(projList);
            }
            Rows.Clear();
            foreach (ClsProjectorInfo projInfo in _projList)
            {
                int index = Rows.Add();
                Rows[index].Tag = projInfo;
                setRowValues(Rows[index], projInfo);
            }
            if (!_isMainFormClosing)
            {
                _refreshTimer.Start();
            }
        }

        /// <summary>
        /// The projector of the first selected row, or null.
        /// </summary>
        public ClsProjectorInfo GetSelectedProjInfo()
        {
            if (SelectedRows.Count == 0)
            {
                return null;
            }
            return SelectedRows[0].Tag as ClsProjectorInfo;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _refreshTimer.Dispose();
            }
            base.Dispose(disposing);
        }

        private void refreshRows()
        {
            if (_isMainFormClosing || IsDisposed)
            {
                return;
            }
            foreach (DataGridViewRow row in Rows)
            {
                ClsProjectorInfo projInfo = row.Tag as ClsProjectorInfo;
                if (projInfo != null)
                {
                    setRowValues(row, projInfo);
                }
            }
        }

        private void setRowValues(DataGridViewRow row, ClsProjectorInfo projInfo)
        {
            foreach (DataGridViewColumn column in Columns)
            {
                object value;
                if (column.Name == COLUMN_STATUS)
                {
                    value = ProjStatusImageList == null ? null : GetProjectorStatusImage(projInfo, Math.Max(column.Width, 1));
                }
                else if (column.Name == COLUMN_NAME)
                {
                    value = projInfo.Name;
                }
                else
                {
                    IStringConverter converter = createConverter(column.Name, projInfo);
                    try
                    {
                        value = converter == null ? string.Empty : converter.Convert();
                    }
                    catch (Exception)
                    {
                        value = string.Empty;
                    }
                }
                object current = row.Cells[column.Index].Value;
                if (!Equals(current, value))
                {
                    row.Cells[column.Index].Value = value;
                    // The status image is drawn anew each time; the one it replaces is released.
                    if (current is Image)
                    {
                        ((Image)current).Dispose();
                    }
                }
            }
        }

        private void loadMonitorDispList()
        {
            _monitorDispList.Clear();
            for (int i = 0; i < MONITOR_ITEMS.Length; i++)
            {
                string name = MONITOR_ITEMS[i];
                string resource = "FrmBRIRORENMain.DetailInfo_" + name;
                ClsProjInfoDisplay disp = new ClsProjInfoDisplay();
                disp.ResourceString = name;
                disp.DisplayString = ClsZendaRa.GetString(resource) ?? name;
                // An unset index (0) keeps the default order; stored indexes count from the
                // first monitored column.
                int stored = ClsAppConfig.GetProjInfoDisplayIndex(indexKey(name));
                disp.DisplayIndex = stored == 0 ? i : stored;
                int width = ClsAppConfig.GetProjInfoColumnWidth(widthKey(name));
                DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
                column.Name = name;
                column.HeaderText = disp.DisplayString;
                column.Width = 0 < width ? width : DEFAULT_WIDTH;
                disp.DataGridViewColumn = column;
                disp.ColumnConfig = new ColumnConfig(disp.DisplayIndex.ToString(), column.Width.ToString());
                _monitorDispList.Add(disp);
            }
        }

        private static string indexKey(string name)
        {
            return "ProjInfo_" + name + "_DisplayIndex";
        }

        private static string widthKey(string name)
        {
            return "ProjInfo_" + name + "_ColumnWidth";
        }

        private static IStringConverter createConverter(string name, ClsProjectorInfo projInfo)
        {
            switch (name)
            {
                case "IPAddress": return new IpAddressStringConverter(projInfo);
                case "Lamp1Runtime": return new Lamp1UsedTimeStringConverter(projInfo);
                case "ClosedCaption": return new ClosedCaptionStringConverter(projInfo);
                case "Input": return new InputStringConverter(projInfo);
                case "SourceSignal": return new SourceSignalStringConverter(projInfo);
                case "ModelName": return new ModelNameStringConverter(projInfo);
                case "SerialNumber": return new SerialNumberStringConverter(projInfo);
                case "EcoLevel": return new EcoSettingStringConverter(projInfo);
                case "ImageDist": return new ImageDistStringConverter(projInfo);
                case "WirelessSetting": return new WirelessSettingStringConverter(projInfo);
                case "SignageSetting": return new SignageSupportStringConverter(projInfo);
                case "FanTargetRotation": return new FanTargetStringConverter(projInfo);
                case "FanRegularRotation": return new FanRegularStringConverter(projInfo);
                case "BoardTemperature": return new BoardTempStringConverter(projInfo);
                case "ExhaustTemperature": return new ExhaustTempStringConverter(projInfo);
                case "IntakeTemperature": return new IntakeTempStringConverter(projInfo);
                case "PanelTemperature": return new PanelTempStringConverter(projInfo);
                case "IntakeAirTemperature": return new IntakeAirTempStringConverter(projInfo);
                case "OpticsModuleTemperature": return new OpticsModuleTempStringConverter(projInfo);
                case "AroundAirTemperature": return new AroundAirTempStringConverter(projInfo);
                case "OSDSetting": return new OSDSettingStringConverter(projInfo);
                case "ACVoltage": return new ACVoltageStringConverter(projInfo);
                case "CameraSupport": return new CameraSupportStringConverter(projInfo);
                case "PreviewSupport": return new PreviewSupportStringConverter(ClsBRIRORENDataControl.GetInstance().ModelInfo.GetModelInfo(projInfo.ModelName));
                case "Geometory": return new GeometryStringConverter(projInfo);
                default: return null;
            }
        }
    }
}
