/*
 * Front end for telop delivery data. It builds content-info XML for a telop through
 * ContentInfoXmlCreator and keeps two in-memory lists of TelopDeliveryInfo, one for manual and one
 * for scheduled operation. SetTelopOperationType chooses which list the later add, clear and
 * remove calls act on, so it must come first. Until it is called the type is Manual, the enum's
 * zero value, and any value other than Manual goes to the schedule list. Only the working-path
 * constructor creates the FileManager; the parameterless one leaves it null.
 */
using System.IO;
using TelopDataManager.FileManager;
using TelopXml;

namespace TelopDataManager
{
    /// <summary>
    /// TelopDataManagerクラス
    /// </summary>
    public class TelopDataManager
    {
        #region Private Members

        /// <summary>
        /// The global:: prefix is needed because inside class TelopDataManager the name
        /// TelopDataManager means the class, so the namespace path has to start from the root.
        /// </summary>
        private global::TelopDataManager.FileManager.FileManager _file_manager;


        private TelopOperationType _telopOperationType;
        /// <summary>
        /// SetTelopOperationType keeps this object's OpeType equal to _telopOperationType.
        /// </summary>
        private TelopDeliveryInfo _telopDeliveryInfo = new TelopDeliveryInfo();


        /// <summary>
        /// Both lists are held only in memory for the life of this instance and start empty.
        /// </summary>
        private FPTelopDeliveryList _telopDeliveryList_Manual = new FPTelopDeliveryList();
        private FPTelopDeliveryList _telopDeliveryList_Schedule = new FPTelopDeliveryList();


        #endregion

        #region Public Functions

        public TelopDataManager(string working_path)
        {
            _file_manager = new global::TelopDataManager.FileManager.FileManager(working_path);
        }


        public TelopDataManager() { }

        /// <summary>
        /// FPコンテンツ配信情報を生成する
        /// </summary>
        /// <returns></returns>
        public TelopDeliveryInfo CreateTelopDeliveryInformation(string path, string textpath, TelopDeliveryInfo telop)
        {
            // Create must run before Info is read, because the creator's Info is null until then.
            XmlCreator creator = new ContentInfoXmlCreator(path, textpath, telop);
            // The result is a new object holding only ContentInfo. Every other field keeps its
            // default (OpeType Manual, BackTransmission 100 and so on), and the telop argument
            // itself is not returned.
            TelopDeliveryInfo _telopinfo = new TelopDeliveryInfo();

            creator.Create();

            _telopinfo.ContentInfo = creator.Info;

            return _telopinfo;
        }

        /// <summary>
        /// 運用種別を設定する
        /// </summary>
        public void SetTelopOperationType(TelopOperationType type)
        {
            _telopOperationType = type;
            _telopDeliveryInfo.OpeType = type;             
        }

        /// <summary>
        /// コンテンツ配信情報を設定する
        /// </summary>
        /// <param name="deliveryInfo"></param>
        /// <returns></returns>
        public void SetTelopDeliveryInfo(TelopDeliveryInfo deliveryInfo)
        {
            switch (_telopOperationType)
            {
                // Duplicates are kept, so the same object added twice appears twice.
                case TelopOperationType.Manual:
                    // リストの後方に情報を保存する
                    _telopDeliveryList_Manual.Add(deliveryInfo);
                    break;

                case TelopOperationType.Schedule:
                default:
                    // リストの後方に情報を保存する
                    _telopDeliveryList_Schedule.Add(deliveryInfo);
                    break;
            }
            return;
        }

        /// <summary>
        /// 対象のコンテンツ配信情報をリストから削除する
        /// </summary>
        /// <returns></returns>
        public void DeleteTelopDeliveryInfo()
        {
            switch (_telopOperationType)
            {
                case TelopOperationType.Manual:
                    // Clears only the list for the current type and leaves the other list
                    // untouched.
                    _telopDeliveryList_Manual.Clear();
                    break;

                case TelopOperationType.Schedule:
                default:
                    _telopDeliveryList_Schedule.Clear();
                    break;
            }
            return;
        }

        /// <summary>
        /// 削除情報
        /// </summary>
        /// <param name="index"></param>
        public void DeleteTelopDeliveryInfoInData(int index)
        {
            // Manual entries are matched on FileIndex and scheduled ones on ScheduleListNo, which
            // is the same field as ListNo.
            switch (_telopOperationType)
            {
                case TelopOperationType.Manual:
                    for (int idx = 0; idx < _telopDeliveryList_Manual.Count; idx++)
                    {
                        if (_telopDeliveryList_Manual[idx].FileIndex == index)
                        {
                            // Only the first match is removed: with schedule numbers 3, 5, 3 and
                            // index 3, the list becomes 5, 3. If nothing matches, the list is left
                            // as it was.
                            _telopDeliveryList_Manual.RemoveAt(idx);
                            break;
                        }
                    }
                    break;

                case TelopOperationType.Schedule:
                default:
                    for (int idx = 0; idx < _telopDeliveryList_Schedule.Count; idx++)
                    {
                        if (_telopDeliveryList_Schedule[idx].ScheduleListNo == index)
                        {
                            _telopDeliveryList_Schedule.RemoveAt(idx);
                            break;
                        }
                    }
                    break;
            }
            return;
        }

        #endregion



        #region Class FPTelopDeliveryList

        /// <summary>
        /// Plain list type with no members of its own, so entries keep their insertion order.
        /// </summary>
        public class FPTelopDeliveryList : System.Collections.Generic.List<TelopDeliveryInfo>
        {

        }

        #endregion



        #region FlatContentDeliveryInfo

        /// <summary>
        /// FlatContentDeliveryInfoクラス(FPでXML用にデータを流し込むよう)
        /// </summary>
        public class FlatTelopDeliveryInfo
        {
            #region フィールド

            /// <summary>
            /// Public, static and mutable: each new instance takes whatever value this holds at the
            /// moment it is constructed.
            /// </summary>
            public static string DEFAULT_FILE_PATH = string.Empty;

            private int _fileindex;
            private int _scheduleListNo;
            private TelopOperationType _ope_type;
            private XmlBase _content_info;
            private string _file_path = DEFAULT_FILE_PATH;
            private string _filename = string.Empty;
            private int _filesize;

            //使い方不明でデフォルト設定
            private string _singleMulti = string.Empty;
            private string _masterSlave = string.Empty;
            private string _slaveNo = string.Empty;
            private string _sendGroup = string.Empty;
            private string _lightIDNumber = string.Empty;
            private string _contentListBaseName = string.Empty;
            private string _contentListChangedName = string.Empty;
            private int _contentNo;
            #endregion

            #region Public Properties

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

            /// <summary>
            /// ListNo and ScheduleListNo read and write the same field, so setting one changes the
            /// other.
            /// </summary>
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

            public string FileName
            {
                get
                {
                    return _filename;
                }

                set
                {
                    _filename = value;
                }
            }

            public int FileSize
            {
                get
                {
                    return _filesize;
                }

                set
                {
                    _filesize = value;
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
            #endregion

            #region Public Functions

            /// <summary>
            /// FPコンテンツ配信情報を生成する
            /// </summary>
            public FlatTelopDeliveryInfo()
            { }

            /// <summary>
            /// FPコンテンツ配信情報を生成する
            /// </summary>
            public FlatTelopDeliveryInfo(string filepath, int time)
            {
                // Only the path, name and size are filled in, and every other field keeps its
                // default. Reading Length below throws FileNotFoundException if the file does not
                // exist.
                _file_path = filepath;
                _filename = Path.GetFileName(filepath);

                FileInfo info = new FileInfo(filepath);
                // The size is in whole KiB, rounded down: 5000 bytes gives 4.
                _filesize = (int)(info.Length / 1024);
            }
            #endregion
        }

        #endregion

    }

}
