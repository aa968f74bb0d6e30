/*
 * Reader preset to load one file into a new ContentInfoXml document through the base
 * XmlInfoFileReader.
 */
using SignageXml;
using SignageXml.Info;

namespace SignageDataManager
{
    class ContentInfoXmlReader : XmlInfoFileReader
    {
        #region Public methods

        public ContentInfoXmlReader()
            : base(new ContentInfoXml())
        {
        }

        #endregion Public methods
    }
}
