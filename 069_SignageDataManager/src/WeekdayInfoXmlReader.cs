/*
 * Reader preset to load one file into a new WeekdayInfoXml document through the base
 * XmlInfoFileReader.
 */
using SignageXml;
using SignageXml.Info;

namespace SignageDataManager
{
    class WeekdayInfoXmlReader : XmlInfoFileReader
    {
        #region Public methods

        public WeekdayInfoXmlReader()
            : base(new WeekdayInfoXml())
        {
        }

        #endregion Public methods
    }
}
