/*
 * Contract for running one license check for a given reason.
 */
namespace RmLMService.LicenseChecker
{
    /// <summary>
    /// ライセンスチェックの実行インターフェイス
    /// </summary>
    public interface ICheckLicense
    {
        void Execute(CheckReason reason);
    }
}
