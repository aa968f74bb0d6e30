namespace TALTEREL.ProjectorInformation
{
    /// <summary>
    /// Errorが追加されたことを通知するイベントハンドラ。
    /// </summary>
    /// <param name="sender">このイベントの発生源であるオブジェクト。</param>
    /// <param name="e">イベントデータが格納された <see cref="ErrorStatusEventArgs" /> 。</param>
    public delegate void ErrorAddedEventHandler(object sender, ErrorStatusEventArgs e);
}
