namespace TALTEREL.ProjectorInformation
{
    /// <summary>
    /// プロダクトツリーの置き換えを要求するイベントハンドラ。
    /// </summary>
    /// <param name="sender">このイベントの発生源であるオブジェクト。</param>
    /// <param name="e">イベントデータが格納された <see cref="ReplaceTreeRequestEventArgs" /> 。</param>
    public delegate void ReplaceTreeRequestEventHandler(object sender, ReplaceTreeRequestEventArgs e);
}
