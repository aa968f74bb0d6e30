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
    }

}
