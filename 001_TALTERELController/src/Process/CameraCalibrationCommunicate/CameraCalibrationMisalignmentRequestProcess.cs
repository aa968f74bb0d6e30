/*
 * Runs a CameraCalibrationMisalignmentRequestOperation for the given CameraCalibration with a
 * 20000 timeout and stores the value returned by Start in the inherited _result field.
 */
using TALTEREL.Controller.Process.CameraCalibrationCommunicate.Operation;
using TALTEREL.ProjectorInformation;

namespace TALTEREL.Controller.Process.CameraCalibrationCommunicate {
    internal class CameraCalibrationMisalignmentRequestProcess : CameraCalibrationCommunicateProcessBase {
        public static readonly int TIME_OUT = 20 * 1000;

        public CameraCalibrationMisalignmentRequestProcess(CameraCalibrationInfo cameraCalibration, CameraCalibrationCommProcessType type)
            : base(cameraCalibration, type) {
        }

        /// <summary>
        /// Calls the operation directly instead of going through OnExecute. Each call builds a new
        /// operation and overwrites _result.
        /// </summary>
        public void StartProcessSync() {
            var operation = new CameraCalibrationMisalignmentRequestOperation(this.CameraCalibration, TIME_OUT);

            this._result = operation.Start();
        }

        /// <summary>
        /// This override is identical to StartProcessSync.
        /// </summary>
        protected override void OnExecute() {
            var operation = new CameraCalibrationMisalignmentRequestOperation(this.CameraCalibration, TIME_OUT);

            this._result = operation.Start();
        }

    }
}
