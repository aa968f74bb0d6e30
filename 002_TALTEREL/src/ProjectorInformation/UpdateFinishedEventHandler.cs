namespace TALTEREL.ProjectorInformation
{
    /// <summary>
    /// プロジェクタが最新情報を更新したことを通知するイベントハンドラ。
    /// </summary>
    /// <param name="sender">このイベントの発生源であるオブジェクト。</param>
    public delegate void UpdateFinishedEventHandler(object sender, ProjectorEventArgs e);
}
