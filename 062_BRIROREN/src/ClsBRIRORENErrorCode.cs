namespace BRIROREN
{
    /// <summary>
    /// 投写機応答のエラー文字列
    /// </summary>
    /// <remarks>
    /// The projector's answer after the two-character header: "ER4.." refuses the command and
    /// "ERRA" refuses the password (see ValroLor.ClsNTControl).
    /// </remarks>
    public static class ClsBRIRORENErrorCode
    {
        /// <summary>エラー応答</summary>
        public const string ER_RESP = ValroLor.ClsNTControlErrorCode.ER_RESP;

        /// <summary>認証エラー応答</summary>
        public const string ERRA = "ERRA";
    }
}
