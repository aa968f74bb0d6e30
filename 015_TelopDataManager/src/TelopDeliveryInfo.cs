/*
 * Mutable record of one telop delivery: its operation type, list keys, generated content-info XML,
 * file path and the display settings for font, scroll and background band. Fields start with
 * usable defaults rather than null: white text on black, scrolling on, BackTransmission 100 and
 * empty strings. TelopDataManager stores these objects in its manual or schedule list, FileManager
 * saves them as last info, and ContentInfoXmlCreator turns the display settings into XML text.
 */
using TelopXml;
using System.Drawing;

namespace TelopDataManager
{
    public class TelopDeliveryInfo
    {
        /// <summary>
        /// Key used when removing an entry from the manual list.
        /// </summary>
        private int _fileindex;
        /// <summary>
        /// Backs both ListNo and ScheduleListNo, and is the key that schedule-list removal matches
        /// on.
        /// </summary>
        private int _scheduleListNo;
        private TelopOperationType _ope_type;
        /// <summary>
        /// Null until assigned; CreateTelopDeliveryInformation fills it with the built
        /// TelopInfoXml.
        /// </summary>
        private XmlBase _content_info;
        /// <summary>
        /// Reads the static DEFAULT_FILE_PATH at construction, so changing that static affects only
        /// objects made afterwards.
        /// </summary>
        private string _file_path = TelopDeliveryInfo.DEFAULT_FILE_PATH;
        private string _charFont = string.Empty;
        /// <summary>
        /// Only the exact text Large selects the larger XML size; any other value, including an
        /// empty one, gives the smaller size.
        /// </summary>
        private string _charFontSize = string.Empty;
        /// <summary>
        /// Only R, G and B reach the XML; alpha is ignored.
        /// </summary>
        private Color _fontColor = Color.White;
        /// <summary>
        /// Written to the XML as lowercase true or false.
        /// </summary>
        private bool _scrollDisplay = true;
        private string _scrollPosition = string.Empty;
        /// <summary>
        /// Expected to be Low, Normal or Fast, matched case-sensitively; anything else is written
        /// as speed 0.
        /// </summary>
        private string _scrollSpeed = string.Empty;
        /// <summary>
        /// 99 is written to the XML as 0, the same as a stored 0.
        /// </summary>
        private int _scrollRepeatCount;
        private string _scrollRepeatWaitTime = string.Empty;
        /// <summary>
        /// Used both as the XML Position and inside the thumbnail file name.
        /// </summary>
        private string _backPosition = string.Empty;
        /// <summary>
        /// A percentage of background transmission: 100 disables the band, and values outside 0–100
        /// are clamped when converted to transmittance.
        /// </summary>
        private int _backTransmission = 100;
        private Color _backColor = Color.Black;
        private string _inputText = string.Empty;
        private int _contentNo;
        private string _contentListBaseName = string.Empty;
        private string _contentListChangedName = string.Empty;
        public int FileIndex
        {
            get
            {
                return _fileindex;
            }

            set
            {
                _fileindex = value;
            }
        }

        public XmlBase ContentInfo
        {
            get
            {
                return _content_info;
            }

            set
            {
                _content_info = value;
            }
        }

        public int ListNo
        {
            get
            {
                return _scheduleListNo;
            }

            set
            {
                _scheduleListNo = value;
            }
        }

        public int ScheduleListNo
        {
            get
            {
                return _scheduleListNo;
            }

            set
            {
                _scheduleListNo = value;
            }
        }

        public string FilePath
        {
            get
            {
                return _file_path;
            }

            set
            {
                _file_path = value;
            }
        }

        public TelopOperationType OpeType
        {
            get
            {
                return _ope_type;
            }

            set
            {
                _ope_type = value;
            }
        }

        public string CharFont
        {
            get
            {
                return _charFont;
            }

            set
            {
                _charFont = value;
            }
        }

        public string CharFontSize
        {
            get
            {
                return _charFontSize;
            }

            set
            {
                _charFontSize = value;
            }
        }

        public Color FontColor
        {
            get
            {
                return _fontColor;
            }

            set
            {
                _fontColor = value;
            }
        }

        public bool ScrollDisplay
        {
            get
            {
                return _scrollDisplay;
            }

            set
            {
                _scrollDisplay = value;
            }
        }

        public string ScrollPosition
        {
            get
            {
                return _scrollPosition;
            }

            set
            {
                _scrollPosition = value;
            }
        }

        public string ScrollSpeed
        {
            get
            {
                return _scrollSpeed;
            }

            set
            {
                _scrollSpeed = value;
            }
        }

        public int ScrollRepeatCount
        {
            get
            {
                return _scrollRepeatCount;
            }

            set
            {
                _scrollRepeatCount = value;
            }
        }

        public string ScrollRepeatWaitTime
        {
            get
            {
                return _scrollRepeatWaitTime;
            }

            set
            {
                _scrollRepeatWaitTime = value;
            }
        }

        public string BackPosition
        {
            get
            {
                return _backPosition;
            }

            set
            {
                _backPosition = value;
            }
        }

        public int BackTransmission
        {
            get
            {
                return _backTransmission;
            }

            set
            {
                _backTransmission = value;
            }
        }

        public Color BackColor
        {
            get
            {
                return _backColor;
            }

            set
            {
                _backColor = value;
            }
        }

        public string InputText
        {
            get
            {
                return _inputText;
            }

            set
            {
                _inputText = value;
            }
        }

        public int ContentNo
        {
            get
            {
                return _contentNo;
            }

            set
            {
                _contentNo = value;
            }
        }

        public string ContentListBaseName
        {
            get
            {
                return _contentListBaseName;
            }

            set
            {
                _contentListBaseName = value;
            }
        }

        public string ContentListChangedName
        {
            get
            {
                return _contentListChangedName;
            }

            set
            {
                _contentListChangedName = value;
            }
        }

        /// <summary>
        /// A public static field rather than a const, so any code can reassign it.
        /// </summary>
        public static string DEFAULT_FILE_PATH = string.Empty;

    }
}
