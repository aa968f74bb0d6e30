/*
 * Common base for camera-calibration communication processes. It holds the CameraCalibrationInfo
 * and the process type, and it turns the type into a priority through a static table. It also
 * fills in the template hooks of CommunicateProcessBase. Subclasses supply OnExecute, build an
 * operation from CameraCalibration, and store the operation's ErrorId in _result. The start and
 * finish hooks do nothing here, and the thread name includes the calibration user name.
 */
using TALTEREL.ProjectorInformation;
using System;
using System.Collections.Generic;

namespace TALTEREL.Controller.Process.CameraCalibrationCommunicate
{
    /// <summary>
    /// カメラキャリブレーション通信プロセスの基底クラス
    /// </summary>
    internal abstract class CameraCalibrationCommunicateProcessBase : CommunicateProcessBase
    {
        #region メンバ変数
        /// <summary>
        /// プロセスキー
        /// </summary>
        protected CameraCalibrationInfo _cameraCalibration;

        /// <summary>
        /// プロセス種別
        /// </summary>
        protected CameraCalibrationCommProcessType _type;

        #endregion メンバ変数

        #region プロパティ

        /// <summary>
        /// カメラキャリブレーション
        /// </summary>
        public CameraCalibrationInfo CameraCalibration
        {
            get { return _cameraCalibration; }
        }

        /// <summary>
        /// プロセスの発行優先度
        /// </summary>
        public override int Priority
        {
            // The type is looked up in _priority with the indexer. A
            // CameraCalibrationCommProcessType that is not in the table makes this getter throw
            // KeyNotFoundException. Among the nine listed types, Start has the largest value (40)
            // and End the smallest (10).
            get { return _priority[_type]; }
        }

        /// <summary>
        /// プロセス種別
        /// </summary>
        public CameraCalibrationCommProcessType ProcessType
        {
            get { return _type; }
        }

        #endregion プロパティ

        #region フィールド

        /// <summary>
        /// プロセスの発行優先度の設定
        /// </summary>
        private static Dictionary<CameraCalibrationCommProcessType, int> _priority = new Dictionary<CameraCalibrationCommProcessType, int>()
        {
            // ジョブ通信プロセス
            { CameraCalibrationCommProcessType.Start,                           40 },     // 開始
            { CameraCalibrationCommProcessType.GetProjectList,                  30 },     // プロジェクトリスト取得
            { CameraCalibrationCommProcessType.CheckGeoWebServiceStatus,        25 },     // GEOサービス状態監視
            { CameraCalibrationCommProcessType.SetGeoCukRecalibration,          24 },     // 再実施命令発行
            { CameraCalibrationCommProcessType.GetGeoCukAdjustResult,           20 },     // CUKの調整結果取得
            { CameraCalibrationCommProcessType.SetGeoCukMisalignment,           18 },     // ずれ検知要求
            { CameraCalibrationCommProcessType.GetRMIAInformation,              15 },     // RMInspectorにおける検査情報の取得
            { CameraCalibrationCommProcessType.SetIXRITECScheduleListInfo,         14 },     // MMCS側のスケジュール情報設定
            { CameraCalibrationCommProcessType.End,                             10 },     // カメラキャリブレーション終了
        };

        #endregion フィールド

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="cameraCalibration">カメラキャリブレーション情報</param>
        /// <param name="type">プロセス種別</param>
        public CameraCalibrationCommunicateProcessBase(CameraCalibrationInfo cameraCalibration, CameraCalibrationCommProcessType type)
        {
            // A null info is rejected here. CameraCalibration, getThreadName and the operations
            // built by subclasses then dereference it without further checks.
            if (cameraCalibration == null)
            {
                throw new ArgumentNullException();
            }
            _cameraCalibration = cameraCalibration;
            _type = type;
        }
        #endregion コンストラクタ

        #region テンプレートメソッド

        /// <summary>
        /// プロセスが開始前に呼ばれる処理
        /// </summary>
        protected override void processStarted()
        {
        }

        /// <summary>
        /// プロセスが完了した直後に呼ばれる処理
        /// </summary>
        protected override void processFinished()
        {
        }

        /// <summary>
        /// プロセスが動作しているスレッドの名前を取得する
        /// </summary>
        /// <returns>プロセスの動作スレッド名</returns>
        protected override string getThreadName()
        {
            // The name uses the UserName of the info given to the constructor. For example,
            // UserName "user1" gives "Camera Calibration Communication Thread (user1)", and a null
            // UserName leaves the parentheses empty.
            return string.Format("Camera Calibration Communication Thread ({0})", _cameraCalibration.UserName);
        }
        #endregion テンプレートメソッド
    }
}
