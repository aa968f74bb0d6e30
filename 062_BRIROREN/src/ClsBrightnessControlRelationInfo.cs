/*
 * Pairs a projector index with a brightness-control index as two strings, both null until set;
 * nothing checks that either refers to an existing entry.
 */
namespace BRIROREN
{
    public class ClsBrightnessControlRelationInfo
    {
        private string _ProjIndex;
        private string _BrightnessControlIndex;

        public string ProjIndex
        {
            get { return _ProjIndex; }
            set { _ProjIndex = value; }
        }

        public string BrightnessControlIndex
        {
            get { return _BrightnessControlIndex; }
            set { _BrightnessControlIndex = value; }
        }
    }
}
