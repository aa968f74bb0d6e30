namespace TALTEREL.Controller.Process.CameraCalibrationCommunicate
{
    /// <summary>
    /// カメラキャリブレーション通信処理タイプ
    /// </summary>
    enum CameraCalibrationCommProcessType
    {
        /// <summary>
        /// 接続開始
        /// </summary>
        Start, 
        /// <summary>
        /// 接続終了
        /// </summary>
        End,
        /// <summary>
        /// プロジェクト一覧取得
        /// </summary>
        GetProjectList,
        /// <summary>
        /// GEOシステム動作状態確認
        /// </summary>
        CheckGeoWebServiceStatus,
        /// <summary>
        /// プロジェクター位置ずれ補正指示
        /// </summary>
        SetGeoCukRecalibration,
        /// <summary>
        /// プロジェクター位置ずれ補正結果取得
        /// </summary>
        GetGeoCukAdjustResult,
        /// <summary>
        /// カバーパネル位置ずれ方向設定
        /// </summary>
        SetGeoCukMisalignment,
        /// <summary>
        /// REALITAPLORE情報取得
        /// </summary>
        GetRMIAInformation,
        /// <summary>
        /// MMCS点灯スケジュール反映指示
        /// </summary>
        SetIXRITECScheduleListInfo,
    };
}
