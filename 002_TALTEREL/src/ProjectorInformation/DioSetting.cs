using System;
using System.Collections.Generic;
using System.Drawing;

namespace TALTEREL.ProjectorInformation
{
    /// <summary>
    /// 画像異常検知(DIO)の設定。
    /// </summary>
    [Serializable]
    public class DioSetting : ICloneable
    {
        /// <summary>検知レベル</summary>
        public DioLevel Level { get; set; } = DioLevel.Medium;

        /// <summary>切り出し範囲（投写画像の四隅）</summary>
        public List<Point> CutoutList { get; set; } = new List<Point>();

        /// <summary>検知間隔</summary>
        public int Interval { get; set; }

        /// <summary>人物検知によるマスク</summary>
        public bool PersonDetMask { get; set; }

        /// <summary>ポップアップ検知</summary>
        public bool PopupDet { get; set; }

        public DioSetting() { }

        public DioSetting(DioLevel level, List<Point> cutoutList, int interval, bool personDetMask, bool popupDet)
        {
            Level = level;
            CutoutList = cutoutList ?? new List<Point>();
            Interval = interval;
            PersonDetMask = personDetMask;
            PopupDet = popupDet;
        }

        object ICloneable.Clone()
        {
            return Clone();
        }

        public DioSetting Clone()
        {
            return Utility.DeepCopy(this);
        }
    }
}
