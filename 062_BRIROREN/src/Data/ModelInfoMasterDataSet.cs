using System;
using System.Data;

namespace BRIROREN.Data
{
    /// <summary>
    /// Typed data set of the model-information master file (ModelInfoManager reads and writes it
    /// as XML): the general button lists, the models with their lamps, options, lamp outputs and
    /// inputs, and the error-code tables, each linked by its series ID.
    /// </summary>
    public partial class ModelInfoMasterDataSet : DataSet
    {
        private readonly GeneralDataTable _general = new GeneralDataTable();
        private readonly ChCtrlButtonDataTable _chCtrlButton = new ChCtrlButtonDataTable();
        private readonly ChVirtualInputButtonDataTable _chVirtualInputButton = new ChVirtualInputButtonDataTable();
        private readonly DigitalLinkBoxCtrlButtonDataTable _digitalLinkBoxCtrlButton = new DigitalLinkBoxCtrlButtonDataTable();
        private readonly DigitalLinkBoxVirtualInputButtonDataTable _digitalLinkBoxVirtualInputButton = new DigitalLinkBoxVirtualInputButtonDataTable();
        private readonly DigitalLinkParamVirtualInputDataTable _digitalLinkParamVirtualInput = new DigitalLinkParamVirtualInputDataTable();
        private readonly ErrCodeDataTable _errCode = new ErrCodeDataTable();
        private readonly ErrCodeBitDataTable _errCodeBit = new ErrCodeBitDataTable();
        private readonly ErrCodeTypeDataTable _errCodeType = new ErrCodeTypeDataTable();
        private readonly ModelDataTable _model = new ModelDataTable();
        private readonly ModelTypeDataTable _modelType = new ModelTypeDataTable();
        private readonly ModelLampDataTable _modelLamp = new ModelLampDataTable();
        private readonly ModelOptionDataTable _modelOption = new ModelOptionDataTable();
        private readonly ModelLampOutputOptionDataTable _modelLampOutputOption = new ModelLampOutputOptionDataTable();
        private readonly ChParamVirtualInputDataTable _chParamVirtualInput = new ChParamVirtualInputDataTable();

        public ModelInfoMasterDataSet()
        {
            DataSetName = "ModelInfoMasterDataSet";
            Tables.Add(_general);
            Tables.Add(_chCtrlButton);
            Tables.Add(_chVirtualInputButton);
            Tables.Add(_digitalLinkBoxCtrlButton);
            Tables.Add(_digitalLinkBoxVirtualInputButton);
            Tables.Add(_digitalLinkParamVirtualInput);
            Tables.Add(_errCode);
            Tables.Add(_errCodeBit);
            Tables.Add(_errCodeType);
            Tables.Add(_model);
            Tables.Add(_modelType);
            Tables.Add(_modelLamp);
            Tables.Add(_modelOption);
            Tables.Add(_modelLampOutputOption);
            Tables.Add(_chParamVirtualInput);
        }

        public GeneralDataTable General { get { return _general; } }
        public ChCtrlButtonDataTable ChCtrlButton { get { return _chCtrlButton; } }
        public ChVirtualInputButtonDataTable ChVirtualInputButton { get { return _chVirtualInputButton; } }
        public DigitalLinkBoxCtrlButtonDataTable DigitalLinkBoxCtrlButton { get { return _digitalLinkBoxCtrlButton; } }
        public DigitalLinkBoxVirtualInputButtonDataTable DigitalLinkBoxVirtualInputButton { get { return _digitalLinkBoxVirtualInputButton; } }
        public DigitalLinkParamVirtualInputDataTable DigitalLinkParamVirtualInput { get { return _digitalLinkParamVirtualInput; } }
        public ErrCodeDataTable ErrCode { get { return _errCode; } }
        public ErrCodeBitDataTable ErrCodeBit { get { return _errCodeBit; } }
        public ErrCodeTypeDataTable ErrCodeType { get { return _errCodeType; } }
        public ModelDataTable Model { get { return _model; } }
        public ModelTypeDataTable ModelType { get { return _modelType; } }
        public ModelLampDataTable ModelLamp { get { return _modelLamp; } }
        public ModelOptionDataTable ModelOption { get { return _modelOption; } }
        public ModelLampOutputOptionDataTable ModelLampOutputOption { get { return _modelLampOutputOption; } }
        public ChParamVirtualInputDataTable ChParamVirtualInput { get { return _chParamVirtualInput; } }

        /// <summary>
        /// A table whose rows are of type TRow, so that Select and the indexer hand out typed rows.
        /// </summary>
        public abstract class TypedTable<TRow> : DataTable where TRow : DataRow
        {
            private readonly Func<DataRowBuilder, TRow> _create;

            protected TypedTable(string name, Func<DataRowBuilder, TRow> create) : base(name)
            {
                _create = create;
            }

            public TRow this[int index] { get { return (TRow)Rows[index]; } }

            protected override Type GetRowType() { return typeof(TRow); }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return _create(builder); }

            protected override DataTable CreateInstance() { return (DataTable)Activator.CreateInstance(GetType()); }
        }

        public class GeneralDataTable : TypedTable<GeneralRow>
        {
            public GeneralDataTable() : base("General", b => new GeneralRow(b))
            {
                Columns.Add("ID", typeof(ulong));
                Columns.Add("ChCtrlButtonNo", typeof(int));
                Columns.Add("PjModelInfoVer", typeof(string));
                Columns.Add("ApplicationVersion", typeof(string));
                Columns.Add("AssemblyVersion", typeof(string));
                Columns.Add("DlBoxCtrlBtnNo", typeof(int));
            }

            public GeneralRow NewGeneralRow() { return (GeneralRow)NewRow(); }

            public void AddGeneralRow(GeneralRow row) { Rows.Add(row); }
        }

        public class GeneralRow : DataRow
        {
            internal GeneralRow(DataRowBuilder builder) : base(builder) { }
            public ulong ID { get { return (ulong)this["ID"]; } set { this["ID"] = value; } }
            public int ChCtrlButtonNo { get { return (int)this["ChCtrlButtonNo"]; } set { this["ChCtrlButtonNo"] = value; } }
            public string PjModelInfoVer { get { return (string)this["PjModelInfoVer"]; } set { this["PjModelInfoVer"] = value; } }
            public string ApplicationVersion { get { return (string)this["ApplicationVersion"]; } set { this["ApplicationVersion"] = value; } }
            public string AssemblyVersion { get { return (string)this["AssemblyVersion"]; } set { this["AssemblyVersion"] = value; } }
            public int DlBoxCtrlBtnNo { get { return (int)this["DlBoxCtrlBtnNo"]; } set { this["DlBoxCtrlBtnNo"] = value; } }
        }

        public class ChCtrlButtonDataTable : TypedTable<ChCtrlButtonRow>
        {
            public ChCtrlButtonDataTable() : base("ChCtrlButton", b => new ChCtrlButtonRow(b))
            {
                Columns.Add("GeneralID", typeof(ulong));
                Columns.Add("ButtonIndex", typeof(int));
                Columns.Add("Value", typeof(string));
            }

            public ChCtrlButtonRow NewChCtrlButtonRow() { return (ChCtrlButtonRow)NewRow(); }

            public void AddChCtrlButtonRow(ChCtrlButtonRow row) { Rows.Add(row); }
        }

        public class ChCtrlButtonRow : DataRow
        {
            internal ChCtrlButtonRow(DataRowBuilder builder) : base(builder) { }
            public ulong GeneralID { get { return (ulong)this["GeneralID"]; } set { this["GeneralID"] = value; } }
            public int ButtonIndex { get { return (int)this["ButtonIndex"]; } set { this["ButtonIndex"] = value; } }
            public string Value { get { return (string)this["Value"]; } set { this["Value"] = value; } }
        }

        public class ChVirtualInputButtonDataTable : TypedTable<ChVirtualInputButtonRow>
        {
            public ChVirtualInputButtonDataTable() : base("ChVirtualInputButton", b => new ChVirtualInputButtonRow(b))
            {
                Columns.Add("GeneralID", typeof(ulong));
                Columns.Add("ButtonIndex", typeof(int));
                Columns.Add("Value", typeof(string));
            }

            public ChVirtualInputButtonRow NewChVirtualInputButtonRow() { return (ChVirtualInputButtonRow)NewRow(); }

            public void AddChVirtualInputButtonRow(ChVirtualInputButtonRow row) { Rows.Add(row); }
        }

        public class ChVirtualInputButtonRow : DataRow
        {
            internal ChVirtualInputButtonRow(DataRowBuilder builder) : base(builder) { }
            public ulong GeneralID { get { return (ulong)this["GeneralID"]; } set { this["GeneralID"] = value; } }
            public int ButtonIndex { get { return (int)this["ButtonIndex"]; } set { this["ButtonIndex"] = value; } }
            public string Value { get { return (string)this["Value"]; } set { this["Value"] = value; } }
        }

        public class DigitalLinkBoxCtrlButtonDataTable : TypedTable<DigitalLinkBoxCtrlButtonRow>
        {
            public DigitalLinkBoxCtrlButtonDataTable() : base("DigitalLinkBoxCtrlButton", b => new DigitalLinkBoxCtrlButtonRow(b))
            {
                Columns.Add("GeneralID", typeof(ulong));
                Columns.Add("ButtonIndex", typeof(int));
                Columns.Add("Value", typeof(string));
            }

            public DigitalLinkBoxCtrlButtonRow NewDigitalLinkBoxCtrlButtonRow() { return (DigitalLinkBoxCtrlButtonRow)NewRow(); }

            public void AddDigitalLinkBoxCtrlButtonRow(DigitalLinkBoxCtrlButtonRow row) { Rows.Add(row); }
        }

        public class DigitalLinkBoxCtrlButtonRow : DataRow
        {
            internal DigitalLinkBoxCtrlButtonRow(DataRowBuilder builder) : base(builder) { }
            public ulong GeneralID { get { return (ulong)this["GeneralID"]; } set { this["GeneralID"] = value; } }
            public int ButtonIndex { get { return (int)this["ButtonIndex"]; } set { this["ButtonIndex"] = value; } }
            public string Value { get { return (string)this["Value"]; } set { this["Value"] = value; } }
        }

        public class DigitalLinkBoxVirtualInputButtonDataTable : TypedTable<DigitalLinkBoxVirtualInputButtonRow>
        {
            public DigitalLinkBoxVirtualInputButtonDataTable() : base("DigitalLinkBoxVirtualInputButton", b => new DigitalLinkBoxVirtualInputButtonRow(b))
            {
                Columns.Add("GeneralID", typeof(ulong));
                Columns.Add("ButtonIndex", typeof(int));
                Columns.Add("Value", typeof(string));
            }

            public DigitalLinkBoxVirtualInputButtonRow NewDigitalLinkBoxVirtualInputButtonRow() { return (DigitalLinkBoxVirtualInputButtonRow)NewRow(); }

            public void AddDigitalLinkBoxVirtualInputButtonRow(DigitalLinkBoxVirtualInputButtonRow row) { Rows.Add(row); }
        }

        public class DigitalLinkBoxVirtualInputButtonRow : DataRow
        {
            internal DigitalLinkBoxVirtualInputButtonRow(DataRowBuilder builder) : base(builder) { }
            public ulong GeneralID { get { return (ulong)this["GeneralID"]; } set { this["GeneralID"] = value; } }
            public int ButtonIndex { get { return (int)this["ButtonIndex"]; } set { this["ButtonIndex"] = value; } }
            public string Value { get { return (string)this["Value"]; } set { this["Value"] = value; } }
        }

        public class DigitalLinkParamVirtualInputDataTable : TypedTable<DigitalLinkParamVirtualInputRow>
        {
            public DigitalLinkParamVirtualInputDataTable() : base("DigitalLinkParamVirtualInput", b => new DigitalLinkParamVirtualInputRow(b))
            {
                Columns.Add("GeneralID", typeof(ulong));
                Columns.Add("InputIndex", typeof(int));
                Columns.Add("Value", typeof(string));
            }

            public DigitalLinkParamVirtualInputRow NewDigitalLinkParamVirtualInputRow() { return (DigitalLinkParamVirtualInputRow)NewRow(); }

            public void AddDigitalLinkParamVirtualInputRow(DigitalLinkParamVirtualInputRow row) { Rows.Add(row); }
        }

        public class DigitalLinkParamVirtualInputRow : DataRow
        {
            internal DigitalLinkParamVirtualInputRow(DataRowBuilder builder) : base(builder) { }
            public ulong GeneralID { get { return (ulong)this["GeneralID"]; } set { this["GeneralID"] = value; } }
            public int InputIndex { get { return (int)this["InputIndex"]; } set { this["InputIndex"] = value; } }
            public string Value { get { return (string)this["Value"]; } set { this["Value"] = value; } }
        }

        public class ErrCodeDataTable : TypedTable<ErrCodeRow>
        {
            public ErrCodeDataTable() : base("ErrCode", b => new ErrCodeRow(b))
            {
                Columns.Add("ErrCodeSeriesID", typeof(ulong));
                Columns.Add("InfoVersion", typeof(int));
            }

            public ErrCodeRow NewErrCodeRow() { return (ErrCodeRow)NewRow(); }

            public void AddErrCodeRow(ErrCodeRow row) { Rows.Add(row); }
        }

        public class ErrCodeRow : DataRow
        {
            internal ErrCodeRow(DataRowBuilder builder) : base(builder) { }
            public ulong ErrCodeSeriesID { get { return (ulong)this["ErrCodeSeriesID"]; } set { this["ErrCodeSeriesID"] = value; } }
            public int InfoVersion { get { return (int)this["InfoVersion"]; } set { this["InfoVersion"] = value; } }
        }

        public class ErrCodeBitDataTable : TypedTable<ErrCodeBitRow>
        {
            public ErrCodeBitDataTable() : base("ErrCodeBit", b => new ErrCodeBitRow(b))
            {
                Columns.Add("ErrCodeSeriesID", typeof(ulong));
                Columns.Add("Seq", typeof(int));
                Columns.Add("BitNum", typeof(int));
                Columns.Add("ErrStr", typeof(string));
            }

            public ErrCodeBitRow NewErrCodeBitRow() { return (ErrCodeBitRow)NewRow(); }

            public void AddErrCodeBitRow(ErrCodeBitRow row) { Rows.Add(row); }
        }

        public class ErrCodeBitRow : DataRow
        {
            internal ErrCodeBitRow(DataRowBuilder builder) : base(builder) { }
            public ulong ErrCodeSeriesID { get { return (ulong)this["ErrCodeSeriesID"]; } set { this["ErrCodeSeriesID"] = value; } }
            public int Seq { get { return (int)this["Seq"]; } set { this["Seq"] = value; } }
            public int BitNum { get { return (int)this["BitNum"]; } set { this["BitNum"] = value; } }
            public string ErrStr { get { return (string)this["ErrStr"]; } set { this["ErrStr"] = value; } }
        }

        public class ErrCodeTypeDataTable : TypedTable<ErrCodeTypeRow>
        {
            public ErrCodeTypeDataTable() : base("ErrCodeType", b => new ErrCodeTypeRow(b))
            {
                Columns.Add("PJType", typeof(string));
                Columns.Add("ErrCodeSeriesID", typeof(ulong));
            }

            public ErrCodeTypeRow NewErrCodeTypeRow() { return (ErrCodeTypeRow)NewRow(); }

            public void AddErrCodeTypeRow(ErrCodeTypeRow row) { Rows.Add(row); }
        }

        public class ErrCodeTypeRow : DataRow
        {
            internal ErrCodeTypeRow(DataRowBuilder builder) : base(builder) { }
            public string PJType { get { return (string)this["PJType"]; } set { this["PJType"] = value; } }
            public ulong ErrCodeSeriesID { get { return (ulong)this["ErrCodeSeriesID"]; } set { this["ErrCodeSeriesID"] = value; } }
        }

        public class ModelDataTable : TypedTable<ModelRow>
        {
            public ModelDataTable() : base("Model", b => new ModelRow(b))
            {
                Columns.Add("ModelSeriesID", typeof(ulong));
                Columns.Add("InfoVersion", typeof(int));
                Columns.Add("LampSelect", typeof(int));
                Columns.Add("LampOutput", typeof(int));
                Columns.Add("IntakeTemp", typeof(int));
                Columns.Add("IntakeTempErr", typeof(int));
                Columns.Add("ExhaustTemp", typeof(int));
                Columns.Add("ExhaustTempErr", typeof(int));
                Columns.Add("OptTemp", typeof(int));
                Columns.Add("OptTempErr", typeof(int));
                Columns.Add("SetRunTime", typeof(int));
                Columns.Add("SelfDiagnoses", typeof(int));
                Columns.Add("SerialNumber", typeof(int));
                Columns.Add("InputSignal", typeof(int));
                Columns.Add("PassSupportLevel", typeof(int));
                Columns.Add("PassSysLogSetting", typeof(int));
                Columns.Add("PassSysLogStart", typeof(int));
                Columns.Add("PassSysLogEnd", typeof(int));
                Columns.Add("PassLampLogSetting", typeof(int));
                Columns.Add("PassLampLogStart", typeof(int));
                Columns.Add("PassLampLogEnd", typeof(int));
                Columns.Add("PassAcfLogSetting", typeof(int));
                Columns.Add("PassAcfLogStart", typeof(int));
                Columns.Add("PassAcfLogEnd", typeof(int));
                Columns.Add("PassBrightLogSetting", typeof(int));
                Columns.Add("PassBrightLogStart", typeof(int));
                Columns.Add("PassBrightLogEnd", typeof(int));
                Columns.Add("EcoSupport", typeof(int));
                Columns.Add("ImageDistSupport", typeof(int));
                Columns.Add("CategoryStatus", typeof(int));
                Columns.Add("TelopSupport", typeof(int));
                Columns.Add("ModelTypeNumber", typeof(int));
                Columns.Add("SubSoftVer", typeof(int));
                Columns.Add("TimeZone", typeof(int));
                Columns.Add("MuteCmdButton1", typeof(int));
                Columns.Add("MuteCmdButton2", typeof(int));
                Columns.Add("BrightnessControl", typeof(int));
                Columns.Add("CCSetting", typeof(int));
                Columns.Add("PassSensorValue", typeof(int));
                Columns.Add("PassFactorySensorValue", typeof(int));
                Columns.Add("PassCoolingCondition", typeof(int));
                Columns.Add("PassLampSerialNumber", typeof(int));
                Columns.Add("PassFilterSetting", typeof(int));
                Columns.Add("DigitalLink", typeof(int));
                Columns.Add("ElectricPowerMonitor", typeof(int));
                Columns.Add("WirelessSetting", typeof(int));
                Columns.Add("SignageSupport", typeof(int));
                Columns.Add("FanTargetNum", typeof(int));
                Columns.Add("FanRegularNum", typeof(int));
                Columns.Add("FanWarningNum", typeof(int));
                Columns.Add("PowerSaveSetting", typeof(int));
                Columns.Add("BoardTempNum", typeof(int));
                Columns.Add("BoardTempWarningNum", typeof(int));
                Columns.Add("ExhaustTempNum", typeof(int));
                Columns.Add("ExhaustTempWarningNum", typeof(int));
                Columns.Add("IntakeTempNum", typeof(int));
                Columns.Add("IntakeTempWarningNum", typeof(int));
                Columns.Add("PanelTempNum", typeof(int));
                Columns.Add("PanelTempWarningNum", typeof(int));
                Columns.Add("InputChannel", typeof(int));
                Columns.Add("ContentListSupport", typeof(int));
                Columns.Add("WebControlSupport", typeof(int));
                Columns.Add("LightIDSupport", typeof(int));
                Columns.Add("DisplayRecallCmdSupport", typeof(int));
                Columns.Add("MirroringSupport", typeof(int));
                Columns.Add("InputChNumExt", typeof(int));
                Columns.Add("LogtoolV2Support", typeof(int));
                Columns.Add("PreviewSupport", typeof(int));
                Columns.Add("Voltage2Support", typeof(int));
                Columns.Add("ScreenTransferSupport", typeof(int));
                Columns.Add("PJLink2Setting", typeof(int));
                Columns.Add("CloningSupport", typeof(int));
            }

            public ModelRow NewModelRow() { return (ModelRow)NewRow(); }

            public void AddModelRow(ModelRow row) { Rows.Add(row); }
        }

        public class ModelRow : DataRow
        {
            internal ModelRow(DataRowBuilder builder) : base(builder) { }
            public ulong ModelSeriesID { get { return (ulong)this["ModelSeriesID"]; } set { this["ModelSeriesID"] = value; } }
            public int InfoVersion { get { return (int)this["InfoVersion"]; } set { this["InfoVersion"] = value; } }
            public int LampSelect { get { return (int)this["LampSelect"]; } set { this["LampSelect"] = value; } }
            public int LampOutput { get { return (int)this["LampOutput"]; } set { this["LampOutput"] = value; } }
            public int IntakeTemp { get { return (int)this["IntakeTemp"]; } set { this["IntakeTemp"] = value; } }
            public int IntakeTempErr { get { return (int)this["IntakeTempErr"]; } set { this["IntakeTempErr"] = value; } }
            public int ExhaustTemp { get { return (int)this["ExhaustTemp"]; } set { this["ExhaustTemp"] = value; } }
            public int ExhaustTempErr { get { return (int)this["ExhaustTempErr"]; } set { this["ExhaustTempErr"] = value; } }
            public int OptTemp { get { return (int)this["OptTemp"]; } set { this["OptTemp"] = value; } }
            public int OptTempErr { get { return (int)this["OptTempErr"]; } set { this["OptTempErr"] = value; } }
            public int SetRunTime { get { return (int)this["SetRunTime"]; } set { this["SetRunTime"] = value; } }
            public int SelfDiagnoses { get { return (int)this["SelfDiagnoses"]; } set { this["SelfDiagnoses"] = value; } }
            public int SerialNumber { get { return (int)this["SerialNumber"]; } set { this["SerialNumber"] = value; } }
            public int InputSignal { get { return (int)this["InputSignal"]; } set { this["InputSignal"] = value; } }
            public int PassSupportLevel { get { return (int)this["PassSupportLevel"]; } set { this["PassSupportLevel"] = value; } }
            public int PassSysLogSetting { get { return (int)this["PassSysLogSetting"]; } set { this["PassSysLogSetting"] = value; } }
            public int PassSysLogStart { get { return (int)this["PassSysLogStart"]; } set { this["PassSysLogStart"] = value; } }
            public int PassSysLogEnd { get { return (int)this["PassSysLogEnd"]; } set { this["PassSysLogEnd"] = value; } }
            public int PassLampLogSetting { get { return (int)this["PassLampLogSetting"]; } set { this["PassLampLogSetting"] = value; } }
            public int PassLampLogStart { get { return (int)this["PassLampLogStart"]; } set { this["PassLampLogStart"] = value; } }
            public int PassLampLogEnd { get { return (int)this["PassLampLogEnd"]; } set { this["PassLampLogEnd"] = value; } }
            public int PassAcfLogSetting { get { return (int)this["PassAcfLogSetting"]; } set { this["PassAcfLogSetting"] = value; } }
            public int PassAcfLogStart { get { return (int)this["PassAcfLogStart"]; } set { this["PassAcfLogStart"] = value; } }
            public int PassAcfLogEnd { get { return (int)this["PassAcfLogEnd"]; } set { this["PassAcfLogEnd"] = value; } }
            public int PassBrightLogSetting { get { return (int)this["PassBrightLogSetting"]; } set { this["PassBrightLogSetting"] = value; } }
            public int PassBrightLogStart { get { return (int)this["PassBrightLogStart"]; } set { this["PassBrightLogStart"] = value; } }
            public int PassBrightLogEnd { get { return (int)this["PassBrightLogEnd"]; } set { this["PassBrightLogEnd"] = value; } }
            public int EcoSupport { get { return (int)this["EcoSupport"]; } set { this["EcoSupport"] = value; } }
            public int ImageDistSupport { get { return (int)this["ImageDistSupport"]; } set { this["ImageDistSupport"] = value; } }
            public int CategoryStatus { get { return (int)this["CategoryStatus"]; } set { this["CategoryStatus"] = value; } }
            public int TelopSupport { get { return (int)this["TelopSupport"]; } set { this["TelopSupport"] = value; } }
            public int ModelTypeNumber { get { return (int)this["ModelTypeNumber"]; } set { this["ModelTypeNumber"] = value; } }
            public int SubSoftVer { get { return (int)this["SubSoftVer"]; } set { this["SubSoftVer"] = value; } }
            public int TimeZone { get { return (int)this["TimeZone"]; } set { this["TimeZone"] = value; } }
            public int MuteCmdButton1 { get { return (int)this["MuteCmdButton1"]; } set { this["MuteCmdButton1"] = value; } }
            public int MuteCmdButton2 { get { return (int)this["MuteCmdButton2"]; } set { this["MuteCmdButton2"] = value; } }
            public int BrightnessControl { get { return (int)this["BrightnessControl"]; } set { this["BrightnessControl"] = value; } }
            public int CCSetting { get { return (int)this["CCSetting"]; } set { this["CCSetting"] = value; } }
            public int PassSensorValue { get { return (int)this["PassSensorValue"]; } set { this["PassSensorValue"] = value; } }
            public int PassFactorySensorValue { get { return (int)this["PassFactorySensorValue"]; } set { this["PassFactorySensorValue"] = value; } }
            public int PassCoolingCondition { get { return (int)this["PassCoolingCondition"]; } set { this["PassCoolingCondition"] = value; } }
            public int PassLampSerialNumber { get { return (int)this["PassLampSerialNumber"]; } set { this["PassLampSerialNumber"] = value; } }
            public int PassFilterSetting { get { return (int)this["PassFilterSetting"]; } set { this["PassFilterSetting"] = value; } }
            public int DigitalLink { get { return (int)this["DigitalLink"]; } set { this["DigitalLink"] = value; } }
            public int ElectricPowerMonitor { get { return (int)this["ElectricPowerMonitor"]; } set { this["ElectricPowerMonitor"] = value; } }
            public int WirelessSetting { get { return (int)this["WirelessSetting"]; } set { this["WirelessSetting"] = value; } }
            public int SignageSupport { get { return (int)this["SignageSupport"]; } set { this["SignageSupport"] = value; } }
            public int FanTargetNum { get { return (int)this["FanTargetNum"]; } set { this["FanTargetNum"] = value; } }
            public int FanRegularNum { get { return (int)this["FanRegularNum"]; } set { this["FanRegularNum"] = value; } }
            public int FanWarningNum { get { return (int)this["FanWarningNum"]; } set { this["FanWarningNum"] = value; } }
            public int PowerSaveSetting { get { return (int)this["PowerSaveSetting"]; } set { this["PowerSaveSetting"] = value; } }
            public int BoardTempNum { get { return (int)this["BoardTempNum"]; } set { this["BoardTempNum"] = value; } }
            public int BoardTempWarningNum { get { return (int)this["BoardTempWarningNum"]; } set { this["BoardTempWarningNum"] = value; } }
            public int ExhaustTempNum { get { return (int)this["ExhaustTempNum"]; } set { this["ExhaustTempNum"] = value; } }
            public int ExhaustTempWarningNum { get { return (int)this["ExhaustTempWarningNum"]; } set { this["ExhaustTempWarningNum"] = value; } }
            public int IntakeTempNum { get { return (int)this["IntakeTempNum"]; } set { this["IntakeTempNum"] = value; } }
            public int IntakeTempWarningNum { get { return (int)this["IntakeTempWarningNum"]; } set { this["IntakeTempWarningNum"] = value; } }
            public int PanelTempNum { get { return (int)this["PanelTempNum"]; } set { this["PanelTempNum"] = value; } }
            public int PanelTempWarningNum { get { return (int)this["PanelTempWarningNum"]; } set { this["PanelTempWarningNum"] = value; } }
            public int InputChannel { get { return (int)this["InputChannel"]; } set { this["InputChannel"] = value; } }
            public int ContentListSupport { get { return (int)this["ContentListSupport"]; } set { this["ContentListSupport"] = value; } }
            public int WebControlSupport { get { return (int)this["WebControlSupport"]; } set { this["WebControlSupport"] = value; } }
            public int LightIDSupport { get { return (int)this["LightIDSupport"]; } set { this["LightIDSupport"] = value; } }
            public int DisplayRecallCmdSupport { get { return (int)this["DisplayRecallCmdSupport"]; } set { this["DisplayRecallCmdSupport"] = value; } }
            public int MirroringSupport { get { return (int)this["MirroringSupport"]; } set { this["MirroringSupport"] = value; } }
            public int InputChNumExt { get { return (int)this["InputChNumExt"]; } set { this["InputChNumExt"] = value; } }
            public int LogtoolV2Support { get { return (int)this["LogtoolV2Support"]; } set { this["LogtoolV2Support"] = value; } }
            public int PreviewSupport { get { return (int)this["PreviewSupport"]; } set { this["PreviewSupport"] = value; } }
            public int Voltage2Support { get { return (int)this["Voltage2Support"]; } set { this["Voltage2Support"] = value; } }
            public int ScreenTransferSupport { get { return (int)this["ScreenTransferSupport"]; } set { this["ScreenTransferSupport"] = value; } }
            public int PJLink2Setting { get { return (int)this["PJLink2Setting"]; } set { this["PJLink2Setting"] = value; } }
            public int CloningSupport { get { return (int)this["CloningSupport"]; } set { this["CloningSupport"] = value; } }
        }

        public class ModelTypeDataTable : TypedTable<ModelTypeRow>
        {
            public ModelTypeDataTable() : base("ModelType", b => new ModelTypeRow(b))
            {
                Columns.Add("PJType", typeof(string));
                Columns.Add("ModelSeriesID", typeof(ulong));
            }

            public ModelTypeRow NewModelTypeRow() { return (ModelTypeRow)NewRow(); }

            public void AddModelTypeRow(ModelTypeRow row) { Rows.Add(row); }
        }

        public class ModelTypeRow : DataRow
        {
            internal ModelTypeRow(DataRowBuilder builder) : base(builder) { }
            public string PJType { get { return (string)this["PJType"]; } set { this["PJType"] = value; } }
            public ulong ModelSeriesID { get { return (ulong)this["ModelSeriesID"]; } set { this["ModelSeriesID"] = value; } }
        }

        public class ModelLampDataTable : TypedTable<ModelLampRow>
        {
            public ModelLampDataTable() : base("ModelLamp", b => new ModelLampRow(b))
            {
                Columns.Add("ModelSeriesID", typeof(ulong));
                Columns.Add("LampIndex", typeof(int));
                Columns.Add("RunTime", typeof(int));
                Columns.Add("RunTimeErr", typeof(int));
                Columns.Add("LifeTime", typeof(int));
                Columns.Add("LifeTimeErr", typeof(int));
                Columns.Add("LifeTimeWarning", typeof(int));
                Columns.Add("Remain", typeof(int));
            }

            public ModelLampRow NewModelLampRow() { return (ModelLampRow)NewRow(); }

            public void AddModelLampRow(ModelLampRow row) { Rows.Add(row); }
        }

        public class ModelLampRow : DataRow
        {
            internal ModelLampRow(DataRowBuilder builder) : base(builder) { }
            public ulong ModelSeriesID { get { return (ulong)this["ModelSeriesID"]; } set { this["ModelSeriesID"] = value; } }
            public int LampIndex { get { return (int)this["LampIndex"]; } set { this["LampIndex"] = value; } }
            public int RunTime { get { return (int)this["RunTime"]; } set { this["RunTime"] = value; } }
            public int RunTimeErr { get { return (int)this["RunTimeErr"]; } set { this["RunTimeErr"] = value; } }
            public int LifeTime { get { return (int)this["LifeTime"]; } set { this["LifeTime"] = value; } }
            public int LifeTimeErr { get { return (int)this["LifeTimeErr"]; } set { this["LifeTimeErr"] = value; } }
            public int LifeTimeWarning { get { return (int)this["LifeTimeWarning"]; } set { this["LifeTimeWarning"] = value; } }
            public int Remain { get { return (int)this["Remain"]; } set { this["Remain"] = value; } }
        }

        public class ModelOptionDataTable : TypedTable<ModelOptionRow>
        {
            public ModelOptionDataTable() : base("ModelOption", b => new ModelOptionRow(b))
            {
                Columns.Add("ModelSeriesID", typeof(ulong));
                Columns.Add("ModelTypeIndex", typeof(int));
                Columns.Add("ModelType", typeof(string));
                Columns.Add("LampModel", typeof(string));
                Columns.Add("FilterModel", typeof(string));
            }

            public ModelOptionRow NewModelOptionRow() { return (ModelOptionRow)NewRow(); }

            public void AddModelOptionRow(ModelOptionRow row) { Rows.Add(row); }
        }

        public class ModelOptionRow : DataRow
        {
            internal ModelOptionRow(DataRowBuilder builder) : base(builder) { }
            public ulong ModelSeriesID { get { return (ulong)this["ModelSeriesID"]; } set { this["ModelSeriesID"] = value; } }
            public int ModelTypeIndex { get { return (int)this["ModelTypeIndex"]; } set { this["ModelTypeIndex"] = value; } }
            public string ModelType { get { return (string)this["ModelType"]; } set { this["ModelType"] = value; } }
            public string LampModel { get { return (string)this["LampModel"]; } set { this["LampModel"] = value; } }
            public string FilterModel { get { return (string)this["FilterModel"]; } set { this["FilterModel"] = value; } }
        }

        public class ModelLampOutputOptionDataTable : TypedTable<ModelLampOutputOptionRow>
        {
            public ModelLampOutputOptionDataTable() : base("ModelLampOutputOption", b => new ModelLampOutputOptionRow(b))
            {
                Columns.Add("ModelSeriesID", typeof(ulong));
                Columns.Add("Name", typeof(string));
                Columns.Add("Value", typeof(string));
            }

            public ModelLampOutputOptionRow NewModelLampOutputOptionRow() { return (ModelLampOutputOptionRow)NewRow(); }

            public void AddModelLampOutputOptionRow(ModelLampOutputOptionRow row) { Rows.Add(row); }
        }

        public class ModelLampOutputOptionRow : DataRow
        {
            internal ModelLampOutputOptionRow(DataRowBuilder builder) : base(builder) { }
            public ulong ModelSeriesID { get { return (ulong)this["ModelSeriesID"]; } set { this["ModelSeriesID"] = value; } }
            public string Name { get { return (string)this["Name"]; } set { this["Name"] = value; } }
            public string Value { get { return (string)this["Value"]; } set { this["Value"] = value; } }
        }

        public class ChParamVirtualInputDataTable : TypedTable<ChParamVirtualInputRow>
        {
            public ChParamVirtualInputDataTable() : base("ChParamVirtualInput", b => new ChParamVirtualInputRow(b))
            {
                Columns.Add("ModelSeriesID", typeof(ulong));
                Columns.Add("InputIndex", typeof(int));
                Columns.Add("Value", typeof(string));
            }

            public ChParamVirtualInputRow NewChParamVirtualInputRow() { return (ChParamVirtualInputRow)NewRow(); }

            public void AddChParamVirtualInputRow(ChParamVirtualInputRow row) { Rows.Add(row); }
        }

        public class ChParamVirtualInputRow : DataRow
        {
            internal ChParamVirtualInputRow(DataRowBuilder builder) : base(builder) { }
            public ulong ModelSeriesID { get { return (ulong)this["ModelSeriesID"]; } set { this["ModelSeriesID"] = value; } }
            public int InputIndex { get { return (int)this["InputIndex"]; } set { this["InputIndex"] = value; } }
            public string Value { get { return (string)this["Value"]; } set { this["Value"] = value; } }
        }
    }
}
