using System;

namespace TALTEREL.Controller
{
    /// <summary>
    /// ライセンス有効化のイベントハンドラ
    /// </summary>
    public delegate void LicenseActiveEventHandler(object sender, LicenseEventArgs e);

    /// <summary>
    /// ライセンス失効のイベントハンドラ
    /// </summary>
    public delegate void LicenseExpiredEventHandler(object sender, LicenseEventArgs e);

    /// <summary>
    /// 活性化完了のイベントハンドラ
    /// </summary>
    public delegate void Activated(object sender, ActivationEventArgs e);

    /// <summary>
    /// 活性化有効のイベントハンドラ
    /// </summary>
    public delegate void ActivationActiveEventHandler(object sender, ActivationEventArgs e);

    /// <summary>
    /// 活性化失効のイベントハンドラ
    /// </summary>
    public delegate void ActivationExpiredEventHandler(object sender, ActivationEventArgs e);

    /// <summary>
    /// サービス停止のイベントハンドラ
    /// </summary>
    public delegate void ServiceStoppedEventHandler(object sender, EventArgs e);

    /// <summary>
    /// エラーログリスト更新イベントのイベントハンドラ<br />
    /// </summary>
    public delegate void ErrorLogListUpdatedEventHandler(object sender, ErrorLogListUpdatedEventArgs e);

    /// <summary>
    /// エラーログ履歴の取得が完了した場合に起動するイベントのイベントハンドラ<br />
    /// </summary>
    public delegate void ErrorLogLoadCompletedEventHandler(object sender, ErrorLogLoadCompletedEventArgs e);

    /// <summary>
    /// 制御が完了した時に起動するイベントのイベントハンドラ<br />
    /// </summary>
    public delegate void ControlCompletedEventHandler(object sender, ControlCompletedEventArgs e);

    /// <summary>
    /// 制御が完了した時に起動するイベントのイベントハンドラ<br />
    /// </summary>
    public delegate void ControlFinishedEventHandler(object sender, ControlFinishedEventArgs e);
}
