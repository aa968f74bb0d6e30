/*
 * Runs a CameraCalibrationCukRecalibrationRequestOperation against the shared CameraCalibration
 * with a 20000 timeout. StartProcessSync and OnExecute both do this and leave the returned value
 * in _result.
 */
using TALTEREL.Controller.Process.CameraCalibrationCommunicate.Operation;
using TALTEREL.ProjectorInformation;

namespace TALTEREL.Controller.Process.CameraCalibrationCommunicate {
    internal class CameraCalibrationRecalibrationRequestProcess : CameraCalibrationCommunicateProcessBase {
        public static readonly int TIME_OUT = 20 * 1000;

        public CameraCalibrationRecalibrationRequestProcess(CameraCalibrationInfo cameraCalibration, CameraCalibrationCommProcessType type)
            : base(cameraCalibration, type) {
        }

        public void StartProcessSync() {
            var operation = new CameraCalibrationCukRecalibrationRequestOperation(this.CameraCalibration, TIME_OUT);

            this._result = operation.Start();
        }

        /// <summary>
        /// Mirrors StartProcessSync, so any change to the operation or the timeout has to be made
        /// in both methods.
        /// </summary>
        protected override void OnExecute() {
            var operation = new CameraCalibrationCukRecalibrationRequestOperation(this.CameraCalibration, TIME_OUT);

            this._result = operation.Start();
        }
    }
}
