/*
 * Wraps a CameraCalibrationCukEndOperation as a process. Each of its two entry points builds a
 * fresh operation from the shared CameraCalibration with a 20000 timeout and keeps the value
 * returned by Start in _result.
 */
using TALTEREL.Controller.Process.CameraCalibrationCommunicate.Operation;
using TALTEREL.ProjectorInformation;

namespace TALTEREL.Controller.Process.CameraCalibrationCommunicate {
    internal class CameraCalibrationCukEndProcess : CameraCalibrationCommunicateProcessBase {
        /// <summary>
        /// This is 20 * 1000 = 20000, and it is passed unchanged to every operation this class
        /// creates.
        /// </summary>
        public static readonly int TIME_OUT = 20 * 1000;

        public CameraCalibrationCukEndProcess(CameraCalibrationInfo cameraCalibration, CameraCalibrationCommProcessType type)
            : base(cameraCalibration, type) {
        }

        public void StartProcessSync() {
            var operation = new CameraCalibrationCukEndOperation(this.CameraCalibration, TIME_OUT);

            this._result = operation.Start();
        }
        
        /// <summary>
        /// Does the same steps as StartProcessSync, so a later call replaces the earlier _result.
        /// </summary>
        protected override void OnExecute() {
            var operation = new CameraCalibrationCukEndOperation(this.CameraCalibration, TIME_OUT);

            this._result = operation.Start();
        }
    }
}
