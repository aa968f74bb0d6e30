namespace TALTEREL.Controller
{
    /// <summary>
    /// 履歴ファイルの読み込み範囲(SystemManager.IsLogDate の読み込みモード)
    /// </summary>
    public enum HistoryType
    {
        Today = SystemManager.HISTRY_READ_TODAY,
        Past = SystemManager.HISTRY_READ_BEFORE,
    }
}
