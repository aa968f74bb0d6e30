/*
 * Base for actors that save one server file to a local destination. Run checks the signage
 * download quota and free disk space, skips the transfer when the destination already exists, and
 * hands the transfer to the subclass run. It then encrypts the written file in place, except for
 * content files.
 */
using System;
using BRIROREN.Common;
using BRIROREN.Proc.SignageProcess.Data;
using Dorvitro.Comm.Projector.Signage;

namespace BRIROREN.Proc.SignageProcess.Actor
{
    public abstract class SignageSaveFileActorBase : SignageExecuteActorBase
    {
        protected const bool _is_crypt = true;

        #region private member

        protected string _srcfilePath = string.Empty;
        protected string _destFilePath = string.Empty;

        #endregion


        #region public method

        public SignageSaveFileActorBase(string srcFilePath, string destFilePath)
        {
            _srcfilePath = srcFilePath;
            _destFilePath = destFilePath;
        }

        public override bool Run(ref ExecuteActorDataBase exeActorData)
        {
            // On a quota or disk error, the result goes into OneScheduleResult and Run returns
            // false without transferring.
            var capacity = checkCapacity();
            if (ProcessResults.Completed == capacity)
            {
                if (false == System.IO.File.Exists(_destFilePath))
                {
                    var result = this.run(ref exeActorData);

                    // Content-file saves return right after the transfer and are never encrypted;
                    // every other save type is encrypted only when the transfer succeeded.
                    if (this is SignageSaveContentFileActor)
                    {
                        return result;
                    }

                    if (result)
                    {
                        result = this.encrypt(_destFilePath);
                    }

                    return result;
                }
                // An existing destination counts as success with a fresh success response, so
                // repeated runs do not download again.
                _response = new SignageResponseData(new SignageResponse(ResultCode.Success));
                return true;
            }

            exeActorData.OneScheduleResult = capacity;
            return false;
        }

        #endregion

        #region private method

        /// <summary>
        /// Download quota is checked before free disk space, so when both fail the result is
        /// Error_CapacityOver.
        /// </summary>
        private ProcessResults checkCapacity()
        {
            var brirorenData = ClsBRIRORENDataControl.GetInstance();

            // Check download capacity.
            if (brirorenData.Signage.IsDownloadCapacityFull())
            {
                return ProcessResults.Error_CapacityOver;
            }

            // Check empty space of the device.
            if (brirorenData.Signage.IsNotEmptyDriveRemain())
            {
                return ProcessResults.Error_NoFreeSpace;
            }

            return ProcessResults.Completed;
        }

        private bool encrypt(string filePath)
        {
            try
            {
                // Source and target are the same path, so the plain file is replaced by its
                // encrypted form; any exception gives false.
                Privatra.Crypt.Crypt.SaveEncryptFile(filePath, filePath);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        #endregion



        protected abstract bool run(ref ExecuteActorDataBase exeActorData);
    }
}
