/*
 * Enumerates the kinds of data list this library exchanges, with None as the zero value.
 */
namespace PJAWDataList
{
    public enum PJAWDataListId
    {
        /// <summary>なし</summary>
        None,
        /// <summary>EwsConfigData</summary>
        EwsConfigData,
        /// <summary>DeviceList</summary>
        DeviceList,
        /// <summary>
        /// Members take implicit values in declaration order from None at 0, so GeoCukProjectList
        /// is 3; inserting a member shifts every later value and any stored number would map to a
        /// different member.
        /// </summary>
        GeoCukProjectList,
        GeoCukStatus,
        GeoCukHistory,
        GwConfigData,
        /// <summary>ScheduleList</summary>
        ScheduleList,
        /// <summary>RmiaData</summary>
        RmiaData,
        /// <summary>FirmwareUpdateResult</summary>
        FirmwareUpdateResult,
        LicenseManagerData,
        LicenseActivateData,
        /// <summary>ProjectorData</summary>
        ProjectorData,
        /// <summary>ProjectorList</summary>
        ProjectorList,
        /// <summary>ProjectorTree</summary>
        ProjectorTree
    }
}
