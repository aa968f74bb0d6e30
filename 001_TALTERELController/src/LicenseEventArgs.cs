using TALTEREL.Activation;
using System;

namespace TALTEREL.Controller
{
    public class LicenseEventArgs : EventArgs
    {
        private LicenseInfo _info;

        public LicenseInfo Info
        {
            get { return _info; }
        }

        public LicenseEventArgs(LicenseInfo info)
        {
            _info = info;
        }
    }
}
