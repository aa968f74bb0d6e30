using System;
using System.Collections.Generic;
using TALTEREL.DataAccesser;
using TALTEREL.DeviceIdList;
using Privatra.Crypt;

namespace TALTEREL.Controller
{
    /// <summary>
    /// Management class of "PJAW_deviceidlist.xml".
    /// </summary>
    public class DeviceIdManager
    {
        private static DeviceIdManager _instance = new DeviceIdManager();

        /// <summary>
        /// Instance of <see cref="DeviceIdManager"/>.
        /// </summary>
        public static DeviceIdManager Instance
        {
            get { return _instance; }
        }

        private DeviceIdManager()
        {
            setFile();
        }

        IDataAccess<DeviceIdListInfo> _deviceIdListAccess;

        DeviceIdListInfo _deviceIdList = new DeviceIdListInfo();

        /// <summary>
        /// Get list of registered device IDs in "PJAW_deviceidlist.xml".
        /// </summary>
        public List<RegistedDeviceIdInfo> RegistedDeviceIdList
        {
            get
            {
                if (_deviceIdList.DeviceIdList != null)
                {
                    return _deviceIdList.DeviceIdList;
                }
                else
                {
                    return new List<RegistedDeviceIdInfo>();
                }
            }
        }

        /// <summary>
        /// Load config file "PJAW_deviceidlist.xml".
        /// </summary>
        public ErrorId Load()
        {
            setFile();

            // A successful read that yields null is treated as a missing file.
            if (_deviceIdListAccess.GetData(out DeviceIdListInfo info) && info != null)
            {
                _deviceIdList = info;
                return 0;
            }
            else
            {
                // The in-memory list is saved to recreate the file. The result of that save is not
                // returned. The caller always gets DeviceIdListFileNotFound.
                Save();
                return ErrorId.DeviceIdListFileNotFound;
            }
        }

        /// <summary>
        /// Save config file "PJAW_deviceidlist.xml".
        /// </summary>
        public ErrorId Save()
        {
            setFile();

            if (!_deviceIdListAccess.SetData(_deviceIdList))
            {
                return ErrorId.DeviceIdListFileSaveFailed;
            }
            return 0;
        }

        /// <summary>
        /// Returns how many of the list file and its .bak copy were detected as zero-filled and
        /// rewritten, so the result is 0, 1 or 2. Any exception is logged and the count reached so
        /// far is returned.
        /// </summary>
        public int RecoveryZeroFile()
        {
            int result = 0;

            try
            {
                string serialFilePath = ApplicationInfo.DeviceIdListFile;

                //PJAW_deviceidlist.xml file
                if(Crypt.IsFilledZeroFile(serialFilePath))
                {
                    Logger.Instance.WriteInfoTrace("Recover PJAW_deviceidlist.xml");
                    // This replaces the shared accessor with one that has different flags. The
                    // next call to setFile restores the normal accessor.
                    _deviceIdListAccess = new XmlFileAccess<DeviceIdListInfo>(serialFilePath, false, true);
                    if(null != _deviceIdListAccess)
                    {
                        // The current in-memory list is written over the zero-filled file. This
                        // relies on the list having been loaded first.
                        if(_deviceIdListAccess.SetData(_deviceIdList))
                        {
                            ++result;
                        }
                    }
                }

                //PJAW_deviceidlist.xml.bak file
                string serialFilBakPath = serialFilePath + ".bak";
                // The .bak copy is checked and recovered independently of the main file.
                if (Crypt.IsFilledZeroFile(serialFilBakPath))
                {
                    Logger.Instance.WriteInfoTrace("Recover PJAW_deviceidlist.xml.bak");
                    _deviceIdListAccess = new XmlFileAccess<DeviceIdListInfo>(serialFilBakPath, false, true);
                    if (null != _deviceIdListAccess)
                    {
                        if (_deviceIdListAccess.SetData(_deviceIdList))
                        {
                            ++result;
                        }
                    }
                }
            }
            catch(Exception exc)
            {
                Logger.Instance.WriteTrace(exc);
            }

            return result;
        }

        /// <summary>
        /// Get deviceId from devicename and serial number.
        /// </summary>
        /// <param name="modelName">Projector device name from <see cref="PJAW.DefinitionManager.ProjectorModelNames"/>.</param>
        /// <param name="serialNumber">【×】LAN address</param>
        /// <param name="deviceId"></param>
        /// <returns>
        /// True: Successful retrieval by modelName and serialNumber. deviceId is set.<br />
        /// False: Failed to get modelName or serialNumber. deviceId is set to <see cref="Guid.Empty"/>.
        /// </returns>
        public bool TryGetDeviceId(string modelName, string serialNumber, out Guid deviceId)
        {
            deviceId = Guid.Empty;
            RegistedDeviceIdInfo findInfo = null;
            // This locks on the list object. Load replaces that object, so a lookup that runs
            // during Load may lock a different instance from an add.
            lock (_deviceIdList)
            {
                // The match requires both the model name and the serial number to be equal, using
                // ordinal string equality. The first match is returned.
                findInfo = _deviceIdList.DeviceIdList.Find(item => (item.ModelName == modelName && item.SerialNumber == serialNumber));
            }

            if (findInfo == null)
            {
                return false;
            }

            deviceId = findInfo.Id;

            return true;
        }

        /// <summary>
        /// Add deviceId to "PJAW_deviceidlist.xml".
        /// Overwrite existing data if deviceName and serialNumber exist.
        /// </summary>
        /// <param name="modelName">Projector device name from <see cref="PJAW.DefinitionManager.ProjectorModelNames"/>.</param>
        /// <param name="serialNumber">【×】LAN address</param>
        /// <param name="deviceId"></param>
        /// <param name="isSaveRequired">For saving with "true" after adding.</param>
        /// <returns>
        /// 0: Successfully added. Or "false" is specified for "true".<br />
        /// Other: Failed to save. errorID is returned..
        /// </returns>
        public ErrorId AddDeviceId(string modelName, string serialNumber, Guid deviceId, bool isSaveRequired)
        {
            if (string.IsNullOrEmpty(modelName))
            {
                return ErrorId.DeviceIdListModelNameIsEmpty;
            }

            if (string.IsNullOrEmpty(serialNumber))
            {
                return ErrorId.DeviceIdListSerialNumberIsEmpty;
            }

            // Both the empty GUID and the all-nines GUID are rejected as device IDs.
            if (deviceId == Guid.Empty || deviceId == new Guid("99999999-9999-9999-9999-999999999999"))
            {
                return ErrorId.DeviceIdListInvalidDeviceId;
            }

            lock (_deviceIdList)
            {
                // Despite the summary comment, an existing entry with the same model name and
                // serial number is not overwritten. The method returns AlreadyRegistered instead.
                if (_deviceIdList.DeviceIdList.Find(item => (item.ModelName == modelName && item.SerialNumber == serialNumber)) != null)
                {
                    return ErrorId.DeviceIdListAlreadyRegistered;
                }

                RegistedDeviceIdInfo info = new RegistedDeviceIdInfo(modelName, serialNumber, deviceId);

                _deviceIdList.DeviceIdList.Add(info);

                // The save runs while the lock is still held, so concurrent adds wait for the file
                // write to finish.
                if (isSaveRequired)
                {
                    return Save();
                }
            }

            return 0;
        }

        private void setFile()
        {
            string fileName = ApplicationInfo.DeviceIdListFile;
            _deviceIdListAccess = new XmlFileAccess<DeviceIdListInfo>(fileName, true, true);
        }
    }
}
