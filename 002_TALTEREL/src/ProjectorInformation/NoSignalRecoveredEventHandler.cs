namespace TALTEREL.ProjectorInformation
{
    /// <summary>
    /// NO-SIGNAL検出回避をしたことを通知するイベントハンドラ。
    /// </summary>
    /// <param name="sender">このイベントの発生源であるオブジェクト。</param>
    /// <param name="e">イベントデータが格納された <see cref="ProjectorEventArgs" /> クラスのインスタンス。e.ProjectorInformationにのみデータが格納される。</param>
    public delegate void NoSignalRecoveredEventHandler(object sender, ProjectorEventArgs e);
}
