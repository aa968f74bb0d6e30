using System;

namespace TALTEREL.ProjectorInformation
{
    /// <summary>
    /// モデル情報が変更されたことを通知するイベントハンドラ。
    /// </summary>
    public delegate void ModelInfoChangedEventHandler(object sender, EventArgs e);
}
