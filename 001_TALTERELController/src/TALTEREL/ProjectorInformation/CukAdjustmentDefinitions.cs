namespace TALTEREL.ProjectorInformation
{
    /// <summary>
    /// カメラキャリブレーション(GeoCUK)の調整結果
    /// 調整した結果は 0 から、送信のみの結果は 16 に送信結果を足した値(AwsRemoteServer が保存する調整状態)
    /// </summary>
    public enum CukAdjustmentResult
    {
        /// <summary>調整完了</summary>
        ResultSuccess = 0,
        /// <summary>調整完了(警告あり)</summary>
        ResultWarningNotOK = 1,
        /// <summary>調整完了(エラーあり)</summary>
        ResultCompleteWithError = 2,
        /// <summary>中断</summary>
        ResultInterrupt = 3,
        /// <summary>送信のみ完了</summary>
        ResultSendOnly = 16,
        /// <summary>送信のみ(警告あり)</summary>
        ResultSendOnlyNotOK = 17,
        /// <summary>送信のみ(エラーあり)</summary>
        ResultSendOnlyError = 18,
    }

    /// <summary>
    /// カメラキャリブレーションの実行メニュー
    /// </summary>
    public enum CukAdjustmentMenu
    {
        /// <summary>ずれ検知</summary>
        CheckMisalignment = 0,
        /// <summary>再調整</summary>
        Recalibration = 1,
    }
}
