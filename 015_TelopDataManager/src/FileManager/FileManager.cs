/*
 * Keeps the last delivery settings for each operation type in telop_info.xml under the working
 * path, accessed through XmlFileAccess with the _is_crypt flag. SetLastTelopDeliveryInfo loads the
 * stored LastInfo, replaces the slot named by the info's OpeType and saves the whole object back.
 * GetLastTelopDeliveryInfo loads the file and returns one slot. Every load and save holds
 * _lock_last_info, so two file accesses through the same instance never overlap. LastInfo and
 * LastFlatContentDeliveryInfo give the stored shape.
 */
#region Using Directeves

using System.IO;

using BRIROREN.Common.DataAccesser;

using TelopDataManager;
using TelopXml;

#endregion

namespace TelopDataManager.FileManager
{
    class FileManager
    {
        #region Private Constants

        private const string TELOP_LAST_INFO_FILE_NAME = "telop_info.xml";
        private const string TELOP_LAST_SCHEDULE_FILE_NAME = "telop_schedule.xml";
        private const string CONTENT_INFO_FILE_EXTENTION_FORMAT = ".info";
        private const bool _is_crypt = true;

        #endregion

        #region Private Members

        private object _lock_last_info = new object();
        private object _lock_schedule_info = new object();
        private object _lock_upload_info = new object();
        private string _root_path;

        #endregion



        #region Constructor

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="working_path"></param>
        public FileManager(string working_path)
        {
            _root_path = working_path;
        }

        #endregion



        #region Functions （ Last Info ）

        public void SetLastTelopDeliveryInfo(TelopDeliveryInfo contentsinfo)
        {
            // Loading first preserves the other type's slot: saving a manual entry leaves the
            // stored schedule entry as it was.
            LastInfo li = this.loadLastInfo();

            // An OpeType that matches neither case changes nothing, yet the file is still
            // rewritten below.
            switch (contentsinfo.OpeType)
            {
                case TelopOperationType.Manual:
                    li.ManualTelopDeliveryInfo = contentsinfo;
                    break;

                case TelopOperationType.Schedule:
                    li.ScheduleTelopDeliveryInfo = contentsinfo;
                    break;
            }
           this.saveLastInfo(li);

            return;
        }

        public TelopDeliveryInfo GetLastTelopDeliveryInfo(TelopOperationType type)
        {
            // If the read fails, the fresh LastInfo returns a default TelopDeliveryInfo tagged
            // with the requested type rather than null.
            LastInfo li = this.loadLastInfo();

            switch (type)
            {
                case TelopOperationType.Manual:
                    return li.ManualTelopDeliveryInfo;

                case TelopOperationType.Schedule:
                    return li.ScheduleTelopDeliveryInfo;

                // Reached only by values other than 0 and 1, since every named member of
                // TelopOperationType equals Manual or Schedule.
                default:
                    return null;
            }
        }

        #endregion



        #region Private Functions

        /// <summary>
        /// 最終処理情報XMLファイルの読み込み
        /// </summary>
        private LastInfo loadLastInfo()
        {
            lock (_lock_last_info)
            {
                LastInfo li;
                using (XmlFileAccess<LastInfo> access = new XmlFileAccess<LastInfo>(Path.Combine(_root_path, TELOP_LAST_INFO_FILE_NAME), false, _is_crypt))
                {
                    // Any failed read counts as having no saved state, so callers get the defaults
                    // of a new LastInfo.
                    if (!access.GetData(out li))
                        return new LastInfo();
                }
                return li;
            }
        }

        /// <summary>
        /// 最終処理情報XMLファイルの保存
        /// </summary>
        private void saveLastInfo(LastInfo info)
        {
            lock (_lock_last_info)
            {
                using (XmlFileAccess<LastInfo> access = new XmlFileAccess<LastInfo>(Path.Combine(_root_path, TELOP_LAST_INFO_FILE_NAME), false, _is_crypt))
                {
                    // The whole LastInfo, with both slots, goes out in one call.
                    access.SetData(info);
                }
            }
        }

        #endregion
    }

    /// <summary>
    /// 最終処理情報XMLクラス
    /// </summary>
    public class LastInfo
    {
        /// <summary>
        /// Each slot starts with a default TelopDeliveryInfo that is already tagged with its own
        /// type.
        /// </summary>
        private LastFlatContentDeliveryInfo _manual = new LastFlatContentDeliveryInfo(TelopOperationType.Manual);
        private LastFlatContentDeliveryInfo _schedule = new LastFlatContentDeliveryInfo(TelopOperationType.Schedule);
        #region Public Properties
        public TelopDeliveryInfo ManualTelopDeliveryInfo
        {
            get { return _manual.FPTelopDeliveryInfo; }
            set { this._manual.FPTelopDeliveryInfo = value; }
        }
        public TelopDeliveryInfo ScheduleTelopDeliveryInfo
        {
            get { return _schedule.FPTelopDeliveryInfo; }
            set { this._schedule.FPTelopDeliveryInfo = value; }
        }

        #endregion
    }

    public class LastFlatContentDeliveryInfo
    {
        #region Private Members
        private object _lock_content_delivery_info = new object();
        private TelopDeliveryInfo _content_delivery_info = new TelopDeliveryInfo();
        #endregion

        #region Public Properties

        /// <summary>
        /// The lock covers only reading or replacing the reference, not any later use of the object
        /// returned.
        /// </summary>
        public TelopDeliveryInfo FPTelopDeliveryInfo
        {
            get
            {
                lock (this._lock_content_delivery_info)
                {
                    return this._content_delivery_info;
                }
            }
            set
            {
                lock (this._lock_content_delivery_info)
                {
                    this._content_delivery_info = value;
                }
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Tags only the initial object; a value set later keeps whatever OpeType it carries.
        /// </summary>
        public LastFlatContentDeliveryInfo(TelopOperationType type)
        {
            this._content_delivery_info.OpeType = type;
        }
        #endregion
    }
}
