namespace TALTEREL.Controller
{
    public partial class DevDllWrap
    {
        /// <summary>
        /// ライセンスインターフェースDLLの処理結果コード(0 が成功)
        /// </summary>
        public enum DomainErrorCodes
        {
            /// <summary>成功</summary>
            Success = 0,
            /// <summary>内部エラー</summary>
            InternalError = 1,
        }
    }

    /// <summary>
    /// ライセンス情報の取得結果(ライセンス情報の ErrorID)
    /// </summary>
    public enum LicenseInfoStatusSuccess
    {
        /// <summary>取得成功</summary>
        StatusSuccess = DevDllWrap.DomainErrorCodes.Success,
    }

    /// <summary>
    /// ライセンス情報の格納位置(使用中のライセンスと倉庫 1～9)
    /// </summary>
    public enum LicenseInfoWarehousePosition
    {
        License = 0,
        Warehouse1,
        Warehouse2,
        Warehouse3,
        Warehouse4,
        Warehouse5,
        Warehouse6,
        Warehouse7,
        Warehouse8,
        Warehouse9,
    }
}
