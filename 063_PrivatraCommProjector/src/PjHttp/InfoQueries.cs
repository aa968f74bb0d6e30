namespace Privatra.Comm.Projector.PjHttp
{
    /// <summary>Model name ("QID").</summary>
    public class ModelInfoQuery : PjHttpPlainQueryBase
    {
        public string Model { get { return _value; } }
        public ModelInfoQuery() : base("QID") { }
    }

    /// <summary>Serial number ("QSN").</summary>
    public class SerialNumberQuery : PjHttpPlainQueryBase
    {
        public string SerialNumber { get { return _value; } }
        public SerialNumberQuery() : base("QSN") { }
    }

    /// <summary>Projector name ("QVX:NCGS8").</summary>
    public class NameInfoQuery : PjHttpKeyQueryBase
    {
        public string Name { get { return _value; } }
        public NameInfoQuery() : base("NCGS8") { }
    }

    /// <summary>Flat panel name ("QVX:NCGS8").</summary>
    public class FPNameInfoQuery : PjHttpKeyQueryBase
    {
        public string Name { get { return _value; } }
        public FPNameInfoQuery() : base("NCGS8") { }
    }

    /// <summary>
    /// Base of the version queries "QRV:KEY", answered with the key followed by the version.
    /// </summary>
    public abstract class PjHttpVersionQueryBase : PjHttpMisCommandBase
    {
        protected string _version = string.Empty;

        protected abstract string getVersionKey();

        public override string GetCommandBody()
        {
            return "QRV:" + getVersionKey();
        }

        public override bool OnSetMisResponse(string misResponse)
        {
            string key = getVersionKey();
            if (!misResponse.StartsWith(key))
            {
                return false;
            }
            _version = misResponse.Substring(key.Length);
            return true;
        }
    }

    /// <summary>Main micon version ("QRV:MAN").</summary>
    public class MainVersionInfoQuery : PjHttpVersionQueryBase
    {
        public string MainMiconVersion { get { return _version; } }
        protected override string getVersionKey() { return "MAN"; }
    }

    /// <summary>Network micon version ("QRV:NET").</summary>
    public class NetworkVersionInfoQuery : PjHttpVersionQueryBase
    {
        public string NetworkMiconVersion { get { return _version; } }
        protected override string getVersionKey() { return "NET"; }
    }

    /// <summary>Flat panel micon version ("QRV:MAN").</summary>
    public class FPMiconVersionQuery : PjHttpVersionQueryBase
    {
        public string MiconVersion { get { return _version; } }
        protected override string getVersionKey() { return "MAN"; }
    }

    /// <summary>Version of micon number Type ("QRV:Mn").</summary>
    public class MiconVersionQuery : PjHttpVersionQueryBase
    {
        public int Type { get; set; }
        public string MiconVersion { get { return _version; } }
        protected override string getVersionKey() { return "M" + Type; }
    }

    /// <summary>Picture mode ("QPM").</summary>
    public class PictureModeQuery : PjHttpPlainQueryBase
    {
        public string PictureMode { get { return _value; } }
        public PictureModeQuery() : base("QPM") { }
    }

    /// <summary>Flat panel picture mode ("QPM").</summary>
    public class FPPictureModeQuery : PjHttpPlainQueryBase
    {
        public string PictureMode { get { return _value; } }
        public FPPictureModeQuery() : base("QPM") { }
    }

    /// <summary>Dynamic contrast level ("QVX:DCTI1").</summary>
    public class DynamicContrastQuery : PjHttpKeyQueryBase
    {
        public int DynamicContrast { get { return (int)toUInt(_value); } }
        public DynamicContrastQuery() : base("DCTI1") { }
        protected override bool onSetValue(string value) { return isUInt(value); }
    }

    /// <summary>High altitude mode ("QFM").</summary>
    public class AltitudeModeQuery : PjHttpPlainQueryBase
    {
        public string AltitudeMode { get { return _value; } }
        public AltitudeModeQuery() : base("QFM") { }
    }

    /// <summary>Installation ("QSP").</summary>
    public class InstallationQuery : PjHttpPlainQueryBase
    {
        public string Installation { get { return _value; } }
        public InstallationQuery() : base("QSP") { }
    }

    /// <summary>Installation, extended form ("QVX:INSI1").</summary>
    public class InstallationExtensibleQuery : PjHttpKeyQueryBase
    {
        public string Installation { get { return _value; } }
        public InstallationExtensibleQuery() : base("INSI1") { }
    }

    /// <summary>Light output ("QVX:LOPI1").</summary>
    public class LightOutputQuery : PjHttpKeyQueryBase
    {
        public string LightOutput { get { return _value; } }
        public LightOutputQuery() : base("LOPI1") { }
    }

    /// <summary>Maximum light output ("QVX:LOMI1").</summary>
    public class MaxLightOutputQuery : PjHttpKeyQueryBase
    {
        public string MaxLightOutput { get { return _value; } }
        public MaxLightOutputQuery() : base("LOMI1") { }
    }

    /// <summary>Wobbling state ("QVX:WOBI1").</summary>
    public class WobblingStatusQuery : PjHttpKeyQueryBase
    {
        public int WobblingStatus { get { return (int)toUInt(_value); } }
        public WobblingStatusQuery() : base("WOBI1") { }
        protected override bool onSetValue(string value) { return isUInt(value); }
    }

    /// <summary>Power consumption reduction setting ("QVX:ECDI1").</summary>
    public class ElectricConsumeDecSetQuery : PjHttpKeyQueryBase
    {
        public string DecSet { get { return _value; } }
        public ElectricConsumeDecSetQuery() : base("ECDI1") { }
    }

    /// <summary>AC input voltage ("QVX:VMOI2").</summary>
    public class InputVoltageQuery : PjHttpKeyQueryBase
    {
        public int InputVoltage { get { return (int)toUInt(_value); } }
        public InputVoltageQuery() : base("VMOI2") { }
        protected override bool onSetValue(string value) { return isUInt(value); }
    }

    /// <summary>AC current ("QVX:ACCI1").</summary>
    public class ACCurrentValueQuery : PjHttpKeyQueryBase
    {
        public string ACCurrentValue { get { return _value; } }
        public ACCurrentValueQuery() : base("ACCI1") { }
    }

    /// <summary>Brightness control mode ("QVX:BCMI0").</summary>
    public class BrightnessControlQuery : PjHttpKeyQueryBase
    {
        public string BrightnessControl { get { return _value; } }
        public BrightnessControlQuery() : base("BCMI0") { }
    }

    /// <summary>Brightness control permission ("QVX:BCPI1").</summary>
    public class BrightnessPermissionRequest : PjHttpKeyQueryBase
    {
        public string BrightnessPermission { get { return _value; } }
        public BrightnessPermissionRequest() : base("BCPI1") { }
    }

    /// <summary>Input signal of channel 1 ("QVX:CH1S1").</summary>
    public class Ch1InputSignalQuery : PjHttpKeyQueryBase
    {
        public string Ch1InputSignal { get { return _value; } }
        public Ch1InputSignalQuery() : base("CH1S1") { }
    }

    /// <summary>Filter type ("QFI:2").</summary>
    public class FilterTypeInfoQuery : PjHttpPlainQueryBase
    {
        public string FilterType { get { return _value; } }
        public FilterTypeInfoQuery() : base("QFI:2") { }
    }

    /// <summary>Error information ("QVX:ERSI1").</summary>
    public class ErrorInfoQuery : PjHttpKeyQueryBase
    {
        public string ErrorInfo { get { return _value; } }
        public ErrorInfoQuery() : base("ERSI1") { }
    }

    /// <summary>Base of the USB memory size queries ("QVX:KEY", bytes).</summary>
    public abstract class UsbSizeQueryBase : PjHttpKeyQueryBase
    {
        public ulong Value { get { ulong v; return ulong.TryParse(_value, out v) ? v : 0; } }
        protected UsbSizeQueryBase(string reqKey) : base(reqKey) { }
        protected override bool onSetValue(string value) { ulong v; return ulong.TryParse(value, out v); }
    }

    /// <summary>USB memory capacity ("QVX:MSCI1").</summary>
    public class UsbCapacityQuery : UsbSizeQueryBase
    {
        public UsbCapacityQuery() : base("MSCI1") { }
    }

    /// <summary>USB memory used area ("QVX:MSUI1").</summary>
    public class UsbUsedAreaQuery : UsbSizeQueryBase
    {
        public UsbUsedAreaQuery() : base("MSUI1") { }
    }

    /// <summary>USB memory free area ("QVX:MSVI1").</summary>
    public class UsbVacantAreaQuery : UsbSizeQueryBase
    {
        public UsbVacantAreaQuery() : base("MSVI1") { }
    }

    /// <summary>Total run time ("QVX:RTMI1", hours).</summary>
    public class ConsolidatedRunTimeQuery : PjHttpKeyQueryBase
    {
        public uint UsedTime { get { return toUInt(_value); } }
        public ConsolidatedRunTimeQuery() : base("RTMI1") { }
        protected override bool onSetValue(string value) { return isUInt(value); }
    }

    /// <summary>Air filter run time ("QFI:0", hours).</summary>
    public class ACFUsedTimeQuery : PjHttpPlainQueryBase
    {
        public uint UsedTime { get { return toUInt(_value); } }
        public ACFUsedTimeQuery() : base("QFI:0") { }
        protected override bool onSetValue(string value) { return isUInt(value); }
    }

    /// <summary>Air filter wind count ("QFI:1").</summary>
    public class ACFWindCountQuery : PjHttpPlainQueryBase
    {
        public uint WindCount { get { return toUInt(_value); } }
        public ACFWindCountQuery() : base("QFI:1") { }
        protected override bool onSetValue(string value) { return isUInt(value); }
    }

    /// <summary>Air filter wind interval ("QFI:3", hours).</summary>
    public class ACFWindIntervalQuery : PjHttpPlainQueryBase
    {
        public uint WindInterval { get { return toUInt(_value); } }
        public ACFWindIntervalQuery() : base("QFI:3") { }
        protected override bool onSetValue(string value) { return isUInt(value); }
    }

    /// <summary>Air filter time since the last wind ("QFI:4", hours).</summary>
    public class ACFTimeFromWindQuery : PjHttpPlainQueryBase
    {
        public uint UsedTime { get { return toUInt(_value); } }
        public ACFTimeFromWindQuery() : base("QFI:4") { }
        protected override bool onSetValue(string value) { return isUInt(value); }
    }

    /// <summary>Air filter remaining time ("QFI:5", hours).</summary>
    public class ACFRemainTimeQuery : PjHttpPlainQueryBase
    {
        public uint RemainTime { get { return toUInt(_value); } }
        public ACFRemainTimeQuery() : base("QFI:5") { }
        protected override bool onSetValue(string value) { return isUInt(value); }
    }

    /// <summary>DIGITAL LINK switcher model name ("QID").</summary>
    public class DigitalLinkModelNameQuery : PjHttpPlainQueryBase
    {
        public string ModelName { get { return _value; } }
        public DigitalLinkModelNameQuery() : base("QID") { }
    }

    /// <summary>DIGITAL LINK input channel list ("QVX:DLIL1").</summary>
    public class DigitalLinkChannelInputListQuery : PjHttpKeyQueryBase
    {
        public string ChannelInputList { get { return _value; } }
        public DigitalLinkChannelInputListQuery() : base("DLIL1") { }
    }

    /// <summary>DIGITAL LINK output channel list ("QVX:DLOL1").</summary>
    public class DigitalLinkChannelOutputListQuery : PjHttpKeyQueryBase
    {
        public string ChannelOutputList { get { return _value; } }
        public DigitalLinkChannelOutputListQuery() : base("DLOL1") { }
    }

    /// <summary>DIGITAL LINK selected input channel ("QIN").</summary>
    public class DigitalLinkSelectInputChannelQuery : PjHttpPlainQueryBase
    {
        public string SelectInputChannel { get { return _value; } }
        public DigitalLinkSelectInputChannelQuery() : base("QIN") { }
    }

    /// <summary>DIGITAL LINK signal of input No ("QVX:DLSIn").</summary>
    public class DigitalLinkSignalInputQuery : PjHttpKeyQueryBase
    {
        public char No { get { return _reqKey[_reqKey.Length - 1]; } set { _reqKey = "DLSI" + value; } }
        public string SignalInput { get { return _value; } }
        public DigitalLinkSignalInputQuery() : base("DLSI1") { }
    }

    /// <summary>DIGITAL LINK signal of output No ("QVX:DLSOn").</summary>
    public class DigitalLinkSignalOutputQuery : PjHttpKeyQueryBase
    {
        public char No { get { return _reqKey[_reqKey.Length - 1]; } set { _reqKey = "DLSO" + value; } }
        public string SignalOutput { get { return _value; } }
        public DigitalLinkSignalOutputQuery() : base("DLSO1") { }
    }

    /// <summary>DIGITAL LINK closed caption setting ("QVX:DLCC1").</summary>
    public class DigitalLinkClosedCaptionQuery : PjHttpKeyQueryBase
    {
        public uint ClosedCaption { get { return toUInt(_value); } }
        public DigitalLinkClosedCaptionQuery() : base("DLCC1") { }
        protected override bool onSetValue(string value) { return isUInt(value); }
    }

    /// <summary>DIGITAL LINK computer 1 input setting ("QVX:DLC11").</summary>
    public class DigitalLinkComputer1InputQuery : PjHttpKeyQueryBase
    {
        public uint Computer1Input { get { return toUInt(_value); } }
        public DigitalLinkComputer1InputQuery() : base("DLC11") { }
        protected override bool onSetValue(string value) { return isUInt(value); }
    }
}
