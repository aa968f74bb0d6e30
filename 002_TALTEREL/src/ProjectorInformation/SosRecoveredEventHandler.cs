namespace TALTEREL.ProjectorInformation
{
    /// <summary>
    /// SOSモード検出回避をしたことを通知するイベントハンドラ。
    /// </summary>
    /// <param name="sender">このイベントの発生源であるオブジェクト。</param>
    /// <param name="e">イベントデータが格納された <see cref="ProjectorEventArgs" /> クラスのインスタンス。e.ProjectorInformationにのみデータが格納される。</param>
    public delegate void SosRecoveredEventHandler(object sender, ProjectorEventArgs e);
}
