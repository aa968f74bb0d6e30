/*
 * Pairs an XML file's path with its parsed content object of type T. Info starts as a fresh T,
 * which is why T needs a parameterless constructor.
 */
using SignageXml;

namespace SignageDataManager
{
    /// <summary>
    /// XMLファイル
    /// </summary>
    public class XmlFile<T> where T : XmlBase, new()
    {
        private string _file_path = string.Empty;
        private T _info = new T();

        public string FilePath
        {
            get { return _file_path; }
            set { _file_path = value; }
        }

        public T Info
        {
            get { return _info; }
            // Accepts null, which the converters in SignageDataManager would hit when reading
            // Info.
            set { _info = value; }
        }
    }
}
