/*
 * Reports whether an LS backup exists, with its directory path and file-name list. FileList starts
 * null, not empty.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace TALTEREL.RemoteInterface.Data
{
    [DataContract]
    public class LsStateInfo
    {
        [DataMember]
        public bool IsExist { get; set; }
        [DataMember]
        public string BackupDirectoryPath { get; set; }
        [DataMember]
        public List<string> FileList { get; set; }
    }
}
