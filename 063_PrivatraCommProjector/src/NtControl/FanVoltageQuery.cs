/*
 * Wraps objects from the PjHttp namespace in same-named classes that derive from
 * NtControlMisCommandBase. Each non-abstract constructor stores a new PjHttp object of the
 * matching type in the inherited _query field. Each property casts _query back to a PjHttp type
 * and reads or writes the member of the same name, so these classes keep no state of their own.
 * The abstract bases supply shared properties but leave _query for subclasses to assign.
 * InputAirTemperatureQuery and SelfDiagnosisQueryBase are concrete, and their subclasses overwrite
 * the object those constructors created.
 */
using System;

namespace Privatra.Comm.Projector.NtControl
{
    /// <summary>
    /// FAN電圧の取得
    /// </summary>
    public class FanVoltageQuery : NtControlMisCommandBase
    {
        /// <summary>
        /// FAN電圧を取得したいFAN番号
        /// </summary>
        public char FanNo
        {
            // FanNo is not kept on this wrapper: both accessors go straight to the
            // PjHttp.FanVoltageQuery held in _query, so a value set here lives only as long as
            // that object stays in _query.
            get { return ((PjHttp.FanVoltageQuery)_query).FanNo; }
            set { ((PjHttp.FanVoltageQuery)_query).FanNo = value; }
        }

        /// <summary>
        /// 取得したFAN電圧
        /// </summary>
        public UInt32 FanVoltage
        {
            // Read-only here; nothing in this class assigns FanVoltage, it only reports, as an
            // unsigned 32-bit value, what the wrapped query currently holds.
            get { return ((PjHttp.FanVoltageQuery)_query).FanVoltage; }
        }

        public FanVoltageQuery()
            : base()
        {
            // Runs after the base constructor, so _query already holds this object before a caller
            // can reach FanNo or FanVoltage; both accessors cast to PjHttp.FanVoltageQuery and
            // would throw InvalidCastException for any object not of that type or derived from it.
            _query = new PjHttp.FanVoltageQuery();
        }
    }

    /// <summary>
    /// FAN回転数警告取得
    /// </summary>
    public class FanWarningRpmQuery : NtControlMisCommandBase
    {
        /// <summary>
        /// RPM を取得したいFAN番号
        /// </summary>
        public char FanNo
        {
            // Same pass-through as FanVoltageQuery.FanNo, but against PjHttp.FanWarningRpmQuery;
            // the two classes share no base besides NtControlMisCommandBase, so a FanNo set on one
            // is never seen by the other.
            get { return ((PjHttp.FanWarningRpmQuery)_query).FanNo; }
            set { ((PjHttp.FanWarningRpmQuery)_query).FanNo = value; }
        }

        /// <summary>
        /// 取得した回転数
        /// </summary>
        public UInt32 RPM
        {
            // RPM is an unsigned 32-bit value, so it cannot be negative; its content comes
            // entirely from the wrapped query object.
            get { return ((PjHttp.FanWarningRpmQuery)_query).RPM; }
        }

        public FanWarningRpmQuery()
            : base()
        {
            _query = new PjHttp.FanWarningRpmQuery();
        }
    }

    /// <summary>
    /// フィルタータイプ情報取得
    /// </summary>
    class FilterTypeInfoQuery : NtControlMisCommandBase
    {
        /// <summary>
        /// 取得したタイプ
        /// </summary>
        public string FilterType
        {
            get { return ((PjHttp.FilterTypeInfoQuery)_query).FilterType; }
        }

        /// <summary>
        /// The class has no access modifier, so it is internal and can only be constructed, and
        /// FilterType read, from code in the same assembly.
        /// </summary>
        public FilterTypeInfoQuery()
            : base()
        {
            _query = new PjHttp.FilterTypeInfoQuery();
        }
    }

    /// <summary>
    /// ハーフトーン表示内容の取得
    /// </summary>
    public class FPContentsQuery : NtControlMisCommandBase
    {
        /// <summary>
        /// 取得した内容
        /// </summary>
        public string Result
        {
            // Result is handed back as the raw string held by the wrapped PjHttp.FPContentsQuery;
            // no parsing or checking happens here.
            get { return ((PjHttp.FPContentsQuery)_query).Result; }
        }

        public FPContentsQuery()
            : base()
        {
            _query = new PjHttp.FPContentsQuery();
        }
    }

    /// <summary>
    /// FPGA温度の取得
    /// </summary>
    public class FPGATemperatureQuery : InputAirTemperatureQuery
    {
        public FPGATemperatureQuery()
            :base()
        {
            // The InputAirTemperatureQuery constructor has already put a
            // PjHttp.InputAirTemperatureQuery into _query; this line replaces it. The inherited
            // DegC and DegF getters still cast to PjHttp.InputAirTemperatureQuery, so they work
            // only if PjHttp.FPGATemperatureQuery is that type or derives from it.
            _query = new PjHttp.FPGATemperatureQuery();
        }
    }

    /// <summary>
    /// FP INPUT AIR温度の取得
    /// </summary>
    public class FPInputAirTemperatureQuery : FPTemperatureQueryBase
    {
        public FPInputAirTemperatureQuery()
            :base()
        {
            // FPTemperatureQueryBase's constructor assigns nothing, so this line is what makes No,
            // DegC and DegF usable; those accessors cast to PjHttp.FPTemperatureQueryBase, which
            // this object must be or derive from.
            _query = new PjHttp.FPInputAirTemperatureQuery();
        }
    }

    /// <summary>
    /// FP OUTPUT AIR温度の取得
    /// </summary>
    public class FPOutputAirTemperatureQuery : FPTemperatureQueryBase
    {
        public FPOutputAirTemperatureQuery()
            : base()
        {
            // Same pattern as FPInputAirTemperatureQuery; only the PjHttp type chosen differs, and
            // it must be castable to PjHttp.FPTemperatureQueryBase.
            _query = new PjHttp.FPOutputAirTemperatureQuery();
        }
    }

    /// <summary>
    /// FP OUTSIDE AIR温度の取得
    /// </summary>
    public class FPOutsideAirTemperatureQuery : FPTemperatureQueryBase
    {
        public FPOutsideAirTemperatureQuery()
            : base()
        {
            // Same pattern again; the inherited No, DegC and DegF all act on this object.
            _query = new PjHttp.FPOutsideAirTemperatureQuery();
        }
    }

    /// <summary>
    /// FP temperature queryの派生クラスの共通基底
    /// </summary>
    public abstract class FPTemperatureQueryBase : NtControlMisCommandBase
    {
        /// <summary>
        /// No（番号）
        /// </summary>
        public Char No
        {
            // No is a single char, not an integer like TempNo in IntegratedTemperatureQuery; it is
            // written straight into the wrapped query shared by all FPTemperatureQueryBase
            // subclasses, PanelTemperatureQuery included.
            get { return ((PjHttp.FPTemperatureQueryBase)_query).No; }
            set { ((PjHttp.FPTemperatureQueryBase)_query).No = value; }
        }
        /// <summary>
        /// セルシウス値の実値
        /// </summary>
        public string DegC
        {
            // DegC comes back as a string, so a caller needing a number has to parse it; DegC and
            // DegF are read separately from the same wrapped object, and no conversion between
            // them is done here.
            get { return ((PjHttp.FPTemperatureQueryBase)_query).DegC; }
        }
        /// <summary>
        /// ファーレンハイト値の実値
        /// </summary>
        public string DegF
        {
            get { return ((PjHttp.FPTemperatureQueryBase)_query).DegF; }
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FPTemperatureQueryBase()
            : base()
        { }
    }

    /// <summary>
    /// ホットプラグコマンド
    /// </summary>
    public class HotPlugCommand : NtControlMisCommandBase
    {
        public HotPlugCommand()
            :base()
        {
            // HotPlugCommand adds no properties; all it contributes is which PjHttp object _query
            // holds.
            _query = new PjHttp.HotPlugCommand();
        }
    }

    /// <summary>
    /// INPUT AIR温度の取得
    /// </summary>
    public class InputAirTemperatureQuery : NtControlMisCommandBase
    {
        /// <summary>
        /// セルシウス値の実値
        /// </summary>
        public string DegC
        {
            // These getters are inherited by FPGATemperatureQuery, LD1TemperatureQuery through
            // LD4TemperatureQuery, OpticsModuleTemperatureQuery and OutputAirTemperatureQuery.
            // Each of them swaps in its own PjHttp object, and this cast to
            // PjHttp.InputAirTemperatureQuery is then applied to that object.
            get { return ((PjHttp.InputAirTemperatureQuery)_query).DegC; }
        }
        /// <summary>
        /// ファーレンハイト値の実値
        /// </summary>
        public string DegF
        {
            get { return ((PjHttp.InputAirTemperatureQuery)_query).DegF; }
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public InputAirTemperatureQuery()
            : base()
        {
            // When a subclass is constructed, this object is created first and then overwritten by
            // the subclass constructor, so it is never read in that case.
            _query = new PjHttp.InputAirTemperatureQuery();
        }
    }

    /// <summary>
    /// INPUT VOLTAGE取得
    /// </summary>
    public class InputVoltageQuery : NtControlMisCommandBase
    {
        /// <summary>
        /// 取得した入力電圧
        /// </summary>
        public int InputVoltage
        {
            // InputVoltage is a signed int, unlike the unsigned UInt32 used for FanVoltage.
            get { return ((PjHttp.InputVoltageQuery)_query).InputVoltage; }
        }

        public InputVoltageQuery()
            : base()
        {
            _query = new PjHttp.InputVoltageQuery();
        }
    }

    /// <summary>
    /// 設置状態基本情報取得
    /// </summary>
    class InstallationExtensibleQuery : NtControlMisCommandBase
    {
        /// <summary>
        /// 取得した設置状態
        /// </summary>
        public string Installation
        {
            get { return ((PjHttp.InstallationExtensibleQuery)_query).Installation; }
        }

        /// <summary>
        /// Internal, as no access modifier is given; it shares the property name Installation with
        /// InstallationQuery but wraps a different PjHttp type and has no common base with it
        /// beyond NtControlMisCommandBase.
        /// </summary>
        public InstallationExtensibleQuery()
            : base()
        {
            _query = new PjHttp.InstallationExtensibleQuery();
        }
    }

    /// <summary>
    /// INSTALLATION取得
    /// </summary>
    class InstallationQuery : NtControlMisCommandBase
    {
        /// <summary>
        /// 取得した設置状態
        /// </summary>
        public string Installation
        {
            get { return ((PjHttp.InstallationQuery)_query).Installation; }
        }

        /// <summary>
        /// Also internal; Installation here reads from PjHttp.InstallationQuery, so the two
        /// installation classes never see each other's results.
        /// </summary>
        public InstallationQuery()
            : base()
        {
            _query = new PjHttp.InstallationQuery();
        }
    }

    /// <summary>
    /// 温度の取得
    /// </summary>
    public class IntegratedTemperatureQuery : NtControlMisCommandBase
    {
        /// <summary>
        /// 番号
        /// </summary>
        public int TempNo
        {
            // TempNo is an int that selects which temperature is meant; like the other inputs, it
            // is stored only in the wrapped PjHttp.IntegratedTemperatureQuery.
            get { return ((PjHttp.IntegratedTemperatureQuery)_query).TempNo; }
            set { ((PjHttp.IntegratedTemperatureQuery)_query).TempNo = value; }
        }

        /// <summary>
        /// セルシウス値の実値
        /// </summary>
        public string DegC
        {
            get { return ((PjHttp.IntegratedTemperatureQuery)_query).DegC; }
        }
        /// <summary>
        /// ファーレンハイト値の実値
        /// </summary>
        public string DegF
        {
            get { return ((PjHttp.IntegratedTemperatureQuery)_query).DegF; }
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public IntegratedTemperatureQuery()
            : base()
        {
            // Must stay a PjHttp.IntegratedTemperatureQuery or a type derived from it, since
            // TempNo, DegC and DegF all cast to that type.
            _query = new PjHttp.IntegratedTemperatureQuery();
        }
    }

    /// <summary>
    /// 統合温度の警告取得
    /// </summary>
    public class IntegratedWaringTemperatureQuery : NtControlMisCommandBase
    {
        /// <summary>
        /// 番号
        /// </summary>
        public int TempNo
        {
            // This TempNo is independent of IntegratedTemperatureQuery.TempNo; each class wraps
            // its own object, so the number has to be set on each instance.
            get { return ((PjHttp.IntegratedWaringTemperatureQuery)_query).TempNo; }
            set { ((PjHttp.IntegratedWaringTemperatureQuery)_query).TempNo = value; }
        }

        /// <summary>
        /// Warning　セルシウス値の実値
        /// </summary>
        public string WarningDegC
        {
            // Warning and Error values come back as four separate strings, Celsius and Fahrenheit
            // for each, all read from the same wrapped object; none is computed from another here.
            get { return ((PjHttp.IntegratedWaringTemperatureQuery)_query).WarningDegC; }
        }
        /// <summary>
        /// Warning　ファーレンハイト値の実値
        /// </summary>
        public string WarningDegF
        {
            get { return ((PjHttp.IntegratedWaringTemperatureQuery)_query).WarningDegF; }
        }

        /// <summary>
        /// Error　セルシウス値の実値
        /// </summary>
        public string ErrorDegC
        {
            get { return ((PjHttp.IntegratedWaringTemperatureQuery)_query).ErrorDegC; }
        }
        /// <summary>
        /// Error　ファーレンハイト値の実値
        /// </summary>
        public string ErrorDegF
        {
            get { return ((PjHttp.IntegratedWaringTemperatureQuery)_query).ErrorDegF; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public IntegratedWaringTemperatureQuery()
            : base()
        {
            // Every one of the six accessors casts to PjHttp.IntegratedWaringTemperatureQuery, so
            // this assignment has to be of that type or derived from it.
            _query = new PjHttp.IntegratedWaringTemperatureQuery();
        }
    }

    /// <summary>
    /// ランプモード取得基底
    /// </summary>
    abstract class LampModeQueryBase : NtControlMisCommandBase
    {
        /// <summary>
        /// 取得したランプモード
        /// </summary>
        public string LampMode
        {
            // Subclasses pick the PjHttp type; this getter then casts whatever they stored to
            // PjHttp.LampModeQueryBase.
            get { return ((PjHttp.LampModeQueryBase)_query).LampMode; }
        }

        /// <summary>
        /// Assigns nothing to _query; each subclass sets it in its own constructor, which runs
        /// after this one.
        /// </summary>
        public LampModeQueryBase()
            : base()
        { }
    }

    /// <summary>
    /// DUALランプモード取得
    /// </summary>
    class LampModeDualQuery : LampModeQueryBase
    {
        public LampModeDualQuery()
            : base()
        {
            // Dual variant; the object must be castable to PjHttp.LampModeQueryBase for LampMode
            // to work.
            _query = new PjHttp.LampModeDualQuery();
        }

    }

    /// <summary>
    /// QUADランプモード取得
    /// </summary>
    class LampModeQuadQuery : LampModeQueryBase
    {
        public LampModeQuadQuery()
            : base()
        {
            // Quad variant of the same rule; only the PjHttp type differs from LampModeDualQuery.
            _query = new PjHttp.LampModeQuadQuery();
        }

    }

    /// <summary>
    /// ランプパワー値の取得(DZ10K)
    /// </summary>
    class LampPowerExQueryForDZ10K : LampPowerExtensibleQueryBase
    {
        public LampPowerExQueryForDZ10K()
            : base()
        {
            // Picks the PjHttp type for this model; the inherited LampPower getter casts it to
            // PjHttp.LampPowerExtensibleQueryBase.
            _query = new PjHttp.LampPowerExQueryForDZ10K();
        }
    }

    /// <summary>
    /// ランプパワー値の取得(DZ13K)
    /// </summary>
    class LampPowerExQueryForDZ13K : LampPowerExtensibleQueryBase
    {
        public LampPowerExQueryForDZ13K()
            : base()
        {
            // Same as the DZ10K variant, with only the PjHttp type changed.
            _query = new PjHttp.LampPowerExQueryForDZ13K();
        }
    }

    /// <summary>
    /// ランプパワー値の取得(RZ470)
    /// </summary>
    class LampPowerExQueryForRZ470 : LampPowerExtensibleQueryBase
    {
        public LampPowerExQueryForRZ470()
            : base()
        {
            // Same again; the three LampPowerExQueryFor classes differ only in this one
            // assignment.
            _query = new PjHttp.LampPowerExQueryForRZ470();
        }
    }

    /// <summary>
    /// ランプパワー取得拡張基底
    /// </summary>
    abstract class LampPowerExtensibleQueryBase : NtControlMisCommandBase
    {
        /// <summary>
        /// 取得したランプパワー
        /// </summary>
        public string LampPower
        {
            // Returned as a string with no parsing, from whichever model-specific object the
            // subclass stored.
            get { return ((PjHttp.LampPowerExtensibleQueryBase)_query).LampPower; }
        }

        /// <summary>
        /// Assigns nothing to _query; each of the three LampPowerExQueryFor classes sets it.
        /// </summary>
        public LampPowerExtensibleQueryBase()
            : base()
        { }
    }

    /// <summary>
    /// ランプパワー値の取得
    /// </summary>
    class LampPowerQuery : NtControlMisCommandBase
    {
        /// <summary>
        /// 取得したランプパワー
        /// </summary>
        public string LampPower
        {
            // LampPowerQuery does not derive from LampPowerExtensibleQueryBase; it has a property
            // of the same name but reads it from PjHttp.LampPowerQuery.
            get { return ((PjHttp.LampPowerQuery)_query).LampPower; }
        }

        public LampPowerQuery()
            : base()
        {
            _query = new PjHttp.LampPowerQuery();
        }

    }

    /// <summary>
    /// ランプパワー状態取得
    /// </summary>
    class LampPowerStateQuery : NtControlMisCommandBase
    {
        /// <summary>
        /// 取得したランプパワー状態
        /// </summary>
        public string LampPowerState
        {
            // LampPowerState is a separate string from LampPower and comes from its own wrapped
            // PjHttp.LampPowerStateQuery.
            get { return ((PjHttp.LampPowerStateQuery)_query).LampPowerState; }
        }

        public LampPowerStateQuery()
            : base()
        {
            _query = new PjHttp.LampPowerStateQuery();
        }
    }

    /// <summary>
    /// ランプ選択DUAL
    /// </summary>
    class LampSelectDualQuery : LampSelectQueryBase
    {
        public LampSelectDualQuery()
            : base()
        {
            // Dual variant; LampSelect casts this object to PjHttp.LampSelectQueryBase.
            _query = new PjHttp.LampSelectDualQuery();
        }

    }

    /// <summary>
    /// ランプ選択QUAD
    /// </summary>
    class LampSelectQuadQuery : LampSelectQueryBase
    {
        public LampSelectQuadQuery()
            : base()
        {
            // Quad variant; only the PjHttp type differs from LampSelectDualQuery.
            _query = new PjHttp.LampSelectQuadQuery();
        }

    }

    /// <summary>
    /// ランプ選択取得基底
    /// </summary>
    abstract class LampSelectQueryBase : NtControlMisCommandBase
    {
        /// <summary>
        /// 取得したランプ選択
        /// </summary>
        public string LampSelect
        {
            // Reads from whichever subclass object is in _query; no value is kept here.
            get { return ((PjHttp.LampSelectQueryBase)_query).LampSelect; }
        }

        /// <summary>
        /// Assigns nothing to _query; the Dual and Quad subclasses do.
        /// </summary>
        public LampSelectQueryBase()
            : base()
        { }
    }

    /// <summary>
    /// LD1温度の取得
    /// </summary>
    public class LD1TemperatureQuery : InputAirTemperatureQuery
    {
        public LD1TemperatureQuery()
            : base()
        {
            // Replaces the PjHttp.InputAirTemperatureQuery made by the base constructor; DegC and
            // DegF still cast to that base PjHttp type.
            _query = new PjHttp.LD1TemperatureQuery();
        }
    }

    /// <summary>
    /// LD2温度の取得
    /// </summary>
    public class LD2TemperatureQuery : InputAirTemperatureQuery
    {
        public LD2TemperatureQuery()
            : base()
        {
            // Same replacement as LD1TemperatureQuery, with its own PjHttp type.
            _query = new PjHttp.LD2TemperatureQuery();
        }
    }

    /// <summary>
    /// LD3温度の取得
    /// </summary>
    public class LD3TemperatureQuery : InputAirTemperatureQuery
    {
        public LD3TemperatureQuery()
            : base()
        {
            // Same replacement pattern; only the PjHttp type differs.
            _query = new PjHttp.LD3TemperatureQuery();
        }
    }

    /// <summary>
    /// LD4温度の取得
    /// </summary>
    public class LD4TemperatureQuery : InputAirTemperatureQuery
    {
        public LD4TemperatureQuery()
            : base()
        {
            // Same replacement pattern; only the PjHttp type differs.
            _query = new PjHttp.LD4TemperatureQuery();
        }
    }

    /// <summary>
    /// 長寿命モード取得
    /// </summary>
    public class LongLifeModeQuery : NtControlMisCommandBase
    {
        public string Mode
        {
            // Mode is the raw string held by PjHttp.LongLifeModeQuery; no mapping to other values
            // happens here.
            get { return ((PjHttp.LongLifeModeQuery)_query).Mode; }
        }

        public LongLifeModeQuery()
            : base()
        {
            _query = new PjHttp.LongLifeModeQuery();
        }
    }

    /// <summary>
    /// OPERATINGモードの取得
    /// </summary>
    public class OperatingModeQuery : NtControlMisCommandBase
    {
        public string Mode
        {
            // Same shape as LongLifeModeQuery.Mode, but read from a different PjHttp type, so the
            // two Mode values are unrelated objects.
            get { return ((PjHttp.OperatingModeQuery)_query).Mode; }
        }

        public OperatingModeQuery()
            : base()
        {
            _query = new PjHttp.OperatingModeQuery();
        }
    }

    /// <summary>
    /// OPTICS MODULE温度の取得
    /// </summary>
    public class OpticsModuleTemperatureQuery : InputAirTemperatureQuery
    {
        public OpticsModuleTemperatureQuery()
            : base()
        {
            // Another InputAirTemperatureQuery subclass; the base object is discarded and DegC and
            // DegF read from this one.
            _query = new PjHttp.OpticsModuleTemperatureQuery();
        }
    }

    /// <summary>
    /// OSDﾒﾆｭｰの実行状態取得
    /// </summary>
    public class OsdMenuSettingQuery : NtControlMisCommandBase
    {
        public string State
        {
            // State is passed through as a string from PjHttp.OsdMenuSettingQuery.
            get { return ((PjHttp.OsdMenuSettingQuery)_query).State; }
        }

        public OsdMenuSettingQuery()
            : base()
        {
            _query = new PjHttp.OsdMenuSettingQuery();
        }
    }

    /// <summary>
    /// OUTPUT AIR温度の取得
    /// </summary>
    public class OutputAirTemperatureQuery : InputAirTemperatureQuery
    {
        public OutputAirTemperatureQuery()
            : base()
        {
            // Replaces the base object just as the other InputAirTemperatureQuery subclasses do.
            _query = new PjHttp.OutputAirTemperatureQuery();
        }
    }

    /// <summary>
    /// PANEL温度の取得
    /// </summary>
    public class PanelTemperatureQuery : FPTemperatureQueryBase
    {
        public PanelTemperatureQuery()
            : base()
        {
            // Derives from FPTemperatureQueryBase, so it takes the char No input, unlike the
            // InputAirTemperatureQuery subclasses, which have no input.
            _query = new PjHttp.PanelTemperatureQuery();
        }
    }

    /// <summary>
    /// 自己診断128BIT取得
    /// </summary>
    public class SelfDiagnosis128BitQuery : SelfDiagnosisQueryBase
    {
        public SelfDiagnosis128BitQuery()
            : base()
        {
            // SelfDiagnosisQueryBase is concrete and has already created a
            // PjHttp.SelfDiagnosisQueryBase; this replaces it, and SelfDiagnoses then casts this
            // object to that PjHttp base type.
            _query = new PjHttp.SelfDiagnosis128BitQuery();
        }
    }

    /// <summary>
    /// 自己診断256BIT取得
    /// </summary>
    public class SelfDiagnosis256BitQuery : SelfDiagnosisQueryBase
    {
        public SelfDiagnosis256BitQuery()
            : base()
        {
            // Same replacement, with the 256-bit PjHttp type.
            _query = new PjHttp.SelfDiagnosis256BitQuery();
        }
    }

    /// <summary>
    /// 自己診断512BIT取得
    /// </summary>
    public class SelfDiagnosis512BitQuery : SelfDiagnosisQueryBase
    {
        public SelfDiagnosis512BitQuery()
            : base()
        {
            // Same replacement, with the 512-bit PjHttp type.
            _query = new PjHttp.SelfDiagnosis512BitQuery();
        }
    }

    /// <summary>
    /// 自己診断64BIT取得
    /// </summary>
    public class SelfDiagnosis64BitQuery : SelfDiagnosisQueryBase
    {
        public SelfDiagnosis64BitQuery()
            : base()
        {
            // Same replacement, with the 64-bit PjHttp type.
            _query = new PjHttp.SelfDiagnosis64BitQuery();
        }
    }

    /// <summary>
    /// 自己診断取得基底
    /// </summary>
    public class SelfDiagnosisQueryBase : NtControlMisCommandBase
    {
        /// <summary>
        /// 自己診断ステータス
        /// </summary>
        public string SelfDiagnoses
        {
            // Returned as a string with no decoding; whichever bit-width subclass was constructed
            // decides which PjHttp object produced it.
            get { return ((PjHttp.SelfDiagnosisQueryBase)_query).SelfDiagnoses; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SelfDiagnosisQueryBase()
            : base()
        {
            // Because the class is not abstract, this default lets it be used on its own; each
            // bit-width subclass overwrites it afterward.
            _query = new PjHttp.SelfDiagnosisQueryBase();
        }
    }

    /// <summary>
    /// USB容量の取得
    /// </summary>
    public class UsbCapacityQuery : NtControlMisCommandBase
    {
        public ulong Value
        {
            // An unsigned 64-bit value taken as-is from PjHttp.UsbCapacityQuery.
            get { return ((PjHttp.UsbCapacityQuery)_query).Value; }
        }

        public UsbCapacityQuery()
            : base()
        {
            _query = new PjHttp.UsbCapacityQuery();
        }
    }

    /// <summary>
    /// USB状態取得
    /// </summary>
    public class UsbConditionQuery : NtControlMisCommandBase
    {
        public string State
        {
            // State is a string from PjHttp.UsbConditionQuery; it is not derived from any of the
            // USB size queries.
            get { return ((PjHttp.UsbConditionQuery)_query).State; }
        }

        public UsbConditionQuery()
            : base()
        {
            _query = new PjHttp.UsbConditionQuery();
        }
    }

    /// <summary>
    /// USB使用容量の取得
    /// </summary>
    public class UsbUsedAreaQuery : NtControlMisCommandBase
    {
        public ulong Value
        {
            // Used area comes from its own wrapped object; nothing here relates it to capacity or
            // vacant area.
            get { return ((PjHttp.UsbUsedAreaQuery)_query).Value; }
        }

        public UsbUsedAreaQuery()
            : base()
        {
            _query = new PjHttp.UsbUsedAreaQuery();
        }
    }

    /// <summary>
    /// USB空き容量の取得
    /// </summary>
    public class UsbVacantAreaQuery : NtControlMisCommandBase
    {
        public ulong Value
        {
            // Vacant area is read directly, not computed as capacity minus used area; the three
            // USB size classes never share an object.
            get { return ((PjHttp.UsbVacantAreaQuery)_query).Value; }
        }

        public UsbVacantAreaQuery()
            : base()
        {
            _query = new PjHttp.UsbVacantAreaQuery();
        }
    }

    /// <summary>
    /// WARNING CIRCUIT BAORD温度の取得
    /// </summary>
    public class WarningCircuitBoardTemperatureQuery : WarningFPTemperatureQueryBase
    {
        public WarningCircuitBoardTemperatureQuery()
            : base()
        {
            // WarningFPTemperatureQueryBase's constructor assigns nothing, so this line supplies
            // the object all six inherited accessors cast to PjHttp.WarningFPTemperatureQueryBase.
            _query = new PjHttp.WarningCircuitBoardTemperatureQuery();
        }
    }

    /// <summary>
    /// WARNING FP INPUT AIR温度の取得
    /// </summary>
    public class WarningFPInputAirTemperatureQuery : WarningFPTemperatureQueryBase
    {
        public WarningFPInputAirTemperatureQuery()
            : base()
        {
            // Same pattern; only the PjHttp type differs.
            _query = new PjHttp.WarningFPInputAirTemperatureQuery();
        }
    }

    /// <summary>
    /// WARNING FP OUTPUT AIR温度の取得
    /// </summary>
    public class WarningFPOutputAirTemperatureQuery : WarningFPTemperatureQueryBase
    {
        public WarningFPOutputAirTemperatureQuery()
            : base()
        {
            // Same pattern; only the PjHttp type differs.
            _query = new PjHttp.WarningFPOutputAirTemperatureQuery();
        }
    }

    /// <summary>
    /// WARNING FP OUTSIDE AIR温度の取得
    /// </summary>
    public class WarningFPOutsideAirTemperatureQuery : WarningFPTemperatureQueryBase
    {
        public WarningFPOutsideAirTemperatureQuery()
            : base()
        {
            // Same pattern; only the PjHttp type differs.
            _query = new PjHttp.WarningFPOutsideAirTemperatureQuery();
        }
    }

    /// <summary>
    /// WARNING PANEL温度の取得
    /// </summary>
    public class WarningPanelTemperatureQuery : WarningFPTemperatureQueryBase
    {
        public WarningPanelTemperatureQuery()
            : base()
        {
            // Same pattern; the warning counterpart of PanelTemperatureQuery, with Warning and
            // Error pairs in place of DegC and DegF.
            _query = new PjHttp.WarningPanelTemperatureQuery();
        }
    }

    /// <summary>
    /// FP temperature queryの派生クラスの共通基底
    /// </summary>
    public abstract class WarningFPTemperatureQueryBase : NtControlMisCommandBase
    {
        /// <summary>
        /// No（番号）
        /// </summary>
        public Char No
        {
            // Same char No pass-through as FPTemperatureQueryBase.No, but on a separate base, so
            // the two hierarchies cannot be used in place of each other.
            get { return ((PjHttp.WarningFPTemperatureQueryBase)_query).No; }
            set { ((PjHttp.WarningFPTemperatureQueryBase)_query).No = value; }
        }
        /// <summary>
        /// Warning　セルシウス値の実値
        /// </summary>
        public string WarningDegC
        {
            // All four threshold strings come from one wrapped object; none is computed from
            // another here.
            get { return ((PjHttp.WarningFPTemperatureQueryBase)_query).WarningDegC; }
        }
        /// <summary>
        /// Warning　ファーレンハイト値の実値
        /// </summary>
        public string WarningDegF
        {
            get { return ((PjHttp.WarningFPTemperatureQueryBase)_query).WarningDegF; }
        }

        /// <summary>
        /// Error　セルシウス値の実値
        /// </summary>
        public string ErrorDegC
        {
            get { return ((PjHttp.WarningFPTemperatureQueryBase)_query).ErrorDegC; }
        }
        /// <summary>
        /// Error　ファーレンハイト値の実値
        /// </summary>
        public string ErrorDegF
        {
            get { return ((PjHttp.WarningFPTemperatureQueryBase)_query).ErrorDegF; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public WarningFPTemperatureQueryBase()
            : base()
        { }
    }

    /// <summary>
    /// WIRELESS設定状態取得
    /// </summary>
    public class WirelessSettingQuery : NtControlMisCommandBase
    {
        /// <summary>
        /// 取得した設定状態
        /// </summary>
        public string State
        {
            // State is the raw string held by PjHttp.WirelessSettingQuery.
            get { return ((PjHttp.WirelessSettingQuery)_query).State; }
        }

        public WirelessSettingQuery()
            : base()
        {
            // Must be a PjHttp.WirelessSettingQuery or a type derived from it, since State casts
            // to that type.
            _query = new PjHttp.WirelessSettingQuery();
        }
    }

}
