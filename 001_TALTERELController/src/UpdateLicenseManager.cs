/*
 * Applies a license file to the device through a native wrapper, but first checks that the file's
 * location matches the configured server location. UpdateLicense runs the sequence: it reads
 * activation info from the file to get a location id, compares that id with the gateway settings,
 * applies the file, uploads license data on success, and deletes the file once both checks pass.
 * One wrapper instance, held by the singleton, serves every native call.
 */
using System;
using System.Text;
using System.IO;

using TALTEREL.GatewayConfig;
using TALTEREL.Controller;
using System.Runtime.Serialization.Json;
using TALTEREL.RemoteInterface.Data;
using TALTEREL.Controller.DBUpload;

namespace TALTEREL.Controller
{
    public class UpdateLicenseManager
    {
        /// <summary>
        /// Built eagerly when the type initializes; the private constructor leaves Instance as the
        /// only way in.
        /// </summary>
        private static UpdateLicenseManager _instance = new UpdateLicenseManager();

        private DevDllWrap _devWrapper = new DevDllWrap();

        public static UpdateLicenseManager Instance
        {
            get { return UpdateLicenseManager._instance; }
        }

        private UpdateLicenseManager()
        {
        }

        ~UpdateLicenseManager()
        {
        }

        public ErrorId UpdateLicense(string filePath)
        {
            try
            {
                string locationId = null;
                ErrorId ret = GetActivationInfoPlusFromFile(filePath, out locationId);

                if (ret != ErrorId.ErrorNone)
                {
                    return ret;
                }

                GwSettingConfig serverInfo = GwSettingManager.Instance.GetServerInfo(false);
                // A mismatch counts only when both ids are non-empty, so a file or server without
                // a location id passes.
                if (!string.IsNullOrEmpty(locationId) && !string.IsNullOrEmpty(serverInfo.LocationId) &&
                    serverInfo.LocationId != locationId)
                {
                    return ErrorId.ErrorLicenseSite;
                }

                ret = SetLicenseWithFile(filePath);
                if (ret == ErrorId.ErrorNone)
                {
                    PJAWDBUpload.UploadDBLicenseData();
                }

                // Reached whether or not applying succeeded, while the early returns above leave
                // the file in place.
                File.Delete(filePath);

                return ret;
            }
            catch
            {
                // Any exception, including one from File.Delete, is reported as ErrorException.
                return ErrorId.ErrorException;
            }
        }

        public ErrorId GetActivationInfoPlusFromFile(string filePath, out string locationId)
        {
            locationId = string.Empty;
            try
            {
                // This call reports the buffer size needed; zero or less takes the else branch,
                // which always fails.
                int length = _devWrapper.getActivationInfoPlusFromFileLength(filePath, filePath.Length);
                if (length > 0)
                {
                    StringBuilder buffer = new StringBuilder(length);
                    buffer.Length = 0;
                    buffer.Clear();
                    // commRet is tested only after parsing, so locationId can be filled even when
                    // the native call reports failure.
                    int commRet = _devWrapper.getActivationInfoPlusFromFile(filePath, filePath.Length, buffer, length);

                    if (buffer.Length > 0)
                    {
                        DataContractJsonSerializer serializer =
                            new DataContractJsonSerializer(typeof (RMActivationFileInfoPlus));

                        RMActivationFileInfoPlus retInfo =
                            (RMActivationFileInfoPlus)
                                serializer.ReadObject(new MemoryStream(Encoding.UTF8.GetBytes(buffer.ToString())));

                        // Only the first entry's LocationID is used; an empty array throws and
                        // becomes the activation error.
                        locationId = retInfo.SWA750[0].LocationID;
                    }

                    if (commRet != 0)
                    {
                        return ErrorId.ErrorLicenseGetActivationInfoPlusFromFile;
                    }
                }
                else
                {
                    StringBuilder buffer = new StringBuilder(0);
                    _devWrapper.getActivationInfoFromFile(filePath, filePath.Length, buffer, 0);

                    return ErrorId.ErrorLicenseGetActivationInfoPlusFromFile;
                }
            }
            catch (Exception ex)
            {
                Logger.Instance.WriteTrace(ex);
                return ErrorId.ErrorLicenseGetActivationInfoPlusFromFile;
            }

            return ErrorId.ErrorNone;
        }

        public ErrorId SetLicenseWithFile(string filePath)
        {
            int commRet;

            // Every nonzero native result maps to the same activation-info error code.
            commRet = _devWrapper.setLicenseWithFile(filePath, filePath.Length);
            if (commRet != 0)
            {
                return ErrorId.ErrorLicenseGetActivationInfoPlusFromFile;
            }

            return ErrorId.ErrorNone;
        }
    }
}
