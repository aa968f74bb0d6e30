/*
 * Serves as the shared base for network camera communication processes, binding one
 * NetworkCameraInfo and one process type to a CommunicateProcessBase job. Priority is looked up in
 * a static table with four entries: TestConnection 40, GetImage 30, Dio 20 and DisplayStatus 10. A
 * type missing from the table makes Priority throw KeyNotFoundException. Unlike the DigitalLink
 * base, the start and finish hooks do nothing, so no process log is written here. The worker
 * thread is named after the camera's IP address.
 */
using System;
using System.Collections.Generic;
using TALTEREL.ProjectorInformation;

namespace TALTEREL.Controller.Process.NetworkCameraCommunicate
{
    /// <summary>
    /// ネットワークカメラ通信処理(親クラス)
    /// </summary>
    internal abstract class NetworkCameraCommunicateProcessBase : CommunicateProcessBase
    {
        #region メンバ変数

        /// <summary>
        /// ネットワークカメラ通信処理の種類
        /// </summary>
        protected NetworkCameraCommProcessType _type;

        /// <summary>
        /// ネットワークカメラ(通信対象)
        /// </summary>
        protected NetworkCameraInfo _networkCamera = null;

        #endregion

        #region メンバ変数(Public)

        /// <summary>
        /// ネットワークカメラを取得する
        /// </summary>
        public NetworkCameraInfo NetworkCamera { get { return _networkCamera; } }

        /// <summary>
        /// 優先度を取得する
        /// </summary>
        public override int Priority { get { return _priority[_type]; } }


        /// <summary>
        /// 種類を取得する
        /// </summary>
        public NetworkCameraCommProcessType ProcessType { get { return _type; } }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="networkCamera">ネットワークカメラ</param>
        /// <param name="type">ネットワークカメラ通信処理の種類</param>
        public NetworkCameraCommunicateProcessBase(NetworkCameraInfo networkCamera,
                                         NetworkCameraCommProcessType type)
        {
            // Rejecting null here lets getThreadName and derived processes use _networkCamera
            // without checking.
            if (networkCamera == null)
            {
                throw new ArgumentNullException();
            }
            // The caller's object is kept by reference, so derived processes such as the image
            // save update that same instance, for example its LastUpdateDate.
            _networkCamera = networkCamera;

            // Not validated here; an unknown type only fails when Priority is read.
            _type = type;
        }
        #endregion

        #region メソッド(protected)      

        /// <summary>
        /// 通信処理開始直後に実行する処理
        /// </summary>
        protected override void processStarted()
        {
        }

        /// <summary>
        /// 通信処理終了直前に実行する処理
        /// </summary>
        protected override void processFinished()
        {
            //処理なし
        }

        /// <summary>
        /// スレッド名称を取得する
        /// </summary>
        /// <returns>スレッド名称</returns>
        protected override string getThreadName()
        {
            // スレッド名を追加
            return string.Format("Network Camera Communication Thread ({0})", _networkCamera.IpAddress);
        }

        #endregion

        #region 定数

        /// <summary>
        /// ネットワークカメラ通信処理の優先度
        /// </summary>
        private static Dictionary<NetworkCameraCommProcessType, int> _priority = new Dictionary<NetworkCameraCommProcessType, int>()
        {
            { NetworkCameraCommProcessType.TestConnection,          40 },
            { NetworkCameraCommProcessType.GetImage,                30 },
            { NetworkCameraCommProcessType.Dio,                     20 },
            { NetworkCameraCommProcessType.DisplayStatus,           10 }
        };

        #endregion
    }
}
