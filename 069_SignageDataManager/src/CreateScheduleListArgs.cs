/*
 * Input for building a schedule list for one projector: its index and name, the schedule XML files
 * of type T, and the Day info XML files those schedules are associated with.
 */
using System.Collections.Generic;

using SignageXml;
using SignageXml.Info;

namespace SignageDataManager
{
    /// <summary>
    /// スケジュール一覧情報生成引数クラス
    /// </summary>
    public class CreateScheduleListArgs<T> where T : XmlBase, new()
    {
        private string _projector_index = string.Empty;
        private string _projector_name = string.Empty;
        private List<XmlFile<T>> _schedules = new List<XmlFile<T>>();
        private List<XmlFile<DayInfoXml>> _days = new List<XmlFile<DayInfoXml>>();

        /// <summary>
        /// プロジェクタ個別番号
        /// </summary>
        public string ProjectorIndex
        {
            get { return _projector_index; }
            set { _projector_index = value; }
        }

        /// <summary>
        /// プロジェクタ機器名称
        /// </summary>
        public string ProjectorName
        {
            get { return _projector_name; }
            set { _projector_name = value; }
        }

        /// <summary>
        /// スケジュール情報リスト
        /// </summary>
        public List<XmlFile<T>> Schedules
        {
            // Falls back to a new empty list when the field was set to null. That fallback is not
            // stored, so items added to it through this getter are lost.
            get { return (null != _schedules ? _schedules : new List<XmlFile<T>>()); }
            set { _schedules = value; }
        }

        /// <summary>
        /// DAY情報リスト
        /// </summary>
        public List<XmlFile<DayInfoXml>> Days
        {
            // Same null fallback as Schedules; the returned empty list is not kept.
            get { return (null != _days ? _days : new List<XmlFile<DayInfoXml>>()); }
            set { _days = value; }
        }
    }
}
