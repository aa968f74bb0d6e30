/*
 * Pairs a projector index with a key index as two strings, both null until set and not checked
 * against any list.
 */
namespace BRIROREN
{
    public class ClsKeyRelationInfo
    {
        private string _ProjIndex;
        private string _KeyIndex;

        public string ProjIndex
        {
            get { return _ProjIndex; }
            set { _ProjIndex = value; }
        }

        public string KeyIndex
        {
            get { return _KeyIndex; }
            set { _KeyIndex = value; }
        }
    }
}
