/*
 * Keeps a list of IxritecScheduleInfo records in one XML file, IxritecScheduleInfo.xml, under an
 * IxritecSchedule subfolder of the application data folder, and moves that list between the file
 * and the shared IxritecScheduleInformation singleton. Load reads the file and, only when the read
 * succeeds, replaces the singleton's list and marks it valid. Save() writes the singleton's list
 * back, or deletes the file when that list is empty. Save(list) writes a list from the caller
 * without touching the singleton. Load and Save run setFolder before touching the file, so the
 * path is recomputed each time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using TALTEREL.DataAccesser;
using TALTEREL.ProjectorInformation;

namespace TALTEREL.Controller
{
    /// <summary>
    /// IxritecScheduleInfoを操作するクラス
    /// </summary>
    public class IxritecScheduleInfoManager
    {
        #region const
        /// <summary>
        /// 保持しておく履歴の初期ロード状態のデフォルト値
        /// </summary>
        public const bool DEFAULT_INITIAL_LOAD_HISTORY = true; 
        private const string DEFAULT_LOG_FOLDER_NAME = "IxritecSchedule";
        private const string DEFAULT_LOG_DATE_FOLDER_FORMAT = "yyyyMMdd";
        private const string DEFAULT_LOG_FILE_BASE_STRING = "IxritecScheduleInfo";
        private const string DEFAULT_LOG_FILE_EXTENTION = ".xml";
        #endregion

        #region singleton
        /// <summary>
        /// Built when the type is first initialized; the private constructor runs setFolder, so the
        /// folder path is set before any Load or Save.
        /// </summary>
        private static IxritecScheduleInfoManager _instance = new IxritecScheduleInfoManager();
        public static IxritecScheduleInfoManager Instance
        {
            get { return _instance; }
        }
        #endregion

        #region field
        /// <summary>
        /// 取得先（保存先）
        /// </summary>
        private string _infoFolderPath;
        /// <summary>
        /// スレッドセーフ制御用オブジェクト
        /// </summary>
        object _lockObj = new object();
        /// <summary>
        /// Starts as the shared instance; Save reads IxritecScheduleInformation.Instance into this
        /// field again before use, while Load writes into whatever it holds.
        /// </summary>
        private IxritecScheduleInformation _ixritecScheduleInformation = IxritecScheduleInformation.Instance;
        #endregion

        #region constructor
        /// <summary>
        /// コンストラクタ
        /// </summary>
        private IxritecScheduleInfoManager()
        {
            this.setFolder();
        }
        #region private method

        /// <summary>
        /// 取得先（保存先）ディレクトリを設定する
        /// </summary>
        private string setFolder()
        {
            // The path is rebuilt from ApplicationInfo.DataFolderPath on every call, so a change
            // to that value takes effect at the next Load or Save, and CreateDirectory is called
            // each time.
            this._infoFolderPath = Path.Combine( ApplicationInfo.DataFolderPath, DEFAULT_LOG_FOLDER_NAME );
            Utility.CreateDirectory( this._infoFolderPath );
            return this._infoFolderPath;
        }
        #endregion
        #region property
        /// <summary>
        /// Device Info保存ファイル名称
        /// </summary>
        public string InfoFileName
        {
            // Yields IxritecScheduleInfo.xml; saveOneFile and deleteFile combine it with the
            // folder and so reach the same file as InfoFilePath.
            get { return DEFAULT_LOG_FILE_BASE_STRING + DEFAULT_LOG_FILE_EXTENTION; }
        }
        public string InfoFilePath
        {
            // Same file as InfoFileName, placed in the data folder's IxritecSchedule subfolder.
            get { return Path.Combine( this._infoFolderPath, DEFAULT_LOG_FILE_BASE_STRING + DEFAULT_LOG_FILE_EXTENTION ); }
        }

        #endregion
        #endregion


        #region Load(Ixritec -> Projector)

        #region public method

        /// <summary>
        /// デバイス情報を読み込む
        /// </summary>
        /// <returns></returns>
        public ErrorId Load()
        {
            this.setFolder();
            // loadOneFile returns null for a missing file, a failed read or any exception.
            List<IxritecScheduleInfo> scheduleInfoList = this.loadOneFile( this.InfoFilePath );
            // On null the singleton keeps its previous list and IsValid value, so a failed load
            // leaves earlier data in place.
            if( scheduleInfoList != null )
            {
                this._ixritecScheduleInformation.ScheduleInfoList = scheduleInfoList;
                this._ixritecScheduleInformation.IsValid = true;
            }
            // OK is returned in every case; whether data was loaded shows only in IsValid and the
            // list.
            return ErrorId.OK;
        }
        #endregion
        #region private method
        /// <summary>
        /// ファイルを読み込む
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        private List<IxritecScheduleInfo> loadOneFile( string file )
        {
            // A missing file is not an error and is not logged.
            if( !File.Exists( file ) )
                return null;
            try
            {
                using( XmlFileAccess<List<IxritecScheduleInfo>> fileAccess =
                    new XmlFileAccess<List<IxritecScheduleInfo>>( file, false, true ) )
                {
                    List<IxritecScheduleInfo> ixritecScheduleInfoList;
                    // A false result and a null list are both treated as a failed read and logged
                    // with MMCSSCHEDULEINFO_LOAD_FAIL.
                    if( !fileAccess.GetData( out ixritecScheduleInfoList ) || ixritecScheduleInfoList == null )
                    {
                        Logger.Instance.WriteErrorTrace( string.Format( "Failed to read IxritecScheduleInfo file. ({0})", file ),
                            ErrorId.MMCSSCHEDULEINFO_LOAD_FAIL );
                        return null;
                    }
                    return ixritecScheduleInfoList;
                }
            }
            catch( Exception ex )
            {
                // Any exception from opening or parsing is traced and reaches Load as null.
                Logger.Instance.WriteTrace( ex );
                return null;
            }
        }
        #endregion
        #endregion

        #region Save(Gateway -> Ixritec)

        #region public method

        /// <summary>
        /// 保存を行う(自分自身)
        /// </summary>
        public ErrorId Save()
        {
            ErrorId ret = ErrorId.OK;
            this.setFolder();

            try
            {
                this._ixritecScheduleInformation = IxritecScheduleInformation.Instance;
                // An empty list means there is nothing to keep, so the file is removed rather than
                // written; a null list throws here and ends as FILE_SAVE_FAIL.
                if( this._ixritecScheduleInformation.ScheduleInfoList.Count != 0 )
                {
                    ret = this.saveOneFile( _ixritecScheduleInformation.ScheduleInfoList );
                }
                else
                {
                    ret = this.deleteFile();
                }
            }
            catch( Exception ex )
            {
                // Exceptions from both the write and the delete end here.
                Logger.Instance.WriteTrace( "Failed to save IxritecScheduleInfo File.\n", ex );
                ret = ErrorId.FILE_SAVE_FAIL;
            }
            return ret;
        }

        /// <summary>
        /// 保存を行う(指定値を引数とする)
        /// </summary>
        public ErrorId Save( List<IxritecScheduleInfo> scheduleInfoList )
        {
            // A null list returns OK without any file access, while an empty list is written out,
            // not deleted as Save() would do.
            if( scheduleInfoList == null )
                return ErrorId.OK;
            this.setFolder();

            ErrorId ret = ErrorId.OK;
            try
            {
                ret = this.saveOneFile( scheduleInfoList );
            }
            catch( Exception ex )
            {
                Logger.Instance.WriteTrace( "Failed to save IxritecScheduleInfo File.\n", ex );
                ret = ErrorId.FILE_SAVE_FAIL;
            }
            return ret;
        }
        #endregion

        #region private method
        /// <summary>
        /// ファイルに保存を行う
        /// </summary>
        /// <param name="scheduleInfoList"></param>
        /// <returns></returns>
        private ErrorId saveOneFile( List<IxritecScheduleInfo> scheduleInfoList )
        {
            ErrorId ret = ErrorId.OK;
            string infoFile = Path.Combine( this._infoFolderPath, this.InfoFileName );
            Utility.CreateDirectory( this._infoFolderPath );
            using( XmlFileAccess<List<IxritecScheduleInfo>> fileAccess =
                new XmlFileAccess<List<IxritecScheduleInfo>>( infoFile, false, true ) )
            {
                // A false SetData gives MMCSSCHEDULEINFO_SAVE_FAIL; exceptions are left to both
                // Save methods, which turn them into FILE_SAVE_FAIL.
                if( !fileAccess.SetData( scheduleInfoList ) )
                {
                    ret = ErrorId.MMCSSCHEDULEINFO_SAVE_FAIL;
                }
            }
            return ret;
        }

        /// <summary>
        /// ファイルを削除
        /// </summary>
        private ErrorId deleteFile()
        {
            ErrorId ret = ErrorId.OK;
            string infoFile = Path.Combine( this._infoFolderPath, this.InfoFileName );
            // A file that is already gone counts as success.
            if( File.Exists( infoFile ) )
            {
                File.Delete( infoFile );
            }
            return ret;
        }
        #endregion
        #endregion
    }
}
