namespace TALTEREL.ProjectorInformation
{
    /// <summary>
    /// 信号制御を実行したことを通知するイベントハンドラ。
    /// </summary>
    /// <param name="sender">このイベントの発生源であるオブジェクト。</param>
    /// <param name="e">イベントデータが格納された <see cref="SignalControledEventArgs" /> 。</param>
    public delegate void SignalControledEventHandler(object sender, SignalControledEventArgs e);
}
