using System.Diagnostics;
using TALTEREL.Definition;
using TALTEREL.ModelInformation;
using TALTEREL.ProjectorInformation;

namespace TALTEREL.Controller.Process
{
    /// <summary>
    /// This is a class to test if communication between the PC and the PJ can be carried out.
    /// </summary>
    internal class TestConnectionProcess : PjCommunicateProcessBase
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="projector">Projector instance.</param>
        /// <param name="type">The communication process name.</param>
        public TestConnectionProcess(DeviceInfoBase projector,
            CommProcessType type)
            : base(projector, type)
        {
        }

        #region Protected method.
        /// <summary>
        /// Start of synchronous process.
        /// </summary>
        protected override void OnExecute()
        {
            string serialNumber = string.Empty;
            // Starts true so that registered projectors, which skip the model query, can still
            // take the Updated download branch below.
            bool isMisCommandSuccessful = true;

            // Get the model name if it has not already been registered.
            if (!_projector.IsRegistered)
            {
                GetModelInfoOperation getModelTypeOperation = new GetModelInfoOperation(_projector);
                _result = getModelTypeOperation.Start();
                // Read before the error check. When false, the serial number is not read, and only
                // an Unknown model type leads to the download below.
                isMisCommandSuccessful = getModelTypeOperation.IsMisCommandSuccessful;
                if (_result != ErrorId.NoError)
                {
                    // _result keeps the failing error, and the connection test is not run.
                    return;
                }

                // Later steps use the device information this operation produced.
                _projector = getModelTypeOperation.DeviceInfo;

                // Get the serial number.
                if (isMisCommandSuccessful)
                {
                    GetSerialNumberOperation getSerialNumber = new GetSerialNumberOperation(_projector);
                    _result = getSerialNumber.Start();
                    if (_result != ErrorId.NoError)
                    {
                        return;
                    }

                    serialNumber = getSerialNumber.SerialNumber;
                }
            }
            else
            {
                if (DefinitionManager.Instance.ExistsNewModelInfo(_projector))
                {
                    if (ModelDefinitionType.Updated == _projector.ModelType)
                    {
                        _projector = DefinitionManager.Instance.CreateDeviceInfo(_projector);
                    }
                    else
                    {
                        // Update model information when beginning communication with the PJ and the PJMI has been updated on PC.
                        DefinitionManager.Instance.RefreshModelInfo(_projector);
                    }
                }
            }

            // Confirm connection when in the updated state or the type has yet to be classified.
            if ((isMisCommandSuccessful && ModelDefinitionType.Updated == _projector.ModelType)
                || ModelDefinitionType.Unknown == _projector.ModelType)
            {
                // Download PJMI.
                DownloadPJMIFileOperation downloadPJMIOperation = new DownloadPJMIFileOperation(_projector);
                // A failed download is only logged; _result is left unchanged, and the test
                // continues with the definitions already on the PC.
                ErrorId error = downloadPJMIOperation.Start();

                // This is as usual if the PJMI cannot be downloaded.
                if (error != ErrorId.NoError)
                {
                    Logger.Instance.WriteTrace(EventLogEntryType.Warning,
                        error, "Failed to download PJMI.");
                }

                // Recreate the device information if the model type is now classified.
                bool isSupported;
                // Asked again because the download may have supplied a definition for this model.
                ModelDefinitionType modelType = DefinitionManager.Instance.GetModelType(_projector.ModelName, out isSupported);
                if (ModelDefinitionType.Unknown != modelType)
                {
                    _projector = DefinitionManager.Instance.CreateDeviceInfo(_projector);
                }
            }

            // Applied only here, after any recreation of the device information above, so the
            // value lands on the instance the test uses. Empty means no serial number was read,
            // and the existing one is kept.
            if (!string.IsNullOrEmpty(serialNumber))
            {
                _projector.SerialNumber = serialNumber;
            }

            // Create ComuBase instance.
            TestConnectionOperation testConnectionOperation =
                TestConnectionOperationFactory.CreateTestConnectionOperation(_projector);

            // Execute.
            _result = testConnectionOperation.Start();
        }
        #endregion
    }
}
