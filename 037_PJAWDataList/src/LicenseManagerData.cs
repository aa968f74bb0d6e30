/*
 * Groups a request code with a list of license entries, each with status, type name and start and
 * end dates, and a list of locations, each with ID, user name and password.
 */
using System;
using System.Collections.Generic;

namespace PJAWDataList
{
    [Serializable]
    public class LicenseManagerData
    {
        public string RequestCode { get; set; }
        public List<LicenseStatusInfo> StatusList { get; set; }
        public List<LocationInfo> LocationList { get; set; }
    }

    public class LicenseStatusInfo
    {
        public Int32 Status { get; set; }
        public string TypeName { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
    }    
    public class LocationInfo
    {
        public string LocationID { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
    }
}
