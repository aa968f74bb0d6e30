using System;

namespace TALTEREL.ProjectorInformation
{
    /// <summary>
    /// Parts情報 が 初期化された場合に呼ばれるイベントハンドラ。
    /// </summary>
    /// <param name="sender">このイベントの発生源であるオブジェクト。</param>
    /// <param name="e">イベントデータが格納された <see cref="EventArgs" /> クラスのインスタンス。データは格納されていない。</param>
    public delegate void PartsResetEventHandler(object sender, EventArgs e);
}
