/*
 * Turns one TelopDeliveryInfo into a TelopInfoXml content-info document. The constructor only
 * stores the paths and the settings object. Create builds a fresh TelopInfoXml, fills in the fixed
 * version and id, the current time and the file names, and maps each display setting to the text
 * form the XML carries. Info returns that object afterwards and is null until Create has run.
 * TelopDataManager.CreateTelopDeliveryInformation drives it through the XmlCreator base.
 */
#region Using Directeves

using System.IO;
using TelopXml;
using TelopXml.Info;

#endregion

namespace TelopDataManager
{
    /// <summary>
    /// コンテンツ配信情報XMLクラス
    /// </summary>
    internal class ContentInfoXmlCreator : XmlCreator
    {
        #region Private Constant
        private const string CONTENT_INFO_XML_NAME = "{0}.info";
        private const string CONTENTS_INFO_VERSION = "1.0";
        private const string CONTENTS_URL_FORMAT = "./contents/{0}/{1}";
        #endregion

        #region Private Constant

        private string _path;
        private string _filename;
        private string _textname;
        private string _title = string.Empty;

        TelopInfoXml _content_info_xml;

        TelopDeliveryInfo _telopInfo = new TelopDeliveryInfo();

        #endregion

        #region Public Property
        /// <summary>
        /// 出力塗名
        /// </summary>
        public override string Name
        {
            // Appends .info to the whole file name with its extension kept, so a filepath ending
            // in news.txt gives news.txt.info.
            get { return string.Format(CONTENT_INFO_XML_NAME, _filename); }
        }

        /// <summary>
        /// XML情報
        /// </summary>
        public override XmlBase Info
        {
            get { return _content_info_xml; }
        }
        #endregion

        #region Contructor

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ContentInfoXmlCreator(string filepath, string textpath, TelopDeliveryInfo telop)
        {
            _path = filepath;
            // Only the last path part goes into Label and Name, while _path keeps the full path
            // for ExtendProperty.FilePath.
            _filename = Path.GetFileName(filepath);
            _textname = Path.GetFileName(textpath);
            // Create reads this object, so it must be non-null by the time Create runs.
            _telopInfo = telop;
        }

        #endregion

        #region Public Functions

        /// <summary>
        /// コンテンツ配信情報XMLを生成する
        /// </summary>
        /// <returns></returns>
        public override void Create()
        {
            // Each call builds a new object, so a second Create discards the earlier result and
            // stamps a new time.
            _content_info_xml = new TelopInfoXml();

            _content_info_xml.Version = CONTENTS_INFO_VERSION;
            _content_info_xml.UpdateDateTime.Content = System.DateTime.Now;
            _content_info_xml.Label = _filename;
            _content_info_xml.Id = "0001";

            // The text file is referred to by its file name under tmp/telop, whatever folder
            // textpath pointed to.
            _content_info_xml.Telop = string.Format(@"tmp/telop/{0}", _textname);
            // BackPosition is used verbatim inside the thumbnail name: a value of top gives
            // thumbnail/telop/telop_top.png.
            _content_info_xml.Thumbnail = string.Format(@"thumbnail/telop/telop_{0}.png", _telopInfo.BackPosition);

            _content_info_xml.Position = _telopInfo.BackPosition;
            _content_info_xml.Aliment = _telopInfo.ScrollPosition;
            // Alpha is dropped, so the default white gives "255, 255, 255".
            _content_info_xml.Color = _telopInfo.FontColor.R.ToString() + ", " + _telopInfo.FontColor.G.ToString() + ", " + _telopInfo.FontColor.B.ToString();
            // Only the exact string Large maps to "4"; any other value, including the empty
            // default, gives "2".
            _content_info_xml.Size = (_telopInfo.CharFontSize == "Large") ? "4" : "2";

            _content_info_xml.Band = new TelopInfoBandXml();
            // A transmission of exactly 100 turns the band off; any other value, including an
            // out-of-range one, leaves it on.
            _content_info_xml.Band.Enable = (_telopInfo.BackTransmission == 100) ? "false" : "true";
            _content_info_xml.Band.Color = _telopInfo.BackColor.R.ToString() + ", " + _telopInfo.BackColor.G.ToString() + ", " + _telopInfo.BackColor.B.ToString();

            // Worked example: a BackTransmission of 30 gives 70 here, then 0.70 after the
            // division, written as "0.70".
            float f = (100 - _telopInfo.BackTransmission);      // 透過度=100-透過率

            f /= 100;                                           // 0.0～1.0で表記
            // Clamps results for inputs outside 0–100: 120 gives -0.2 and becomes 0, and -50 gives
            // 1.5 and becomes 1.
            if (f < 0)
            {
                f = 0;
            }
            else if (f > 1)
            {
                f = 1;
            }
            _content_info_xml.Band.Transmittance = f.ToString("F2");


            _content_info_xml.Scroll = new TelopInfoScrollXml();

            _content_info_xml.Scroll.Enable = _telopInfo.ScrollDisplay.ToString().ToLower();

            // Matching is exact and case-sensitive, so an empty or unknown speed stays "0".
            string speed = "0";
            if (_telopInfo.ScrollSpeed == "Low")
            {
                speed = "1";
            }
            else if (_telopInfo.ScrollSpeed == "Normal")
            {
                speed = "2";
            }
            else if (_telopInfo.ScrollSpeed == "Fast")
            {
                speed = "3";
            }
            _content_info_xml.Scroll.Speed = speed;

            string count = "0";
            // 99 is written as 0, the same text as a stored count of 0. Any other value, including
            // a negative one, is written as its decimal number.
            if (_telopInfo.ScrollRepeatCount == 99)
            {
                count = "0";
            }
            else
            {
                count = _telopInfo.ScrollRepeatCount.ToString();
            }
            _content_info_xml.Scroll.Repeat = count;

            _content_info_xml.Scroll.Waittime = _telopInfo.ScrollRepeatWaitTime.ToString();

            _content_info_xml.ExtendProperty.FilePath = _path;
        }

        #endregion
    }
}
