/*
 * Base for classes that build one block of mail text from a device's info. The constructor rejects
 * a null device, so subclasses can read _deviceInfo without checking it.
 */
using System;
using TALTEREL.ProjectorInformation;

namespace TALTEREL.Controller.Notification.Mail
{
    abstract class MailContentInfoCreatorBase
    {
        protected DeviceInfoBase _deviceInfo;

        public MailContentInfoCreatorBase( DeviceInfoBase deviceInfo )
        {
            if ( deviceInfo == null )
            {
                throw new ArgumentNullException();
            }
            _deviceInfo = deviceInfo;
        }

        public abstract string CreateInfo();
    }
}
