/*
 * Holds the service's in-memory data as one eagerly created singleton: a set of replaceable
 * values, a projector dictionary updated item by item, and an XML definition set. Every property
 * starts as an empty instance, so reads before any load return empty objects rather than null; of
 * these, only DefinitionData can later be set to null by its own setter. Plain setters replace the
 * stored reference without locking, while the projector setters take _lockObj so a
 * whole-dictionary swap and single-item updates run one at a time. Definition data arrives as an
 * XML string, is parsed once, and is returned as an XML string, optionally cut down to one model.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Text;

using TALTEREL.ModelInformation;
using TALTEREL.RemoteInterface.Data;
using PJAWDataList;
using System.Xml.Serialization;

namespace TALTEREL.DatabaseService
{
    class Database
    {
        /// <summary>
        /// Created by the static initializer, so Instance is available before any pipe server
        /// starts.
        /// </summary>
        private static Database _instance = new Database();

        /// <summary>シングルトンインスタンス</summary>
        public static Database Instance { get => _instance; }

        /// <summary>排他用オブジェクト</summary>
        private readonly object _lockObj = new object();

        /// <summary>
        /// Stays false until SetExistData(true) is called; the pipe layer calls it only when a
        /// "SetComplete" request arrives.
        /// </summary>
        public bool IsExistData { get; private set; } = false;

        public void SetExistData(bool isExist)
        {
            this.IsExistData = isExist;
        }

        /// <summary>EWS設定情報</summary>
        public EwsConfigData EwsConfigData { get; private set; } = new EwsConfigData();

        /// <summary>機器情報</summary>
        public Dictionary<Guid, DeviceInfo> DeviceList { get; private set; } = new Dictionary<Guid, DeviceInfo>();

        /// <summary>GEO-CUKプロジェクト情報</summary>
        public GeoCukProjectList GeoCukProjectList { get; private set; } = new GeoCukProjectList();

        /// <summary>GeoCuk状態情報</summary>
        public GeoCukStatus GeoCukStatus { get; private set; } = new GeoCukStatus();

        /// <summary>GEO-CUK調整履歴情報</summary>
        public GeoCukAdjustHistory GeoCukHistory { get; private set; } = new GeoCukAdjustHistory();

        /// <summary>GW設定情報</summary>
        public GwConfigData GwConfigData { get; private set; } = new GwConfigData();

        /// <summary>スケジュール情報</summary>
        public List<ScheduleInfo> ScheduleList { get; private set; } = new List<ScheduleInfo>();

        /// <summary>外部連携情報</summary>
        public RmiaData RmiaData { get; private set; } = new RmiaData();

        /// <summary>ファームウェア更新結果情報</summary>
        public FirmwareUpdateResult FirmwareUpdateResult { get; private set; } = new FirmwareUpdateResult();

        /// <summary>ライセンスマネージャ情報</summary>
        public LicenseManagerData LicenseManagerData { get; private set; } = new LicenseManagerData();

        /// <summary>ライセンス認証情報</summary>
        public LicenseActivateData LicenseActivateData { get; private set; } = new LicenseActivateData();

        /// <summary>プロジェクタ情報（投写機器のみ）</summary>
        public ConcurrentDictionary<Guid, RemoteProjectorInfo> ProjectorData { get; private set; } = new ConcurrentDictionary<Guid, RemoteProjectorInfo>();

        /// <summary>プロジェクタリスト情報（投写機器、中継器）</summary>
        public List<ProjectorListInfo> ProjectorList { get; private set; } = new List<ProjectorListInfo>();

        /// <summary>プロジェクタリスト情報（ツリー形式）（投写機器、中継器）</summary>
        public RemoteTreeNode ProjectorTree { get; private set; } = new RemoteTreeNode();

        /// <summary>定義情報</summary>
        public DefinitionSet DefinitionData { get; private set; } = new DefinitionSet();

        public void SetEwsConfigData(EwsConfigData input)
        {
            this.EwsConfigData = input;
        }

        public void SetDeviceList(Dictionary<Guid, DeviceInfo> input)
        {
            this.DeviceList = input;
        }

        public void SetGetCukProjectList(GeoCukProjectList input)
        {
            this.GeoCukProjectList = input;
        }

        public void SetGeoCukStatus(GeoCukStatus input)
        {
            this.GeoCukStatus = input;
        }

        public void SetGeoCukHistory(GeoCukAdjustHistory input)
        {
            this.GeoCukHistory = input;
        }

        public void SetGwConfigData(GwConfigData input)
        {
            this.GwConfigData = input;
        }

        public void SetScheduleData(List<ScheduleInfo> input)
        {
            this.ScheduleList = input;
        }

        public void SetRmiaData(RmiaData input)
        {
            this.RmiaData = input;
        }

        public void SetFirmwareUpdateResult(FirmwareUpdateResult input)
        {
            this.FirmwareUpdateResult = input;
        }

        public void SetLicenseManagerData(LicenseManagerData input)
        {
            this.LicenseManagerData = input;
        }

        public void SetLicenseActivateData(LicenseActivateData input)
        {
            this.LicenseActivateData = input;
        }

        public void SetAllProjectorData(ConcurrentDictionary<Guid, RemoteProjectorInfo> input)
        {
            lock (_lockObj)
            {
                // Replaces the dictionary reference itself. Later item updates go to this new
                // dictionary, because SetUpdateProjectorData reads the property inside the same
                // lock.
                this.ProjectorData = input;
            }
        }

        public void SetUpdateProjectorData(object[] input)
        {
            // Null or empty input is a no-op.
            if (input == null || input.Length == 0)
                return;

            lock (_lockObj)
            {
                // The array's shape decides the action. For example, {g} removes key g; if g is
                // absent, TryRemove just returns false and nothing changes.
                if (input.Length == 1)
                {
                    if (input[0] is Guid id)
                    {
                        this.ProjectorData.TryRemove(id, out RemoteProjectorInfo info);
                    }
                }

                // {id, info} inserts or overwrites. Any other length, or elements of the wrong
                // types, does nothing.
                if (input.Length == 2)
                {
                    if (input[0] is Guid id2 && input[1] is RemoteProjectorInfo info2)
                    {
                        // Both factories return info2, so the key maps to info2 whether it was new
                        // or already present.
                        this.ProjectorData.AddOrUpdate(id2, key => info2, (key, val) => info2);
                    }
                }
            }
        }

        public void SetProjectorList(List<ProjectorListInfo> input)
        {
            this.ProjectorList = input;
        }

        public void SetProjectorTree(RemoteTreeNode input)
        {
            this.ProjectorTree = input;
        }

        public void SetDefinitionData(string input)
        {
            try
            {
                // A null or empty string clears the definition data, after which GetDefinitionData
                // returns null.
                if (String.IsNullOrEmpty(input))
                {
                    this.DefinitionData = null;
                    return;
                }
                using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(input)))
                {
                    var serializer = new XmlSerializer(typeof(DefinitionSet));
                    // The as-cast yields null if the result is not a DefinitionSet. Malformed XML
                    // throws and is caught below, which also leaves null.
                    this.DefinitionData = serializer.Deserialize(stream) as DefinitionSet;
                }
            }
            catch (Exception)
            {
                this.DefinitionData = null;
                return;
            }
        }

        public RemoteProjectorInfo GetProjector(object[] data)
        {
            try
            {
                // The cast throws when data is null or empty, or when its first element is not a
                // Guid. The catch turns that into a null result, the same as for an unknown id.
                if (this.ProjectorData.TryGetValue((Guid)data[0], out RemoteProjectorInfo info))
                {
                    return info;
                }
            }
            catch (Exception)
            {
            }
            return null;
        }

        public string GetDefinitionData(object[] inputs)
        {
            try
            {
                if (this.DefinitionData == null)
                    return null;

                // The model name is optional. Null inputs, an empty array or a non-string first
                // element all give null, which selects the full set.
                string modelName = (inputs != null && inputs.Length > 0 ? inputs[0] : null) as string;

                DefinitionSet filteredData;

                if (String.IsNullOrEmpty(modelName))
                {
                    filteredData = this.DefinitionData;
                }
                else
                {
                    // フィルターされた定義情報を作成
                    filteredData = new DefinitionSet(this.DefinitionData.FilePath, this.DefinitionData.LangKind);
                    // The copy keeps the full set's file path, language kind and version, so the
                    // filtered result describes the same source.
                    filteredData.VersionStr = this.DefinitionData.VersionStr;

                    // Find returns the first model whose name matches exactly. If none matches,
                    // ModelInfoList stays as the constructor left it and only the header fields
                    // carry over.
                    var targetModel = this.DefinitionData.ModelInfoList.ModelInfos.Find(item => item.ModelName == modelName);
                    if (targetModel != null)
                    {
                        ModelInfoList filteredModelInfoList = new ModelInfoList();

                        filteredModelInfoList.ModelInfos = new List<ModelInfo> { targetModel };
                        // Each list kind keeps every entry whose Id equals the id the model
                        // references, and the ?. keeps a null entry from throwing. For example, a
                        // model with SelfCheckBitDefinitionId 3 keeps only the self-check lists
                        // with Id 3, which can be several lists if ids repeat.
                        filteredModelInfoList.SelfCheckBitDefinitionLists = this.DefinitionData.ModelInfoList.SelfCheckBitDefinitionLists.FindAll(item => item?.Id == targetModel.SelfCheckBitDefinitionId);
                        filteredModelInfoList.InternalDataDefinitionLists = this.DefinitionData.ModelInfoList.InternalDataDefinitionLists.FindAll(item => item?.Id == targetModel.InternalDataDefinitionListId);
                        filteredModelInfoList.PartsDefinitionLists = this.DefinitionData.ModelInfoList.PartsDefinitionLists.FindAll(item => item?.Id == targetModel.PartsDefinitionId);
                        filteredModelInfoList.ResponseCodeDefinitionLists = this.DefinitionData.ModelInfoList.ResponseCodeDefinitionLists.FindAll(item => item?.Id == targetModel.ResponseCodeDefinitionId);
                        filteredModelInfoList.ErrorInfoDefinitionLists = this.DefinitionData.ModelInfoList.ErrorInfoDefinitionLists.FindAll(item => item?.Id == targetModel.ErrorInfoDefinitionId);
                        filteredData.ModelInfoList = filteredModelInfoList;
                    }
                }

                var serializer = new XmlSerializer(typeof(DefinitionSet));
                using (var stream = new MemoryStream())
                {
                    // The XML is written as bytes into the memory stream, then decoded as UTF-8
                    // into the returned string. Any failure along the way returns null.
                    serializer.Serialize(stream, filteredData);
                    return Encoding.UTF8.GetString(stream.ToArray());
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
