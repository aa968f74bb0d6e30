using System;
using System.Collections.Generic;
using System.IO;
using TALTEREL.DataAccesser;

namespace TALTEREL.Controller
{
    /// <summary>
    /// 機器ごとに１ファイルを持つコンフィグ管理クラスの基底クラス
    /// (データフォルダ配下の _DataFolderName フォルダに、_SearchPattern に合うファイルを置く)
    /// </summary>
    /// <typeparam name="T">１ファイル分のデータの型</typeparam>
    public abstract class MultiFileConfigManagerBase<T> where T : class, IConfigData
    {
        #region メンバ変数

        /// <summary>排他用オブジェクト</summary>
        protected readonly object _lockObj = new object();

        /// <summary>読み込んだデータ</summary>
        protected List<T> _DataList = new List<T>();

        /// <summary>データフォルダのパス</summary>
        protected string _FolderPath = string.Empty;

        #endregion

        #region 派生クラスが与える情報

        /// <summary>データフォルダ名</summary>
        protected abstract string _DataFolderName { get; }

        /// <summary>バックアップを作成するか</summary>
        protected abstract bool _UseBackup { get; }

        /// <summary>暗号化するか</summary>
        protected abstract bool _UseCrypt { get; }

        /// <summary>データファイルの検索パターン</summary>
        protected abstract string _SearchPattern { get; }

        /// <summary>読み込みエラー時のエラーID</summary>
        protected abstract ErrorId _LoadErrorId { get; }

        /// <summary>保存エラー時のエラーID</summary>
        protected abstract ErrorId _SaveErrorId { get; }

        /// <summary>データのファイル名</summary>
        protected abstract string _CreateFileName(T data);

        #endregion

        #region メソッド

        /// <summary>
        /// データフォルダを決め(無ければ作成し)、そのパスを返す
        /// </summary>
        protected string SetFolder()
        {
            _FolderPath = Path.Combine(ApplicationInfo.DataFolderPath, _DataFolderName);
            Utility.CreateDirectory(_FolderPath);
            return _FolderPath;
        }

        /// <summary>データのファイルパス</summary>
        protected string GetFilePath(T data)
        {
            return Path.Combine(_FolderPath, _CreateFileName(data));
        }

        /// <summary>
        /// ファイルを１つ読み込んでリストに加える
        /// </summary>
        protected ErrorId LoadOneFile(string filePath)
        {
            try
            {
                if (!File.Exists(filePath))
                {
                    return _LoadErrorId;
                }
                using (XmlFileAccess<T> access = new XmlFileAccess<T>(filePath, false, _UseCrypt))
                {
                    T data;
                    if (!access.GetData(out data) || data == null)
                    {
                        return _LoadErrorId;
                    }
                    data.IsSaved = true;
                    lock (_lockObj)
                    {
                        _DataList.Add(data);
                    }
                }
                return ErrorId.Success;
            }
            catch (Exception ex)
            {
                Logger.Instance.WriteTrace(ex);
                return _LoadErrorId;
            }
        }

        /// <summary>ファイルを削除する</summary>
        protected bool DeleteFile(string filePath)
        {
            return Utility.DeleteFile(filePath);
        }

        /// <summary>
        /// データフォルダのファイルをすべて読み込む(読めないファイルはバックアップから読む)
        /// </summary>
        public ErrorId Load()
        {
            ErrorId result = ErrorId.Success;
            string folder = SetFolder();

            lock (_lockObj)
            {
                _DataList.Clear();
                foreach (string file in Directory.GetFiles(folder, _SearchPattern))
                {
                    if (LoadOneFile(file) == ErrorId.Success)
                    {
                        continue;
                    }
                    string bakFile = file + ".bak";
                    if (LoadOneFile(bakFile) == ErrorId.Success)
                    {
                        File.Copy(bakFile, file, true);
                        continue;
                    }
                    Logger.Instance.WriteWarningTrace("Failed to load file (" + file + ")", _LoadErrorId);
                    result = _LoadErrorId;
                }
            }
            return result;
        }

        /// <summary>
        /// 未保存のデータをすべてファイルに書き込む
        /// </summary>
        public ErrorId Save()
        {
            ErrorId result = ErrorId.Success;
            SetFolder();

            lock (_lockObj)
            {
                foreach (T data in _DataList)
                {
                    if (data.IsSaved)
                    {
                        continue;
                    }
                    try
                    {
                        using (XmlFileAccess<T> access = new XmlFileAccess<T>(GetFilePath(data), _UseBackup, _UseCrypt))
                        {
                            if (access.SetData(data))
                            {
                                data.IsSaved = true;
                                continue;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Instance.WriteTrace(ex);
                    }
                    result = _SaveErrorId;
                }
            }
            return result;
        }

        /// <summary>
        /// ゼロで埋まったデータファイル(とバックアップ)を、読み込み済みのデータで書き直す
        /// </summary>
        /// <returns>書き直したファイル数</returns>
        public int RecoveryZeroFile()
        {
            int result = 0;
            try
            {
                SetFolder();
                lock (_lockObj)
                {
                    foreach (T data in _DataList)
                    {
                        string file = GetFilePath(data);
                        foreach (string target in new[] { file, file + ".bak" })
                        {
                            if (!Privatra.Crypt.Crypt.IsFilledZeroFile(target))
                            {
                                continue;
                            }
                            Logger.Instance.WriteInfoTrace("Recover " + Path.GetFileName(target));
                            using (XmlFileAccess<T> access = new XmlFileAccess<T>(target, false, _UseCrypt))
                            {
                                if (access.SetData(data))
                                {
                                    result++;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Instance.WriteTrace(ex);
            }
            return result;
        }

        #endregion
    }
}
