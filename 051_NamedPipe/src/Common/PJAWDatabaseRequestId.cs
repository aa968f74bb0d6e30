/*
 * String constants naming database request methods, each equal to its identifier, so a MethodName
 * sent over the pipe matches on both sides when both use them.
 */
namespace NamedPipe.Common
{
    /// <summary>
    /// Fourteen data kinds have both a Get and a Set entry; CheckExistData, GetProjector,
    /// SetAllProjectorData, SetUpdateProjectorData and SetComplete have no counterpart.
    /// </summary>
    public static class PJAWDatabaseRequestId
    {
        /// <summary>
        /// Being const, these values are compiled into each using assembly, so changing a value
        /// requires rebuilding every user of it.
        /// </summary>
        public const string CheckExistData = "CheckExistData";
        public const string GetEwsConfigData = "GetEwsConfigData";
        public const string GetDeviceList = "GetDeviceList";
        public const string GetProjectList = "GetProjectList";
        public const string GetCukStatus = "GetCukStatus";
        public const string GetAdjustHistory = "GetAdjustHistory";
        public const string GetGwConfigData = "GetGwConfigData";
        public const string GetScheduleList = "GetScheduleList";
        public const string GetRmiaData = "GetRmiaData";
        public const string GetFirmwareUpdateResult = "GetFirmwareUpdateResult";
        public const string GetLicenseManagerData = "GetLicenseManagerData";
        public const string GetLicenseActivateData = "GetLicenseActivateData";
        public const string GetProjector = "GetProjector";
        public const string GetProjectorList = "GetProjectorList";
        public const string GetProjectorTree = "GetProjectorTree";
        public const string GetDefinitionData = "GetDefinitionData";
        public const string SetEwsConfigData = "SetEwsConfigData";
        public const string SetDeviceList = "SetDeviceList";
        public const string SetProjectList = "SetProjectList";
        public const string SetCukStatus = "SetCukStatus";
        public const string SetAdjustHistory = "SetAdjustHistory";
        public const string SetGwConfigData = "SetGwConfigData";
        public const string SetScheduleList = "SetScheduleList";
        public const string SetRmiaData = "SetRmiaData";
        public const string SetFirmwareUpdateResult = "SetFirmwareUpdateResult";
        public const string SetLicenseManagerData = "SetLicenseManagerData";
        public const string SetLicenseActivateData = "SetLicenseActivateData";
        public const string SetAllProjectorData = "SetAllProjectorData";
        public const string SetUpdateProjectorData = "SetUpdateProjectorData";
        public const string SetProjectorList = "SetProjectorList";
        public const string SetProjectorTree = "SetProjectorTree";
        public const string SetDefinitionData = "SetDefinitionData";
        public const string SetComplete = "SetComplete";
    }


}
