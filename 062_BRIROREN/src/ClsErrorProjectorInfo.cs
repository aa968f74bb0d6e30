/*
 * Gathers the values kept for one projector in an error record: index, names, check time, error
 * and diagnosis states, detail text and serial number. Every value is a string with no
 * initializer, so each starts null and is stored as given, without parsing or validation.
 */
namespace BRIROREN
{
    public class ClsErrorProjectorInfo
    {
        private string _ProjIndex;
        private string _ProjName;
        private string _GroupName;
        /// <summary>
        /// Kept as text rather than a DateTime, so the code that fills and reads it handles any
        /// formatting or ordering of check times.
        /// </summary>
        private string _CheckedTime;
        private string _ErrorStatus;
        private string _SelfDiagnosis;
        private string _SelfTest;
        private string _DetailInfo;
        private string _SerialNo;


        public string ProjIndex
        {
            get { return _ProjIndex; }
            set { _ProjIndex = value; }
        }

        public string ProjName
        {
            get { return _ProjName; }
            set { _ProjName = value; }
        }

        public string GroupName
        {
            get { return _GroupName; }
            set { _GroupName = value; }
        }

        public string CheckedTime
        {
            get { return _CheckedTime; }
            set { _CheckedTime = value; }
        }

        public string ErrorStatus
        {
            get { return _ErrorStatus; }
            set { _ErrorStatus = value; }
        }

        public string SelfDiagnosis
        {
            get { return _SelfDiagnosis; }
            set { _SelfDiagnosis = value; }
        }

        public string SelfTest
        {
            get { return _SelfTest; }
            set { _SelfTest = value; }
        }

        public string DetailInfo
        {
            get { return _DetailInfo; }
            set { _DetailInfo = value; }
        }

        public string SerialNo
        {
            get { return _SerialNo; }
            set { _SerialNo = value; }
        }
    }
}
