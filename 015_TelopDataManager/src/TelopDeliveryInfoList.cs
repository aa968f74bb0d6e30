/*
 * Defines TelopDeliveryInfoList as a plain list of TelopFileInfo rows, not of TelopDeliveryInfo,
 * and defines TelopFileInfo itself. Each row is one file entry holding its index, selection and
 * delete flags, schedule list number as text, path and name. CreateTelopDeliveryInfoArgs.Info
 * carries such a list.
 */
namespace TelopDataManager
{
    using System.Collections.Generic;

    /// <summary>
    /// TelopDeliveryInfoクラス(ファイル一覧用)
    /// </summary>
    public class TelopDeliveryInfoList : List<TelopFileInfo>
    {

    }

    public class TelopFileInfo
    {

        /// <summary>
        /// The setter stores any int, and the 0–99 range given in the summary is not checked here.
        /// </summary>
        private int _telopIndex;
        /// <summary>
        /// Both flags start false.
        /// </summary>
        private bool _teloplistSelect;
        private bool _delete;
        /// <summary>
        /// Text fields start empty, so reads before any set give "" rather than null.
        /// </summary>
        private string _scheduleListNo = string.Empty;
        private string _filePath = string.Empty;
        private string _fileName = string.Empty;

        /// <summary>
        /// 現在のインデックス番号(0～99)
        /// </summary>
        public int TelopIndex
        {
            get
            {
                return _telopIndex;
            }

            set
            {
                _telopIndex = value;
            }
        }

        public bool TeloplistSelect
        {
            get
            {
                return _teloplistSelect;
            }

            set
            {
                _teloplistSelect = value;
            }
        }

        public string ScheduleListNo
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
                return _filePath;
            }
            set
            {
                _filePath = value;
            }
        }

        public bool Delete
        {
            get
            {
                return _delete;
            }
            set
            {
                _delete = value;
            }
        }

        public string FileName
        {
            get
            {
                return _fileName;
            }
            set
            {
                _fileName = value;
            }
        }
    }
}
