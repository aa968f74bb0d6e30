/*
 * Holds the inputs and outputs of one ElectricPowerLogGetter run. The projector and model are
 * fixed at construction, while the date list, the result code and the progress percentage are
 * written by the getter while it runs.
 */
using System.Collections.Generic;

namespace BRIROREN.Proc.ElectricPowerLog
{
    public class ElectricPowerLogGetterData
    {
        public enum Results
        {
            NO_ERROR,
            ERR_CANNOT_CONNECT_PJ,
            ERR_ILLEGAL_RESPONSE,
            ERR_COMMUNICATION_FAULT,
            NONE
        }

        private ClsProjectorInfo _pjInfo;
        private ClsBRIRORENModelInfo _modelInfo;
        private List<System.DateTime> _list = null;
        /// <summary>
        /// Stays NONE until the getter records a result, which happens only when the connection
        /// check fails or at least one date is processed.
        /// </summary>
        private Results _result = Results.NONE;
        private int _progressValue = 0;

        public ClsProjectorInfo PjInfo
        {
            get { return _pjInfo; }
        }

        public ClsBRIRORENModelInfo ModelInfo
        {
            get { return _modelInfo; }
        }

        public List<System.DateTime> List
        {
            get { return _list; }
            set { _list = value; }
        }

        public Results Result
        {
            get { return _result; }
            set { _result = value; }
        }

        public int ProgressValue
        {
            get { return _progressValue; }
        }

        public ElectricPowerLogGetterData(ClsProjectorInfo pjInfo,ClsBRIRORENModelInfo modelInfo)
        {
            _pjInfo = pjInfo;
            _modelInfo = modelInfo;
        }

        /// <summary>
        /// Stores the value as given, without any range check.
        /// </summary>
        public void SetProgress(int value)
        {
            _progressValue = value;
        }
    }
}
