namespace TALTEREL
{
    /// <summary>
    /// Snmpトラッパーに登録する連携情報の種別を定義
    /// </summary>
    public enum SnmpTrapType
    {
	    ErrorOccur,         // エラー発生
	    ErrorRecover,       // エラー回復
	    WarningOccur,       // 警告発生
	    WarningRecover,     // 警告回復
        InformationOccur,   // 情報発生
        InformationRecover, // 情報回復

        // Names that other versions of the callers use for the same values.
        v1 = ErrorOccur, v2 = ErrorRecover, WarningV1 = WarningOccur, WarningV2 = WarningRecover,
        AdvanceWarningV1 = InformationOccur, AdvanceWarningV2 = InformationRecover,
    }

}
