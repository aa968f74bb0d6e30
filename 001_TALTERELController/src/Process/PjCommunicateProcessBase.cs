/*
 * Base class for communication processes that run on their own thread for one device. It adds the
 * device, the process type and a priority looked up from a fixed table for that type. Between
 * processStarted and processFinished it listens to the device's ModelInfoChanged event, which sets
 * a flag subclasses can check, and it logs the start and end of the run.
 */
using System;
using System.Collections.Generic;
using System.Threading;

using Privatra.Comm.Projector;
using Privatra.Comm.Projector.NtControl;
using Privatra.Comm.Projector.PjHttp;
using Privatra.Comm.Projector.PjLink;

using TALTEREL.Controller.Process.PjCommunicate;
using TALTEREL.ModelInformation;
using TALTEREL.ProjectorInformation;

namespace TALTEREL.Controller.Process
{
    /// <summary>
    /// Represents base class of communicate process routine for device.
    /// </summary>
    internal abstract class PjCommunicateProcessBase : CommunicateProcessBase
    { 
        #region "Protected Field"

        protected DeviceInfoBase _projector;

        /// <summary>
        /// The process type selects the entry in the priority table and is exposed as ProcessType.
        /// </summary>
        protected CommProcessType _type;

        /// <summary>
        /// This is cleared at each start and set if the device's model information changes during
        /// the run.
        /// </summary>
        protected bool _isModelChanged;

        #endregion
        
        #region "Public Property"

        /// <summary>
        /// Gets projector
        /// </summary>
        public DeviceInfoBase Projector
        { get { return _projector; } }

        public override int Priority
        {
            get
            {
                // The dictionary indexer throws for any CommProcessType that has no entry in
                // _priority, so each type used must be listed there.
                return _priority[this._type];
            }
        }

        /// <summary>
        /// Gets process type.
        /// </summary>
        public CommProcessType ProcessType 
        { 
            get { return this._type; } 
        }

        #endregion

        #region "Constructors"

        public PjCommunicateProcessBase(DeviceInfoBase projector, CommProcessType type)
        {
            if (projector == null) { throw new ArgumentNullException(); }
            _projector = projector;
            _type = type;
        }

        #endregion

        #region "Protected Method"

        protected override void processStarted()
        {
            this._isModelChanged = false;

            // The subscription made here is removed in processFinished. The two must stay paired
            // so the handler does not stay attached to the device after the run.
            this._projector.ModelInfoChanged += this.Device_ModelInfoChanged; 
            
            PjCommLogger.WritePjCommunicateProcessLog(this, PjCommLogger.ProcessLogType.Started);
           
        }

        protected override void processFinished()
        {
            this._projector.ModelInfoChanged -= this.Device_ModelInfoChanged;
            PjCommLogger.WritePjCommunicateProcessLog(this, PjCommLogger.ProcessLogType.Finished);
        }

        protected override string getThreadName()
        {
            // For a device named "Hall A" this gives "PJ Communication Thread (Hall A)".
            return string.Format("PJ Communication Thread ({0})", _projector.Name);
        }

        protected void Device_ModelInfoChanged(object sender, System.EventArgs e)
        {
            _isModelChanged = true;
        }

        #endregion

        #region "Private Static Field"

        /// <summary>
        /// Related types share a value, so AutoUpdate and ManualUpdate both get 10, and Control and
        /// SignalControl both get 20.
        /// </summary>
        private static Dictionary<CommProcessType, int> _priority = new Dictionary<CommProcessType, int>
        {
            { CommProcessType.AutoUpdate, 10 },
            { CommProcessType.ManualUpdate, 10 }, 
            { CommProcessType.Control, 20 },
            { CommProcessType.SignalControl, 20 },
            { CommProcessType.GetImage, 30 },
            { CommProcessType.TestConnection, 40 }
        };

        #endregion
    }
}
