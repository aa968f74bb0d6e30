using System;
using TALTEREL.ModelInformation;

namespace TALTEREL.ProjectorInformation
{
    /// <summary>
    /// ノード追加のイベントハンドラ
    /// </summary>
    public delegate void NodeAddedEventHandler(object sender, NodeEventArgs e);

    /// <summary>
    /// ノード変更のイベントハンドラ
    /// </summary>
    public delegate void NodeChangedEventHandler(object sender, NodeEventArgs e);

    /// <summary>
    /// ノード移動のイベントハンドラ
    /// </summary>
    public delegate void NodeMovedEventHandler(object sender, NodeEventArgs e);

    /// <summary>
    /// ノード削除のイベントハンドラ
    /// </summary>
    public delegate void NodeRemovedEventHandler(object sender, NodeEventArgs e);

    /// <summary>
    /// プロジェクタ最新情報取得完了のイベントハンドラ
    /// </summary>
    public delegate void ProjectorUpdateFinishedEventHandler(object sender, ProjectorUpdateFinishedEventArgs e);

    /// <summary>
    /// デジタルリンクスイッチャー接続確認完了のイベントハンドラ
    /// </summary>
    public delegate void DigitalLinkSwitcherTestConnectionFinishedEventHandler(object sender, DigitalLinkSwitcherTestConnectionFinishedEventArgs e);

    /// <summary>
    /// アラーム音再生のイベントハンドラ
    /// </summary>
    public delegate void AlarmRequiredEventHandler(object sender, EventArgs e);

    /// <summary>
    /// 全てのプロジェクタ最新情報取得完了のイベントハンドラ
    /// </summary>
    public delegate void AllProjectorUpdateFinishedEventHandler(object sender, EventArgs e);

    /// <summary>
    /// 全てのプロジェクタ最新情報取得開始のイベントハンドラ
    /// </summary>
    public delegate void AllProjectorUpdateStartedEventHandler(object sender, EventArgs e);

    /// <summary>
    /// ネットワークカメラ接続確認のイベントハンドラ
    /// </summary>
    public delegate void NetworkCameraTestConnectionFinishedEventHandler(object sender, NetworkCameraTestConnectionFinishedEventArgs e);

    /// <summary>
    /// 接続確認のイベントハンドラ
    /// </summary>
    public delegate void TestConnectionFinishedEventHandler(object sender, TestConnectionFinishedEventArgs e);
}
