namespace TALTEREL.ProjectorInformation
{
    /// <summary>
    /// Errorが回復したことを通知するイベントハンドラ。
    /// </summary>
    /// <param name="sender">このイベントの発生源であるオブジェクト。 </param>
    /// <param name="e">イベントデータが格納された <see cref="ErrorStatusEventArgs" /> 。</param>
    public delegate void ErrorRecoveredEventHandler(object sender, ErrorStatusEventArgs e);
}
