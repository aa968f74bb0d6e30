/*
 * Connects to a projector, confirms that it identifies itself, downloads its packed PJMI
 * definition file and loads the definitions inside it into DefinitionManager. Start in the base
 * class builds the communicator through the createDeviceCommunication override here and then runs
 * Execute. Execute stops at the first failed step and leaves that step's ErrorId in _result.
 * getPJMI fetches the raw bytes. loadPJMI unpacks them into a temporary folder, reads the single
 * .UPD library file and hands its definition file list to DefinitionManager. It deletes the
 * temporary folders on every path out.
 */
using System;
using Privatra.Crypt;
using System.Collections.Generic;
using System.IO;

using Ionic.Zip;

using Privatra.Comm.Projector;
using Privatra.Comm.Projector.PjHttp;

using TALTEREL.Definition;
using TALTEREL.ProjectorInformation;

namespace TALTEREL.Controller.Process
{
    /// <summary>
    /// Represents operation that download PJMI file and upload it to device.
    /// </summary>
    internal class DownloadPJMIFileOperation : PjCommunicateOperationBase
    {
        #region "Private Constant"

        private const string SUPPORT_MANUFACTURE = "Lorvolin";

        #endregion

        #region "Constructors"

        /// <summary>
        /// Initializes a new instance of the <see cref="DownloadPJMIFileOperation"/> class.
        /// </summary>
        /// <param name="projector">The instance of <see cref="DeviceInfoBase"/> class that represents the projector.</param>
        public DownloadPJMIFileOperation(DeviceInfoBase projector)
            : base(projector)
        { }

        #endregion

        #region "Protected Method"

        protected override ProjectorCommunication createDeviceCommunication()
        {
            // Unlike the base factory, this one passes three extra numeric arguments (0, 2, 0)
            // before the model name.
            return new ProjectorCommunication(this._projector.IpAddress,
                                              this._projector.UserName,
                                              this._projector.Password,
                                              this._projector.PJLinkPassword,
                                              ConfigManager.Instance.AdvanceWarningConfig.General.NtControlPortNumber,
                                              0, 2, 0,
                                              this._projector.ModelName);
        }

        protected override void Execute()
        {
            // The operation is refused only when both the user name and the password are empty; if
            // either one is set, it goes on.
            if (string.IsNullOrEmpty(this._projector.UserName) && string.IsNullOrEmpty(this._projector.Password))
            {
                _result = ErrorId.E_PJC_NO_USERPASSWORD;
                return;
            }

            string modelName;
            // The model name query tells whether the device answers at all; its value is only
            // checked for emptiness and is not used later.
            _result = this.getCommandResponse(DefinitionManager.Instance.GetModelNameMisCommand(),
                                              out modelName);
            if (_result != ErrorId.E_OK)
            {
                return;
            }

            // When the model name comes back empty, the serial number query is tried as a second
            // way to get an identifying answer.
            if (string.IsNullOrEmpty(modelName))
            {
                _result = getCommandResponse(DefinitionManager.Instance.GetSerialNumberCommand(),
                                             out modelName);
                if (_result != ErrorId.E_OK)
                {
                    return;
                }

                if (string.IsNullOrEmpty(modelName))
                {
                    _result = ErrorId.E_PJC_NO_USERPASSWORD;
                    return;
                }
            }

            byte[] pjmiData;
            // The PJMI bytes are fetched only after the device has answered one of the
            // identification queries.
            this._result = getPJMI(out pjmiData);
            if (this._result != ErrorId.E_OK)
            {
                return;
            }

            // getPJMI can report E_OK and still leave the data null, because reading FileData may
            // fail silently, so an empty result is turned into a format error here.
            if (pjmiData == null || pjmiData.Length == 0)
            {
                _result = ErrorId.ERR_INVALID_PJMI_FORMAT;
                return;
            }

            _result = loadPJMI(pjmiData);
        }

        #endregion

        #region "Private Method"

        /// <summary>
        /// Sends a single PJMICommand and returns the mapped communication result. Any exception
        /// thrown while reading FileData is swallowed, which leaves data null.
        /// </summary>
        private ErrorId getPJMI(out byte[] data)
        {
            data = null;

            PJMICommand comm = new PJMICommand();
            // This uses the one-argument mapping, so a timeout becomes ERR_PJC_TIMEOUT whichever
            // protocol was used.
            ErrorId ret = PjCommUtility.CommResultToErrorId(this._pjCom.SendCommands(new List<CommandBase>() { comm }));
            try
            {
                data = comm.FileData;
            }
            catch
            { }

            return ret;
        }

        private ErrorId loadPJMI(byte[] data)
        {
            // Each call gets its own temporary folder, so concurrent loads do not unpack into the
            // same place.
            string tempFolder = TempManager.Instance.GetUniqueTempFolder();
            string tempDefinitionFolder = null;

            try
            {
                if (!Compress.DecompressFolder(data, tempFolder, true))
                {
                    return ErrorId.E_PJC_INVALID_PJMI;
                }

                string[] updFiles = Directory.GetFiles(tempFolder, "*.UPD");
                // Exactly one .UPD file must be present. An archive with none, or with two or
                // more, gets E_PJC_NO_UPD_FILE.
                if (updFiles == null || updFiles.Length != 1)
                {
                    return ErrorId.E_PJC_NO_UPD_FILE;
                }

                string defLibFile = updFiles[0];
                DeviceProfileLibManager defManager = new DeviceProfileLibManager();
                ErrorId ret = defManager.Load(defLibFile);
                if (ret != ErrorId.E_OK)
                {
                    return ret;
                }

                // The folder that holds the definition files is recorded before LoadPJMI runs, so
                // the finally block deletes it even if LoadPJMI throws. An empty DefSetFileList
                // throws here and ends up as E_PJC_INTERNAL_ERROR.
                tempDefinitionFolder = Path.GetDirectoryName(defManager.Library.DefSetFileList[0]);
                // The finally block deletes the definition files after this call returns, so
                // LoadPJMI must finish reading them before it returns.
                return DefinitionManager.Instance.LoadPJMI(defManager.Library.Version.Version,
                                                           defManager.Library.DefSetFileList);
            }
            catch (Exception ex)
            {
                Logger.Instance.WriteTrace("Exception occured in loading PJMI.", ex);
                return ErrorId.E_PJC_INTERNAL_ERROR;
            }
            finally
            {
                // This stays null if the code failed before the library was loaded. In that case
                // only the unpack folder is removed.
                if (tempDefinitionFolder != null)
                {
                    Utility.DeleteFolder(tempDefinitionFolder);
                }

                Utility.DeleteFolder(tempFolder);
            }
        }

        #endregion
    }
}
