/*
 * Keeps one maintenance setting per device in a shared in-memory list, stored as one file per
 * device through the base class with backup and encryption switched on. A lookup checks the list
 * first and then loads the device's file. If that load fails, it tries the ".bak" copy and, on
 * success, copies it back over the primary file. When no record exists, a default is built from
 * the model information and returned without being added to the list or saved. SetSetting and
 * UpdateSetting change a record and then call Save, and Delete removes the record from the list
 * and deletes its files; list access is guarded by _lockObj.
 */
using System;
using System.Collections.Generic;
using System.IO;
using TALTEREL.ModelInformation;
using TALTEREL.ProjectorInformation;

namespace TALTEREL.Controller
{
    internal class MaintenanceSettingManager : MultiFileConfigManagerBase<MaintenanceSetting>
    {
        /// <summary>
        /// The instance is created once, when the type is initialized; with the constructor
        /// private, every caller shares it through Instance.
        /// </summary>
        static MaintenanceSettingManager _instance = new MaintenanceSettingManager();

        private const string DEFAULT_FOLDER_NAME = "MaintenanceSetting";
        private const string DEFAULT_FILE_BASENAME = "MainteSetting_";
        private const string DEFAULT_FILE_EXTENSION = ".xml";

        #region Properties
        public static MaintenanceSettingManager Instance
        {
            get { return _instance; }
        }
        #endregion
        #region Constructor
        /// <summary>
        /// コンストラクタ
        /// </summary>
        private MaintenanceSettingManager()
        { }
        #endregion
        #region コンフィグ管理マネージャ情報実装
      
        /// <summary>
        /// フォルダ名プロパティ プロジェクタ毎にメンテナンス設定を保存するフォルダの名前です。
        /// </summary>
       protected override string _DataFolderName
        {
          get { return DEFAULT_FOLDER_NAME; }
        }

      
      /// <summary>
      /// バックアップを利用するかどうか
      /// </summary>
      protected override bool _UseBackup
      {
          get { return true; }
      }

      /// <summary>
      /// XML(I/O)暗号化を利用するかどうか
      /// </summary>
      protected override bool _UseCrypt
      {
          get { return true; }
      }

      /// <summary>
      /// 検索パターン
      /// </summary>
       protected override string _SearchPattern
       {
           // Matches every name produced by createFilename, since those names all start with the
           // base name and end in ".xml".
           get { return DEFAULT_FILE_BASENAME + @"*" + DEFAULT_FILE_EXTENSION; }
       }

       protected override ErrorId _LoadErrorId
       {
           get { return ErrorId.MaintenanceSettingLoadFileError; }
       }

       protected override ErrorId _SaveErrorId
       {
           get { return ErrorId.MaintenanceSettingSaveFileError; }
       }

       protected override string _CreateFileName(MaintenanceSetting data)
       {
           // The file name depends only on DeviceId, so there is exactly one primary file per
           // device.
           return createFilename(data.DeviceId);
       }
        #endregion

        #region publicメソッド

        /// <summary>
        /// メンテナンス設定を取得
        /// </summary>
        /// <param name="deviceId"></param>
        /// <returns></returns>
        public MaintenanceSetting GetSetting(Guid deviceId)
        {
            // SetFolder runs first because getSetting builds the file path from _FolderPath.
            SetFolder();
            MaintenanceSetting setData = getSetting(deviceId, true);
            if (setData == null)
            {
                // デフォルト設定
                DeviceInfoBase dev = ProjectorManager.Instance.GetNode(deviceId) as DeviceInfoBase;
                if (dev == null) return null;
                setData = new MaintenanceSetting(dev.ModelInformation);
                setData.DeviceId = deviceId;
            }
            return setData;
        }

        /// <summary>
        /// Same lookup as the overload above, but the default comes from the caller's modelInfo, so
        /// a null modelInfo with no stored record gives null.
        /// </summary>
        public MaintenanceSetting GetSetting(Guid deviceId, ModelInfo modelInfo)
        {
            SetFolder();
            MaintenanceSetting setData = getSetting(deviceId, true);
            if (setData == null)
            {
                // デフォルト設定
                setData = GetDefaultSetting(modelInfo);
                if (setData != null)
                    setData.DeviceId = deviceId;
            }
            return setData;
        }

        public MaintenanceSetting GetDefaultSetting(ModelInfo modelInfo)
        {
            // デフォルト設定
            if (modelInfo == null) return null;
            return new MaintenanceSetting(modelInfo);
        }

        /// <summary>
        /// メンテナンス設定を変更して保存
        /// </summary>
        /// <param name="deviceId"></param>
        /// <param name="changePartsList"></param>
        /// <returns></returns>
        public ErrorId SetSetting(Guid deviceId, List<PartsMaintenanceSetting> changePartsList)
        {
            // This may be a fresh default, so the first change for a device is what first puts its
            // record into the list and onto disk.
            MaintenanceSetting setData = GetSetting(deviceId);

            if (setData == null)
                return ErrorId.MaintenanceSettingLoadFileError;

            setData.IsSaved = false;

            // Only parts already in the record are changed; entries in changePartsList with no
            // matching PartsDefId are ignored, and for a duplicated id the first one in
            // changePartsList wins, because List.Find returns the first match.
            foreach (PartsMaintenanceSetting partsSetting in setData.PartsSettingList)
            {
                PartsMaintenanceSetting changePartsSetting = changePartsList.Find(delegate(PartsMaintenanceSetting item)
                {
                    return item.PartsDefId == partsSetting.PartsDefId;
                });
                if (changePartsSetting != null)
                {
                    partsSetting.IsAvailableParts = changePartsSetting.IsAvailableParts;
                    partsSetting.IsValueValid = changePartsSetting.IsValueValid;
                    partsSetting.Threshold = changePartsSetting.Threshold;
                    partsSetting.ThresholdDataId = changePartsSetting.ThresholdDataId;
                }
            }

            lock (_lockObj)
            {
                // Remove-then-add replaces any cached record for this device, or inserts a new
                // default, under one lock so a reader never sees the device missing in between.
                _DataList.RemoveAll(delegate(MaintenanceSetting item) { return item.DeviceId == setData.DeviceId;});
                _DataList.Add(setData);
            }

            return Save();
        }

        /// <summary>
        /// メンテナンス設定を更新
        /// </summary>
        /// <param name="deviceId"></param>
        /// <param name="modelInfo"></param>
        /// <returns></returns>
        public ErrorId UpdateSetting(Guid deviceId, ModelInfo modelInfo)
        {
            MaintenanceSetting setData = GetSetting(deviceId);

            if (setData == null)
                return ErrorId.MaintenanceSettingLoadFileError;

            // Only pre-warning parts are merged: existing entries get IsVariableParts refreshed,
            // missing ones are added with the model's threshold data id, and entries for parts no
            // longer in the model are kept.
            foreach (PartsDefinition parts in modelInfo.Parts.List)
            {
                if (parts is PreWarningPartsDefinition)
                {
                    PartsMaintenanceSetting partsSetting = setData.PartsSettingList.Find(
                        delegate(PartsMaintenanceSetting item)
                        {
                            return parts.PartsDefinitionId.Equals(item.PartsDefId);
                        }
                        );

                    if (partsSetting != null)
                    {
                        partsSetting.IsVariableParts = parts.IsVariableParts;

                    }
                    else
                    {
                        // The cast requires every PreWarningPartsDefinition here to also be an
                        // UpperLimitPartsDefinition; otherwise it throws InvalidCastException.
                        setData.PartsSettingList.Add(
                            new PartsMaintenanceSetting(
                                (UpperLimitPartsDefinition)parts,
                                modelInfo.GetThresholdDataId(parts.PartsDefinitionId)));
                    }
                }
            }

            return Save();
        }

        /// <summary>
        /// メンテナンス設定を削除
        /// </summary>
        /// <param name="deviceId"></param>
        /// <returns></returns>
        public ErrorId Delete(Guid deviceId)
        {
            // A device with no record in memory or on disk counts as deleted, and no files are
            // touched.
            MaintenanceSetting tempObject = getSetting(deviceId, true);
            if (tempObject == null) return ErrorId.Success;

            lock (_lockObj)
            {
                _DataList.RemoveAll(delegate(MaintenanceSetting item) { return item.DeviceId.Equals(deviceId); });
            }

            return deleteFile(deviceId);
        }
        #endregion


        #region 非公開メソッド
        /// <summary>
        /// A failed delete is only logged as a warning; the method returns Success in every case.
        /// </summary>
        private ErrorId deleteFile(Guid deviceId)
        {
            foreach (string deleteTargetFilePath in createDeleteTargetFilePath(deviceId))
            {
                if (!DeleteFile(deleteTargetFilePath))
                {
                    Logger.Instance.WriteWarningTrace(
                        string.Format("Failed to delete Maintenance Setting File ({0})", deleteTargetFilePath),
                        ErrorId.McSettingFileDeleteReadError);
                }
            }
            return ErrorId.Success;
        }

        private string createFilename(Guid deviceId)
        {
            return DEFAULT_FILE_BASENAME + deviceId.ToString() + DEFAULT_FILE_EXTENSION;
        }

        private string[] createDeleteTargetFilePath(Guid deviceId)
        {
            // The trailing "*" matches the primary file, its ".bak" backup and any other file
            // starting with the same device prefix, e.g. "MainteSetting_<guid>.xml" and
            // "MainteSetting_<guid>.xml.bak".
            string checkWord = DEFAULT_FILE_BASENAME + deviceId.ToString() + "*";
            string setFolder = SetFolder();
            return Directory.GetFiles(setFolder, checkWord);
        }

        /// <summary>
        /// デバイスIDに対応した設定を返す。<br/>
        /// </summary>
        /// <param name="deviceId"></param>
        /// <param name="readFile">ファイルを読み込むフラグ</param>
        /// <returns></returns>
        private MaintenanceSetting getSetting(Guid deviceId, bool readFile)
        {
            // The search and the file load run under one lock, so two threads cannot load the same
            // device twice.
            lock (_lockObj)
            {
                MaintenanceSetting setData = _DataList.Find(delegate(MaintenanceSetting item) { return item.DeviceId.Equals(deviceId); });
                // A cache hit returns at once, and with readFile false a miss returns null without
                // touching disk.
                if (setData != null || !readFile) return setData;

                if (readFile)
                {
                    string fileName = Path.Combine(_FolderPath, createFilename(deviceId));

                    // A successful load is expected to put the record into _DataList, which the
                    // recursive call below then searches.
                    if (LoadOneFile(fileName) != ErrorId.Success)
                    {
                        string bakFileName = fileName + ".bak";
                        // プライマリファイルの読み込みに失敗したら、バックアップファイルのコピーを試す
                        if (LoadOneFile(bakFileName) == ErrorId.Success)
                            File.Copy(bakFileName, fileName, true);
                    }
                    // Passing false stops the recursion after one level and returns whatever the
                    // loads added, or null if both files failed.
                    return getSetting(deviceId, false);
                }

                return setData;
            }
        }
        #endregion
    }
}
