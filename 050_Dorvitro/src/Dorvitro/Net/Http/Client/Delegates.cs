namespace Dorvitro.Net.Http.Client
{
    /// <summary>
    /// ダウンロード進捗割り込みイベント
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public delegate void DownloadProgressChangedEventHandler(object sender, DownloadProgressChangedEventArgs e);

    /// <summary>
    /// アップロード進捗割り込みイベント
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public delegate void UploadProgressChangedEventHandler(object sender, UploadProgressChangedEventArgs e);
}
