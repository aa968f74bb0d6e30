using System;
using System.Data;

namespace MaintenanceData
{
    /// <summary>
    /// 保守情報のデータセット: MaintenanceData（機器ごとの状態と保守ログ、XML で保存）と
    /// MaintenanceLogData（ログファイル出力用の保守ログ）の2表。
    /// </summary>
    public class MaintenanceDataSet : DataSet
    {
        private MaintenanceDataDataTable _maintenanceData = new MaintenanceDataDataTable();
        private MaintenanceLogDataDataTable _maintenanceLogData = new MaintenanceLogDataDataTable();

        public MaintenanceDataSet()
        {
            this.DataSetName = "MaintenanceDataSet";
            this.Tables.Add(_maintenanceData);
            this.Tables.Add(_maintenanceLogData);
        }

        public MaintenanceDataDataTable MaintenanceData
        {
            get { return _maintenanceData; }
        }

        public MaintenanceLogDataDataTable MaintenanceLogData
        {
            get { return _maintenanceLogData; }
        }

        /// <summary>MaintenanceData テーブル</summary>
        public class MaintenanceDataDataTable : DataTable
        {
            public MaintenanceDataDataTable()
            {
                this.TableName = "MaintenanceData";
                this.Columns.Add("AVMute", typeof(string));
                this.Columns.Add("Application_Name", typeof(string));
                this.Columns.Add("Application_Version", typeof(string));
                this.Columns.Add("Around_Lamp_Temperature", typeof(string));
                this.Columns.Add("Bright_Sensor_Factory_Value", typeof(string));
                this.Columns.Add("Bright_Sensor_Value", typeof(string));
                this.Columns.Add("Cooling_Condition", typeof(string));
                this.Columns.Add("Date_Setting", typeof(string));
                this.Columns.Add("Filter_Remain_Time", typeof(string));
                this.Columns.Add("Filter_Runtime", typeof(string));
                this.Columns.Add("Filter_Time_From_Wind", typeof(string));
                this.Columns.Add("Filter_Type", typeof(string));
                this.Columns.Add("Filter_Wind_Count", typeof(string));
                this.Columns.Add("Filter_Wind_Interval", typeof(string));
                this.Columns.Add("High_Altitude_Mode", typeof(string));
                this.Columns.Add("Input", typeof(string));
                this.Columns.Add("Input_Air_Temperature", typeof(string));
                this.Columns.Add("Key_Code", typeof(string));
                this.Columns.Add("Lamp1_Remain_Time", typeof(string));
                this.Columns.Add("Lamp1_Runtime", typeof(string));
                this.Columns.Add("Lamp1_Serial_Number", typeof(string));
                this.Columns.Add("Lamp1_Status", typeof(string));
                this.Columns.Add("Lamp1_Turn_On_Count", typeof(string));
                this.Columns.Add("Lamp2_Remain_Time", typeof(string));
                this.Columns.Add("Lamp2_Runtime", typeof(string));
                this.Columns.Add("Lamp2_Serial_Number", typeof(string));
                this.Columns.Add("Lamp2_Status", typeof(string));
                this.Columns.Add("Lamp2_Turn_On_Count", typeof(string));
                this.Columns.Add("Lamp3_Remain_Time", typeof(string));
                this.Columns.Add("Lamp3_Runtime", typeof(string));
                this.Columns.Add("Lamp3_Serial_Number", typeof(string));
                this.Columns.Add("Lamp3_Status", typeof(string));
                this.Columns.Add("Lamp3_Turn_On_Count", typeof(string));
                this.Columns.Add("Lamp4_Remain_Time", typeof(string));
                this.Columns.Add("Lamp4_Runtime", typeof(string));
                this.Columns.Add("Lamp4_Serial_Number", typeof(string));
                this.Columns.Add("Lamp4_Status", typeof(string));
                this.Columns.Add("Lamp4_Turn_On_Count", typeof(string));
                this.Columns.Add("Lamp_Power", typeof(string));
                this.Columns.Add("Lamp_Select", typeof(string));
                this.Columns.Add("Main_Version", typeof(string));
                this.Columns.Add("Manufacture", typeof(string));
                this.Columns.Add("Model_Name", typeof(string));
                this.Columns.Add("Network_Version", typeof(string));
                this.Columns.Add("Optics_Module_Temperature", typeof(string));
                this.Columns.Add("PJ_Installation", typeof(string));
                this.Columns.Add("Power", typeof(string));
                this.Columns.Add("Power_On_Count", typeof(string));
                this.Columns.Add("Projector_Name", typeof(string));
                this.Columns.Add("Projector_Runtime", typeof(string));
                this.Columns.Add("Self_Test", typeof(string));
                this.Columns.Add("Serial_Number", typeof(string));
                this.Columns.Add("Source_Signal", typeof(string));
                this.Columns.Add("Sub_Version", typeof(string));
                this.Columns.Add("System_Log_Data", typeof(string));
                this.Columns.Add("Lamp1_Log_Data", typeof(string));
                this.Columns.Add("Lamp2_Log_Data", typeof(string));
                this.Columns.Add("Lamp3_Log_Data", typeof(string));
                this.Columns.Add("Lamp4_Log_Data", typeof(string));
                this.Columns.Add("ACF_Log_Data", typeof(string));
                this.Columns.Add("Bright_Sensor_Log_Data", typeof(string));
            }

            public int Count
            {
                get { return this.Rows.Count; }
            }

            public MaintenanceDataRow this[int index]
            {
                get { return (MaintenanceDataRow)this.Rows[index]; }
            }

            public MaintenanceDataRow NewMaintenanceDataRow()
            {
                return (MaintenanceDataRow)this.NewRow();
            }

            public void AddMaintenanceDataRow(MaintenanceDataRow row)
            {
                this.Rows.Add(row);
            }

            protected override DataTable CreateInstance()
            {
                return new MaintenanceDataDataTable();
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new MaintenanceDataRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(MaintenanceDataRow);
            }
        }

        /// <summary>MaintenanceData テーブルの行（未設定の列は null）</summary>
        public class MaintenanceDataRow : DataRow
        {
            internal MaintenanceDataRow(DataRowBuilder builder)
                : base(builder)
            {
            }

            public string AVMute
            {
                get { return this["AVMute"] as string; }
                set { this["AVMute"] = (object)value ?? DBNull.Value; }
            }

            public string Application_Name
            {
                get { return this["Application_Name"] as string; }
                set { this["Application_Name"] = (object)value ?? DBNull.Value; }
            }

            public string Application_Version
            {
                get { return this["Application_Version"] as string; }
                set { this["Application_Version"] = (object)value ?? DBNull.Value; }
            }

            public string Around_Lamp_Temperature
            {
                get { return this["Around_Lamp_Temperature"] as string; }
                set { this["Around_Lamp_Temperature"] = (object)value ?? DBNull.Value; }
            }

            public string Bright_Sensor_Factory_Value
            {
                get { return this["Bright_Sensor_Factory_Value"] as string; }
                set { this["Bright_Sensor_Factory_Value"] = (object)value ?? DBNull.Value; }
            }

            public string Bright_Sensor_Value
            {
                get { return this["Bright_Sensor_Value"] as string; }
                set { this["Bright_Sensor_Value"] = (object)value ?? DBNull.Value; }
            }

            public string Cooling_Condition
            {
                get { return this["Cooling_Condition"] as string; }
                set { this["Cooling_Condition"] = (object)value ?? DBNull.Value; }
            }

            public string Date_Setting
            {
                get { return this["Date_Setting"] as string; }
                set { this["Date_Setting"] = (object)value ?? DBNull.Value; }
            }

            public string Filter_Remain_Time
            {
                get { return this["Filter_Remain_Time"] as string; }
                set { this["Filter_Remain_Time"] = (object)value ?? DBNull.Value; }
            }

            public string Filter_Runtime
            {
                get { return this["Filter_Runtime"] as string; }
                set { this["Filter_Runtime"] = (object)value ?? DBNull.Value; }
            }

            public string Filter_Time_From_Wind
            {
                get { return this["Filter_Time_From_Wind"] as string; }
                set { this["Filter_Time_From_Wind"] = (object)value ?? DBNull.Value; }
            }

            public string Filter_Type
            {
                get { return this["Filter_Type"] as string; }
                set { this["Filter_Type"] = (object)value ?? DBNull.Value; }
            }

            public string Filter_Wind_Count
            {
                get { return this["Filter_Wind_Count"] as string; }
                set { this["Filter_Wind_Count"] = (object)value ?? DBNull.Value; }
            }

            public string Filter_Wind_Interval
            {
                get { return this["Filter_Wind_Interval"] as string; }
                set { this["Filter_Wind_Interval"] = (object)value ?? DBNull.Value; }
            }

            public string High_Altitude_Mode
            {
                get { return this["High_Altitude_Mode"] as string; }
                set { this["High_Altitude_Mode"] = (object)value ?? DBNull.Value; }
            }

            public string Input
            {
                get { return this["Input"] as string; }
                set { this["Input"] = (object)value ?? DBNull.Value; }
            }

            public string Input_Air_Temperature
            {
                get { return this["Input_Air_Temperature"] as string; }
                set { this["Input_Air_Temperature"] = (object)value ?? DBNull.Value; }
            }

            public string Key_Code
            {
                get { return this["Key_Code"] as string; }
                set { this["Key_Code"] = (object)value ?? DBNull.Value; }
            }

            public string Lamp1_Remain_Time
            {
                get { return this["Lamp1_Remain_Time"] as string; }
                set { this["Lamp1_Remain_Time"] = (object)value ?? DBNull.Value; }
            }

            public string Lamp1_Runtime
            {
                get { return this["Lamp1_Runtime"] as string; }
                set { this["Lamp1_Runtime"] = (object)value ?? DBNull.Value; }
            }

            public string Lamp1_Serial_Number
            {
                get { return this["Lamp1_Serial_Number"] as string; }
                set { this["Lamp1_Serial_Number"] = (object)value ?? DBNull.Value; }
            }

            public string Lamp1_Status
            {
                get { return this["Lamp1_Status"] as string; }
                set { this["Lamp1_Status"] = (object)value ?? DBNull.Value; }
            }

            public string Lamp1_Turn_On_Count
            {
                get { return this["Lamp1_Turn_On_Count"] as string; }
                set { this["Lamp1_Turn_On_Count"] = (object)value ?? DBNull.Value; }
            }

            public string Lamp2_Remain_Time
            {
                get { return this["Lamp2_Remain_Time"] as string; }
                set { this["Lamp2_Remain_Time"] = (object)value ?? DBNull.Value; }
            }

            public string Lamp2_Runtime
            {
                get { return this["Lamp2_Runtime"] as string; }
                set { this["Lamp2_Runtime"] = (object)value ?? DBNull.Value; }
            }

            public string Lamp2_Serial_Number
            {
                get { return this["Lamp2_Serial_Number"] as string; }
                set { this["Lamp2_Serial_Number"] = (object)value ?? DBNull.Value; }
            }

            public string Lamp2_Status
            {
                get { return this["Lamp2_Status"] as string; }
                set { this["Lamp2_Status"] = (object)value ?? DBNull.Value; }
            }

            public string Lamp2_Turn_On_Count
            {
                get { return this["Lamp2_Turn_On_Count"] as string; }
                set { this["Lamp2_Turn_On_Count"] = (object)value ?? DBNull.Value; }
            }

            public string Lamp3_Remain_Time
            {
                get { return this["Lamp3_Remain_Time"] as string; }
                set { this["Lamp3_Remain_Time"] = (object)value ?? DBNull.Value; }
            }

            public string Lamp3_Runtime
            {
                get { return this["Lamp3_Runtime"] as string; }
                set { this["Lamp3_Runtime"] = (object)value ?? DBNull.Value; }
            }

            public string Lamp3_Serial_Number
            {
                get { return this["Lamp3_Serial_Number"] as string; }
                set { this["Lamp3_Serial_Number"] = (object)value ?? DBNull.Value; }
            }

            public string Lamp3_Status
            {
                get { return this["Lamp3_Status"] as string; }
                set { this["Lamp3_Status"] = (object)value ?? DBNull.Value; }
            }

            public string Lamp3_Turn_On_Count
            {
                get { return this["Lamp3_Turn_On_Count"] as string; }
                set { this["Lamp3_Turn_On_Count"] = (object)value ?? DBNull.Value; }
            }

            public string Lamp4_Remain_Time
            {
                get { return this["Lamp4_Remain_Time"] as string; }
                set { this["Lamp4_Remain_Time"] = (object)value ?? DBNull.Value; }
            }

            public string Lamp4_Runtime
            {
                get { return this["Lamp4_Runtime"] as string; }
                set { this["Lamp4_Runtime"] = (object)value ?? DBNull.Value; }
            }

            public string Lamp4_Serial_Number
            {
                get { return this["Lamp4_Serial_Number"] as string; }
                set { this["Lamp4_Serial_Number"] = (object)value ?? DBNull.Value; }
            }

            public string Lamp4_Status
            {
                get { return this["Lamp4_Status"] as string; }
                set { this["Lamp4_Status"] = (object)value ?? DBNull.Value; }
            }

            public string Lamp4_Turn_On_Count
            {
                get { return this["Lamp4_Turn_On_Count"] as string; }
                set { this["Lamp4_Turn_On_Count"] = (object)value ?? DBNull.Value; }
            }

            public string Lamp_Power
            {
                get { return this["Lamp_Power"] as string; }
                set { this["Lamp_Power"] = (object)value ?? DBNull.Value; }
            }

            public string Lamp_Select
            {
                get { return this["Lamp_Select"] as string; }
                set { this["Lamp_Select"] = (object)value ?? DBNull.Value; }
            }

            public string Main_Version
            {
                get { return this["Main_Version"] as string; }
                set { this["Main_Version"] = (object)value ?? DBNull.Value; }
            }

            public string Manufacture
            {
                get { return this["Manufacture"] as string; }
                set { this["Manufacture"] = (object)value ?? DBNull.Value; }
            }

            public string Model_Name
            {
                get { return this["Model_Name"] as string; }
                set { this["Model_Name"] = (object)value ?? DBNull.Value; }
            }

            public string Network_Version
            {
                get { return this["Network_Version"] as string; }
                set { this["Network_Version"] = (object)value ?? DBNull.Value; }
            }

            public string Optics_Module_Temperature
            {
                get { return this["Optics_Module_Temperature"] as string; }
                set { this["Optics_Module_Temperature"] = (object)value ?? DBNull.Value; }
            }

            public string PJ_Installation
            {
                get { return this["PJ_Installation"] as string; }
                set { this["PJ_Installation"] = (object)value ?? DBNull.Value; }
            }

            public string Power
            {
                get { return this["Power"] as string; }
                set { this["Power"] = (object)value ?? DBNull.Value; }
            }

            public string Power_On_Count
            {
                get { return this["Power_On_Count"] as string; }
                set { this["Power_On_Count"] = (object)value ?? DBNull.Value; }
            }

            public string Projector_Name
            {
                get { return this["Projector_Name"] as string; }
                set { this["Projector_Name"] = (object)value ?? DBNull.Value; }
            }

            public string Projector_Runtime
            {
                get { return this["Projector_Runtime"] as string; }
                set { this["Projector_Runtime"] = (object)value ?? DBNull.Value; }
            }

            public string Self_Test
            {
                get { return this["Self_Test"] as string; }
                set { this["Self_Test"] = (object)value ?? DBNull.Value; }
            }

            public string Serial_Number
            {
                get { return this["Serial_Number"] as string; }
                set { this["Serial_Number"] = (object)value ?? DBNull.Value; }
            }

            public string Source_Signal
            {
                get { return this["Source_Signal"] as string; }
                set { this["Source_Signal"] = (object)value ?? DBNull.Value; }
            }

            public string Sub_Version
            {
                get { return this["Sub_Version"] as string; }
                set { this["Sub_Version"] = (object)value ?? DBNull.Value; }
            }

            public string System_Log_Data
            {
                get { return this["System_Log_Data"] as string; }
                set { this["System_Log_Data"] = (object)value ?? DBNull.Value; }
            }

            public string Lamp1_Log_Data
            {
                get { return this["Lamp1_Log_Data"] as string; }
                set { this["Lamp1_Log_Data"] = (object)value ?? DBNull.Value; }
            }

            public string Lamp2_Log_Data
            {
                get { return this["Lamp2_Log_Data"] as string; }
                set { this["Lamp2_Log_Data"] = (object)value ?? DBNull.Value; }
            }

            public string Lamp3_Log_Data
            {
                get { return this["Lamp3_Log_Data"] as string; }
                set { this["Lamp3_Log_Data"] = (object)value ?? DBNull.Value; }
            }

            public string Lamp4_Log_Data
            {
                get { return this["Lamp4_Log_Data"] as string; }
                set { this["Lamp4_Log_Data"] = (object)value ?? DBNull.Value; }
            }

            public string ACF_Log_Data
            {
                get { return this["ACF_Log_Data"] as string; }
                set { this["ACF_Log_Data"] = (object)value ?? DBNull.Value; }
            }

            public string Bright_Sensor_Log_Data
            {
                get { return this["Bright_Sensor_Log_Data"] as string; }
                set { this["Bright_Sensor_Log_Data"] = (object)value ?? DBNull.Value; }
            }

        }

        /// <summary>MaintenanceLogData テーブル</summary>
        public class MaintenanceLogDataDataTable : DataTable
        {
            public MaintenanceLogDataDataTable()
            {
                this.TableName = "MaintenanceLogData";
                this.Columns.Add("Projector_Name", typeof(string));
                this.Columns.Add("Serial_Number", typeof(string));
                this.Columns.Add("Model_Name", typeof(string));
                this.Columns.Add("LogTool_V2_Data", typeof(byte[]));
                this.Columns.Add("System_Log_Data", typeof(string));
                this.Columns.Add("SystemLog_Size", typeof(string));
                this.Columns.Add("Lamp1_Log_Data", typeof(string));
                this.Columns.Add("Lamp2_Log_Data", typeof(string));
                this.Columns.Add("Lamp3_Log_Data", typeof(string));
                this.Columns.Add("Lamp4_Log_Data", typeof(string));
                this.Columns.Add("LampLog_Size", typeof(string));
                this.Columns.Add("Bright_Sensor_Log_Data", typeof(string));
                this.Columns.Add("Bright_Sensor_Log_Size", typeof(string));
            }

            public int Count
            {
                get { return this.Rows.Count; }
            }

            public MaintenanceLogDataRow this[int index]
            {
                get { return (MaintenanceLogDataRow)this.Rows[index]; }
            }

            public MaintenanceLogDataRow NewMaintenanceLogDataRow()
            {
                return (MaintenanceLogDataRow)this.NewRow();
            }

            public void AddMaintenanceLogDataRow(MaintenanceLogDataRow row)
            {
                this.Rows.Add(row);
            }

            protected override DataTable CreateInstance()
            {
                return new MaintenanceLogDataDataTable();
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new MaintenanceLogDataRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(MaintenanceLogDataRow);
            }
        }

        /// <summary>MaintenanceLogData テーブルの行（未設定の列は null）</summary>
        public class MaintenanceLogDataRow : DataRow
        {
            internal MaintenanceLogDataRow(DataRowBuilder builder)
                : base(builder)
            {
            }

            public string Projector_Name
            {
                get { return this["Projector_Name"] as string; }
                set { this["Projector_Name"] = (object)value ?? DBNull.Value; }
            }

            public string Serial_Number
            {
                get { return this["Serial_Number"] as string; }
                set { this["Serial_Number"] = (object)value ?? DBNull.Value; }
            }

            public string Model_Name
            {
                get { return this["Model_Name"] as string; }
                set { this["Model_Name"] = (object)value ?? DBNull.Value; }
            }

            public byte[] LogTool_V2_Data
            {
                get { return this["LogTool_V2_Data"] as byte[]; }
                set { this["LogTool_V2_Data"] = (object)value ?? DBNull.Value; }
            }

            public string System_Log_Data
            {
                get { return this["System_Log_Data"] as string; }
                set { this["System_Log_Data"] = (object)value ?? DBNull.Value; }
            }

            public string SystemLog_Size
            {
                get { return this["SystemLog_Size"] as string; }
                set { this["SystemLog_Size"] = (object)value ?? DBNull.Value; }
            }

            public string Lamp1_Log_Data
            {
                get { return this["Lamp1_Log_Data"] as string; }
                set { this["Lamp1_Log_Data"] = (object)value ?? DBNull.Value; }
            }

            public string Lamp2_Log_Data
            {
                get { return this["Lamp2_Log_Data"] as string; }
                set { this["Lamp2_Log_Data"] = (object)value ?? DBNull.Value; }
            }

            public string Lamp3_Log_Data
            {
                get { return this["Lamp3_Log_Data"] as string; }
                set { this["Lamp3_Log_Data"] = (object)value ?? DBNull.Value; }
            }

            public string Lamp4_Log_Data
            {
                get { return this["Lamp4_Log_Data"] as string; }
                set { this["Lamp4_Log_Data"] = (object)value ?? DBNull.Value; }
            }

            public string LampLog_Size
            {
                get { return this["LampLog_Size"] as string; }
                set { this["LampLog_Size"] = (object)value ?? DBNull.Value; }
            }

            public string Bright_Sensor_Log_Data
            {
                get { return this["Bright_Sensor_Log_Data"] as string; }
                set { this["Bright_Sensor_Log_Data"] = (object)value ?? DBNull.Value; }
            }

            public string Bright_Sensor_Log_Size
            {
                get { return this["Bright_Sensor_Log_Size"] as string; }
                set { this["Bright_Sensor_Log_Size"] = (object)value ?? DBNull.Value; }
            }

        }
    }
}
