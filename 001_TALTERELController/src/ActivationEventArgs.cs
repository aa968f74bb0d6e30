/*
 * Carries an ActivationInfo to event handlers; it is set once in the constructor and read through
 * Info.
 */
using System;
using TALTEREL.Activation;
using System.Net.NetworkInformation;

namespace TALTEREL.Controller
{
    public class ActivationEventArgs : EventArgs
    {
        private ActivationInfo _info;
        public ActivationInfo Info
        {
            get { return _info; }
        }
        public ActivationEventArgs(ActivationInfo info)
        {
            _info = info;
        }
    }
}
