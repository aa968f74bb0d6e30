/*
 * Holds three agreement version strings, for GeoPro, CUK and web service, each kept as given text.
 */
using System;

namespace PJAWDataList
{
    [Serializable]
    public class RmiaData
    {
        /// <summary>GeoPro協定バージョン</summary>
        public string RMIAGeoProVersion { get; set; }
        /// <summary>CUK協定バージョン</summary>
        public string RMIACukVersion { get; set; }
        /// <summary>WebService協定バージョン</summary>
        public string RMIAWebServiceVersion { get; set; }
    }
}
