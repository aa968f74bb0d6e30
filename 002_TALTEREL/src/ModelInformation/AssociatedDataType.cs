namespace TALTEREL.ModelInformation
{
    /// <summary>
    /// 内部データ関連付け用定義情報の種別設定enum
    /// </summary>
    public enum AssociatedDataType
    {
        RemainTime,                         // 残り時間
        Rpm,                                // 回転数
        TargetRpm,                          // 目標回転数
        RoteteInvalid,                      // 回転数制御信頼性
        RatedRpm,                           // 定格回転数
        WarningRpm,                         // 警告判定回転数
        TemperatureF,                       // 華氏設置温度
        WarningTemperatureC,                // 摂氏警告温度
        WarningTemperatureF,                // 華氏警告温度
        ShutTemperatureC,                   // 摂氏検出温度
        ShutTemperatureF,                   // 華氏検出温度
        BrightnessSensor_R,                 // R成分情報
        BrightnessSensor_G,                 // G成分情報
        BrightnessSensor_B,                 // B成分情報
        BrightnessSensor_IR,                // IR成分情報
        BrightnessSensor_SX,                // SX成分情報
        BrightnessSensor_SY,                // SY成分情報
        BrightnessSensor_LY,                // LY成分情報（調光後）
        BrightnessSensor_LY_MAX,            // LY成分情報（調光前）
        BrightnessSensorRealTime_ColorName, // リアルタイム表示用色名称情報
        BrightnessSensorRealTime_ColorValue,// リアルタイム表示用色情報
        BrightnessSensorLastCalib_ColorName,// 直近キャリブレート実施時の色名称情報
        BrightnessSensorLastCalib_ColorValue,// 直近キャリブレート実施時の色データ
        BrightnessSensorLastCalib_ColorUpdateDate,// 直近キャリブレート実施時の色データ更新年月日
        BrightnessSensorLastCalib2_ColorName,    // 直近キャリブレート実施時の色名称情報
        BrightnessSensorLastCalib2_ColorValue,   // 直近キャリブレート実施時の色データ
        BrightnessDriveRateRealTime_ColorName,   // リアルタイム表示用色名称情報
        BrightnessDriveRateRealTime_ColorValue,  // リアルタイム表示用色情報
        BrightnessDriveRateLastCalib_ColorName,  // 直近キャリブレート実施時の色名称情報
        BrightnessDriveRateLastCalib_ColorValue, // 直近キャリブレート実施時の色データ
        AirFilterTemp_Temp,                      // 検出温度情報
        AirFilterTemp_Ad,                        // ADコンバーター値
        AirFilterTemp_Correction,                // 温度補正値
        AirFilterClogSensor_Temp,                // 風量センサー温度
        AirFilterClogSensor_Threshold,           // 目詰まり閾値
        AirFilterClogSensor_Valid,               // 目詰まり信頼性
        AirFilterClogSensor_FanLevel,            // FANレベル
        AirFilterClogSensor_Altitude,            // 推奨高度
        AirFilterClogSensor_ClogCount,           // 目詰まり回数
        FilterClog,                              // 動作状態
        FilterClog_Temperature,                  // 検出温度情報
        FilterClog_Threshold,                    // 目詰まり閾値
        FilterClog_IsValid,                      // 目詰まり信頼性
        FilterClog_Fanmode,                      // FANレベル
        FilterClog_Altitude,                     // 推奨高度
        FilterClog_ClogCount,                    // 目詰まり回数
        ColorBrightnessSensor_Wheel,             // カラーホイール情報
        ColorBrightnessSensor_SegmentName,       // カラーホイール名称情報
        ColorBrightnessSensor_SegmentValue,      // カラーホイール値情報

        // Names that other versions of the callers use for the same values.
        FanRpm = Rpm, CurTmp_degF = TemperatureF, WrnTmp_degC = WarningTemperatureC, WrnTmp_degF = WarningTemperatureF,
        OffTmp_degC = ShutTemperatureC, OffTmp_degF = ShutTemperatureF,
        TargetRpmSlow,                           // 目標回転数（低速）
        RatedRpmSlow,                            // 定格回転数（低速）
        BackupFanRpmAssociate1,                  // 予備ファン1の回転数
        BackupFanRpmAssociate2,                  // 予備ファン2の回転数
        EnvFanRpm,                               // 環境ファンの回転数
    }

}
