using System;
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace TALTEREL.RemoteInterface.Data {
    /// <summary>
    /// 定義ファイル情報
    /// </summary>
    [DataContract]
    public class DefinitionInfo {
        /// <summary>
        /// バージョン
        /// </summary>
        [DataMember]
        public Version Version { get; set; }

        /// <summary>
        /// ファイルリスト
        /// </summary>
        [DataMember]
        public List<string> Files { get; set; }
    }
}
