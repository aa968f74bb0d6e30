/*
 * Session request for an environment history file covering one projector over a time range. The
 * start and end travel as strings in a fixed format, and StartDate and EndDate parse them again on
 * every read, without caching.
 */
using System;
using System.Runtime.Serialization;
using System.Globalization;
using TALTEREL.RemoteInterface.Data;

namespace TALTEREL.AwsWebService.Data {
    /// <summary>
    /// 環境履歴ファイル作成要求
    /// </summary>
    [DataContract]
    public class CreateEnvironmentHistoryFileRequest : SessionRequest {
        /// <summary>
        /// Both date getters parse only this exact pattern with the invariant culture. A value
        /// using dashes, or one missing the seconds field, fails to parse.
        /// </summary>
        private const string DATE_TIME_FORMAT = "yyyy/MM/dd HH:mm:ss";

        /// <summary>
        /// 対象プロジェクタの一意識別子
        /// </summary>
        [DataMember]
        public Guid ProjectorId { get; set; }
        
        private string _startDateTime;
            
        /// <summary>
        /// 計測開始日時(取得開始日時)
        /// </summary>
        [DataMember]
        public string StartDateTime {
            get { return _startDateTime; }
            set { _startDateTime = value; }
        }
        
        /// <summary>
        /// 計測開始日時(DateTime型)
        /// </summary>
        public DateTime StartDate {
            get {
                DateTime startDate;
                // TryParseExact returns false instead of throwing, for a null string as well as a
                // malformed one.
                bool parseResult = DateTime.TryParseExact(
                    _startDateTime, DATE_TIME_FORMAT,
                    DateTimeFormatInfo.InvariantInfo, DateTimeStyles.NoCurrentDateDefault, out startDate);
                if (parseResult == false) {
                    // A failed start parse yields DateTime.MinValue, the earliest representable
                    // value.
                    startDate = DateTime.MinValue;
                }
                return startDate;
            }
        }

        private string _endDateTime;
                
        /// <summary>
        /// 計測終了日時(取得終了日時)
        /// </summary>
        [DataMember]
        public string EndDateTime {
            get { return _endDateTime; }
            set { _endDateTime = value; }
        }

        /// <summary>
        /// 計測終了日時(DateTime型)
        /// </summary>
        public DateTime EndDate {
            get {
                DateTime endDate;
                bool parseResult = DateTime.TryParseExact(
                    _endDateTime, DATE_TIME_FORMAT,
                    DateTimeFormatInfo.InvariantInfo, DateTimeStyles.NoCurrentDateDefault, out endDate);
                if (parseResult == false) {
                    // A failed end parse yields DateTime.MaxValue. If both parses fail, the pair
                    // spans the whole DateTime range.
                    endDate = DateTime.MaxValue;
                }
                return endDate;
            }
        }

        /// <summary>
        /// Backing field for BeAllInfos; it reads as false unless set.
        /// </summary>
        private bool _bAllInfos;

        /// <summary>
        /// 全項目取得要求有無
        /// </summary>
        [DataMember]
        public bool BeAllInfos {
            get { return _bAllInfos; }
            set { _bAllInfos = value; }
        }

    }

}
