/*
 * Runs a CameraCalibrationRequestCukStartLoginOperation built from the CameraCalibration with a
 * 20000 timeout and keeps the value returned by Start in _result, whether it is called through
 * StartProcessSync or OnExecute.
 */
using TALTEREL.Controller.Process.CameraCalibrationCommunicate.Operation;
using TALTEREL.ProjectorInformation;

namespace TALTEREL.Controller.Process.CameraCalibrationCommunicate {
    internal class CameraCalibrationRequestCukStartProcess : CameraCalibrationCommunicateProcessBase {

        /// <summary>
        /// 20 * 1000 = 20000, handed to the operation constructor as its timeout argument.
        /// </summary>
        public static readonly int TIME_OUT = 20 * 1000;

        public CameraCalibrationRequestCukStartProcess(CameraCalibrationInfo cameraCalibration, CameraCalibrationCommProcessType type)
            : base(cameraCalibration, type) {
        }

        public void StartProcessSync() {
            var operation = new CameraCalibrationRequestCukStartLoginOperation(this.CameraCalibration, TIME_OUT);

            this._result = operation.Start();
        }

        /// <summary>
        /// Same as StartProcessSync: each run creates a new operation and replaces the previous
        /// _result.
        /// </summary>
        protected override void OnExecute() {
            var operation = new CameraCalibrationRequestCukStartLoginOperation(this.CameraCalibration, TIME_OUT);

            this._result = operation.Start();
        }
    }
}
