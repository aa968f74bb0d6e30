/*
 * Holds the settings for one DIO run: the exposure level, a list of System.Drawing.Point cutout
 * positions, the execution interval, and two mask flags for person detection and popup detection.
 * Both paths that store a level, the Level setter and the full constructor, run it through
 * convert22to30 first. The parameterless constructor leaves all fields at their defaults,
 * including a null cutout list, while the other sets all five at once.
 */
using TALTEREL.ProjectorInformation;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace TALTEREL.RemoteInterface.Data
{
    /// <summary>
    /// DIO設定情報クラス
    /// </summary>
    [DataContractAttribute]
    public class RemoteDioSetting
    {
        /// <summary>
        /// 露光レベル
        /// </summary>
        private DioLevel    _level;

        /// <summary>
        /// 切り出し位置リスト
        /// </summary>
        private List<Point> _cutoutList;

        /// <summary>
        ///  実行間隔
        /// </summary>
        private int         _interval;
        
        /// <summary>
        /// 人物検知時のマスク使用
        /// </summary>
        private bool        _personDetMask;
        
        /// <summary>
        /// ポップアップ検知時のマスク使用
        /// </summary>
        private bool        _popupDet;

        /// <summary>
        /// レベル変換
        /// </summary>
        /// <param name="Level">露光レベル</param>
        /// <returns>露光レベル</returns>
        private TALTEREL.ProjectorInformation.DioLevel convert22to30(TALTEREL.ProjectorInformation.DioLevel Level)
        {
            if (Level == DioLevel.LOW)
            {
                Level = DioLevel.LOW;
            }
            else if (Level == DioLevel.MIDDLE)
            {
                Level = DioLevel.MIDDLE;
            }
            else if (Level == DioLevel.HIGH)
            {
                Level = DioLevel.HIGH;
            }

            return Level;
        }

        /// <summary>
        /// 露光レベル
        /// </summary>
        [DataMemberAttribute]
        public DioLevel Level 
        {
            get
            {
                return _level;
            }
            set
            {
                // Writes go through convert22to30, so a level set after construction or during
                // deserialization is handled like one passed to the constructor.
                _level = convert22to30(value);
            }
        }

        /// <summary>
        /// 切り出し位置リスト
        /// </summary>
        [DataMemberAttribute]
        public List<Point> CutoutList 
        {
            get
            {
                // Returns the stored list itself, so a caller's changes to it are seen by this
                // object and by anyone else holding the same list.
                return _cutoutList;
            }
            set
            {
                // The reference is kept, not copied, and null is accepted.
                _cutoutList = value;
            }
        }

        /// <summary>
        /// 実行間隔
        /// </summary>
        [DataMemberAttribute]
        public int Interval 
        {
            get
            {
                // Returned as stored; the setter has no range check, so zero or negative values
                // pass through.
                return _interval;
            }
            set
            {
                _interval = value;
            }
        }

        /// <summary>
        /// 人物検知時のマスク使用
        /// </summary>
        [DataMemberAttribute]
        public bool PersonDetMask
        {
            get
            {
                return _personDetMask;
            }
            set
            {
                _personDetMask = value;
            }
        }

        /// <summary>
        /// ポップアップ検知時のマスク使用
        /// </summary>
        [DataMemberAttribute]
        public bool PopupDet
        {
            get
            {
                return _popupDet;
            }
            set
            {
                _popupDet = value;
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public RemoteDioSetting()
            : base()
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="level">露光レベル</param>
        /// <param name="cutoutList">切り出し位置リスト</param>
        /// <param name="interval">実行間隔</param>
        /// <param name="personDetMask">人物検知時のマスク使用</param>
        /// <param name="PopupDet">ポップアップ検知時のマスク使用</param>
        public RemoteDioSetting(DioLevel level, List<Point> cutoutList, int interval, bool personDetMask,bool PopupDet)
        {
            _level = convert22to30(level);
            // The caller's list is shared, not copied, so later changes to it show up here.
            _cutoutList = cutoutList;
            _interval = interval;
            _personDetMask = personDetMask;
            _popupDet = PopupDet;
        }

    }
}
