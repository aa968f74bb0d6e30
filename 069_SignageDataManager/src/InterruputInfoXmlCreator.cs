/*
 * Builds an interrupt info document holding a single item for one piece of content, with its
 * start, end and duration times and the given address and host name. The constructor only stores
 * the values. Create derives the content kind from the content file name using the base class's
 * extension lookup, and fills Info only when that kind is known, setting the shared result to
 * Success. Name gives the file name from the start and end times.
 */
using System;
using System.Collections.Generic;

using BRIROREN.Common;
using SignageXml;
using SignageXml.Info;
using ItemTypeAttribute = FlatContentXml.ItemTypeAttribute;

namespace SignageDataManager
{
    internal class InterruputInfoXmlCreator : XmlCreator
    {
        #region Constant fields

        /// <summary>
        /// File name pattern: start and end formatted with HHmmss, joined by a hyphen, with the .ir
        /// extension.
        /// </summary>
        private const string INTERRUPT_INFO_XML_NAME = "{0:HHmmss}-{1:HHmmss}.ir";
        private const string INTERRUPT_INFO_VERSION = "1.0";

        #endregion Constant fields

        #region Private fields

        private string _content_info;
        private SignageTimeSpan _start;
        private SignageTimeSpan _end;
        private SignageTimeSpan _duration;
        private string _ip_addr;
        private string _host_name;
        private InterruptInfoXml _interrupt_info_xml;

        #endregion Private fields

        #region Properties

        public override string Name
        {
            get
            {
                return string.Format(INTERRUPT_INFO_XML_NAME, _start, _end);
            }
        }

        public override XmlBase Info
        {
            get
            {
                return _interrupt_info_xml;
            }
        }

        #endregion Properties

        #region Public methods

        public InterruputInfoXmlCreator(string content_info, SignageTimeSpan start, SignageTimeSpan end, SignageTimeSpan duration, string ip_addr, string host_name)
        {
            _content_info = content_info;
            _start = start;
            _end = end;
            _duration = duration;
            _ip_addr = ip_addr;
            _host_name = host_name;
        }

        public override ErrorId Create()
        {
            ItemTypeAttribute type = getContentType(_content_info);

            // An extension the lookup does not list, for example .mp3 or a name with no extension,
            // leaves Info unset and returns _result unchanged, which starts as Failed.
            if (type != ItemTypeAttribute.unknown)
            {
                _interrupt_info_xml = new InterruptInfoXml();
                _interrupt_info_xml.Version = INTERRUPT_INFO_VERSION;
                _interrupt_info_xml.ItemList = new ItemListXmlElement<InterruptItemXmlElement>();

                InterruptItemXmlElement item = new InterruptItemXmlElement();
                item.Type = type;
                item.ItemInfo = _content_info;
                // Times and duration are stored as the strings that SignageTimeSpan.ToString
                // produces.
                item.StartTime.ContentString     = _start.ToString();
                item.EndTime.ContentString       = _end.ToString();
                item.Duration                    = _duration.ToString();
                item.IpAddress = _ip_addr;
                item.HostName = _host_name;

                _interrupt_info_xml.ItemList.List.Add(item);

                _result = ErrorId.Success;
            }

            return _result;
        }

        #endregion Public methods
    }
}
