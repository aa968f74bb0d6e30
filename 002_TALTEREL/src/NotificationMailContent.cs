/*
 * Holds one notification mail for a device: a generated mail id, the device information and its
 * status, and the sender and recipient addresses. It also carries the subject, body, memo, the
 * time the condition was detected and the path of a system log file. The public constructor fills
 * every field, while the private parameterless one and the public setters let a serializer rebuild
 * an instance. The two XmlElement attributes on ProjectorInfo let XML serialization write a
 * ProjectorInfo or a FlatPanelInfo under its own element name.
 */
using System;
using System.Collections.Generic;
using TALTEREL.ProjectorInformation;
using System.Xml.Serialization;
using System.IO;

namespace TALTEREL
{
    [Serializable]
    public class NotificationMailContent
    {
        public NotificationMailContent(DeviceInfoBase projectorInfo, string subject, string body, string systemLogFileFullPathString, string sourceMailAddressString, List<string> destinationMailAddressStringList, DateTime detectionDateTime, string memoString) 
        {
            // Each constructed mail gets a new id; a rebuilt instance takes its id from the MailId
            // setter instead.
            _mailId = Guid.NewGuid();
            _projectorInfo = projectorInfo;
            // Reading Status here means projectorInfo must not be null.
            _projectorStatus = projectorInfo.Status;
            _systemLogFileFullPathString = systemLogFileFullPathString;
            _sourceMailAddress = sourceMailAddressString;
            // The caller's list object is stored, not copied, so later changes to it show up in
            // this mail.
            _destinationMailAddressList = destinationMailAddressStringList;
            _detectionDateTime = detectionDateTime;
            _memoString = memoString;
            _subjectString = subject;
            _bodyString = body;
        }

        public Guid MailId
        {
            get { return _mailId; }
            set { _mailId = value; }
        }

        /// <summary>
        /// Only these two runtime types have an element name mapped; a DeviceInfoBase of any other
        /// type has none here.
        /// </summary>
        [XmlElement(ElementName = "ProjectorInfo", Type = typeof(ProjectorInfo))]
        [XmlElement(ElementName = "FlatPanelInfo", Type = typeof(FlatPanelInfo))]
        public DeviceInfoBase ProjectorInfo
        {
            get { return _projectorInfo; }
            set { _projectorInfo = value; }
        }

        /// <summary>
        /// Projecor Status
        /// </summary>
        public ProjectorStatus ProjectorStatus
        {
            get { return _projectorStatus; }
            set { _projectorStatus = value; }
        }

        /// <summary>
        /// System Log Full Path
        /// </summary>
        public string SystemLogFileFullPath
        {
            get { return _systemLogFileFullPathString; }
            set { _systemLogFileFullPathString = value; }
        }

        /// <summary>
        /// Source E-mail Address
        /// </summary>
        public string SourceMailAddress
        {
            get { return _sourceMailAddress; }
            set { _sourceMailAddress = value; }
        }

        /// <summary>
        /// 顧客メールアドレスList
        /// </summary>
        public List<string> DestinationMailAddressList
        {
            get { return _destinationMailAddressList; }
            set { _destinationMailAddressList = value; }
        }

        /// <summary>
        /// 検知日時
        /// </summary>
        public DateTime DetectionDateTime
        {
            get { return _detectionDateTime; }
            set { _detectionDateTime = value; }
        }

        /// <summary>
        /// Subject
        /// </summary>
        public string SubjectString
        {
            get { return _subjectString; }
            set { _subjectString = value; }
        }
        /// <summary>
        /// Body
        /// </summary>
        public string BodyString
        {
            get { return _bodyString; }
            set { _bodyString = value; }
        }

        /// <summary>
        /// 備考
        /// </summary>
        public string Memo
        {
            get { return _memoString; }
            set { _memoString = value; }
        }

        /// <summary>
        /// ログファイルが存在するか。
        /// </summary>
        public bool HasSystemLogFile
        {
            // Checks the disk on every read. File.Exists returns false rather than throwing for a
            // null, empty or invalid path, so such a path simply reads as no log file.
            get { return System.IO.File.Exists(_systemLogFileFullPathString); }
        }

        private NotificationMailContent() { }

        private Guid _mailId;
        private DeviceInfoBase _projectorInfo;
        private ProjectorStatus _projectorStatus;
        private List<string> _destinationMailAddressList;
        private DateTime _detectionDateTime;
        /// <summary>
        /// These empty defaults apply only to the private constructor; the public one overwrites
        /// them with whatever it is given, including null.
        /// </summary>
        private string _systemLogFileFullPathString = string.Empty;
        private string _sourceMailAddress = string.Empty;
        private string _subjectString = string.Empty;
        private string _bodyString = string.Empty;
        private string _memoString = string.Empty;
    }
}
