/*
 * Reader preset to load one file into a new ScheduleInfoXml document through the base
 * XmlInfoFileReader.
 */
using SignageXml;
using SignageXml.Info;

namespace SignageDataManager
{
    class ScheduleInfoXmlReader : XmlInfoFileReader
    {
        #region Public methods

        public ScheduleInfoXmlReader()
            : base(new ScheduleInfoXml())
        {
        }

        #endregion Public methods
    }
}
