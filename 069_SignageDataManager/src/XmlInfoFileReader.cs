/*
 * Loads one XML info document from a file into the XmlBase object handed to the constructor, which
 * each subclass chooses, and exposes it as Info. Path must be set before Read; it starts as an
 * empty string. Read always passes true as the second argument to LoadFromFile.
 */
using System;

using SignageXml;
using SignageXml.Info;

namespace SignageDataManager
{
    class XmlInfoFileReader
    {
        #region Constant field

        private const bool _is_crypt = true;

        #endregion Constatnt field

        #region Private fileds

        private string _filepath = string.Empty;
        private XmlBase _info_xml;

        #endregion Private fields

        #region Properties

        public string Path
        {
            set
            {
                _filepath = value;
            }

            get
            {
                return _filepath;
            }
        }

        public XmlBase Info
        {
            get
            {
                return _info_xml;
            }
        }

        #endregion Properties

        #region Public methods

        public XmlInfoFileReader(XmlBase info_xml)
        {
            _info_xml = info_xml;
        }

        public ErrorId Read()
        {
            try
            {
                // A false return or any exception discards the document and sets Info to null.
                // Because loading goes through that same field, every later Read on this reader
                // then also returns Failed.
                if (!_info_xml.LoadFromFile(_filepath, _is_crypt))
                {
                    _info_xml = null;
                    return ErrorId.Failed;
                }

                return ErrorId.Success;
            }
            catch (Exception)
            {
                _info_xml = null;
                return ErrorId.Failed;
            }
        }

        #endregion Public methods
    }
}
