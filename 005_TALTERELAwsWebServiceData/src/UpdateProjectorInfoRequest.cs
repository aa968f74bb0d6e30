/*
 * Carries a list of device IDs. The setter keeps the list non-null on write, and the getter reads
 * a null field as empty.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace TALTEREL.AwsWebService.Data
{
    /// <summary>
    /// プロジェクタ情報変更リクエストクラス
    /// </summary>
    [DataContract]
    public class UpdateProjectorInfoRequest : SessionRequest
    {
        // デバイスIDリスト
        private List<Guid> _devicelist;

        /// <summary>
        /// デバイスIDリスト
        /// </summary>
        [DataMember()]
        public List<Guid> DeviceList
        {
            get
            {
                // The fallback list is not stored, so items added to it while the field is null
                // are lost.
                return
                    _devicelist != null ?
                    _devicelist :
                    new List<Guid>();
            }
            set
            {
                _devicelist = value != null ?
                    value :
                    new List<Guid>();
            }
        }

        /// <summary>
        /// オブジェクト コンストラクタ
        /// </summary>
        private UpdateProjectorInfoRequest()
        {
            // Starts with an empty list; because the constructor is private, only code inside the
            // class can run it.
            _devicelist = new List<Guid>();
        }
    }
}
