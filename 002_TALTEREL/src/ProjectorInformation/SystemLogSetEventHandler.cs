namespace TALTEREL.ProjectorInformation
{
    /// <summary>
    /// システムログを記録することを通知するイベントハンドラ。
    /// </summary>
    /// <param name="sender">このイベントの発生源であるオブジェクト。</param>
    /// <param name="e">イベントデータが格納された <see cref="ProjectorEventArgs" /> クラスのインスタンス。e.ProjectorInformationにのみデータが格納される。</param>
    public delegate void SystemLogSetEventHandler(object sender, ProjectorEventArgs e);
}
